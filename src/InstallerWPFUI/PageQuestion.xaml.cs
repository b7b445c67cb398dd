using System.Windows;
using System.Windows.Controls;

namespace InstallerWPFUI {
    /// <summary>
    /// Interaction logic for PageQuestion.xaml
    /// </summary>
    public partial class PageQuestion : UserControl {
        /// <summary>
        /// Code-behind only loads the XAML; texts and commands are bound.
        /// </summary>
        public PageQuestion() {
            InitializeComponent();
        }
    }
}
