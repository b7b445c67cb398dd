/*
 * Two install availability states; Available is zero, so it is the default.
 */
namespace InstallerWPFUI
{
    public enum InstallAvailability
    {
        Available,
        PreventProcesses
    }
}
