/*
 * A minimal page that forwards its Next button click to onNextClick, passing itself as sender and
 * null event arguments; the handler is attached in the constructor.
 */
using System.Windows;
using System.Windows.Controls;
using InstallerUIEngine;

namespace InstallerWPFUI
{
	/// <summary>
	/// Interaction logic for PageWebInstall.xaml
	/// </summary>
	public partial class PageWebInstall : UserControl
	{
		public event RoutedEventHandler onNextClick;

		public PageWebInstall()
		{
			InitializeComponent();
			btnNext.Click += new RoutedEventHandler(btnNext_Click);
		}

		private void btnNext_Click(object sender, RoutedEventArgs e)
		{
			if(onNextClick != null)
			{
				onNextClick(this, null);
			}
		}



	}
}
