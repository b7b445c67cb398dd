/*
 * Builds the card-style product chooser view model. It drops products that another product lists
 * as a child, hands the remaining roots to the base controller, and then wires each created card
 * so that hovering shows a description popup and checking it closes the popup. All popup work goes
 * through the IPopupProcessor given to the constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

namespace InstallerWPFUI
{
    public class ChooseProductsCardsViewModelController : ChooseProductsViewModelController
    {
        private IPopupProcessor popupProcessor;

        public ChooseProductsCardsViewModelController(IPopupProcessor popupProcessor)
        {
            this.popupProcessor = popupProcessor;
        }

        protected override ChooseProductsViewModel CreateViewModel()
        {
            return new ChooseProductsCardsViewModel();
        }

        /// <summary>
        /// Hides rather than overrides the base method, so calls through a base-typed reference
        /// skip the child filtering. Example: A lists children B and C, and B, C and D are also
        /// passed; only A and D are handed on.
        /// </summary>
        public new ChooseProductsCardsViewModel GetViewModel(DxProduct[] dxProducts, List<AdvancedOptionProduct> advancedOptions, bool isInstalled, bool isCanModify, bool isTrial)
        {
            List<DxProduct> roots = new List<DxProduct>(dxProducts);

            List<string> childProductNames = new List<string>();
            foreach (DxProduct p in dxProducts)
            {
                if (p.Childs != null)
                    foreach (string child in p.Childs)
                        if (!childProductNames.Contains(child))
                            childProductNames.Add(child);
            }
            roots.RemoveAll(p => childProductNames.Contains(p.Name));
            // The as cast yields null if the base returns a view model of another type.
            return base.GetViewModel(roots.ToArray(), advancedOptions, isInstalled, isCanModify, isTrial) as ChooseProductsCardsViewModel;
        }

        protected override void OnViewModelCreated(List<DxProduct> sortedProducts, ChooseProductsViewModel viewModel)
        {
            base.OnViewModelCreated(sortedProducts, viewModel);
            foreach (ItemEmpty pRoot in viewModel.Products)
            {
                ProductItemView root = pRoot as ProductItemView;
                // Returns at the first item that is not a ProductItemView, so items after it get
                // no handlers.
                if (root == null)
                    return;
                root.OnCardMouseEnter += ProductItem_OnCardMouseEnter;
                root.OnCardMouseLeave += ProductItem_OnCardMouseLeave;
                root.PropertyChanged += ProductItem_PropertyChanged;
            }
        }

        void ProductItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsChecked")
                popupProcessor.PopupStopShowImmediately();
        }

        void ProductItem_OnCardMouseLeave(object sender, EventArgs e)
        {
            popupProcessor.PopupStopShow();
        }

        void ProductItem_OnCardMouseEnter(object sender, EventArgs e)
        {
            ProductItemView productItem = sender as ProductItemView;
            if (productItem == null) return;
            if (!productItem.IsEnabled) return;
            // Newlines in the caption become spaces before it is used as the popup title.
            popupProcessor.PopupStartShow(productItem.Caption.Replace(Environment.NewLine, " "), productItem.Description, productItem.Includes);
        }

        protected override string AdaptDisplayName(string displayName)
        {
            return displayName;
        }
    }
}
