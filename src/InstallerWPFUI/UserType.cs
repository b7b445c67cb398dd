/*
 * Three user types; default(UserType) is Registered, not None, which is two.
 */
namespace InstallerWPFUI
{
    public enum UserType { Registered, Trial, None }
}
