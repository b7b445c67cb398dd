/*
 * Code-behind that only loads the control's XAML, plus a design-time view model that fills in two
 * sample process names and turns off the loading flag.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace InstallerWPFUI
{
	public partial class PageActiveProcesses : UserControl
	{
		public PageActiveProcesses()
		{
			this.InitializeComponent();
		}
	}

	class PageActiveProcessesViewModelDesign : PageActiveProcessesViewModel
	{
		public PageActiveProcessesViewModelDesign()
		{
			this.ActiveProcesses = "Microsoft Visual Studio 2019\r\nMicrosoft Visual Studio 2022";
			this.IsLoading = false;
		}
	}
}
