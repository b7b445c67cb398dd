using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace InstallerWPFUI {
    /// <summary>
    /// How each product is presented, read from the ProductsConfig resource (XML).
    /// </summary>
    public class ProductsConfig {
        public ProductsConfig() {
            Products = new List<ProductInfo>();
        }
        public List<ProductInfo> Products { get; set; }

        /// <summary>
        /// An empty config gives no products; a product without presentations gets an empty list.
        /// </summary>
        public static ProductsConfig Load(string config) {
            if(string.IsNullOrEmpty(config))
                return new ProductsConfig();
            using(StringReader reader = new StringReader(config)) {
                return (ProductsConfig)new XmlSerializer(typeof(ProductsConfig)).Deserialize(reader);
            }
        }
    }
    public class ProductInfo {
        public ProductInfo() {
            Presentations = new List<ProductPresentationInfo>();
        }
        public string Name { get; set; }
        public List<ProductPresentationInfo> Presentations { get; set; }
    }
    /// <summary>
    /// One presentation of a product from a version on (major * 10 + minor; 0 means any version).
    /// </summary>
    public class ProductPresentationInfo {
        public string DisplayName { get; set; }
        public string DisplayNameCard { get; set; }
        public string ImageName { get; set; }
        public int Version { get; set; }
        public bool? UncheckedByDefault { get; set; }
        public int SortIndex { get; set; }
    }
}
