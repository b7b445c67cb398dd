using System.Collections.Generic;

namespace InstallerWPFUI {
    /// <summary>
    /// The list layout of the product chooser: the same items as Products, placed in rows and
    /// columns.
    /// </summary>
    public class ChooseProductsListViewModel : ChooseProductsViewModel {
        public ChooseProductsListViewModel() {
            ProductsPositioned = new List<ItemPositioned>();
        }
        public List<ItemPositioned> ProductsPositioned { get; private set; }
    }
}
