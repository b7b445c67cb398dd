/*
 * Defines an install page that shows a caption, an optional version and explanatory text, and
 * offers trial and register install buttons. The host calls Init to fill in the text and
 * subscribes to the two click events. It can call SetRegisteredDisabled to turn off the register
 * option. Each button click is passed on as the matching event, with this page as the sender.
 */
using InstallerUIEngine;
using System.Windows;
using System.Windows.Controls;

namespace InstallerWPFUI {
    /// <summary>
    /// Interaction logic for PageInstall.xaml
    /// </summary>
    public partial class PageInstall : UserControl, InstallerUIEngine.IPageWithCustomCloseButton {
        public event RoutedEventHandler onInstallTrialClick;
        public event RoutedEventHandler onInstallRegisterClick;

        public PageInstall() {
            this.InitializeComponent();
        }
        public void Init(string caption, string versionString, string annotation) {
            tbCaption.Text = caption;
            // A non-empty version gets a leading space, for example "21.1" becomes " 21.1". Null
            // or empty clears the field.
            if(string.IsNullOrEmpty(versionString))
                tbVersion.Text = string.Empty;
            else
                tbVersion.Text = " " + versionString; 
            tbMainText.Text = annotation;
        }
        public void Init(string caption, string annotation) {
            Init(caption, string.Empty, annotation);
        }
        public void SetRegisteredDisabled() {
            btnInstallRegister.IsEnabled = false;
        }
        void btnInstallRegister_Click(object sender, RoutedEventArgs e) {
            // The event is raised with null event arguments, so handlers should rely only on the
            // sender.
            if(onInstallRegisterClick != null)
                onInstallRegisterClick(this, null);
        }
        void btnInstallTrial_Click(object sender, RoutedEventArgs e) {
            if(onInstallTrialClick != null)
                onInstallTrialClick(this, null);
        }

        public CloseButtonStyle GetCloseButtonStyle() {
            // This page always asks for the silver close button.
            return CloseButtonStyle.Silver;
        }
    }
}
