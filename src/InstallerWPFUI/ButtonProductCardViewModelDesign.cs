/*
 * Sample product card data: WinForms, a two-line caption and image name Win.
 */
namespace InstallerWPFUI {
    public class ButtonProductCardViewModelDesign : ProductItemView {
        public ButtonProductCardViewModelDesign()
            : base("WinForms", "WinForms\r\nControls") {
            ImageName = "Win";
        }
    }
}
