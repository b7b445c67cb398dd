/*
 * Code-behind for the manual registration page; it only loads its markup.
 */
using System.Windows.Controls;

namespace InstallerWPFUI {
    public partial class PageRegisterManually : UserControl {
        public PageRegisterManually() {
            InitializeComponent();
        }
    }
}
