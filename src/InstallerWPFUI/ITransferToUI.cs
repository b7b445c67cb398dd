using System;
using System.Runtime.InteropServices;

namespace InstallerWPFUI
{
    // COM Interface which is implemented by UI of installer
    [ComImport, ComVisible(false),
    Guid("49463056-4265-11E1-B927-4EEE4724019B"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITransferToUI
    {
        /// <summary>
        /// Starts/Shows UI
        /// </summary>
        /// <param name="transferToCore">Callback which implements Core interface</param>
        IntPtr Show(ITransferToCore transferToCore);

        /// <summary>
        /// Sets a progress value of an installtion
        /// </summary>
        /// <param name="value"></param>
        /// <param name="maxValue"></param>
        void SetProgressInstall(int value, int maxValue);

        /// <summary>
        /// Sets a progress value of a download
        /// </summary>
        /// <param name="value"></param>
        /// <param name="maxValue"></param>
        void SetProgressDownload(int value, int maxValue);

        /// <summary>
        /// progress value of an unspecified action
        /// </summary>
        /// <param name="action">Determines which progress bar will be showed to user</param>
        /// <param name="value"></param>
        /// <param name="maxValue"></param>
        void SetProgress(ProgressAction action, int value, int maxValue);

        /// <summary>
        /// Sets a banner image (size of which is 150 x 331 pixels)
        /// </summary>
        /// <param name="banner">Array of bytes of image in PNG format</param>
        void SetBanner(byte[] banner);

        /// <summary>
        /// Validates a result value of CheckLogin method in the ITransferToCore interface.
        /// (a core checks a username and a password but answer with an error message is writen in "result" variable)
        /// </summary>
        /// <param name="result"></param>
        void ValidateLoginResult(LoginResult result);

        /// <summary>
        /// Checks TransferToCore.InstallationFinished function and if it is false forces an installation to abort
        /// </summary>
        void ValidateBeforeInstallFinish();

        /// <summary>
        /// Forces UI implementation to show a final window
        /// </summary>
        void Finish();

        /// <summary>
        /// Presents some critical error to a customer
        /// </summary>
        /// <param name="text">Error message</param>
        /// <param name="url">Relevant URL</param>
        void RiseCriticalError(String text, String url, bool canContinue);

        /// <summary>
        /// Members of a ComImport IUnknown interface map to vtable slots in declaration order, so
        /// this order must match the core's own definition exactly. Add new members only after this
        /// one and never reorder or remove any, or calls from the core reach the wrong method.
        /// Enums passed through these methods, such as ProgressAction, LoginResult and
        /// ProcessErrorType, cross the boundary as integers, so their member order is also part of
        /// this contract.
        /// </summary>
        void RiseProcessError(ProcessErrorType error);
    }
}
