using System;

namespace InstallerWPFUI
{
    /// <summary>
    /// Провайдер данных для страницы, где пользователь
    /// вводит свой кода регистрации
    /// </summary>
    public class PageRegisterManuallyViewModel : ObservableObject
    {
        #region Свойства

        /// <summary>
        /// Raised with null event args; subscribers must not rely on the args.
        /// </summary>
        public event EventHandler OnSkipRegistration;

        /// <summary>
        /// Команда для продолжения установки без 
        /// регистрации.
        /// </summary>
        public RelayCommand SkipRegistrationCommand
        {
            get
            {
                // A new command is created on every read, so bindings get a fresh instance each
                // time.
                return new RelayCommand(SkipRegistrationExecute);
            }
        }

        void SkipRegistrationExecute(object obj)
        {
            if (OnSkipRegistration != null)
                OnSkipRegistration(this, null);
        }

        public event EventHandler OnRegister;

        /// <summary>
        /// Команда для отправки данных на валидацию
        /// </summary>
        public RelayCommand RegisterCommand
        {
            get
            {
                // The command is enabled by IsRegisterEnabled, which is re-raised whenever the
                // code text changes so the button state follows typing.
                return new RelayCommand(RegisterExecute, (o) => IsRegisterEnabled);
            }
        }

        void RegisterExecute(object obj)
        {
            if (OnRegister != null)
                OnRegister(this, null);
        }

        /// <summary>
        /// Кнопка Продолжить доступна если введен код 
        /// регистрации, или если регистрация необязательна
        /// и код регистрации не введен, те будет выполнена
        /// установка без регистрации.
        /// </summary>
        public bool IsRegisterEnabled
        {
            // Example: when skipping is allowed an empty code still enables Continue; when it is
            // not, at least one character is needed.
            get { return CanSkipRegistration || !string.IsNullOrEmpty(RegistrationCode.Value); }
        }

        public event EventHandler OnRegistrationCodeChanged;

        public PageRegisterManuallyViewModel()
        {
            // Starts valid so the field shows no error before the first check.
            registrationCode = new StringValidationViewModel(null);
            registrationCode.IsValid = true;
            // Only this subscription links code edits to IsRegisterEnabled and to the controller;
            // replacing RegistrationCode through its setter drops it.
            registrationCode.PropertyChanged += (s, e) =>
                {
                    if (e.PropertyName == "Value")
                    {
                        OnPropertyChanged("IsRegisterEnabled");
                        // Forwards the inner sender and args, not this view model.
                        if (OnRegistrationCodeChanged != null)
                            OnRegistrationCodeChanged(s, e);
                    }
                };
        }

        private string registrationInfo;
        /// <summary>
        /// Ифнормация для клиента про регистрацию
        /// </summary>
        public string RegistrationInfo
        {
            get { return registrationInfo; }
            set
            {
                registrationInfo = value;
                OnPropertyChanged("RegistrationInfo");
            }
        }

        StringValidationViewModel registrationCode;
        /// <summary>
        /// Виьюмодель для элемента ввода регистрационного кода
        /// </summary>
        public StringValidationViewModel RegistrationCode
        {
            get { return registrationCode; }
            set
            {
                registrationCode = value;
                OnPropertyChanged("RegistrationCode");
            }
        }

        bool canSkipRegistration;
        /// <summary>
        /// Можно ли пропустить регистрацию?
        /// </summary>
        public bool CanSkipRegistration
        {
            get { return canSkipRegistration; }
            set
            {
                canSkipRegistration = value;
                OnPropertyChanged("CanSkipRegistration");
            }
        }

        private bool registerButtonVisible;
        /// <summary>
        /// Будет ли отображена кнопка "Зарегистрировать"?
        /// </summary>
        public bool RegisterButtonVisible
        {
            get
            { return registerButtonVisible; }
            set
            {
                registerButtonVisible = value;
                OnPropertyChanged("RegisterButtonVisible");
            }
        }

        private bool skipRegiterButtonVisible;
        public bool SkipRegisterButtonVisible
        {
            get { return skipRegiterButtonVisible; }
            set
            {
                skipRegiterButtonVisible = value;
                OnPropertyChanged("SkipRegisterButtonVisible");
            }
        }

        #endregion

    }
}
