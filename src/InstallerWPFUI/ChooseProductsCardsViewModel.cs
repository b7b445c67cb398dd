/*
 * A card-layout variant of the product chooser with other select-all captions: when only one kind
 * of modifiable product exists, that kind's button reads "Install All Products".
 */
namespace InstallerWPFUI {
    public class ChooseProductsCardsViewModel : ChooseProductsViewModel {
        const string checkAllRegisteredText = "Install Registered Products";
        const string checkAllTrialText = "Install Trial Products";
        const string checkAllText = "Install All Products";
        public override string CheckAllRegisteredText { get { return HasTrial ? checkAllRegisteredText : checkAllText; } }
        public override string CheckAllTrialText { get { return HasRegistered ? checkAllTrialText : checkAllText; } }

    }
}
