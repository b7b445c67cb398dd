using System.Windows;
using System.Windows.Controls;

namespace InstallerWPFUI {
    /// <summary>
    /// Interaction logic for PageProcess.xaml
    /// </summary>
    public partial class PageProcess : UserControl {
        /// <summary>
        /// Code-behind only loads the XAML; progress values are bound.
        /// </summary>
        public PageProcess() {
            InitializeComponent();
        }
    }
}
