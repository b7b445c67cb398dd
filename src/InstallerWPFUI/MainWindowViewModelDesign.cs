/*
 * Design-time view model with a Windows 11 look, no animation, Back disabled and a modify-page
 * view model as its current page.
 */
namespace InstallerWPFUI
{
    class MainWindowViewModelDesign : MainWindowViewModel
    {
        public MainWindowViewModelDesign() : base(".NET Components", true)
        {
            CurrentAnimation = ShowPageAnimation.None;
            CurrentPageViewModel = new PageModifyController().GetViewModel(".NET Components", "21.2.1", false, true, true);
            IsCanBack = false;
            // The page is created with that view model but is not stored.
            new PageStartInstall
            {
                DataContext = CurrentPageViewModel
            };
        }
    }
}
