using System.Windows;
using System.Windows.Controls;

namespace InstallerWPFUI {
    /// <summary>
    /// Interaction logic for PageComplete.xaml
    /// </summary>
    public partial class PageComplete : UserControl {
        /// <summary>
        /// Code-behind only loads the XAML; texts, buttons and logo come from the bound view model.
        /// </summary>
        public PageComplete() {
            InitializeComponent();
        }
    }
}
