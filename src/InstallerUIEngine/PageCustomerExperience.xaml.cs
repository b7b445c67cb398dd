using System.Windows;
using System.Windows.Controls;

namespace InstallerUIEngine
{
    /// <summary>
    /// Interaction logic for PageCustomerExperience.xaml
    /// </summary>
    public partial class PageCustomerExperience : UserControl
    {
        #region Public Functions And Events

        public PageCustomerExperience()
        {
            InitializeComponent();
            btnInstall.Click += new System.Windows.RoutedEventHandler(btnYes_Click);
            // Both radio buttons start unchecked in the XAML, so the button starts disabled.
            SetButtonInstallEnabled();
        }

        public bool IsSendChecked
        {
            get
            {
                // IsChecked is a nullable bool; .Value throws if it is null, so this relies on the
                // radio button never being set to the indeterminate state.
                return rbSendYes.IsChecked.Value;
            }
        }

        /// <summary>
        /// Event. The Coach Mark's Install Product button was clicked.
        /// </summary>
        public event RoutedEventHandler onInstallClick;

        /// <summary>
        /// Sets internal controls to a disabled state for the validate status.
        /// </summary>
        public void SetValidateState()
        {
            rbSendYes.IsEnabled = rbSendNo.IsEnabled = btnInstall.IsEnabled = false;
        }

        /// <summary>
        /// Resets internal controls to an enabled state for the validate status.
        /// </summary>
        public void FinishValidateState()
        {
            // Re-enables the install button even if neither radio button is checked, bypassing the
            // rule kept by SetButtonInstallEnabled.
            rbSendYes.IsEnabled = rbSendNo.IsEnabled = btnInstall.IsEnabled = true;
        }
        #endregion

        #region private Functions and Events

        /// <summary>
        /// Changes the state to the Install Product button depending on the current Coach Mark radio buttons.
        /// </summary>
        void SetButtonInstallEnabled()
        {
            btnInstall.IsEnabled = rbSendYes.IsChecked.Value || rbSendNo.IsChecked.Value;
            // The tooltip asks the user to choose an option, so it is shown only while the button
            // is disabled; ShowOnDisabled in the XAML lets it appear then.
            btnInstall.SetValue(ToolTipService.IsEnabledProperty, !btnInstall.IsEnabled);
        }

        /// <summary>
        /// Fires an event upon the click of the Install Product button.
        /// </summary>
        void btnYes_Click(object sender, RoutedEventArgs e)
        {
            if (onInstallClick != null)
            {
                // Passes null event args; handlers must not read them.
                onInstallClick(this, null);
            }
        }

        /// <summary>
        /// Keeps track of the checked state of this radio button.
        /// </summary>
        void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            SetButtonInstallEnabled();
        }
        #endregion
    }
}
