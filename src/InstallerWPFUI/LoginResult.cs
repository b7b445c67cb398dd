/*
 * Result codes passed to ITransferToUI.ValidateLoginResult; Ok is zero and the default.
 */
namespace InstallerWPFUI
{
    public enum LoginResult
    {
        Ok, AccountDisabled, InvalidCredentials, 
        NoLicenses, GeneralError, ServerNotResponse, 
        NoMoreFreeLicense, LicenseRevoked
    }
}
