using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;

namespace InstallerWPFUI {
    public partial class PageChooseProductsCards : UserControl {
        /// <summary>
        /// All state comes from the bound view model through DataContext.
        /// </summary>
        public PageChooseProductsCards() {
            InitializeComponent();
        }

        /// <summary>
        /// Hovering a card runs its hover commands with the card's item as the parameter.
        /// </summary>
        void Card_MouseEnter(object sender, MouseEventArgs e) {
            var item = (ProductItemView)((FrameworkElement)sender).DataContext;
            item.MouseEnterCommand.Execute(item);
        }

        void Card_MouseLeave(object sender, MouseEventArgs e) {
            var item = (ProductItemView)((FrameworkElement)sender).DataContext;
            item.MouseLeaveCommand.Execute(item);
        }
    }
}
