/*
 * Backs the product-selection page. Products holds product and advanced-option items, and its
 * ListChanged handler does several things: it propagates a parent's check state to its children,
 * recomputes the two select-all flags (licensed and trial), notifies bound properties and reports
 * the current ProductsSet through OnProductSetChanged. Setting IsCheckedRegistered or
 * IsCheckedTrial works in the other direction, rewriting IsChecked on the modifiable products of
 * that kind. One inUpdateProducts guard is shared by both directions and stops these cascades from
 * re-entering. NextCommand raises OnProductsSetAccepted with the selection.
 */
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

namespace InstallerWPFUI {
    public abstract class ChooseProductsViewModel : ObservableObject, IPageChooseProductsViewModel {
        const string checkAllRegisteredText = "Licensed Products";
        const string checkAllTrialText = "30-Day-Trial (evaluation)";

        public BindingList<ItemEmpty> Products { get; private set; }
        public List<AdvancedOptionProduct> AdvancedOptions { get; private set; }

        public event ProductsSetAcceptedEventHandler OnProductsSetAccepted;
        public event ProductsSetAcceptedEventHandler OnProductSetChanged;

        /// <summary>
        /// A new command is built on each read, and it is enabled only while IsAnyChecked holds.
        /// </summary>
        public RelayCommand NextCommand {
            get { return new RelayCommand(NextCommandExecute, CanContinue); }
        }

        private void NextCommandExecute(object arg) {
            if(OnProductsSetAccepted != null)
                OnProductsSetAccepted(this, GetProductsSet());
        }
        /// <summary>
        /// Product names are taken from checked ProductItemView entries in list order. An advanced
        /// option is included when its same-named item is checked, or, when no item has that name,
        /// when the option's IsDefaultChecked is set.
        /// </summary>
        public ProductsSet GetProductsSet() {
        	Products.ToList();
            List<string> productNames = Products.ToList().FindAll(p => p is ProductItemView && ((ProductItemView)p).IsChecked).ConvertAll<string>(p => ((ProductItemView)p).Name);
            List<string> advancedOptionNames = new List<string>();
            foreach (AdvancedOptionProduct option in AdvancedOptions) {
                var productItemView = FindAdvancedOptionProduct(option.Name);
                if ((productItemView != null && productItemView.IsChecked) || (productItemView == null && option.IsDefaultChecked)) {
                    advancedOptionNames.Add(option.Name);
                }
            }
            return new ProductsSet(productNames, advancedOptionNames);
        }
        /// <summary>
        /// True only when at least one product is installed and every ProductItemViewBase entry
        /// either has IsChecked equal to IsInstalled or is both disabled and unchecked. It is false
        /// when nothing is installed.
        /// </summary>
        public bool IsOnlyInstalledChecked {
            get {
                if(Products.Any(p => p is ProductItemView && ((ProductItemView)p).IsInstalled)) {
                    return Products.All(p => !(p is ProductItemViewBase) || ((ProductItemViewBase)p).IsChecked == ((ProductItemViewBase)p).IsInstalled || (!((ProductItemViewBase)p).IsEnabled && !((ProductItemViewBase)p).IsChecked));
                }
                return false;
            }
        }
        public bool IsCanContinue { get { return IsAnyChecked; } }
        public bool CanContinue(object arg) {
            return IsCanContinue;
        }
        public ChooseProductsViewModel() {
            AdvancedOptions = new List<AdvancedOptionProduct>();
            Products = new BindingList<ItemEmpty>();
            // Only ItemChanged events pass the changed item. Adds, removals and resets pass null,
            // so they recompute the flags without touching any children.
            Products.ListChanged += (s, e) => {
                var item = e.ListChangedType == ListChangedType.ItemChanged ? Products[e.NewIndex] : null;
                ProductCheckedChanged(item);
            };
        }
        bool inUpdateProducts = false;

        /// <summary>
        /// Returns false while an update is running, so IsChecked writes made during the update
        /// don't recurse through ListChanged.
        /// </summary>
        bool BeginUpdateProducts() {
            if(inUpdateProducts)
                return false;
            inUpdateProducts = true;
            return true;
        }
        void EndUpdateProducts() {
            inUpdateProducts = false;
        }
        private void ProductCheckedChanged(ItemEmpty item) {
            if(!BeginUpdateProducts())
                return;
            inUpdateProducts = true;
            // Each flag starts true only if a modifiable product of that kind exists, and any
            // unchecked modifiable product of that kind clears it. For example, two trial products
            // with one unchecked give IsCheckedTrial false.
            bool newTrial = HasTrial;
            bool newRegistered = HasRegistered;
            var currProduct = item as ProductItemView;
            if(currProduct != null && currProduct.Childs.Count > 0) {
                // A child stays checked when this parent is checked, or when it was already
                // checked and some parent is still checked. Unchecking its last checked parent
                // unchecks it.
                foreach(ProductItemView childProduct in currProduct.Childs) {
                    childProduct.IsChecked = currProduct.IsChecked || (childProduct.Parents.Any(p => p.IsChecked) && childProduct.IsChecked);
                }
            }
            foreach(var i in Products) {
                var productItem = i as ProductItemView;
                if(productItem != null && !productItem.IsChecked && productItem.IsCanModify) {
                    if(productItem.IsTrial)
                        newTrial = false;
                    else
                        newRegistered = false;
                }
            }
            // The fields are written directly because the setters would rewrite every product's
            // check state.
            isCheckedRegistered = newRegistered;
            OnPropertyChanged("IsCheckedRegistered");
            isCheckedTrial = newTrial;
            OnPropertyChanged("IsCheckedTrial");
            
            OnPropertyChanged("IsAnyChecked");
            OnPropertyChanged("IsCanContinue");
            OnPropertyChanged("IsOnlyInstalledChecked");
            OnPropertyChanged("CheckAllRegisteredText");
            OnPropertyChanged("CheckAllTrialText");
            // The guard is released before OnProductSetChanged, so product changes made by a
            // handler are not ignored.
            EndUpdateProducts();
            if(OnProductSetChanged != null)
                OnProductSetChanged(this, GetProductsSet());
        }
        /// <summary>
        /// Disabled products don't count, so a checked but disabled product alone leaves Next
        /// unavailable.
        /// </summary>
        public bool IsAnyChecked { get { return Products.ToList().Any(p => p is ProductItemView && ((ProductItemView)p).IsChecked && ((ProductItemView)p).IsEnabled); } }

        public ProductItemViewBase FindAdvancedOptionProduct(string name) {
            // Matches Name exactly among AdvancedOptionItemView entries and returns null when none
            // matches.
            return Products.Where(p => p is AdvancedOptionItemView).FirstOrDefault(p => ((AdvancedOptionItemView)p).Name == name) as AdvancedOptionItemView;
        }
        bool isCheckedRegistered;
        public bool IsCheckedRegistered {
            get { return isCheckedRegistered; }
            // The value is stored even when the guard is held, so a set during a product update
            // only records it and notifies.
            set {
                isCheckedRegistered = value;
                if(BeginUpdateProducts()) {
                    foreach(ProductItemView prod in Products.Where(p => p is ProductItemView).Select(p => (ProductItemView)p)) {
                        if(prod.IsCanModify) {
                            // Checking selects licensed products and products with a licensed
                            // parent. Unchecking clears licensed top-level products and any child
                            // without a checked trial parent. Products that can't be modified keep
                            // their state.
                            if(IsCheckedRegistered) {
                                if(!prod.IsTrial || prod.Parents.Any(p => !p.IsTrial))
                                    prod.IsChecked = true;
                            }
                            if(!IsCheckedRegistered) {
                                if(!prod.IsTrial && prod.Parents.Count == 0)
                                    prod.IsChecked = false;
                                else {
                                    if(prod.Parents.Count > 0 && prod.Parents.All(p => !p.IsTrial || !p.IsChecked))
                                        prod.IsChecked = false;
                                }
                            }
                        }
                    }
                    // While the guard was held, each IsChecked write skipped
                    // ProductCheckedChanged, so only the notifications below are raised.
                    EndUpdateProducts();
                }
                OnPropertyChanged("IsCheckedRegistered");
                OnPropertyChanged("IsAnyChecked");
                OnPropertyChanged("IsCanContinue");
            }
        }
        bool isCheckedTrial;
        public bool IsCheckedTrial {
            get { return isCheckedTrial; }
            set {
                isCheckedTrial = value;
                if(BeginUpdateProducts()) {
                    foreach(ProductItemView prod in Products.Where(p => p is ProductItemView).Select(p => (ProductItemView)p)) {
                        if(prod.IsCanModify) {
                            // This mirrors IsCheckedRegistered. Checking selects trial products
                            // and products with a trial parent. Unchecking clears trial top-level
                            // products and any child without a checked licensed parent.
                            if(IsCheckedTrial) {
                                if(prod.IsTrial || prod.Parents.Any(p => p.IsTrial))
                                    prod.IsChecked = true;
                            }
                            if(!IsCheckedTrial) {
                                if(prod.IsTrial && prod.Parents.Count == 0)
                                    prod.IsChecked = false;
                                else {
                                    if(prod.Parents.Count > 0 && prod.Parents.All(p => p.IsTrial || !p.IsChecked))
                                        prod.IsChecked = false;
                                }
                            }
                        }
                    }
                    EndUpdateProducts();
                }
                OnPropertyChanged("IsCheckedTrial");
                OnPropertyChanged("IsAnyChecked");
                OnPropertyChanged("IsCanContinue");
            }
        }
        public bool HasRegistered { get { return HasProducts(false); } }
        public bool HasTrialAndRegistered { get { return HasRegistered && HasTrial; } }
        public virtual string CheckAllRegisteredText { get { return checkAllRegisteredText; } }
        public virtual string CheckAllTrialText { get { return checkAllTrialText; } }

        /// <summary>
        /// Only modifiable products count, so a kind whose products are all fixed reports false.
        /// </summary>
        bool HasProducts(bool isTrial) {
            return Products.Any(p => p is ProductItemView && ((ProductItemView)p).IsTrial == isTrial && ((ProductItemView)p).IsCanModify);
        }

        public bool HasTrial { get { return HasProducts(true); } }
    }
}
