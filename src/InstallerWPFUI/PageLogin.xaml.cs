/*
 * Code-behind for the login page. It exposes the password box's value through IPasswordProvider,
 * pushes a text box's Text binding to its source when a key event carries Return, and moves
 * keyboard focus to the email box before the page is shown.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace InstallerWPFUI {
    public partial class PageLogin : UserControl, IPasswordProvider, IPageWithInitBeforeShow {
        public PageLogin() {
            InitializeComponent();
        }

        /// <summary>
        /// Reads the value directly from the PasswordBox, because WPF's Password property is not a
        /// dependency property and cannot be bound.
        /// </summary>
        public string GetPassword() {
            return passwordBox.Password;
        }

        public void SetPassword(string password) {
            passwordBox.Password = password;
        }
        /// <summary>
        /// On Return, the Text binding writes to its source at once, even when it would otherwise
        /// update later; a text box with no binding is left alone.
        /// </summary>
        void TextBox_KeyEnterUpdate(object sender, KeyEventArgs e) {
            if(e.Key == Key.Return) {
                var textBox = (TextBox)sender;
                DependencyProperty property = TextBox.TextProperty;
                var binding = BindingOperations.GetBindingExpression(textBox, property);
                if(binding != null) { binding.UpdateSource(); }
            }
        }


        public void InitBeforeShow() {
            Keyboard.Focus(this.tbEmail);
        }
    }

    /// <summary>
    /// Keeps the password in a plain property that starts at a fixed value.
    /// </summary>
    public class PasswordProviderFake : IPasswordProvider {
        public PasswordProviderFake() {
            Password = "Behaviorism";
        }
        public string Password { get; set; }

        public string GetPassword() {
            return Password;
        }

        public void SetPassword(string password) {
            Password = password;
        }
    }
}
