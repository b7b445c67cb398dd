/*
 * Code-behind for a TextBlock-derived control that only loads its XAML content.
 */
using System.Windows;
using System.Windows.Controls;

namespace InstallerWPFUI {
    public partial class TextWithLinksControl : TextBlock {
        public TextWithLinksControl() {
            InitializeComponent();
        }
    }
}
