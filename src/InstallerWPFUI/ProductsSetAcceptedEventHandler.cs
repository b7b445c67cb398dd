/*
 * Delegate signature that carries the sender and an accepted ProductsSet.
 */
namespace InstallerWPFUI
{
    public delegate void ProductsSetAcceptedEventHandler(object sender, ProductsSet productsSet);
}
