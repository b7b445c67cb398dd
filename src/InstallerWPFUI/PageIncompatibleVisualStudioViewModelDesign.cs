/*
 * Subclass that only passes a fixed version string to the base constructor.
 */
namespace InstallerWPFUI {
	class PageIncompatibleVisualStudioViewModelDesign : PageIncompatibleVisualStudioViewModel {
		public PageIncompatibleVisualStudioViewModelDesign() : base("Visual Studio 2017") {
		}
	}
}
