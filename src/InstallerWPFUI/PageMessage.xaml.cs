/*
 * Code-behind that loads the control's XAML, plus a design-time view model. Its message is the
 * new-version resource text formatted with the trial-page link, and it is given "Download",
 * CloseButtonType.Exit and true.
 */
using System.Windows;
using System.Windows.Controls;

namespace InstallerWPFUI
{
	public partial class PageMessage : UserControl
	{
		public PageMessage()
		{
			InitializeComponent();
		}
	}

	class PageMessageViewModelDesign : PageMessageViewModel
	{
		public PageMessageViewModelDesign() : base(new TextWithLinksViewModelController().
			CreateViewModel(string.Format(InstallerUIEngine.Properties.Resources.messageNewVersionAvailable, InstallerUIEngine.Properties.Resources.linkTrialPage),
			InstallerUIEngine.Properties.Resources.linkTrialPage), "Download", CloseButtonType.Exit, true)
		{
		}
	}
}
