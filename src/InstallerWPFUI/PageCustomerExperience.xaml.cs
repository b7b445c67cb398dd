/*
 * Code-behind for a user control that only loads its XAML content.
 */
using System.Windows;
using System.Windows.Controls;

namespace InstallerWPFUI {
    public partial class PageCustomerExperience : UserControl {
        public PageCustomerExperience() {
            InitializeComponent();
        }
    }
}
