/*
 * Sample content for the completion page: the constructor fills the inherited title, annotation,
 * installer name and button list with fixed values, so the page has text and buttons without any
 * live installer state.
 */
using System.Collections.Generic;

namespace InstallerWPFUI {
    class PageCompleteViewModelDesign : PageCompleteViewModel {
        public PageCompleteViewModelDesign()
        {
            Title = "Installation Complete";
            Annotation = "You have successfully installed our products.\r\n" +
                         "Get started today and register for 30 days of free support or launch one of our demos\r\n" +
                         "using the buttons below.";
            // Three buttons are appended to the inherited list. The first two each get a URL as
            // their last argument; the third gets string.Empty.
            Buttons.AddRange(
                new [] {
                    new CompleteButtonViewModel(InstallerUIEngine.Properties.Resources.pageComplete_supportLinkRegister, "SupportCenter", "Northwind Technical Support Resources", "http://www.northwind.example/Support/register-for-free-support.xml"),
                    new CompleteButtonViewModel("Get Started", "GetStarted", "Watch Online Tutorial Videos", "https://northwind.example"),
                    new CompleteButtonViewModel("Run the Demo", "Demos", "See What You Can Build", string.Empty),
                }
            );
            InstallerName = ".NET Components";
        }
    }
}
