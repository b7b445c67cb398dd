/*
 * Starts a popup with a title, description and includes, or stops it normally or immediately.
 */
namespace InstallerWPFUI
{
    public interface IPopupProcessor
    {
        void PopupStartShow(string popupTitle, string popupDescription, string[] includes);
        void PopupStopShow();
        void PopupStopShowImmediately();
    }
}
