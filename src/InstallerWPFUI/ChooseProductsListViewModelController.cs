using System;
using System.Collections.Generic;
using System.Linq;

namespace InstallerWPFUI {
    /// <summary>
    /// List view of the product chooser, used for logged-in users only.
    /// </summary>
    public class ChooseProductsListViewModelController : ChooseProductsViewModelController {
        protected override ChooseProductsViewModel CreateViewModel() {
            return new ChooseProductsListViewModel();
        }

        public ChooseProductsListViewModel GetViewModel(DxProduct[] dxProducts, List<AdvancedOptionProduct> advancedOptions, bool isInstalled, bool isCanModify) {
            return base.GetViewModel(dxProducts, advancedOptions, isInstalled, isCanModify, false) as ChooseProductsListViewModel;
        }

        /// <summary>
        /// The products fill the first column, then the second; the advanced options follow in the
        /// second column after an empty row.
        /// </summary>
        protected override void OnViewModelCreated(List<DxProduct> sortedProducts, ChooseProductsViewModel viewModel) {
            base.OnViewModelCreated(sortedProducts, viewModel);
            List<ItemPositioned> positioned = ((ChooseProductsListViewModel)viewModel).ProductsPositioned;
            List<ItemEmpty> products = viewModel.Products.Where(p => p is ProductItemView).ToList();
            List<ItemEmpty> options = viewModel.Products.Where(p => p is AdvancedOptionItemView).ToList();
            int firstColumnCount = (products.Count + 1) / 2;
            for(int i = 0; i < products.Count; i++) {
                int column = i < firstColumnCount ? 0 : 1;
                Place(positioned, products[i], column, i - column * firstColumnCount);
            }
            int row = products.Count - firstColumnCount;
            if(options.Count > 0 && row > 0)
                Place(positioned, new ItemEmpty(), 1, row++);
            foreach(ItemEmpty option in options)
                Place(positioned, option, 1, row++);
        }

        static void Place(List<ItemPositioned> positioned, ItemEmpty item, int column, int row) {
            positioned.Add(new ItemPositioned(item, new ItemPosition() { RowIndex = row, ColumnIndex = column }));
        }

        /// <summary>
        /// A multi-line name is shown on one line.
        /// </summary>
        protected override string AdaptDisplayName(string displayName) {
            return displayName.Replace(Environment.NewLine, " ");
        }
    }
}
