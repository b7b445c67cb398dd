/*
 * A product chooser view model that raises an event when a product set is accepted.
 */
namespace InstallerWPFUI
{
    public interface IPageChooseProductsViewModel
    {
        event ProductsSetAcceptedEventHandler OnProductsSetAccepted;
    }
}
