/*
 * Drives the login page: it builds the page view model, switches it into validating mode when the
 * user presses next, and later turns the outcome of the login check into an error message, field
 * validity flags and the visibility of the offline registration option. SetValidationResult is
 * expected after each OnNext, since it is what clears IsValidating. SetLogin fills in the email
 * field and the password directly.
 */
using System;

namespace InstallerWPFUI
{
    /// <summary>
    /// Класс управления логикой страницы
    /// </summary>
    public class PageLoginViewModelController
    {
        /// <summary>
        /// Builds the error message view models from a message resource and a second resource,
        /// which is null in the connection error case.
        /// </summary>
        TextWithLinksViewModelController textWithLinksViewModelController = new TextWithLinksViewModelController();

        public PageLoginViewModelController(IPasswordProvider passwordProvider, bool canSkipLogin)
        {
            ViewModel = new PageLoginViewModel(passwordProvider, canSkipLogin);
            // Subscribing here ties the validating state to the page's own next action, so nothing
            // outside has to set it.
            ViewModel.OnNext += new EventHandler(ViewModel_OnNext);
        }

        /// <summary>
        /// Клинет успел что-то ввести, теперь нужно отобразить
        /// процесс проверки. Включем все спутвключим режим
        /// валидации.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ViewModel_OnNext(object sender, EventArgs e)
        {
            ViewModel.IsValidating = true;
        }

        /// <summary>
        /// Устанавливает результат проверки
        /// </summary>
        /// <param name="currentLoginResult"></param>
        public void SetValidationResult(LoginResult currentLoginResult)
        {
            // On success every error indicator is cleared and both fields are marked valid;
            // IsValidationLoginSuccess and IsRegisterOfflineVisible are left as they are.
            if (currentLoginResult == LoginResult.Ok)
            {

                // успешло введеные данные. Сбрасываем все
                // ошибки и закрываем окно.
                ViewModel.ErrorMessageVisible = false;
                ViewModel.ErrorMessage = null;

                ViewModel.Email.IsValid = true;
                ViewModel.IsPasswordValid = true;
            }
            else
            {
                // Both flags start in the neutral state: only the invalid-credentials case marks
                // the fields invalid, and only the no-response case offers offline registration.
                bool isLoginValid = true;
                bool showRegisterOffline = false;

                // есть ошибка. Нужно ее отобразить. Выставляем статусы
                // для полей ввода.
                
                ViewModel.ErrorMessageVisible = true;

                // A result value not listed here still shows the error area but leaves
                // ErrorMessage as it was.
                switch (currentLoginResult)
                {
                    case LoginResult.AccountDisabled:
                        ViewModel.ErrorMessage = textWithLinksViewModelController.CreateViewModel(
                            InstallerUIEngine.Properties.Resources.loginErrorAccauntDisabled,
                            InstallerUIEngine.Properties.Resources.emailClientServices);
                        break;
                    case LoginResult.GeneralError:
                        ViewModel.ErrorMessage = textWithLinksViewModelController.CreateViewModel(
                            InstallerUIEngine.Properties.Resources.loginErrorGeneral,
                            InstallerUIEngine.Properties.Resources.emailSupportTeam);
                        break;
                    case LoginResult.InvalidCredentials:
                        isLoginValid = false;
                        ViewModel.ErrorMessage = textWithLinksViewModelController.CreateViewModel(
                            InstallerUIEngine.Properties.Resources.loginErrorInvalidCredentials,
                            InstallerUIEngine.Properties.Resources.emailSupportTeam);
                        break;
                    case LoginResult.NoLicenses:
                        ViewModel.ErrorMessage = textWithLinksViewModelController.CreateViewModel(
                            InstallerUIEngine.Properties.Resources.loginErrorNoLicenses,
                            InstallerUIEngine.Properties.Resources.emailClientServices);
                        break;
                    // A server that does not answer gets a retry text with no second resource, and
                    // this is the one case that shows the offline registration option.
                    case LoginResult.ServerNotResponse:
                        ViewModel.ErrorMessage = textWithLinksViewModelController.CreateViewModel(
                            InstallerUIEngine.Properties.Resources.pageLogin_ConnectionErrorTryAgainText,
                            null);
                        showRegisterOffline = true;
                        break;
                    case LoginResult.NoMoreFreeLicense:
                        ViewModel.ErrorMessage = textWithLinksViewModelController.CreateViewModel(
                            InstallerUIEngine.Properties.Resources.loginErrorNoMoreFreeLicense,
                            InstallerUIEngine.Properties.Resources.emailClientServices);
                        break;
                    case LoginResult.LicenseRevoked:
                        ViewModel.ErrorMessage = textWithLinksViewModelController.CreateViewModel(
                            InstallerUIEngine.Properties.Resources.loginErrorLicenseRevoked,
                            InstallerUIEngine.Properties.Resources.emailClientServices);
                        break;
                }

                // The chained assignment sets the login success flag, the email validity and the
                // password validity to the same value. For example, AccountDisabled leaves all
                // three true, while InvalidCredentials sets all three false.
                ViewModel.IsValidationLoginSuccess =
                    ViewModel.Email.IsValid = ViewModel.IsPasswordValid = isLoginValid;

                ViewModel.IsRegisterOfflineVisible = showRegisterOffline;
            }

            // Runs for both outcomes and ends the validating mode that ViewModel_OnNext began.
            ViewModel.IsValidating = false;
        }

        /// <summary>
        /// Класс ViewModel для отображения страницы
        /// </summary>
        public PageLoginViewModel ViewModel { get; private set; }

        /// <summary>
        /// Заполняет логин и пароль
        /// введены соответствующие данные
        /// </summary>
        /// <param name="login"></param>
        /// <param name="password"></param>
        public void SetLogin(string login, string password)
        {
            // The email is set on its validation view model, while the password is handed to the
            // view model's SetPassword method instead of a property.
            ViewModel.Email.Value = login;
            ViewModel.SetPassword(password);
        }
    }
}
