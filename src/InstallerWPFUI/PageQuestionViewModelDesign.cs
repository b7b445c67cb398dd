/*
 * Question page preset with a fixed exit question whose ID is 1.
 */
namespace InstallerWPFUI {
    class PageQuestionViewModelDesign : PageQuestionViewModel {
        public PageQuestionViewModelDesign()
        {
            SetMessage("Yre you sure you want to exit?", 1);
        }
    }
}
