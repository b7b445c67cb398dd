/*
 * Implemented by pages that need initialization just before they are shown.
 */
namespace InstallerWPFUI
{
    public interface IPageWithInitBeforeShow
    {
        void InitBeforeShow();
    }
}
