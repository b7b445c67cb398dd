/*
 * Design-time sample data for the card chooser, with ten product cards (licensed and trial)
 * followed by two advanced-option entries.
 */
namespace InstallerWPFUI {
    public class ChooseProductsCardsViewModelDesign : ChooseProductsCardsViewModel {
        public ChooseProductsCardsViewModelDesign()
            : base() {
            DXProductsController controller = new DXProductsController();
            // Each Add raises ListChanged on the base BindingList, which calls
            // ProductCheckedChanged with a null item, so the select-all flags are recomputed after
            // every sample entry.
            Products.Add(new ProductItemView("Win", "WinForms\r\nControls") { IsTrial = false, ImageName = "Win" });
            Products.Add(new ProductItemView("WPF", "WPF\r\nControls") { IsTrial = false, ImageName = "WPF" });
            Products.Add(new ProductItemView("ASP", "WebForms, MVC,\r\nBootstrap, Core") { IsTrial = true, ImageName = "ASP_NET_MVC" });
            Products.Add(new ProductItemView("DevExtremeASPMVC", "DevExtreme ASP.NET\r\nMVC Controls") { IsTrial = true, ImageName = "ASP_NET_MVC" });
            Products.Add(new ProductItemView("DevExtremeNew", "DevExtreme\r\nHTML JS") { IsTrial = true, ImageName = "HTML5" });
            Products.Add(new ProductItemView("Blazor", "Blazor \r\nControls") { IsTrial = true, ImageName = "Blazor" });
            Products.Add(new ProductItemView("UWP", "Windows 10\r\nApps") { IsTrial = true, ImageName = "Win8" });
            Products.Add(new ProductItemView("Xaf", "eXpressApp\r\nFramework") { IsTrial = true, ImageName = "XAF" });
            Products.Add(new ProductItemView("Dashboard", "Dashboard") { IsTrial = true, ImageName = "Dashboard" });
            // IsChecked is set in the initializer before Add, so this starts checked without
            // raising an item-changed event.
            Products.Add(new ProductItemView("OfficeEnt", "Office file API") { IsTrial = true, IsChecked = true, ImageName = "Doc_Server" });
            // Demos starts checked and disabled, while Sources keeps the item's default state.
            Products.Add(new AdvancedOptionItemView("Demos", "Demos", null){ IsChecked = true, IsEnabled = false });
            Products.Add(new AdvancedOptionItemView("Sources", "Source Code", null));
        }
    }
}
