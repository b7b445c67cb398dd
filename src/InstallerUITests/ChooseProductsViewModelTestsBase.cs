/*
 * Test helpers that find an advanced-option item by Name in a product list and return null when no
 * entry matches.
 */
using System.Collections.Generic;
using InstallerWPFUI;

namespace InstallerUITests
{
    public class ChooseProductsViewModelTestsBase
    {
        public AdvancedOptionItemView GetOption(List<ItemEmpty> products, string name)
        {
            return products.FindAll(p => p as AdvancedOptionItemView != null).Find(p => ((AdvancedOptionItemView)p).Name == name) as AdvancedOptionItemView;
        }

        public AdvancedOptionItemView GetOption(List<ItemPositioned> products, string name)
        {
            // Positioned entries are matched through their wrapped Item; the null-conditional
            // yields null when Find returns nothing.
            return products.FindAll(p => p.Item as AdvancedOptionItemView != null).Find(p => ((AdvancedOptionItemView)p.Item).Name == name)?.Item as AdvancedOptionItemView;
        }
    }
}
