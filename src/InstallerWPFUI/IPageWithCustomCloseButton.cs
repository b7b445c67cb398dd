/*
 * A close button kind, and pages that report whether they have a close button.
 */
namespace InstallerWPFUI
{
    public enum CloseButtonType
    {
        Exit, Next
    }
    public interface IPageWithCustomCloseButton
    {
        bool HasCloseButton { get; }
    }
}
