using System.Collections.Generic;

namespace InstallerWPFUI {
    /// <summary>
    /// The products and advanced options a user accepted on the product choice page.
    /// </summary>
    public class ProductsSet {
        public ProductsSet(List<string> products, List<string> advancedOptions) {
            Products = products;
            AdvancedOptions = advancedOptions;
        }
        public List<string> Products { get; private set; }
        public List<string> AdvancedOptions { get; private set; }
    }
}
