/*
 * Contract for the controller behind the installer window. It returns the current page, shows
 * warnings, handles login and pre-install validation results, progress and process errors, and
 * shows the window.
 */
using System;
using System.Windows.Controls;
using System.Windows;

namespace InstallerWPFUI
{
	public interface IApplicationController
	{
        UserControl GetCurrentContent();
        void Finish();
        void ShowWarningMessage(string message, string url, bool canContinue, bool showImage);
        void ValidateLoginResult(LoginResult result);
        void ValidateBeforeInstallFinish();
        void SetProgress(ProgressAction action, int value, int maxValue);
        IntPtr Show();
        void RiseProcessError(ProcessErrorType error);
        void SetProcessBanner(System.Drawing.Bitmap banner);
    }
}
