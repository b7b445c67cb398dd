/*
 * Code-behind for a user control that only loads its XAML content.
 */
using System.Windows;
using System.Windows.Controls;

namespace InstallerWPFUI {
    public partial class PageIncompatibleVisualStudio : UserControl {
        public PageIncompatibleVisualStudio() {
            InitializeComponent();
        }
    }
}
