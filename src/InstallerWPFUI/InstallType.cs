/*
 * Seven install kinds; default(InstallType) is Register, not Unknown, which is six.
 */
namespace InstallerWPFUI
{
    public enum InstallType
    {
        Register, Modify, Remove, Repair, Update, Install, Unknown
    }
}
