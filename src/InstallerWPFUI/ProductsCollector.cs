/*
 * Builds the product and advanced option lists for the selection pages and collects the license
 * agreements to show, pulling all data through the ITransferToCore service. CreateDxProducts asks
 * the core for product names, fetches details for each name and builds each DxProduct through a
 * DXProductsController. It returns the Demos, Sources and optional Localization options through
 * its out parameter. GetEulas resolves the agreement names either from the user's current
 * selection or from the installed products, then loads each agreement's text.
 */
using InstallerWPFUI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace InstallerWPFUI {
    public class ProductsCollector {
        public const string Demos = "Demos";
        public const string Sources = "Sources";
        public const string Localization = "Localization";
        ITransferToCore coreService;


        public ProductsCollector(ITransferToCore coreService) {
            this.coreService = coreService;
        }
        public List<DxProduct> CreateDxProducts(bool isShowProductsAsList, out List<AdvancedOptionProduct> advancedOptions) {
            string[] productNames = coreService.GetProductNames();
            Version coreVersion = new Version(coreService.GetVersion());
            // Packs major and minor version into one number. For example, version 22.1.3 gives 22
            // * 10 + 1 = 221, which is compared against 221 when choosing the Sources caption.
            int version = coreVersion.Major * 10 + coreVersion.Minor;
            List<DxProduct> products = new List<DxProduct>();
            var productsController = CreateDXProductsController();
            for(int i = 0; i < productNames.Length; i++) {
                var productName = productNames[i];
                int sortIndex;
                bool isDisableItem, isTrial;
                string displayName;
                string disableMessage = string.Empty;
                string[] childs;
                bool isSuite, isPhantom;
                coreService.GetProduct(productName, out displayName, out isDisableItem,
                    out isTrial, out sortIndex, out childs, out isSuite, out isPhantom);
                // The disabled message is requested only for disabled items; enabled ones keep an
                // empty string.
                if(isDisableItem) {
                    disableMessage = coreService.GetDisabledItemMessage(productName);
                }
                var product = productsController.CreateDXProduct(productName, isDisableItem, isTrial, disableMessage, version, isShowProductsAsList);
                product.Childs = childs;
                product.IsSuite = isSuite;
                product.IsPhantom = isPhantom;
                product.IsInstalled = coreService.IsInstalled(productName);
                product.Description = coreService.GetProductDescription(productName);
                product.Includes = coreService.GetProductIncludes(productName);
                products.Add(product);
            }
            advancedOptions = CreateAdvancedOptions(version);
            return products;
        }
        /// <summary>
        /// Virtual, so a subclass can supply its own controller.
        /// </summary>
        protected virtual DXProductsController CreateDXProductsController() {
            return new DXProductsController();
        }

        /// <summary>
        /// Demos and Sources are always listed, preselected from the core's stored choice.
        /// Localization is added only when the core reports that option exists.
        /// </summary>
        List<AdvancedOptionProduct> CreateAdvancedOptions(int version) {
            bool isDemosSelected;
            bool isSourcesSelected;
            coreService.GetGetDemosSourcesSelected(out isDemosSelected, out isSourcesSelected);
            List<AdvancedOptionProduct> advancedOptions = new List<AdvancedOptionProduct>();
            advancedOptions.Add(new AdvancedOptionProduct(Demos, InstallerUIEngine.Properties.Resources.pageChooseComponentsAdvanced_DemoButton, isDemosSelected, null, null));
            // From 221 on, the sources-and-PDB caption resource is used instead of the plain
            // sources one.
            string sourcesCaption = version >= 221 ? InstallerUIEngine.Properties.Resources.pageChooseComponentsAdvanced_SourcesAndPDBButton : 
                InstallerUIEngine.Properties.Resources.pageChooseComponentsAdvanced_SourcesButton;
            advancedOptions.Add(new AdvancedOptionProduct(Sources, sourcesCaption, isSourcesSelected, null, null));
            if(coreService.HasLocalizationOption())
                advancedOptions.Add(new AdvancedOptionProduct(Localization, InstallerUIEngine.Properties.Resources.pageChooseComponentsAdvanced_LocalizationButton, coreService.GetLocalizationSelected(), InstallerUIEngine.Properties.Resources.pageChooseComponentsAdvanced_LocalizationTooltip, "https://localization.vendor.example/"));
            return advancedOptions;
        }
        public List<EulaComponent> GetEulas(ProductsSet productsSet, bool isLoggedIn) {
            string[] eulasNames;
            if(productsSet != null) {
                bool isDemos = productsSet.AdvancedOptions.Contains(Demos);
                bool isSources = productsSet.AdvancedOptions.Contains(Sources);
                // The localization choice is written back to the core before the agreement names
                // are requested. Demos and sources are only passed as arguments.
                if(coreService.HasLocalizationOption()) {
                    bool isLocalization = productsSet.AdvancedOptions.Contains(Localization);
                    coreService.SetLocalizationSelected(isLocalization);
                    eulasNames = coreService.GetEulasNames(!isLoggedIn, productsSet.Products.ToArray(), isDemos, isSources);
                } else {
                    eulasNames = coreService.GetEulasNames(!isLoggedIn, productsSet.Products.ToArray(), isDemos, isSources);
                }
            } else {
                // With no selection, the agreements cover every product the core reports as
                // installed. The demos and sources flags come from the core's stored choice.
                bool isDemos;
                bool isSources;
                coreService.GetGetDemosSourcesSelected(out isDemos, out isSources);
                List<string> products = new List<string>();
                foreach(var item in coreService.GetProductNames()) {
                    if(coreService.IsInstalled(item))
                        products.Add(item);
                }
                eulasNames = coreService.GetEulasNames(!isLoggedIn, products.ToArray(), isDemos, isSources);
            }
            return GetEulas(eulasNames);
        }

        /// <summary>
        /// Keeps the order of the names and fetches each agreement's text from the core.
        /// </summary>
        List<EulaComponent> GetEulas(string[] eulasNames) {
            List<EulaComponent> eulas = new List<EulaComponent>();
            foreach(string name in eulasNames) {
                eulas.Add(new EulaComponent(name, coreService.GetEula(name)));
            }
            return eulas;
        }

    }
}
