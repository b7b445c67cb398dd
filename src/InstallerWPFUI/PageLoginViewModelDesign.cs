
/*
 * Login view model filled with sample values: an in-memory password provider, a sample email, and
 * an error message with a link. The error message and the validation indicator are both switched
 * off.
 */
namespace InstallerWPFUI {
    class PageLoginViewModelDesign : PageLoginViewModel {
        public PageLoginViewModelDesign()
            : base(new PasswordProviderFake(), false) {
            string errorMsg = "The Northwind registration server is currently offline. We are working to" +
                " address the issue. Please contact a member of the <Northwind Support Team> and provide" +
                " your login information so that we can contact you once our server is online.";
            Email = new StringValidationViewModel("jdoe@mail.example");
            ErrorMessage = new TextWithLinksViewModelController().CreateViewModel(errorMsg, "https://www.northwind.example/");
            ErrorMessageVisible = false;
            IsValidating = false;
        }
    }
}
