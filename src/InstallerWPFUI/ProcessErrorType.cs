/*
 * Error kind passed to ITransferToUI.RiseProcessError; None is zero and the default.
 */
namespace InstallerWPFUI
{
    public enum ProcessErrorType
    {
        None, Connection, LocalFile   
    }
}
