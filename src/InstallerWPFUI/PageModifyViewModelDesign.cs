
/*
 * Passes a fixed title, description and version string to the modify page's view model.
 */
namespace InstallerWPFUI {
    class PageModifyViewModelDesign : PageModifyViewModel {
        public PageModifyViewModelDesign() : base("NET. Components Installer", "Modify your installation or remove Northwind products from your computer.", "v21.2.1") {
        }
    }
}
