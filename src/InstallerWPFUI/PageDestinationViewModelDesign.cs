/*
 * Gives the destination page's base view model two named EULA components and a fixed install path.
 */
using System.Linq;

namespace InstallerWPFUI {
    class PageDestinationViewModelDesign : PageDestinationViewModel {
        public PageDestinationViewModelDesign() : base(
            new[] {
                new EulaComponent("Components", "Components Eula Text"),
                new EulaComponent("DevExtreme", "DevExtreme Eula Text"),
            }.ToList(),
            @"c:\Program Files (x86)\Northwind 21.1") {
        }
    }
}
