/*
 * Bit flags for an item's registration, enablement, installation and root-product state.
 */
using System;

namespace InstallerWPFUI
{
    [Flags]
    public enum DXItemFlags
    {
        None = 0x1,
        Registered = 0x2,
        Disabled = 0x4,
        Installed = 0x8,
        RootProduct = 0x10,
    }
}
