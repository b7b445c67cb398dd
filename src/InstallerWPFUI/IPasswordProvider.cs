/*
 * Something a password string can be read from and written to.
 */
using System.Windows;

namespace InstallerWPFUI
{
    public interface IPasswordProvider
    {
        string GetPassword();
        void SetPassword(string password);
    }
}
