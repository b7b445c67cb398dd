using System.Windows;
using System.Windows.Controls;

namespace InstallerWPFUI {
    /// <summary>
    /// Interaction logic for PageEula.xaml
    /// </summary>
    public partial class PageEula : UserControl {
        /// <summary>
        /// Code-behind only loads the XAML; the licence text comes from the view model.
        /// </summary>
        public PageEula() {
            InitializeComponent();
        }
    }
}
