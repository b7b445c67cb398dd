/*
 * Three actions for escaping a modal page; ConfirmExit is zero and the default.
 */
namespace InstallerWPFUI
{
    public enum ModalPageEscapeAction { ConfirmExit, Exit, Close }
}
