/*
 * Chooses the progress bar in ITransferToUI.SetProgress: Download is zero, Install one.
 */
namespace InstallerWPFUI
{
    public enum ProgressAction 
    { 
        Download, 
        Install 
    }
}
