/*
 * Three install states; InstalledCurrent is zero, so default(InstallState) is InstalledCurrent.
 */
namespace InstallerWPFUI
{
    public enum InstallState
    {
        InstalledCurrent, NotInstalled, InstalledOld
    }
}
