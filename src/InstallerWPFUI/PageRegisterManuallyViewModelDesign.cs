/*
 * Sample data for the manual registration page: a multi-line registration string, a code field
 * marked invalid, skipping allowed, and only the register button visible.
 */
using System.Windows.Controls;

namespace InstallerWPFUI {
    class PageRegisterManuallyViewModelDesign : PageRegisterManuallyViewModel {
        public PageRegisterManuallyViewModelDesign() {
            RegistrationInfo = "dasfl;nds;alkf;asdfDSfasdfalkn;\r\nASDFAS;DLKFMA;LSKDMFFA;LKSDF\r\nasd;lgfkmas'dl;gma'dsl;gma" +
                "\r\nsafvsdkmf;lasdkmv'asld;mgf'a\r\nxzvc.,mnzvcx.,mncv,jvbnlkjsdfbg";
            // The code field holds the same string as RegistrationInfo, so both show identical
            // text.
            RegistrationCode = new StringValidationViewModel() {
                Value = RegistrationInfo,
                IsValid = false
            };
            CanSkipRegistration = true;
            SkipRegisterButtonVisible = false;
            RegisterButtonVisible = true;
        }
    }
}
