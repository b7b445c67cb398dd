using InstallerUIEngine.Properties;

namespace InstallerWPFUI {
    public class PageModifyController {
        /// <summary>
        /// A remove-only installer offers Remove alone; otherwise Repair and Remove are always
        /// offered, Modify when there is more than one product and Register when allowed.
        /// </summary>
        public PageModifyViewModel GetViewModel(string caption, string version, bool removeOnly, bool canModify, bool canRegister) {
            return new PageModifyViewModel(caption, Resources.pageChooseInstallType_CaptionText, "v" + version) {
                RegisterVisible = canRegister && !removeOnly,
                ModifyVisible = canModify && !removeOnly,
                RepairVisible = !removeOnly,
                RemoveVisible = true
            };
        }
    }
}
