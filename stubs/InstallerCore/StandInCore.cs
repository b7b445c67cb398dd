// Stand-in for the native installer core, which is a host program that cannot be had here. It keeps
// its state in plain settable properties, logs every request it receives and reports back through
// ITransferToUI. It has no licence server: every licence check refuses.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using InstallerWPFUI;

namespace InstallerCore
{
    /// <summary>
    /// A product as the stand-in core describes it to the wizard.
    /// </summary>
    public class StandInProduct
    {
        public StandInProduct(string name)
        {
            Name = name;
            DisplayName = name;
            Description = name + " for desktop applications.";
            Includes = new string[0];
            Childs = new string[0];
        }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public bool IsRegistered { get; set; }
        public bool IsDisabled { get; set; }
        public string DisabledMessage { get; set; }
        public bool IsInstalled { get; set; }
        public string Description { get; set; }
        public string[] Includes { get; set; }
        public int GroupIndex { get; set; }
        public string[] Childs { get; set; }
        public bool IsSuite { get; set; }
        public bool IsPhantom { get; set; }
    }

    public class StandInCore : ITransferToCore
    {
        readonly ITransferToUI ui;
        readonly List<string> log = new List<string>();
        readonly List<string> processErrors = new List<string>();
        readonly AutoResetEvent processErrorAnswered = new AutoResetEvent(false);
        ProcessErrorResult processErrorResult;
        string login = string.Empty, password = string.Empty;
        string[] chosenProducts;
        volatile bool isFinished;

        public StandInCore(ITransferToUI ui)
        {
            this.ui = ui;
            Caption = "Components Installer";
            Annotation = "Installs the components and their documentation.";
            Version = "22.1";
            WhatsNewLink = "https://www.vendor.example/whats-new";
            OfflineInstallerLink = "https://www.vendor.example/offline-installer";
            GetStartedLink = "https://docs.vendor.example/get-started";
            Destination = Path.Combine(Path.GetTempPath(), "Components");
            InstallState = InstallState.NotInstalled;
            InstallType = InstallType.Unknown;
            CanInstallRegistered = true;
            Products = new List<StandInProduct> { new StandInProduct("WinForms"), new StandInProduct("WPF"), new StandInProduct("Reporting") };
            IncompatibleVSNames = new string[0];
            BlockingProcesses = new string[0];
            DemoNames = new[] { "Components" };
            DemoPaths = new[] { Path.Combine(Destination, "Demos.exe") };
            StepDelay = 200;
        }

        public string Caption { get; set; }
        public string Annotation { get; set; }
        public string Version { get; set; }
        public string WhatsNewLink { get; set; }
        public string UpdateWebInstallerLink { get; set; }
        public string OfflineInstallerLink { get; set; }
        public string GetStartedLink { get; set; }
        public string Destination { get; set; }
        public InstallState InstallState { get; set; }
        public InstallType InstallType { get; private set; }
        public bool RemoveOnly { get; set; }
        public bool RegistrationOnly { get; set; }
        public bool CombinedInstallation { get; set; }
        public bool CanInstallRegistered { get; set; }
        public List<StandInProduct> Products { get; set; }
        public bool ShowProductsAsList { get; set; }
        public bool HasLocalization { get; set; }
        public bool LocalizationSelected { get; set; }
        public bool DemosSelected { get; set; }
        public bool SourcesSelected { get; set; }
        public bool SendInstallInfo { get; set; }
        public string[] IncompatibleVSNames { get; set; }
        public bool ToolboxProblems { get; set; }
        /// <summary>
        /// The recommended memory in gigabytes when this machine has too little; empty when enough.
        /// </summary>
        public string FewMemoryGBytes { get; set; }
        /// <summary>
        /// Names of processes that must not run during installation.
        /// </summary>
        public string[] BlockingProcesses { get; set; }
        public ProcessErrorType ProcessError { get; set; }
        public bool DownloadFromWeb { get; set; }
        public string[] DemoNames { get; set; }
        public string[] DemoPaths { get; set; }
        /// <summary>
        /// Pause between two progress steps of the installation, in milliseconds.
        /// </summary>
        public int StepDelay { get; set; }

        /// <summary>
        /// Raised when the wizard closes.
        /// </summary>
        public event EventHandler Finished;

        /// <summary>
        /// A copy of the requests received so far.
        /// </summary>
        public string[] Log { get { lock(log) return log.ToArray(); } }

        void Write(string request, params object[] args)
        {
            lock(log)
                log.Add(args.Length == 0 ? request : request + ": " + string.Join(", ", args.Select(a => a is string[] ? string.Join(" ", (string[])a) : Convert.ToString(a))));
        }

        StandInProduct Find(string name)
        {
            return Products.FirstOrDefault(p => p.Name == name);
        }

        public string GetInstallationCaption() { Write("GetInstallationCaption"); return Caption; }
        public string GetInstallationAnnotation() { Write("GetInstallationAnnotation"); return Annotation; }
        public string GetVersion() { Write("GetVersion"); return Version; }
        public string GetUpdateWebInstallerLink() { Write("GetUpdateWebInstallerLink"); return UpdateWebInstallerLink; }
        public string GetWhatsNewLink() { Write("GetWhatsNewLink"); return WhatsNewLink; }
        public bool IsRemoveInstallator() { Write("IsRemoveInstallator"); return RemoveOnly; }

        public void SetInstallType(InstallType type)
        {
            Write("SetInstallType", type);
            InstallType = type;
        }

        /// <summary>
        /// Runs on a background thread, as the native core does: download and install progress, the
        /// configured process error, then Finish.
        /// </summary>
        public void Install()
        {
            Write("Install", InstallType);
            new Thread(RunInstall) { IsBackground = true }.Start();
        }

        void RunInstall()
        {
            string[] products = chosenProducts ?? Products.Select(p => p.Name).ToArray();
            if(DownloadFromWeb)
            {
                const int size = 8 * 1048576;
                for(int step = 1; step <= 4 && !isFinished; step++)
                {
                    Thread.Sleep(StepDelay);
                    ui.SetProgressDownload(step * size / 4, size);
                }
            }
            for(int index = 0; index < products.Length && !isFinished; index++)
            {
                Thread.Sleep(StepDelay);
                Write("Installed", products[index]);
                ui.SetProgressInstall(index + 1, products.Length);
                if(index == 0 && ProcessError != ProcessErrorType.None && !RaiseProcessError())
                    return;
            }
            if(!isFinished)
                ui.Finish();
        }

        /// <summary>
        /// Waits for the wizard's answer; Abort ends the installation with the error recorded.
        /// </summary>
        bool RaiseProcessError()
        {
            ui.RiseProcessError(ProcessError);
            processErrorAnswered.WaitOne();
            if(isFinished)
                return false;
            if(processErrorResult == ProcessErrorResult.Continue)
                return true;
            lock(processErrors)
                processErrors.Add("The installation was aborted after an error: " + ProcessError);
            ui.Finish();
            return false;
        }

        public void RiseProcessErrorResult(ProcessErrorResult result)
        {
            Write("RiseProcessErrorResult", result);
            processErrorResult = result;
            processErrorAnswered.Set();
        }

        public void Finish()
        {
            Write("Finish");
            isFinished = true;
            processErrorAnswered.Set();
            if(Finished != null)
                Finished(this, EventArgs.Empty);
        }

        public void GetLogin(out string login, out string password)
        {
            Write("GetLogin");
            login = this.login;
            password = this.password;
        }
        public string GetDestination() { Write("GetDestination"); return Destination; }

        public void SetLogin(string eMail, string password)
        {
            Write("SetLogin", eMail);
            login = eMail;
            this.password = password;
        }
        public void SetDestination(string destination)
        {
            Write("SetDestination", destination);
            Destination = destination;
        }
        public bool IsNeedDestination() { Write("IsNeedDestination"); return InstallState == InstallState.NotInstalled; }

        /// <summary>
        /// There is no licence server, so every login is refused as unanswered.
        /// </summary>
        public void ValidateLogin()
        {
            Write("ValidateLogin", login);
            ui.ValidateLoginResult(LoginResult.ServerNotResponse);
        }
        public void ValidateBeforeInstall()
        {
            Write("ValidateBeforeInstall");
            ui.ValidateBeforeInstallFinish();
        }

        public InstallState GetInstallState() { Write("GetInstallState"); return InstallState; }

        /// <summary>
        /// One main licence, trial or not, a licence of each suite among the products, and those of
        /// the demos and the sources when they are chosen.
        /// </summary>
        public string[] GetEulasNames(bool isTrial, string[] products, bool demos, bool sources)
        {
            Write("GetEulasNames", isTrial, products, demos, sources);
            chosenProducts = products;
            List<string> names = new List<string> { isTrial ? "Trial License Agreement" : "License Agreement" };
            names.AddRange(products.Where(p => Find(p) != null && Find(p).IsSuite).Select(p => p + " Suite License"));
            if(demos)
                names.Add("Demos License");
            if(sources)
                names.Add("Source Code License");
            return names.ToArray();
        }
        public string GetEula(string eulaName)
        {
            Write("GetEula", eulaName);
            return string.Format("{0}\n\nThis {0} applies to {1} {2}. Read it before you install.", eulaName, Caption, Version);
        }

        public void SaveLog(string path)
        {
            Write("SaveLog", path);
            lock(log)
                File.WriteAllLines(path, log);
        }
        public string GetRegistrationInformation()
        {
            Write("GetRegistrationInformation");
            return string.Format("Product: {0} {1}\nComputer: {2}\nUser: {3}", Caption, Version, Environment.MachineName, login);
        }

        /// <summary>
        /// There is no licence server, so no registration code is accepted.
        /// </summary>
        public bool ValidateRegistrationCode(string code) { Write("ValidateRegistrationCode", code); return false; }

        /// <summary>
        /// Looks the blocking process names up among the processes running on this machine.
        /// </summary>
        public InstallAvailability GetInstallAvailability(out string[] resultInfo)
        {
            Write("GetInstallAvailability");
            resultInfo = BlockingProcesses.Where(name => Process.GetProcessesByName(name).Length > 0).ToArray();
            return resultInfo.Length > 0 ? InstallAvailability.PreventProcesses : InstallAvailability.Available;
        }
        public bool IsRegistered() { Write("IsRegistered"); return false; }

        public bool IsDownloadFromWeb() { Write("IsDownloadFromWeb"); return DownloadFromWeb; }
        public bool IsCombinedInstallation() { Write("IsCombinedInstallation"); return CombinedInstallation; }
        public bool IsRegistrationOnly() { Write("IsRegistrationOnly"); return RegistrationOnly; }
        public string GetOfflineInstallerLink() { Write("GetOfflineInstallerLink"); return OfflineInstallerLink; }

        public void GetDemos(out string[] names, out string[] paths)
        {
            Write("GetDemos");
            names = DemoNames;
            paths = DemoPaths;
        }

        public string GetProcessErrors()
        {
            Write("GetProcessErrors");
            lock(processErrors)
                return string.Join(Environment.NewLine, processErrors);
        }
        public void LogError(string p) { Write("LogError", p); }

        public bool IsCanInstallRegistered() { Write("IsCanInstallRegistered"); return CanInstallRegistered; }
        public bool HasToolboxProblems() { Write("HasToolboxProblems"); return ToolboxProblems; }
        public string[] GetIncompatibleVSNames() { Write("GetIncompatibleVSNames"); return IncompatibleVSNames; }

        public bool IsFewMemory(out string gBytes)
        {
            Write("IsFewMemory");
            gBytes = FewMemoryGBytes ?? string.Empty;
            return gBytes.Length > 0;
        }

        public string[] GetProductNames() { Write("GetProductNames"); return Products.Select(p => p.Name).ToArray(); }

        public void GetProduct(string productName, out string displayName, out bool isDisabled, out bool isRegistered, out int groupIndex, out string[] childs, out bool isSuite, out bool isPhantom)
        {
            Write("GetProduct", productName);
            StandInProduct product = Find(productName);
            displayName = product.DisplayName;
            isDisabled = product.IsDisabled;
            isRegistered = product.IsRegistered;
            groupIndex = product.GroupIndex;
            childs = product.Childs;
            isSuite = product.IsSuite;
            isPhantom = product.IsPhantom;
        }
        public bool IsShowProductsAsListForRegistered() { Write("IsShowProductsAsListForRegistered"); return ShowProductsAsList; }
        public string GetDisabledItemMessage(string name) { Write("GetDisabledItemMessage", name); return Find(name).DisabledMessage; }
        public string GetProductDescription(string productName) { Write("GetProductDescription", productName); return Find(productName).Description; }
        public string GetGetStartedLink() { Write("GetGetStartedLink"); return GetStartedLink; }
        public string[] GetProductIncludes(string productName) { Write("GetProductIncludes", productName); return Find(productName).Includes; }
        public void SetSendInstallInfo(bool isSendInstallInfo)
        {
            Write("SetSendInstallInfo", isSendInstallInfo);
            SendInstallInfo = isSendInstallInfo;
        }
        public bool IsSendInstallInfoChecked() { Write("IsSendInstallInfoChecked"); return SendInstallInfo; }
        public bool IsInstalled(string itemName)
        {
            Write("IsInstalled", itemName);
            StandInProduct product = Find(itemName);
            return product != null && product.IsInstalled;
        }
        public void GetGetDemosSourcesSelected(out bool demos, out bool sources)
        {
            Write("GetGetDemosSourcesSelected");
            demos = DemosSelected;
            sources = SourcesSelected;
        }

        public bool HasLocalizationOption() { Write("HasLocalizationOption"); return HasLocalization; }
        public bool GetLocalizationSelected() { Write("GetLocalizationSelected"); return LocalizationSelected; }
        public void SetLocalizationSelected(bool isSelected)
        {
            Write("SetLocalizationSelected", isSelected);
            LocalizationSelected = isSelected;
        }
    }
}
