/*
 * Turns product names into DxProduct objects using presentation data from a product configuration
 * loaded once in the constructor. The detailed overload picks a product's presentations that are
 * not newer than the requested version and merges them newest first. The short overload calls it
 * and then overwrites the sort order, children and flags.
 */
using System;
using System.Collections.Generic;
using InstallerUIEngine;

namespace InstallerWPFUI
{
    public class DXProductsController
    {
        public DXProductsController()
        {
            // ReadConfig is virtual and called here, so an override runs before the derived
            // constructor body and cannot rely on fields that body sets.
            ProductsConfig = ProductsConfig.Load(ReadConfig());
        }

        protected ProductsConfig ProductsConfig { get; set; }

        protected virtual string ReadConfig()
        {
            return InstallerUIEngine.Properties.Resources.ProductsConfig;
        }

        public DxProduct CreateDXProduct(string name, bool isRegistered, int sortIndex, string[] childs = null, bool isPhantom = false, bool isSuite = false, bool isInstalled = false, bool isRegisteredInstallation = false, int version = 0)
        {
            // isRegisteredInstallation is passed on as isAsList, and the disabled state and
            // message are fixed to false and an empty string.
            DxProduct product = CreateDXProduct(name, false, isRegistered, "", version, isRegisteredInstallation);
            product.SortIndex = sortIndex;
            product.Childs = childs;
            product.IsPhantom = isPhantom;
            product.IsSuite = isSuite;
            product.IsInstalled = isInstalled;
            return product;
        }

        public DxProduct CreateDXProduct(string productName, bool isProductDisabled, bool isProductRegistered, string productDisabledMessage, int version, bool isAsList)
        {
            ProductInfo productInfo = ProductsConfig.Products.Find(p => p.Name == productName);
            if (productInfo == null)
                productInfo = new ProductInfo()
                {
                    Name = productName,
                    Presentations = new List<ProductPresentationInfo>
                    {
                        new ProductPresentationInfo()
                        {
                            DisplayName = productName
                        }
                    }
                };

            // Sorts the configuration's own list in place, ascending by version, so the loop below
            // meets the newest presentation first.
            productInfo.Presentations.Sort((p1, p2) => p1.Version.CompareTo(p2.Version));

            string displayName = null;
            string imageName = null;
            bool? uncheckedByDefault = null;
            int sortIndex = 0;
            for (int i = productInfo.Presentations.Count - 1; i >= 0; i--)
            {
                ProductPresentationInfo presentation = productInfo.Presentations[i];
                // Version 0 applies to any request. Example: with versions 0, 5 and 10 and version
                // 7 requested, 10 is skipped, 5 supplies values, and 0 fills only the fields still
                // empty.
                if (presentation.Version != 0 && presentation.Version > version)
                    continue;
                if (string.IsNullOrEmpty(displayName))
                    displayName = isAsList || string.IsNullOrEmpty(presentation.DisplayNameCard) ? presentation.DisplayName : presentation.DisplayNameCard;
                if (string.IsNullOrEmpty(imageName))
                    imageName = presentation.ImageName;
                if (uncheckedByDefault == null)
                    uncheckedByDefault = presentation.UncheckedByDefault;
                // A sort index of 0 counts as unset, so an older presentation may supply it.
                if(sortIndex == 0)
                    sortIndex = presentation.SortIndex;
            }
            if (string.IsNullOrEmpty(displayName))
                displayName = "(tmp)" + productName;
            if (uncheckedByDefault == null)
                uncheckedByDefault = false;
            return new DxProduct(productName, displayName, imageName, isProductRegistered, isProductDisabled, productDisabledMessage, (bool)uncheckedByDefault) {SortIndex = sortIndex};
        }
    }
}
