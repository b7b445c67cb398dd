using System.Windows;
using System.Windows.Controls;

namespace InstallerWPFUI {
    /// <summary>
    /// Interaction logic for PageDestination.xaml
    /// </summary>
    public partial class PageDestination : UserControl {
        /// <summary>
        /// Code-behind only loads the XAML; folder and licence are bound.
        /// </summary>
        public PageDestination() {
            InitializeComponent();
        }          
    }
}
