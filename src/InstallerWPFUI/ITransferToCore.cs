/*
 * Declares the COM interface through which the UI queries and drives an installation object. It
 * covers captions and links, login and destination, EULAs, install state and availability, product
 * data, demos, logs and error reporting. Results arrive as return values or out parameters.
 */
using System;
using System.Runtime.InteropServices;

namespace InstallerWPFUI
{
    /// <summary>
    /// ComImport on an IUnknown-based interface means calls go through the vtable in declaration
    /// order. Methods must not be reordered, inserted or removed unless the implementing object
    /// changes to match.
    /// </summary>
    [ComImport]
    [ComVisible(false)]
    [Guid("50BFB46A-4265-11E1-87EF-52EE4724019B")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITransferToCore
    {
        string GetInstallationCaption();
        string GetInstallationAnnotation();
        string GetVersion();
        string GetUpdateWebInstallerLink();
        string GetWhatsNewLink();
        bool IsRemoveInstallator();

        void SetInstallType(InstallType type);
        void Install();
        void Finish();

        /// <summary>
        /// Both credentials come back through out parameters; SetLogin is the writing counterpart.
        /// </summary>
        void GetLogin(out string login, out string password);
        string GetDestination();

        void SetLogin(string eMail, string password);
        void SetDestination(string destination);
        bool IsNeedDestination();

        void ValidateLogin();
        void ValidateBeforeInstall();

        InstallState GetInstallState();

        string[] GetEulasNames(bool isTrial, string[] products, bool demos, bool sources);
        string GetEula(string eulaName);

        void SaveLog(string path);
        string GetRegistrationInformation();

        bool ValidateRegistrationCode(string code);
        /// <summary>
        /// Returns the availability and also fills resultInfo with a string array.
        /// </summary>
        InstallAvailability GetInstallAvailability(out string[] resultInfo);
        bool IsRegistered();

        bool IsDownloadFromWeb();
        bool IsCombinedInstallation();
        bool IsRegistrationOnly();
        string GetOfflineInstallerLink();

        void GetDemos(out string[] names, out string[] paths);

        string GetProcessErrors();
        void LogError(string p);

        bool IsCanInstallRegistered();
        bool HasToolboxProblems();
        string[] GetIncompatibleVSNames();

        /// <summary>
        /// Checks, if the operating memory capacity is sufficient to install.
        /// </summary>
        /// <returns>
        /// True if there is enough memory to install. False if the installation can be proceeded, but not recommended.
        /// An empty string if the memory capacity is sufficient, otherwise the recommended capacity as GBytes, integer.
        /// </returns>
        bool IsFewMemory(out string gBytes);

        //new ui methods
        string[] GetProductNames();
        /// <summary>
        /// A product's details arrive as out parameters, selected by its name.
        /// </summary>
        void GetProduct(string productName, out string displayName, out bool isDisabled, out bool isRegistered, out int groupIndex, out string[] childs, out bool isSuite, out bool isPhantom);
        bool IsShowProductsAsListForRegistered();
        string GetDisabledItemMessage(string name);
        string GetProductDescription(string productName);
        string GetGetStartedLink();
        string[] GetProductIncludes(string productName);
        void SetSendInstallInfo(bool isSendInstallInfo);
        bool IsSendInstallInfoChecked();
        bool IsInstalled(string itemName);
        void GetGetDemosSourcesSelected(out bool demos, out bool sources);

        bool HasLocalizationOption();
        bool GetLocalizationSelected();
        void SetLocalizationSelected(bool isSelected);

        void RiseProcessErrorResult(ProcessErrorResult result);
    }
}
