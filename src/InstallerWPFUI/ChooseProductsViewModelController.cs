/*
 * Builds the product-selection page model from raw product records. It orders the records, wraps
 * each in a ProductItemView, links parent and child items by name, decides which items start
 * checked, then appends advanced-option items and hands everything to the view model. Subclasses
 * supply the view model instance and the display-name adaptation. They may also post-process in
 * OnViewModelCreated, which runs last with the sorted records. Item lookups match on Name, so each
 * product name is expected to identify one record.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace InstallerWPFUI {
    public abstract class ChooseProductsViewModelController {

        protected abstract ChooseProductsViewModel CreateViewModel();
        /// <summary>
        /// A false isCanModify is treated as a combined installation when checked items are chosen.
        /// A true isTrial marks every product item as trial and keeps advanced options out of the
        /// item list.
        /// </summary>
        protected ChooseProductsViewModel GetViewModel(
            DxProduct[] dxProducts,
            List<AdvancedOptionProduct> advancedOptions,
            bool isInstalled, bool isCanModify, bool isTrial) {

            var result = CreateViewModel();

            List<DxProduct> sortedProducts = dxProducts.ToList();
            // Products with a nonzero SortIndex sort ascending, and a zero index compares after
            // any nonzero one; e.g. indexes 3, 0, 1 order as 1, 3, 0.
            sortedProducts.Sort((p1, p2) => {
                if(p1.SortIndex == p2.SortIndex)
                    return 0;
                if(p1.SortIndex == 0 || p2.SortIndex == 0) {
                    if(p1.SortIndex != 0)
                        return -1;
                    else
                        return 1;
                }
                return p1.SortIndex.CompareTo(p2.SortIndex);
            });

            // List.Sort is not stable, so the zero-index products are pulled out and re-appended
            // in their input order rather than whatever order the sort left them in.
            List<DxProduct> productsWithoutSortIndex = dxProducts.ToList().FindAll(p => p.SortIndex == 0);
            sortedProducts.RemoveAll(p => p.SortIndex == 0);
            sortedProducts.AddRange(productsWithoutSortIndex);

            // Set when at least one product is registered; it feeds IsShowTrial, so unregistered
            // items are flagged only when they sit beside registered ones.
            bool hasRegistered = dxProducts.Any(p => p.IsRegistered == true);
            List<ItemEmpty> productItemsBase = sortedProducts.ConvertAll<ItemEmpty>((DxProduct product) => {
                // An item can be toggled only if it is not phantom and not disabled, and either
                // modification is allowed or it isn't already installed.
                bool isEnabled = !product.IsPhantom && !product.IsDisabled && (isCanModify || product.IsInstalled != true);
                // Disabled items without their own message fall back to the already-installed
                // hint; enabled items keep DisabledMessage as given, which may be empty.
                string displayMode = (string.IsNullOrEmpty(product.DisabledMessage) && !isEnabled)
                    ? InstallerUIEngine.Properties.Resources.pageChooserWebInstallAlreadyInstalledHint : product.DisabledMessage;

                ItemEmpty productItem = new ProductItemView(product.Name, AdaptDisplayName(product.DisplayName)) {
                    Description = product.Description,
                    Includes = product.Includes,
                    IsTrial = isTrial ? true : !product.IsRegistered.Value,
                    IsShowTrial = !isTrial && hasRegistered && !product.IsRegistered.Value,
                    SortIndex = product.SortIndex,
                    IsEnabled = isEnabled,
                    DisabledMessage = displayMode,
                    IsCanModify = !product.IsDisabled,
                    IsInstalled = product.IsInstalled.HasValue && product.IsInstalled.Value,
                    ImageName = product.ImageName
                };
                return productItem;
            });

            // Only product items are in the list at this point; advanced-option items are added
            // later by CreateAdvancedOptions.
            foreach(ProductItemView productItem in productItemsBase) {
                DxProduct currentProduct = sortedProducts.Find(p => p.Name == productItem.Name);
                if(currentProduct.Childs != null && currentProduct.Childs.Length > 0) {
                    foreach(string child in currentProduct.Childs) {
                        // Child names with no matching item are skipped.
                        ProductItemView childProductItem = (ProductItemView)productItemsBase.Find(p => ((ProductItemView)p).Name == child);

                        if(childProductItem != null) {
                            productItem.Childs.Add(childProductItem);
                            childProductItem.Parents.Add(productItem);
                            DxProduct childDxProduct = sortedProducts.Find(p => p.Name == childProductItem.Name);
                            // A phantom child is shown as installed whenever its parent is, while
                            // a non-phantom child keeps its own flag.
                            childProductItem.IsInstalled = childProductItem.IsInstalled || (childDxProduct.IsPhantom && productItem.IsInstalled);
                        }
                    }
                }
            }

            List<string> uncheckedByDefault = dxProducts.Where(dxp => dxp.UncheckedByDefault).Select(dxp => dxp.Name).ToList();
            // Checking runs after the parent links exist and before advanced options are added; a
            // non-modifiable setup is passed as a combined installation.
            SetCheckedProducts(productItemsBase, uncheckedByDefault, isTrial, isInstalled, !isCanModify);
            result.AdvancedOptions.AddRange(advancedOptions);
            // Advanced options always reach result.AdvancedOptions, but only non-trial runs also
            // add them as items after all products.
            if(!isTrial)
                CreateAdvancedOptions(advancedOptions, isInstalled, productItemsBase);
            productItemsBase.ForEach((ItemEmpty product) => result.Products.Add(product));
            OnViewModelCreated(sortedProducts, result);
            return result;
        }

        protected abstract string AdaptDisplayName(string displayName);

        protected virtual void OnViewModelCreated(List<DxProduct> sortedProducts, ChooseProductsViewModel viewModel) {

        }
        /// <summary>
        /// Computes the checked set from the product items only, then sets IsChecked on every
        /// product item, clearing it on those outside the set.
        /// </summary>
        void SetCheckedProducts(List<ItemEmpty> productItemsBase, List<string> uncheckedByDefault, bool isTrial, bool isInstalled, bool isCombinedInstallation) {
            List<ProductItemView> productItemViews = new List<ProductItemView>();
            foreach(ItemEmpty productItem in productItemsBase) {
                ProductItemView productItemView = productItem as ProductItemView;
                if(productItemView != null) {
                    productItemViews.Add(productItemView);
                }
            }
            List<ProductItemView> checkedItems = GetCheckedProducts(productItemViews, uncheckedByDefault, isTrial, isInstalled, isCombinedInstallation);
            productItemViews.ForEach((ProductItemView p) => p.IsChecked = checkedItems.Contains(p));
        }
        /// <summary>
        /// Three modes. An existing installation checks installed items, plus not-installed
        /// modifiable items for a combined installation. A trial checks modifiable items not
        /// unchecked by default. Otherwise it checks modifiable items that are not trial.
        /// </summary>
        List<ProductItemView> GetCheckedProducts(List<ProductItemView> productItems, List<string> uncheckedByDefault, bool isTrial, bool isInstalled, bool isCombinedInstallation) {

            var result = new List<ProductItemView>();

            if(isInstalled) {
                result = productItems.Where(p => p.IsInstalled).ToList();
                if(!isCombinedInstallation)
                    return result;
                // Not-installed items that are not unchecked by default are preferred. If there
                // are none and some names are unchecked by default, the not-installed
                // unchecked-by-default items are checked instead. Example: A installed, with B and
                // C both unchecked by default and not installed, gives A, B, C.
                var notInstalledChecked = productItems.Where(p => !p.IsInstalled && p.IsCanModify && !uncheckedByDefault.Contains(p.Name)).ToList();
                if(notInstalledChecked.Count > 0 || uncheckedByDefault.Count == 0) {
                    result.AddRange(notInstalledChecked);
                    return result;
                }
                var notInstalledUnchecked = productItems.Where(p => !p.IsInstalled && p.IsCanModify && uncheckedByDefault.Contains(p.Name)).ToList();
                result.AddRange(notInstalledUnchecked);
                return result;
            }

            if(isTrial) {
                var allNotByDefualtChecked = productItems.Where(p => p.IsCanModify && !uncheckedByDefault.Contains(p.Name)).ToList();
                // When no default-checked item is enabled, every unchecked-by-default product is
                // added too, whatever its IsCanModify.
                if(uncheckedByDefault.Count > 0) {
                    if(!allNotByDefualtChecked.Any(p => p.IsEnabled))
                        allNotByDefualtChecked.AddRange(productItems.FindAll((p) => uncheckedByDefault.Contains(p.Name)).ToList());
                }
                return allNotByDefualtChecked;
            }

            return productItems.Where(p => p.IsCanModify && !p.IsTrial).ToList();
        }



        /// <summary>
        /// Each option becomes an item checked by its default flag. It counts as installed only for
        /// an existing installation where it is checked by default. A tooltip view is built only
        /// when tooltip text is present.
        /// </summary>
        void CreateAdvancedOptions(List<AdvancedOptionProduct> advancedOptions, bool isInstalled, List<ItemEmpty> productItems) {

            foreach(AdvancedOptionProduct aop in advancedOptions) {
                TextWithLinksViewModel toolTipView = string.IsNullOrEmpty(aop.Tooltip) ? null : new TextWithLinksViewModelController().CreateViewModel(aop.Tooltip, aop.ToooltipURL);
                var aov = new AdvancedOptionItemView(aop.Name, aop.DisplayName, toolTipView);
                aov.IsChecked = aop.IsDefaultChecked;
                aov.IsInstalled = isInstalled && aop.IsDefaultChecked;
                productItems.Add(aov);
            }
        }
    }
}
