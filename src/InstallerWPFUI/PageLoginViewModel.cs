/*
 * Holds the login page state for WPF binding. Each setter stores its field and raises
 * PropertyChanged with the property's name. The commands only raise OnNext, OnSkip or
 * OnRegisterOffline, so the real work is done by subscribers. The password is kept out of the
 * bindable properties: GetPassword and SetPassword pass straight to the provider given to the
 * constructor.
 */
using System;

namespace InstallerWPFUI {
    /// <summary>
    /// The login page: the e-mail is bound, the password goes through the password provider, and
    /// the controller writes the validation state.
    /// </summary>
    public class PageLoginViewModel : ObservableObject {
        IPasswordProvider passwordProvider;
        /// <summary>
        /// Starts with an empty value rather than null, so a binding reads empty text before
        /// anything is typed.
        /// </summary>
        StringValidationViewModel email = new StringValidationViewModel(string.Empty);
        TextWithLinksViewModel errorMessage;
        bool isValidating;
        bool errorMessageVisible;
        /// <summary>
        /// Starts true, so no password error is reported before anything sets this flag.
        /// </summary>
        bool isPasswordValid = true;
        bool isValidationLoginSuccess;
        bool isRegisterOfflineVisible;

        public event EventHandler OnNext;
        public event EventHandler OnSkip;
        public event EventHandler OnRegisterOffline;

        public PageLoginViewModel(IPasswordProvider passwordProvider, bool canSkipLogin) {
            this.passwordProvider = passwordProvider;
            CanSkipLogin = canSkipLogin;
        }

        public bool CanSkipLogin { get; private set; }

        /// <summary>
        /// Next is not offered while a validation is pending.
        /// </summary>
        public RelayCommand NextCommand {
            // Each read builds a new command. Its can-execute test reads IsValidating at the
            // moment it is asked, not when the command is built.
            get { return new RelayCommand(NextExecute, (o) => !IsValidating); }
        }
        public RelayCommand SkipCommand {
            // Skip is enabled only if the constructor allowed it. CanSkipLogin has a private
            // setter that is only set in the constructor, so this stays fixed for the page's
            // lifetime.
            get { return new RelayCommand(SkipExecute, (o) => CanSkipLogin); }
        }
        public RelayCommand RegisterOfflineCommand {
            get { return new RelayCommand(RegisterOfflineExecute); }
        }
        void NextExecute(object obj) {
            // With no subscriber the command does nothing. Subscribers get null event arguments.
            if(OnNext != null)
                OnNext(this, null);
        }
        void SkipExecute(object obj) {
            if(OnSkip != null)
                OnSkip(this, null);
        }
        void RegisterOfflineExecute(object obj) {
            if(OnRegisterOffline != null)
                OnRegisterOffline(this, null);
        }

        public string GetPassword() {
            return passwordProvider.GetPassword();
        }
        public void SetPassword(string password) {
            passwordProvider.SetPassword(password);
        }

        public StringValidationViewModel Email {
            get { return email; }
            set {
                // There is no equality check, so assigning the same value again still raises
                // PropertyChanged.
                email = value;
                OnPropertyChanged("Email");
            }
        }
        public TextWithLinksViewModel ErrorMessage {
            get { return errorMessage; }
            set {
                errorMessage = value;
                OnPropertyChanged("ErrorMessage");
            }
        }
        public bool IsValidating {
            get { return isValidating; }
            set {
                isValidating = value;
                OnPropertyChanged("IsValidating");
            }
        }
        public bool ErrorMessageVisible {
            get { return errorMessageVisible; }
            set {
                errorMessageVisible = value;
                OnPropertyChanged("ErrorMessageVisible");
            }
        }
        public bool IsPasswordValid {
            get { return isPasswordValid; }
            set {
                isPasswordValid = value;
                OnPropertyChanged("IsPasswordValid");
            }
        }
        public bool IsValidationLoginSuccess {
            get { return isValidationLoginSuccess; }
            set {
                isValidationLoginSuccess = value;
                OnPropertyChanged("IsValidationLoginSuccess");
            }
        }
        public bool IsRegisterOfflineVisible {
            get { return isRegisterOfflineVisible; }
            set {
                isRegisterOfflineVisible = value;
                OnPropertyChanged("IsRegisterOfflineVisible");
            }
        }
    }
}
