/*
 * Code-behind for a user control that only loads its XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace InstallerWPFUI {
    public partial class ButtonProductCard : UserControl {
        public ButtonProductCard() {
            InitializeComponent();
        }
    }
}
