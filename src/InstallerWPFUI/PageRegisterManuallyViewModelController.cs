namespace InstallerWPFUI
{
    /// <summary>
    /// Класс для управления логикой страницы о ручной регистрации
    /// </summary>
    public class PageRegisterManuallyViewModelController
    {
        PageRegisterManuallyViewModel viewModel;

        public PageRegisterManuallyViewModelController(
            string regInfo, 
            bool isMaySkip)
        {
            // CanSkipRegistration is set before UpdateButtons runs, since the button choice
            // depends on it.
            viewModel = new PageRegisterManuallyViewModel()
            {
                RegistrationInfo = regInfo,
                CanSkipRegistration = isMaySkip
            };

            // Recomputes the buttons on every code edit, so the two buttons swap as soon as the
            // field becomes empty or non-empty.
            viewModel.OnRegistrationCodeChanged += (s, e) =>
                {
                    UpdateButtons(viewModel);
                };

            // Sets the initial button state, because no change event fires before the user types.
            UpdateButtons(viewModel);
        }

        /// <summary>
        /// Возвращает вью-модель страницы
        /// </summary>
        /// <returns></returns>
        public PageRegisterManuallyViewModel GetViewModel()
        {
            return viewModel;
        }

        static void UpdateButtons(PageRegisterManuallyViewModel viewModel)
        {
            // весь код, который зависит от состояния кнопок

            // если регистрация можно пропустить и клиент еще не ввел
            // код регистрации то оставляем только кнопку "пропустить регистрацию"
            if (string.IsNullOrEmpty(viewModel.RegistrationCode.Value) &&
                viewModel.CanSkipRegistration)
            {
                viewModel.RegisterButtonVisible = false;
                viewModel.SkipRegisterButtonVisible = true;
            }
            else
            {
                viewModel.RegisterButtonVisible = true;
                viewModel.SkipRegisterButtonVisible = false;
            }
        }

        /// <summary>
        /// Устанавливает результат проверки данных пользователе
        /// </summary>
        /// <param name="isValid"></param>
        public void SetRegisterCodeState(bool isValid)
        {
            // Only the field flag changes; button visibility stays as UpdateButtons left it.
            viewModel.RegistrationCode.IsValid = isValid;
        }
    }
}
