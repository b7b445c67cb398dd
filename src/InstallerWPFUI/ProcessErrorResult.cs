/*
 * Two outcomes for a process error: Continue is zero, Abort is one.
 */
namespace InstallerWPFUI
{
    public enum ProcessErrorResult
    {
        Continue, Abort
    }
}
