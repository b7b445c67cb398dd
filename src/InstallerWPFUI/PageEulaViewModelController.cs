/*
 * Builds a license page view model from the given components, without wiring any events.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace InstallerWPFUI {
    public class PageEulaViewModelController {
        public PageEulaViewModel GetViewModel(List<EulaComponent> eulasComponents) {
            return new PageEulaViewModel(eulasComponents);
        }
    }
}
