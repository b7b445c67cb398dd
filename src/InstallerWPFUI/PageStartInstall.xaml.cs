using System.Windows.Controls;

namespace InstallerWPFUI {
    /// <summary>
    /// Interaction logic for PageStartInstall.xaml
    /// </summary>
    public partial class PageStartInstall : UserControl {
        /// <summary>
        /// Code-behind only loads the XAML; one page serves the install and the update view models.
        /// </summary>
        public PageStartInstall() {
            InitializeComponent();
        }
    }
}
