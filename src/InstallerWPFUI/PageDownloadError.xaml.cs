/*
 * Code-behind that loads the control's XAML, plus a design-time view model built from a fixed
 * example address.
 */
using System.Windows;
using System.Windows.Controls;

namespace InstallerWPFUI
{
	public partial class PageDownloadError : UserControl
	{
		public PageDownloadError()
		{
			InitializeComponent();
		}
	}

	public class PageDownloadErrorViewModelDesign : PageDownloadErrorViewModel
	{
		public PageDownloadErrorViewModelDesign() : base("http://www.vendor.example")
		{
		}
	}
}
