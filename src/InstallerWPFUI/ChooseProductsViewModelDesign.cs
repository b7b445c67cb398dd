/*
 * Fills the inherited ProductsPositioned collection with a fixed set of sample entries, each
 * pairing an item view with a row and a column, so the choose-products list has data to lay out.
 * Column 0 runs from row 0 to row 9, and column 1 from row 0 to row 10, with product entries first
 * and then three advanced options at the bottom of column 1. ItemEmpty entries fill cells that
 * hold no product and leave blank rows between groups. The flags set on the items vary, so
 * checked, trial, disabled and locked states all appear.
 */
using System;

namespace InstallerWPFUI {
	public class ChooseProductsViewModelDesign : ChooseProductsListViewModel {
		public ChooseProductsViewModelDesign() {
			new DXProductsController();
			// Row and column are set explicitly and do not follow insertion order; the column 1
			// entries are added after all of column 0 and start again at row 0.
			ProductsPositioned.Add(new ItemPositioned(new ProductItemView("Win", "WinForms Controls") { IsTrial = false, IsChecked = true }, new ItemPosition() { RowIndex = 0, ColumnIndex = 0 }));
			ProductsPositioned.Add(new ItemPositioned(new ProductItemView("WPF", "WPF Controls") { IsTrial = false }, new ItemPosition() { RowIndex = 1, ColumnIndex = 0 }));
			ProductsPositioned.Add(new ItemPositioned(new ProductItemView("ASP", "WebForms, MVC, Bootstrap, Core".Replace(Environment.NewLine, " ")) { IsTrial = true }, new ItemPosition() { RowIndex = 2, ColumnIndex = 0 }));
			ProductsPositioned.Add(new ItemPositioned(new ProductItemView("DevExtremeASPMVC", "DevExtreme ASP.NET MVC Controls") { IsTrial = true }, new ItemPosition() { RowIndex = 3, ColumnIndex = 0 }));
			ProductsPositioned.Add(new ItemPositioned(new ProductItemView("DevExtremeNew", "DevExtreme HTML JS".Replace(Environment.NewLine, " ")) { IsTrial = true }, new ItemPosition() { RowIndex = 4, ColumnIndex = 0 }));
            ProductsPositioned.Add(new ItemPositioned(new ProductItemView("Blazor", "Blazor Controls") { IsTrial = true }, new ItemPosition() { RowIndex = 5, ColumnIndex = 0 }));
			ProductsPositioned.Add(new ItemPositioned(new ProductItemView("UWP", "Windows 10 Apps") { IsTrial = true }, new ItemPosition() { RowIndex = 6, ColumnIndex = 0 }));
            // This ItemEmpty at row 7 separates rows 0–6 from rows 8–9 in column 0.
            ProductsPositioned.Add(new ItemPositioned(new ItemEmpty(), new ItemPosition() { RowIndex = 7, ColumnIndex = 0 }));
			ProductsPositioned.Add(new ItemPositioned(new ProductItemView("Xaf", "eXpressApp Framework") { IsTrial = true }, new ItemPosition() { RowIndex = 8, ColumnIndex = 0 }));
			ProductsPositioned.Add(new ItemPositioned(new ProductItemView("Dashboard", "Dashboard") { IsTrial = true }, new ItemPosition() { RowIndex = 9, ColumnIndex = 0 }));
			ProductsPositioned.Add(new ItemPositioned(new ProductItemView("ReportsWin", "Reports for WinForms") { IsTrial = false }, new ItemPosition() { RowIndex = 0, ColumnIndex = 1 }));
			ProductsPositioned.Add(new ItemPositioned(new ProductItemView("ReportsWeb", "Reports for ASP") { IsTrial = true }, new ItemPosition() { RowIndex = 1, ColumnIndex = 1 }));
            ProductsPositioned.Add(new ItemPositioned(new ProductItemView("ReportsWPF", "Reports for WPF") { IsTrial = false }, new ItemPosition() { RowIndex = 2, ColumnIndex = 1 }));
            ProductsPositioned.Add(new ItemPositioned(new ProductItemView("ReportsBlazor", "Reports for Blazor") { IsTrial = true }, new ItemPosition() { RowIndex = 3, ColumnIndex = 1 }));
            ProductsPositioned.Add(new ItemPositioned(new ItemEmpty(), new ItemPosition() { RowIndex = 4, ColumnIndex = 1 }));
			ProductsPositioned.Add(new ItemPositioned(new ProductItemView("OfficeEnt", "Office file API (Complete)") { IsTrial = true, IsChecked = true }, new ItemPosition() { RowIndex = 5, ColumnIndex = 1 }));
			// This entry is checked, disabled and marked as not modifiable, so it shows a checked
			// item the user cannot change next to the checked, editable item above it.
			ProductsPositioned.Add(new ItemPositioned(new ProductItemView("OfficeSta", "Office file API (Basic)") { IsTrial = false, IsChecked = true, IsEnabled = false, IsCanModify = false }, new ItemPosition() { RowIndex = 6, ColumnIndex = 1 }));
			ProductsPositioned.Add(new ItemPositioned(new ItemEmpty(), new ItemPosition() { RowIndex = 7, ColumnIndex = 1 }));
			// Advanced options take a third argument; Demos and Sources pass null, while
			// Localization gets a view model created from the "Localization" key.
			ProductsPositioned.Add(new ItemPositioned(new AdvancedOptionItemView("Demos", "Demos",null) { IsChecked = true, IsEnabled = false }, new ItemPosition() { RowIndex = 8, ColumnIndex = 1 }));
			ProductsPositioned.Add(new ItemPositioned(new AdvancedOptionItemView("Sources", "Source Code",null), new ItemPosition() { RowIndex = 9, ColumnIndex = 1 }));
			ProductsPositioned.Add(new ItemPositioned(new AdvancedOptionItemView("Localization", "Localization",new TextWithLinksViewModelController(). CreateViewModel("Localization")), new ItemPosition() { RowIndex = 10, ColumnIndex = 1 }));
		}
	}

}
