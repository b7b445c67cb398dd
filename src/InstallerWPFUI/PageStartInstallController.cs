/*
 * Builds the start page view models: an update page and two fresh-install pages. Their texts come
 * from resources or from the caller, and FormatVersion prefixes the version with "v".
 */
using InstallerUIEngine.Properties;

namespace InstallerWPFUI {
    public class PageStartInstallController {
        public PageStartInstallUpdateViewModel GetUpdateViewModel(string caption, string version, string whatsNewLink) {
            return new PageStartInstallUpdateViewModel(caption, Resources.pageInstall_Update_CaptionText, FormatVersion(version), whatsNewLink);
        }
        /// <summary>
        /// The universal trial has no caption or version from the core.
        /// </summary>
        public PageStartInstallViewModel GetViewUniversalTrialModel() {
            // The version is passed as an empty string without FormatVersion, so it stays empty
            // rather than becoming "v".
            return new PageStartInstallViewModel(Resources.pageInstall_CaptionText, Resources.pageInstall_CaptionText_technolagies_main, string.Empty);
        }
        public PageStartInstallViewModel GetViewSingleModel(string caption, string annotation, string version) {
            return new PageStartInstallViewModel(caption, annotation, FormatVersion(version));
        }
        static string FormatVersion(string version) {
            // A null or empty version gives just "v".
            return "v" + version;
        }
    }
}
