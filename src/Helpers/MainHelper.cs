using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media;
using InstallerWPFUI;

namespace Helpers
{
    public static class MainHelper
    {
        /// <summary>
        /// Converts a color string such as "#828282" to a brush.
        /// </summary>
        public static Brush GetBrush(string color)
        {
            return new SolidColorBrush((Color)ColorConverter.ConvertFromString(color));
        }

        /// <summary>
        /// Enables or disables the button; while disabled, the hint is its tooltip.
        /// </summary>
        public static void SetEnabled(this Button button, bool isEnabled, string disabledHint)
        {
            button.IsEnabled = isEnabled;
            button.ToolTip = isEnabled ? null : disabledHint;
            ToolTipService.SetShowOnDisabled(button, true);
        }

        /// <summary>
        /// Lists each product under its display name, followed on the new installation version by its
        /// components. Disabled items get their message in disabledMessages.
        /// </summary>
        public static void CreateDxItemsDisplayLists(DxProduct[] products, out Dictionary<string, DXItemFlags> displayList, out Dictionary<string, string> disabledMessages, bool newInstallationVersion)
        {
            displayList = new Dictionary<string, DXItemFlags>();
            disabledMessages = new Dictionary<string, string>();
            foreach (DxProduct product in products)
            {
                AddDisplayItem(displayList, disabledMessages, product.DisplayName, DXItemFlags.RootProduct, product.IsRegistered == true, product.IsDisabled, product.IsInstalled == true, product.DisabledMessage);
                if (!newInstallationVersion)
                    continue;
                foreach (DxComponent component in product.Components)
                {
                    AddDisplayItem(displayList, disabledMessages, component.DisplayName, DXItemFlags.None, component.IsRegistered, component.IsDisabled, component.IsInstalled == true, component.DisabledMessage);
                }
            }
        }

        static void AddDisplayItem(Dictionary<string, DXItemFlags> displayList, Dictionary<string, string> disabledMessages, string displayName, DXItemFlags flags, bool isRegistered, bool isDisabled, bool isInstalled, string disabledMessage)
        {
            if (isRegistered)
                flags |= DXItemFlags.Registered;
            if (isDisabled)
            {
                flags |= DXItemFlags.Disabled;
                disabledMessages[displayName] = disabledMessage;
            }
            if (isInstalled)
                flags |= DXItemFlags.Installed;
            displayList[displayName] = flags;
        }
    }
}
