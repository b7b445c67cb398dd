using System.Windows.Controls;
using System.Windows;

namespace InstallerWPFUI {
    public partial class PageChooseProductsCards : UserControl {
        /// <summary>
        /// All state comes from the bound view model through DataContext.
        /// </summary>
        public PageChooseProductsCards() {
            InitializeComponent();
        }
    }
}
