namespace InstallerWPFUI {
    /// <summary>
    /// A selectable advanced option (demos, sources, localization) shown after the products.
    /// </summary>
    public class AdvancedOptionItemView : ProductItemViewBase {
        public AdvancedOptionItemView(string name, string caption, TextWithLinksViewModel tooltip)
            : base(name, caption) {
            Tooltip = tooltip;
        }
    }
}
