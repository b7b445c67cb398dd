using System.Windows;
using System.Windows.Controls;

namespace InstallerWPFUI {
    /// <summary>
    /// Interaction logic for PageModify.xaml
    /// </summary>
    public partial class PageModify : UserControl {
        /// <summary>
        /// Code-behind only loads the XAML; captions and actions are bound.
        /// </summary>
        public PageModify() {
            InitializeComponent();
        }
    }
}
