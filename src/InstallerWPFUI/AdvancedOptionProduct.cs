/*
 * Describes one optional product choice: an internal name, a display name, whether it starts
 * checked, and an optional tooltip text and tooltip link. All of these are set only in the
 * constructor.
 */
namespace InstallerWPFUI
{
    public class AdvancedOptionProduct
    {
        public AdvancedOptionProduct(string name, string displayName, bool isDefaultChecked, string tooltip = null, string toooltipURL = null)
        {
            this.Name = name;
            this.DisplayName = displayName;
            this.Tooltip = tooltip;
            this.ToooltipURL = toooltipURL;
            this.IsDefaultChecked = isDefaultChecked;
        }

        public string Name { get; private set; }
        public string DisplayName { get; private set; }

        public string Tooltip { get; private set; }
        public string ToooltipURL { get; private set; }
        public bool IsDefaultChecked { get; private set; }
    }
}
