/*
 * Drives a multi-page WPF install wizard and connects it to an installer core reached through
 * ITransferToCore. The constructor sets the UI culture from the core's locale, reads the install
 * mode and state, builds the pages each path needs and shows the first page. Button handlers then
 * move the user through login or trial, product choice, EULA, destination, customer-experience and
 * validation pages to TryInstall. The core reports back through the public methods: login results,
 * progress, process errors, final messages and Finish. Calls from the core touch controls through
 * Dispatcher.Invoke. Fields such as installType, isLogIn, isInTrialWay and the chosen-product
 * lists carry the user's choices from one page to the next.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.IO;
using InstallerUIEngine;

namespace InstallerWPFUI {
  public class InstallProcessor {

    #region fields

    /// <summary>
    /// Question IDs passed to ShowQuestionMessageBox; the Yes and No handlers switch on the same
    /// IDs to pick what the answer does.
    /// </summary>
    private const int TryInstallProducts = 0;
    private const int TryUpdate = 1;
    private const int FinishInstaller = 2;
    private const int ProcessErrorQuestion = 3;

    private UserType forSpecificUsersOnly = UserType.None;

    private bool isCanInstallRegistered = true;
    /// <summary>
    /// True on the trial path and false on the registered path; TryValidateBeforeInstall runs core
    /// validation only for registered Install runs.
    /// </summary>
    private bool isInTrialWay = true;
    private MainWindow installEngine;
    /// <summary>
    /// Gates window closing: when false, the first close attempt is cancelled and a confirmation
    /// question is asked instead.
    /// </summary>
    private bool isMayClose;
    private ITransferToCore transferToCore;
    private InstallType installType;
    /// <summary>
    /// Last error reported by RiseProcessError; ShowComplete passes it on and collects demos only
    /// while it is None.
    /// </summary>
    private ProcessErrorType currentProcessError;
    private bool isRegisteredInstallation;
    /// <summary>
    /// Set only after a successful login or registration code and cleared whenever the login page
    /// is shown again; decides whether free products and registered EULAs apply.
    /// </summary>
    private bool isLogIn;
    private bool isJapan;
    private bool hasToolboxProblems;
    private bool combinedInstallation;
    private bool isRegistrationOnly;
    private bool isRemoveAllInstallation;
    private bool mayDownload;

    #region pages
    private PageModify pageChooseInstallType;
    private PageInstall pageInstall;
    private PageUpdate pageUpdate;
    private PageDestination pageDestination;
    private PageActiveProcesses pageActiveProcesses;
    private PageProcess pageProcess;
    private PageLogin pageLogin;
    private PageChooseProducts pageChooseProducts;
    private PageChooseProducts pageChooseProductsFree;
    private PageCombinedInstall pageCombinedInstall;
    private PageRegisterManually pageRegisterManually;
    private PageDownloadError pageDownloadError;
    private PageMessage pageError;
    private PageMessage pageWarningMessages;
    private PageMessage pageUpdateInstallation;
    private PageEula pageEula;
    private PageComplete pageComplete;
    private PageMessage pageFewMemory;
    #endregion

    private string installationCaption;
    private string installationVersion;
    private bool freeProductsInstaller;

    private string newVersionWebInstallerLink;
    /// <summary>
    /// Lazily computed cache behind CanModify; null until first read.
    /// </summary>
    private bool? canModify;
    private DxProduct[] dxProducts;
    private bool sourcesInstalled;
    private bool demosInstalled;
    private List<string> productsToInstall;
    private bool demosToInstall;
    private bool sourcesToInstall;
    private List<string> productsToInstallFree;
    /// <summary>
    /// Decided on the first product page: true only when logged in and the core returns at least
    /// one free product name.
    /// </summary>
    private bool showFreeProducts;
    private string[] productsNamesFree;
    private PageCustomerExperience pageCustomerExperience;
    /// <summary>
    /// Product names fetched once from the core and shared by CanModify and ViewPageChooseProducts.
    /// </summary>
    private string[] productNames;

    public string EMail {
      get {
        return pageLogin.Email;
      }
    }

    public string Password {
      get {
        return pageLogin.Password;
      }
    }

    public string Destination {
      get {
        return pageDestination.Destination;
      }
    }

    #endregion

    #region methodsFromCore

    /// <summary>
    /// Lets the core read what the user typed on the login page.
    /// </summary>
    public void GetLogin(out string login, out string password) {
      login = EMail;
      password = Password;
    }


    /// <summary>
    /// Dispatcher.Invoke runs the update on the thread that owns the process page, as WPF requires
    /// for touching controls, and blocks until it is done.
    /// </summary>
    public void SetProgress(ProgressAction action, int value, int maxValue) {
      pageProcess.Dispatcher.Invoke(new Action(() => pageProcess.SetProgress(action, value, maxValue)));
    }

    public void SetProcessBanner(System.Drawing.Bitmap banner) {
      pageProcess.Dispatcher.Invoke(new Action(() => pageProcess.ShowBanner(banner)));
    }


    /// <summary>
    /// The window is shown first because WindowInteropHelper gives a usable native handle only once
    /// the window has been created.
    /// </summary>
    public IntPtr Show() {
      installEngine.Show();
      return new WindowInteropHelper(installEngine).Handle;
    }

    #endregion

    /// <summary>
    /// Culture is set before MainWindow and the pages are created so their resource strings load in
    /// the core's locale; the assembly resolver is hooked first so satellite resources can be
    /// supplied by the core. Each early return leaves the pages built later on that path unset.
    /// </summary>
    public InstallProcessor(ITransferToCore transferToCore) {
      this.transferToCore = transferToCore;
      AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
      int locale = transferToCore.GetLocale();
      this.installationVersion = transferToCore.GetVersion();

      InstallerUIEngine.Properties.Resources.Culture = new CultureInfo(locale);
      Thread.CurrentThread.CurrentUICulture = new CultureInfo(locale);
      Thread.CurrentThread.CurrentCulture = new CultureInfo(locale);
      isJapan = (locale == 0x0411);

      installEngine = new MainWindow(transferToCore.LogError);
      installEngine.onQuestionYesClick += new QuestionMessageEventHandler(installEngine_onQuestionYesClick);
      installEngine.onQuestionNoClick += new QuestionMessageEventHandler(installEngine_onQuestionNoClick);

      installEngine.onInstallClosing += new System.ComponentModel.CancelEventHandler(installEngine_onInstallClosing);
      installEngine.onInstallClosed += new EventHandler(installEngine_onInstallClosed);
      installEngine.onShowPage += new ShowPageEventHandler(installEngine_onShowPage);

      combinedInstallation = transferToCore.IsCombinedInstallation();

      this.mayDownload = transferToCore.IsDownloadFromWeb();

      // In a combined installation, a non-empty update link replaces the whole wizard with a
      // single page that offers the newer web installer and may close at once.
      if(combinedInstallation) {
        forSpecificUsersOnly = transferToCore.ForSpecificUsersOnly();
        freeProductsInstaller = forSpecificUsersOnly == UserType.Registered;

        string newVersionWebInstallerLink = transferToCore.GetUpdateWebInstallerLink();
        if(!string.IsNullOrEmpty(newVersionWebInstallerLink)) {
          InitPageUpdateInstallation(newVersionWebInstallerLink);
          isMayClose = true;

          installEngine.ViewPage(pageUpdateInstallation);
          return;
        }
      }

      

      isRegisteredInstallation = false;
      isLogIn = false;

      isRemoveAllInstallation = transferToCore.IsRemoveInstallator();

      InitPageProcess();
      InitPageError();
      InitPageComplete();
      InitPageLogin(freeProductsInstaller);
      InitPageRegisterManually();

      isRegistrationOnly = transferToCore.IsRegistrationOnly();
      // Registration-only runs start on the login page and set installType to Register, so a
      // successful login goes straight to transferToCore.Install.
      if(isRegistrationOnly) {

        installType = InstallType.Register;

        ViewPageLogin(true);
        return;
      }

      this.installationCaption = transferToCore.GetInstallationCaption();
      installEngine.Title = installationCaption;

      InitPageActiveProcesses();

      InitPageDownloadError();

      // Remove-only runs offer just the remove choice on the install-type page.
      if(isRemoveAllInstallation) {
        installType = InstallType.Remove;
        InitPageChooseInstallTypeRemoveOnly(string.Empty, installationCaption);
        installEngine.ViewPage(pageChooseInstallType);
        return;
      }

      isCanInstallRegistered = transferToCore.IsCanInstallRegistered();

      string versionString;
      // Combined installs show no version string and build no PageInstall; they start from
      // PageCombinedInstall instead.
      if(combinedInstallation) {
        versionString = string.Empty;
      } else {
        versionString = Helpers.MainHelper.GetVersionString(installationVersion);
        InitPageInstall(transferToCore.GetInstallationAnnotation(), installationCaption, versionString, isCanInstallRegistered);
      }

      InitPageUpdate(versionString, installationCaption);

      InitPageEula();
      InitPageDestination();
      InitPageProducts();

      InitPageProductsFree();

      InstallState state = transferToCore.GetInstallState();
      // Toolbox problems are checked only when something is already installed; the warning page is
      // then placed before login, product or EULA pages by the click handlers.
      if(state != InstallState.NotInstalled) {
        this.hasToolboxProblems = transferToCore.HasToolboxProblems();
        if(hasToolboxProblems) {
          InitPageWarnings(InstallerUIEngine.Properties.Resources.toolboxProblemMessage, "http://support.example/kb/toolbox-problems");
        }
      }

      // Combined installs choose Install or Update from the state alone and start as unregistered.
      if(this.combinedInstallation) {
        installType = state == InstallState.NotInstalled ? InstallType.Install : InstallType.Update;
        isRegisteredInstallation = false;

        InitPageCombinedInstall(this.freeProductsInstaller);
        ViewPageWebInstall();

        return;
      }

      // Existing current installs go to the modify page, fresh machines to the install page and
      // older installs to the update page; the registered flag is read from the core in both
      // installed cases.
      switch(state) {
        case InstallState.InstalledCurrent:
          isRegisteredInstallation = transferToCore.IsRegistered();
          InitPageModify(versionString, installationCaption);
          installEngine.ViewPage(pageChooseInstallType);
          break;
        case InstallState.NotInstalled:
          installType = InstallType.Install;
          installEngine.ViewPage(pageInstall);
          break;
        case InstallState.InstalledOld:
          isRegisteredInstallation = transferToCore.IsRegistered();
          installType = InstallType.Update;
          installEngine.ViewPage(pageUpdate);
          break;
      }
    }

    private PageCustomerExperience GetPageCustomerExperience() {
      PageCustomerExperience result = new PageCustomerExperience();
      return result;
    }

    private void installEngine_onInstallClosed(object sender, EventArgs e) {
    }

    /// <summary>
    /// Each return to the login page drops the logged-in state, so the user must pass validation
    /// again before continuing.
    /// </summary>
    private void installEngine_onShowPage(object sender, UserControl page) {
      if(page == pageLogin) {
        isLogIn = false;
      }
    }

    /// <summary>
    /// No on the exit question re-arms the close guard; No on a process error tells the core to
    /// abort.
    /// </summary>
    void installEngine_onQuestionNoClick(object sender, int questionID) {
      switch(questionID) {
        case FinishInstaller:
          isMayClose = false;
          break;
        case ProcessErrorQuestion:
          SetRiseProcessErrorResult(ProcessErrorResult.Abort);
          break;
      }
    }

    /// <summary>
    /// The stored error is cleared only when the result is None; the result is always forwarded to
    /// the core.
    /// </summary>
    private void SetRiseProcessErrorResult(ProcessErrorResult result) {
      if (result == ProcessErrorResult.None) {
        this.currentProcessError = ProcessErrorType.None;
      }
      transferToCore.RiseProcessErrorResult(result);
    }

    /// <summary>
    /// Yes on the exit question closes the window, which now passes the close guard; both remove
    /// and repair confirmations continue to TryInstall.
    /// </summary>
    void installEngine_onQuestionYesClick(object sender, int questionID) {
      switch(questionID) {
        case FinishInstaller:
          DoFinish();
          break;
        case ProcessErrorQuestion:
          SetRiseProcessErrorResult(ProcessErrorResult.Continue);
          break;
        case TryInstallProducts:
        case TryUpdate:
          TryInstall();
          break;
      }
    }

    /// <summary>
    /// Flow for closing: with isMayClose false the close is cancelled, the exit question is shown
    /// and isMayClose is set so the next close goes through; No resets it. When closing is allowed,
    /// the core's Finish is queued with BeginInvoke so it runs after the closing handler returns.
    /// </summary>
    void installEngine_onInstallClosing(object sender, System.ComponentModel.CancelEventArgs e) {
      if(isMayClose) {
        installEngine.Dispatcher.BeginInvoke(new Action(() => { transferToCore.Finish(); }));
      } else {
        installEngine.ShowQuestionMessageBox(InstallerUIEngine.Properties.Resources.message_AscExit, FinishInstaller);
        isMayClose = true;
        e.Cancel = true;
      }
    }

    /// <summary>
    /// Supplies this namespace's satellite resource assembly for the current UI culture from bytes
    /// the core returns; any other request, a null result or any exception yields null, so normal
    /// resolution failure applies.
    /// </summary>
    private Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args) {
      try {
        if(args.Name.StartsWith(string.Format("{0}.resources", GetType().Namespace), StringComparison.InvariantCultureIgnoreCase) && args.Name.IndexOf(string.Format("culture={0}", InstallerUIEngine.Properties.Resources.Culture.Name), StringComparison.InvariantCultureIgnoreCase) >= 0) {
          byte[] assemblyBytes = transferToCore.GetLocaleResources(InstallerUIEngine.Properties.Resources.Culture.LCID);
          if(assemblyBytes != null) {
            return AppDomain.CurrentDomain.Load(assemblyBytes);
          }
        }
      } catch { }
      return null;
    }

    private void ShowMessageBox(string message, int questionID) {
      installEngine.ShowQuestionMessageBox(message, questionID);
    }

    /// <summary>
    /// The link is stored in a field because the Download button handler reads it later; the exit
    /// button shares the warning-page handler, which finishes because this path is always a
    /// combined installation.
    /// </summary>
    private void InitPageUpdateInstallation(string newVersionWebInstallerLink) {
      pageUpdateInstallation = new PageMessage();
      this.newVersionWebInstallerLink = newVersionWebInstallerLink;
      pageUpdateInstallation.onExitClick += new RoutedEventHandler(pageWarningMessage_onExitClick);
      pageUpdateInstallation.onActionClick += new RoutedEventHandler(pageUpdateInstallation_onActionClick);
      pageUpdateInstallation.InitWithActionButton(
        InstallerUIEngine.Properties.Resources.messageNewVersionWebInstallerAvailable,
        "Download",
        PageMessage.ButtonType.Exit, true);
    }

    /// <summary>
    /// Exceptions from starting the link are swallowed so a failing browser launch does not end the
    /// wizard.
    /// </summary>
    void pageUpdateInstallation_onActionClick(object sender, RoutedEventArgs e) {
      try {
        Process.Start(newVersionWebInstallerLink);
      } catch { }
    }

    void InitPageEula() {
      this.pageEula = new PageEula();
      this.pageEula.onIinstallClick += new RoutedEventHandler(pageEula_onInstallClick);
    }

    private void InitPageCombinedInstall(bool freeProducts) {
      this.pageCombinedInstall = new PageCombinedInstall(this.forSpecificUsersOnly, freeProducts);
      this.pageCombinedInstall.onRegisterInstall += new RoutedEventHandler(pageInstall_InstallRegisterClick);
      this.pageCombinedInstall.onTrialInstall += new RoutedEventHandler(pageInstall_installTrialClick);
    }

    private void InitPageDestination() {
      pageDestination = new PageDestination();
      pageDestination.onIinstallClick += new RoutedEventHandler(pageDestination_installClick);
    }

    private void InitPageInstall(string annontation, string installationCaption, string versionString, bool isRegisteredEnabled) {
      pageInstall = new PageInstall();
      if(!isRegisteredEnabled) {
        pageInstall.SetRegisteredDisabled();
      }
      pageInstall.Init(installationCaption, versionString, annontation);
      pageInstall.onInstallTrialClick += new RoutedEventHandler(pageInstall_installTrialClick);
      pageInstall.onInstallRegisterClick += new RoutedEventHandler(pageInstall_InstallRegisterClick);
    }

    void InitPageProcess() {
      pageProcess = new PageProcess();
      pageProcess.onCloseClick += new RoutedEventHandler(pageProcess_closeClick);
    }

    void InitPageActiveProcesses() {
      pageActiveProcesses = new PageActiveProcesses();
      pageActiveProcesses.onContinueClick += new RoutedEventHandler(pageActiveProcesses_onContinueClick);
    }

    void InitPageModify(string versionString, string installationCaption) {
      pageChooseInstallType = new PageModify();
      pageChooseInstallType.Init(installationCaption, versionString);
      pageChooseInstallType.onNextClick += new RoutedEventHandler(pageChooseInstallType_nextClick);

      InitPageModifyButtons();
    }

    /// <summary>
    /// Example: with product names ["A"] the result is false, with ["A","B"] it is true; the value
    /// is computed once and cached.
    /// </summary>
    bool CanModify {
      get {
        if (!canModify.HasValue) {
          if (productNames == null) {
            productNames = transferToCore.GetProductNames();
          }
          canModify = productNames.Length > 1;
        }
        return canModify.Value;
      }
    }

    void InitPageModifyButtons() {
      pageChooseInstallType.InitButtons(isRegisteredInstallation, isCanInstallRegistered, CanModify);
    }

    void InitPageChooseInstallTypeRemoveOnly(string versionString, string installationCaption) {
      pageChooseInstallType = new PageModify();
      pageChooseInstallType.InitRemoveOnly(installationCaption, versionString, string.Empty);
      pageChooseInstallType.onNextClick += new RoutedEventHandler(pageChooseInstallType_nextClick);
    }

    private void InitPageWarnings(string message, string link) {
      pageWarningMessages = new PageMessage();
      pageWarningMessages.onExitClick += new RoutedEventHandler(pageWarningMessage_onExitClick);
      pageWarningMessages.InitWithLink(
        message,
        link,
        PageMessage.ButtonType.Next,
        true
        );
    }

    void InitPageError() {
      pageError = new PageMessage();
      pageError.onExitClick += new RoutedEventHandler(pageArchiveDead_btnExit_Click);
      pageError.IsEnabled = false;
    }

    void InitPageDownloadError() {
      pageDownloadError = new PageDownloadError();
      this.pageDownloadError.onNoClick += new RoutedEventHandler(pageDownloadError_onNoClick);
      this.pageDownloadError.onYesClick += new RoutedEventHandler(pageDownloadError_onYesClick);
    }

    private void InitPageRegisterManually() {
      pageRegisterManually = new PageRegisterManually();
      pageRegisterManually.onRegisterClick += new RoutedEventHandler(pageRegisterManually_onRegisterClick);
      pageRegisterManually.onSkipClick += new RoutedEventHandler(pageRegisterManually_onSkipClick);
    }

    /// <summary>
    /// The handler is removed from the old page before replacement; removing with a new delegate
    /// works because delegates with the same target and method compare equal.
    /// </summary>
    void InitPageProducts() {
      if (this.pageChooseProducts != null) {
        this.pageChooseProducts.onNextClick -= new RoutedEventHandler(ChooseProducts_Next_Click);
      }
      this.pageChooseProducts = new PageChooseProducts(transferToCore.GetInstallationSizeMb);
      this.pageChooseProducts.onNextClick += new RoutedEventHandler(ChooseProducts_Next_Click);
    }

    void InitPageProductsFree() {
      if (this.pageChooseProductsFree != null) {
        this.pageChooseProductsFree.onNextClick -= new RoutedEventHandler(ChooseProducts_Next_Click);
      }
      this.pageChooseProductsFree = new PageChooseProducts(transferToCore.GetInstallationSizeMb);
      this.pageChooseProductsFree.onNextClick += new RoutedEventHandler(ChooseProducts_Next_Click);
    }

    /// <summary>
    /// The flag is passed to the page; in combined installations it is true when the core limits
    /// the installer to registered users.
    /// </summary>
    private void InitPageLogin(bool freeProducts) {
      pageLogin = new PageLogin(freeProducts);
      pageLogin.onNextClick += new RoutedEventHandler(pageLogin_btnNext_Click);
      pageLogin.onSkipClick += new RoutedEventHandler(pageLogin_onSkipClick);
      this.pageLogin.onManualRegisterClick += new RoutedEventHandler(pageLogin_btnRegisterManual_Click);
    }

    void InitPageComplete() {
      this.pageComplete = new PageComplete();
      this.pageComplete.IsEnabled = false;
      this.pageComplete.onFinishClick += new RoutedEventHandler(pageComplete_onFinishClick);
    }

    void InitPageUpdate(string versionString, string installationCaption) {
      pageUpdate = new PageUpdate();
      pageUpdate.Init(installationCaption, versionString, transferToCore.GetWhatsNewLink());
      pageUpdate.onUpdateClick += new RoutedEventHandler(pageUpdate_onUpdateClick);
    }
    /// <summary>
    /// Update path: toolbox warnings come first when present, otherwise the EULA for installed
    /// products.
    /// </summary>
    void pageUpdate_onUpdateClick(object sender, RoutedEventArgs e) {
      if(hasToolboxProblems) {
        installEngine.ViewNextPage(pageWarningMessages);
      } else {
        ViewPageEulaInternal();
      }
    }

    /// <summary>
    /// Accepting the EULA leads to the customer-experience page, whose choice is sent to the core
    /// before validation starts.
    /// </summary>
    void pageEula_onInstallClick(object sender, RoutedEventArgs e) {
      ShowPageCustomerExperience((isSendChecked) => {
        transferToCore.SetSendInstallInfo(isSendChecked);
        this.TryValidateBeforeInstall();
      });
    }

    /// <summary>
    /// Continuation after validation: the customer-experience page leaves its validating state, a
    /// low-memory warning may interrupt, otherwise back navigation is stopped and installation is
    /// tried. pageCustomerExperience must already exist, so this runs only after
    /// ShowPageCustomerExperience.
    /// </summary>
    public void ValidateBeforeInstallFinish() {
      pageCustomerExperience.Dispatcher.Invoke(new Action(() => {
        pageCustomerExperience.FinishValidateState();
      }));
      if (ShowMessageFewMemoryIfNeed()) {
        return;
      }
      installEngine.StopBackNavigation();
      TryInstall();
    }

    /// <summary>
    /// Returns true when the core reports low memory and the warning page was shown; that page's
    /// Next button resumes with TryInstall.
    /// </summary>
    private bool ShowMessageFewMemoryIfNeed() {
      string gBytes;
      if (transferToCore.IsFewMemory(out gBytes)) {
        ShowMessageFewMemory(gBytes);
        return true;
      }
      return false;
    }

    /// <summary>
    /// Skipping login clears the credentials in the core and continues to product choice as
    /// unregistered.
    /// </summary>
    void pageLogin_onSkipClick(object sender, RoutedEventArgs e) {
      transferToCore.SetLogin(string.Empty, string.Empty);
      ViewPageChooseProducts(true);
    }

    /// <summary>
    /// The nullable flag is reported to the core only when the complete page gives it a value.
    /// </summary>
    void pageComplete_onFinishClick(object sender, RoutedEventArgs e) {
      isMayClose = true;
      if(pageComplete.TestCafeChecked != null) {
          transferToCore.RunTestCafe(pageComplete.TestCafeChecked.Value);
      }
      DoFinish();
    }

    void pageActiveProcesses_onContinueClick(object sender, RoutedEventArgs e) {
      TryInstall();
    }

    void pageArchiveDead_btnExit_Click(object sender, RoutedEventArgs e) {
      DoFinish();
    }

    void DoFinish() {
      installEngine.Close();
    }

    /// <summary>
    /// The second argument is false only for registration-only runs.
    /// </summary>
    void pageLogin_btnRegisterManual_Click(object sender, RoutedEventArgs e) {
      pageRegisterManually.Init(transferToCore.GetRegistrationInformation(), this.installType != InstallType.Register);
      installEngine.ViewNextPage(pageRegisterManually);
    }

    void pageRegisterManually_onSkipClick(object sender, RoutedEventArgs e) {
      isInTrialWay = true;
      transferToCore.SetLogin(string.Empty, string.Empty);
      ViewPageChooseProducts(true);
    }

    /// <summary>
    /// A valid code behaves like a successful login; an invalid code only updates the page state so
    /// the user can retry.
    /// </summary>
    void pageRegisterManually_onRegisterClick(object sender, RoutedEventArgs e) {
      bool success = transferToCore.ValidateRegistrationCode(pageRegisterManually.RegistrationCode);
      if(success) {
        pageRegisterManually.SetRegisterCodeState(true);
        LogonSuccessGoNext();
      } else {
        pageRegisterManually.SetRegisterCodeState(false);
      }
    }

    /// <summary>
    /// Marks the run as registered and logged in; registration-only runs install at once, others
    /// choose products.
    /// </summary>
    private void LogonSuccessGoNext() {
      this.isRegisteredInstallation = true;
      this.isLogIn = true;
      if(this.installType == InstallType.Register) {
        transferToCore.Install();
      } else {
        ViewPageChooseProducts(true);
      }
    }

    private void ViewPageWebInstall() {
      this.installEngine.ViewPage(this.pageCombinedInstall);
    }

    /// <summary>
    /// Results are read inside Dispatcher.Invoke because the product pages are controls owned by
    /// the UI thread; the free page reports only product names, the paid page also demos and
    /// sources.
    /// </summary>
    private void SaveChoosedProducts(bool free) {
      if (free) {
        this.productsToInstallFree = new List<string>();
        pageChooseProductsFree.Dispatcher.Invoke(new Action(() => pageChooseProductsFree.GetResults(out this.productsToInstallFree)));
      }
      else {
        this.productsToInstall = new List<string>();
        pageChooseProducts.Dispatcher.Invoke(new Action(() => pageChooseProducts.GetResults(out this.productsToInstall, out this.demosToInstall, out this.sourcesToInstall)));
      }
    }

    /// <summary>
    /// Null lists are skipped. Example: ["A"] and null give ["A"]; ["A"] and ["F"] give ["A","F"].
    /// </summary>
    private string[] CombineLists(List<string> first, List<string> second) {
      List<string> result = new List<string>();
      if (first != null) {
        result.AddRange(first);
      }
      if (second != null) {
        result.AddRange(second);
      }
      return result.ToArray();
    }

    bool FreePageShowFirst {
      get { return true; }
    }

    /// <summary>
    /// With FreePageShowFirst true the test reduces to !showFreeProducts || !isFreeProducts.
    /// Example: free products shown and Next pressed on the free page gives false, so the paid page
    /// follows; Next on the paid page then gives true and the combined selection moves on to EULA
    /// or destination.
    /// </summary>
    void ChooseProducts_Next_Click(object sender, RoutedEventArgs e) {

      bool isFreeProducts = sender == pageChooseProductsFree;
      SaveChoosedProducts(isFreeProducts);

      if (!showFreeProducts || FreePageShowFirst ^ isFreeProducts) {
        ViewEulaOrDestinationRegistered(CombineLists(productsToInstall, productsToInstallFree), demosToInstall, sourcesToInstall);
      } else {
        ViewPageChooseProducts(false);
      }
    }

    /// <summary>
    /// Modify keeps the existing location, so it goes straight to the EULA; other types ask for a
    /// destination first.
    /// </summary>
    private void ViewEulaOrDestinationRegistered(string[] products, bool demos, bool sources) {
      if (installType == InstallType.Modify) {
        ViewPageEulaInternal(products, demos, sources);
      } else {
        ViewPageDestinationInternal(products, demos, sources);
      }
    }

    private bool? IsSendInstallInfoChecked() {
      return transferToCore.IsSendInstallInfoChecked();
    }

    /// <summary>
    /// A destination the user already typed is kept; the core's default fills it only when empty.
    /// </summary>
    private void ViewPageDestinationInternal(string[] products, bool demos, bool sources) {
      Dictionary<string, string> eulas = GetEulas(products, demos, sources);
      pageDestination.Dispatcher.Invoke(new Action(() => {
        if(string.IsNullOrEmpty(pageDestination.Destination)) {
          pageDestination.Destination = transferToCore.GetDestination();
        }
        pageDestination.SetEula(eulas);
      }));
      installEngine.ViewNextPage(pageDestination);
    }

    /// <summary>
    /// Update path: EULAs cover the products the core reports as installed plus its demo and source
    /// selection, with the unregistered flag taken from the core's registration state.
    /// </summary>
    private Dictionary<string, string> GetEulas() {
      bool demosSelected, sourcesSelected;
      transferToCore.GetGetDemosSourcesSelected(out demosSelected, out sourcesSelected);

      List<string> installed = new List<string>();
      foreach (string productName in transferToCore.GetProductNames()) {
        if (transferToCore.IsInstalled(productName)) {
          installed.Add(productName);
        }
      }
      string[] eulasNames = transferToCore.GetEulasNames(!transferToCore.IsRegistered(), installed.ToArray(), demosSelected, sourcesSelected);
      return GetEulas(eulasNames);
    }

    /// <summary>
    /// The first argument is true when the user is not logged in.
    /// </summary>
    private Dictionary<string, string> GetEulas(string[] products, bool demos, bool sources) {
      string[] eulasNames = transferToCore.GetEulasNames(!isLogIn, products, demos, sources);
      return GetEulas(eulasNames);
    }
    /// <summary>
    /// Keys are EULA names, so a name listed twice keeps one entry with the last text fetched.
    /// </summary>
    private Dictionary<string, string> GetEulas(string[] eulasNames) {
      Dictionary<string, string> eulas = new Dictionary<string, string>();
      foreach (string eulaName in eulasNames) {
        eulas[eulaName] = transferToCore.GetEula(eulaName);
      }
      return eulas;
    }

    private void ViewPageEulaInternal(string[] products, bool demos, bool sources) {
      Dictionary<string, string> eulas = GetEulas(products, demos, sources);
      ViewPageEulaInternal(eulas);
    }

    private void ViewPageEulaInternal() {
      Dictionary<string, string> eulas = GetEulas();
      ViewPageEulaInternal(eulas);
    }

    /// <summary>
    /// A fresh page is built on each call and kept in the field that the validation steps read
    /// later; the callback receives the page's send checkbox value when the user continues.
    /// </summary>
    private void ShowPageCustomerExperience(Action<bool> onContinue) {
      this.pageCustomerExperience = GetPageCustomerExperience();
      this.pageCustomerExperience.onInstallClick += (s, e) => onContinue(pageCustomerExperience.IsSendChecked);
      installEngine.ViewNextPage(pageCustomerExperience);
    }

    /// <summary>
    /// Only the first name is shown; both callers pass a non-empty array.
    /// </summary>
    private void ShowPageIncompatibleVSVersions(Action nextAction, string[] vsNames) {
      PageIncompatibleVisualStudio page = new PageIncompatibleVisualStudio(installationVersion, vsNames[0]);
      page.onNextClick += (s, e) => nextAction();
      installEngine.ViewNextPage(page);
    }

    private void ViewPageEulaInternal(Dictionary<string, string> eulas) {
      pageEula.Dispatcher.Invoke(new Action(() => { pageEula.SetEula(eulas); }));
      installEngine.ViewNextPage(pageEula);
    }

    /// <summary>
    /// e.Source carries the chosen InstallType. Register is reported to the core as Modify, but the
    /// switch uses the original value so Register still leads to login. Modify goes to login when
    /// already registered, otherwise to trial product choice.
    /// </summary>
    void pageChooseInstallType_nextClick(object sender, RoutedEventArgs e) {
      installType = (InstallType)e.Source;
      if(installType == InstallType.Register) {
        installType = InstallType.Modify;
      }
      transferToCore.SetInstallType(installType);
      switch((InstallType)e.Source) {
        case InstallType.Modify:
          if(isRegisteredInstallation) {
            isInTrialWay = false;
            this.ViewPageLogin();
            
          } else {
            isInTrialWay = true;
            ViewPageChooseProducts(true);
          }
          break;
        case InstallType.Register:
          this.ViewPageLogin();
          break;
        case InstallType.Remove:
          this.ShowAskRemove();
          break;
        case InstallType.Repair:
          this.ShowAskRepair();
          break;
      }
    }

    /// <summary>
    /// Shown as a front page over the current page, with the core's offline installer link; Yes or
    /// No reports the choice back to the core.
    /// </summary>
    private void ShowPageDownloadError() {
      this.pageDownloadError.Dispatcher.Invoke(new Action(() => {
        var installerLink = transferToCore.GetOfflineInstallerLink();
        this.pageDownloadError.Init(installerLink);
      }));
      this.installEngine.Dispatcher.Invoke(new Action(() => this.installEngine.SetFrontPageVisible(true, pageDownloadError, true)));
    }

    void pageDownloadError_onYesClick(object sender, RoutedEventArgs e) {
      this.installEngine.SetFrontPageVisible(false, this.pageDownloadError);
      SetRiseProcessErrorResult(ProcessErrorResult.Continue);
    }

    void pageDownloadError_onNoClick(object sender, RoutedEventArgs e) {
      SetRiseProcessErrorResult(ProcessErrorResult.Abort);
      this.installEngine.SetFrontPageVisible(false, this.pageDownloadError);
    }

    void ShowAskRemove() {
      ShowMessageBox(InstallerUIEngine.Properties.Resources.message_AscRemoveInstallation, TryInstallProducts);
    }

    void ShowAskRepair() {
      ShowMessageBox(InstallerUIEngine.Properties.Resources.message_AscRepairInstallation, TryUpdate);
    }

    /// <summary>
    /// The page is built once and reused, so the formatted size comes from the first call; its Next
    /// button continues with TryInstall.
    /// </summary>
    private void ShowMessageFewMemory(string gBytes) {
      this.installEngine.Dispatcher.Invoke(
        new Action(() => {
          if(pageFewMemory == null) {
            string message = string.Format(InstallerUIEngine.Properties.Resources.message_FewMemoryFormat, gBytes);
            pageFewMemory = new PageMessage();
            pageFewMemory.onExitClick += new RoutedEventHandler(pageFewMemory_onExitClick);
            pageFewMemory.Init(message, PageMessage.ButtonType.Next, true);
          }
          installEngine.ViewNextPage(pageFewMemory);
        }));
    }

    void pageFewMemory_onExitClick(object sender, RoutedEventArgs e) {
      installEngine.StopBackNavigation();
      TryInstall();
    }

    #region invokeFromCore

    /// <summary>
    /// Called by the core at the end of processing; allows closing before the complete page is
    /// shown.
    /// </summary>
    public void Finish() {
      isMayClose = true;
      ShowComplete();
    }

    /// <summary>
    /// The last flag is true for every install type except Register and Modify.
    /// </summary>
    public void SetLogin(string email, string password) {
      pageLogin.Dispatcher.Invoke(new Action(() => { bool requredFromWeb = this.installType != InstallType.Register && this.installType != InstallType.Modify; pageLogin.Init(email, password, requredFromWeb); }));
    }

    /// <summary>
    /// The result is shown on the login page; only Success continues the wizard.
    /// </summary>
    public void ValidateLoginResult(LoginResult result) {
      pageLogin.Dispatcher.Invoke(new Action(() => { Log.Write("ValidateLoginResult: " + result); pageLogin.SetLogonResult(result); }));
      if(result == LoginResult.Success) {
        LogonSuccessGoNext();
      }
    }

    #endregion

    /// <summary>
    /// Hands the typed credentials to the core and asks it to validate; the answer comes back
    /// through ValidateLoginResult.
    /// </summary>
    void pageLogin_btnNext_Click(object sender, RoutedEventArgs e) {
      Log.Write("pageLogin_btnNext_Click");
      transferToCore.SetLogin(EMail, Password);
      transferToCore.ValidateLogin();
      Log.Write("pageLogin_btnNext_Click finish");
    }

    /// <summary>
    /// Builds one entry per name in the same order and reads the core's demo and source selection.
    /// Example: version "21.1.5" gives displayVersion 21 * 10 + 1 = 211.
    /// </summary>
    private DxProduct[] CreateDxProducts(string[] productNames, out bool demosSelected, out bool sourcesSelected) {
      Version version = new Version(transferToCore.GetVersion());
      int displayVersion = version.Major * 10 + version.Minor;
      DxProduct[] result = new DxProduct[productNames.Length];
      for(int i = 0; i < productNames.Length; i++) {
        string productName = productNames[i];
        bool isDisabled;
        bool isBeta;
        string betaDate = string.Empty;
        transferToCore.GetProduct(productName, out betaDate, out isDisabled, out isBeta);
        string disabledText = string.Empty;
        if(isDisabled) {
          disabledText = transferToCore.GetDisabledItemMessage(productName);
        }
        result[i] = new DxProduct(productName, isBeta, isDisabled, disabledText, displayVersion);
        result[i].IsInstalled = transferToCore.IsInstalled(productName);
      }
      transferToCore.GetGetDemosSourcesSelected(out demosSelected, out sourcesSelected);

      return result;
    }

    private void AddAdditionalInfoToDxProducts(DxProduct[] dxProducts) {
      for(int i = 0; i < dxProducts.Length; i++) {
        dxProducts[i].Description = transferToCore.GetProductDescription(dxProducts[i].Name);
        dxProducts[i].Includes = transferToCore.GetProductIncludes(dxProducts[i].Name);
      }
    }

    /// <summary>
    /// Shows the product pages. The first call builds the paid list and, for logged-in users with
    /// free products, a free list shown first; the second call, from the free page's Next, shows
    /// the paid page. Next is forced enabled on the first page when free products exist, and on the
    /// second page when anything is checked on the free page.
    /// </summary>
    void ViewPageChooseProducts(bool firstPage) {
      Helpers.MemoryLoggerForTests.AddToLog("ViewPageChooseProducts firstPage=" + firstPage);
      if (productNames == null) {
        productNames = transferToCore.GetProductNames();
      }
      if (firstPage) {
        dxProducts = CreateDxProducts(productNames, out demosInstalled, out sourcesInstalled);
      }
      // Reset on every call; it is refilled only on a first-page call for logged-in users.
      productsNamesFree = null;
      bool nextButtonAlwaysEnabled = false;
      if (firstPage) {
        showFreeProducts = false;
        if (isLogIn) {
          productsNamesFree = transferToCore.GetProductNamesFree();
          showFreeProducts = productsNamesFree != null && productsNamesFree.Length > 0;
        }
        Helpers.MemoryLoggerForTests.AddToLog("ViewPageChooseProducts showFreeProducts=" + showFreeProducts);
      }
      if ((firstPage && showFreeProducts) || (!firstPage && (FreePageShowFirst ? pageChooseProductsFree.AnyChecked : pageChooseProducts.AnyChecked))) {
        nextButtonAlwaysEnabled = true;
      }

      if (firstPage) {
        AddAdditionalInfoToDxProducts(dxProducts);
        installEngine.Dispatcher.Invoke(new Action(() => {
          this.InitPageProducts();
          Helpers.MemoryLoggerForTests.AddToLog("ViewPageChooseProducts pageChooseProducts init" + showFreeProducts);
          this.pageChooseProducts.Init(dxProducts, demosInstalled, sourcesInstalled, this.installType, !this.isLogIn, combinedInstallation, false, nextButtonAlwaysEnabled, this.mayDownload, false);
        }));
        if (showFreeProducts) {
          bool dxDevProfile;
          bool dxDevAlmLibrary;
          DxProduct[] dxProductsFree = CreateDxProducts(productsNamesFree, out dxDevProfile, out dxDevAlmLibrary);
          AddAdditionalInfoToDxProducts(dxProductsFree);
          installEngine.Dispatcher.Invoke(new Action(() => {
            InitPageProductsFree();
            Helpers.MemoryLoggerForTests.AddToLog("ViewPageChooseProducts pageChooseProductsFree init" + showFreeProducts);
            this.pageChooseProductsFree.Init(dxProductsFree, false, false, installType, false, combinedInstallation, true, nextButtonAlwaysEnabled, mayDownload, transferToCore.LicenseIncludeFree());
          }));
        }
      }

      if (showFreeProducts) {
        if ((firstPage && FreePageShowFirst) || (!firstPage && !FreePageShowFirst)) {
          installEngine.Dispatcher.Invoke(new Action(() => {
            this.pageChooseProductsFree.SetNextAlwaysEnabled(nextButtonAlwaysEnabled);
          }));
          installEngine.ViewNextPage(pageChooseProductsFree);
          return;
        }
      }

      // A single paid product with no free page skips the page and acts as if Next had been
      // pressed on it.
      if (dxProducts.Length == 1 && !this.showFreeProducts) {
        ChooseProducts_Next_Click(this.pageChooseProducts, null);
      } else {
        installEngine.Dispatcher.Invoke(new Action(() => { this.pageChooseProducts.SetNextAlwaysEnabled(nextButtonAlwaysEnabled); }));
        installEngine.ViewNextPage(pageChooseProducts);
      }
    }

    /// <summary>
    /// Registered path: an incompatibility page may come first, then toolbox warnings if present,
    /// otherwise login.
    /// </summary>
    void pageInstall_InstallRegisterClick(object sender, RoutedEventArgs e) {
      this.isInTrialWay = false;
      string[] incompatibleVSNames = transferToCore.GetIncompatibleVSNames();
      if(incompatibleVSNames != null && incompatibleVSNames.Length != 0) {
        ShowPageIncompatibleVSVersions(() => {
          if(hasToolboxProblems) {
            installEngine.ViewNextPage(pageWarningMessages);
          } else {
            ViewPageLogin();
          }
        }, incompatibleVSNames);
      } else {
        if(hasToolboxProblems) {
          installEngine.ViewNextPage(pageWarningMessages);
        } else {
          ViewPageLogin();
        }
      }
    }

    void pageProcess_closeClick(object sender, RoutedEventArgs e) {
      installEngine.Close();
    }

    /// <summary>
    /// Trial path: same ordering as the registered path, but it leads to product choice instead of
    /// login.
    /// </summary>
    void pageInstall_installTrialClick(object sender, RoutedEventArgs e) {

      this.isInTrialWay = true;

      Action showNextPage = () => {
        if(hasToolboxProblems) {
          installEngine.ViewNextPage(pageWarningMessages);
        } else {
          this.ViewPageChooseProducts(true);
        }
      };

      string[] incompatibleVSNames = transferToCore.GetIncompatibleVSNames();
      if (incompatibleVSNames != null && incompatibleVSNames.Length != 0) {
        ShowPageIncompatibleVSVersions(() => showNextPage(), incompatibleVSNames);
      } else {
        showNextPage();
      }
    }

    /// <summary>
    /// Builds a message page whose Next button runs the given action.
    /// </summary>
    private PageMessage GetPageNewVesionAvailable(Action showNextPage) {
      PageMessage pageNewVersion = new PageMessage();
      pageNewVersion.onExitClick += (s, e) => showNextPage();
      pageNewVersion.InitWithLink(string.Format(InstallerUIEngine.Properties.Resources.messageNewVersionAvailable, InstallerUIEngine.Properties.Resources.linkTrialPage), InstallerUIEngine.Properties.Resources.linkTrialPage,
        PageMessage.ButtonType.Next,
        true
        );
      return pageNewVersion;
    }

    /// <summary>
    /// Falls back to the current time when the file cannot be read.
    /// </summary>
    protected virtual DateTime AssemblyCreationTime {
      get {
        try {
          FileInfo f = new FileInfo(GetType().Assembly.Location);
          return f.CreationTime;
        } catch (Exception) {
          return DateTime.Now;
        }
      }
    }

    bool CheckForUpdate(Action showNextPage) {
      return false;
    }

    /// <summary>
    /// Next on the toolbox warning page: combined installs finish; Install goes to products on the
    /// trial path or login on the registered path; Update goes to the EULA.
    /// </summary>
    void pageWarningMessage_onExitClick(object sender, RoutedEventArgs e) {
      if (this.combinedInstallation) {
        DoFinish();
        return;
      }
      if (installType == InstallType.Install) {
        if(isInTrialWay) {
          ViewPageChooseProducts(true);
        } else {
          ViewPageLogin();
        }
      }
      if (installType == InstallType.Update) {
        ViewPageEulaInternal();
      }
    }

    /// <summary>
    /// The destination is sent to the core only after the customer-experience page is confirmed.
    /// </summary>
    void pageDestination_installClick(object sender, RoutedEventArgs e) {
      ShowPageCustomerExperience((isSendChecked) => {
        transferToCore.SetDestination(Destination);
        transferToCore.SetSendInstallInfo(isSendChecked);
        this.TryValidateBeforeInstall();
      });
    }

    /// <summary>
    /// Registered new installs put the customer-experience page into a validating state and ask the
    /// core to validate; other paths continue at once through ValidateBeforeInstallFinish.
    /// </summary>
    private void TryValidateBeforeInstall() {
      if(!isInTrialWay && installType == InstallType.Install) {
        this.pageCustomerExperience.Dispatcher.Invoke(new Action(() => this.pageCustomerExperience.SetValidateState()));
        transferToCore.ValidateBeforeInstall();
      } else {
        this.ValidateBeforeInstallFinish();
      }
    }

    /// <summary>
    /// Allows closing and shows the message as a front page with an Exit button.
    /// </summary>
    public void ShowFinalMessage(string message, bool showErrorImage) {
      isMayClose = true;
      pageError.Dispatcher.Invoke(new Action(() => { pageError.Init(message, PageMessage.ButtonType.Exit, showErrorImage); }));
      installEngine.Dispatcher.Invoke(new Action(() => { installEngine.SetFrontPageVisible(true, pageError); }));
    }

    /// <summary>
    /// Demo and source paths are collected only for non-Register runs with no stored error and no
    /// process errors, pairing entries by index. Example: demos ["A","B"] and sources ["x","y"]
    /// give {A: x, B: y}. The page is then shown in front with back navigation stopped.
    /// </summary>
    private void ShowComplete() {
      pageComplete.Dispatcher.Invoke(new Action(() => {
        string processErrors = string.Empty;
        Dictionary<string, string> demosAndSources = new Dictionary<string, string>();
        if (installType != InstallType.Register) {
          processErrors = transferToCore.GetProcessErrors();
          if (currentProcessError == ProcessErrorType.None && string.IsNullOrEmpty(processErrors)) {
            string[] demos;
            string[] sources;
            transferToCore.GetDemos(out demos, out sources);
            if (demos != null && sources != null && demos.Length > 0) {
              for (int i = 0; i < demos.Length; i++) {
                demosAndSources[demos[i]] = sources[i];
              }
            }
          }
        }
        pageComplete.Init(installType, currentProcessError, demosAndSources, processErrors, isLogIn, this.transferToCore, this.installationCaption);
      }));
      pageComplete.Dispatcher.Invoke(new Action(() => {
        installEngine.StopBackNavigation();
        installEngine.SetFrontPageVisible(true, pageComplete);
      }));
    }

    /// <summary>
    /// CanInstall starts installation; PreventProcesses lists the blocking processes, and that
    /// page's Continue calls TryInstall again, so the check repeats until it passes. Other results
    /// leave the current page shown.
    /// </summary>
    private void TryInstall() {
      installEngine.StopBackNavigation();
      string[] processes;
      InstallAvailability result = transferToCore.GetInstallAvailability(out processes);
      if(result == InstallAvailability.CanInstall) {
        Install();
      } else {
        if(result == InstallAvailability.PreventProcesses) {
          ViewPagePreventProcesses(processes);
        }
      }
    }

    /// <summary>
    /// Connection errors use the download error page; a local file error asks a question whose Yes
    /// or No becomes Continue or Abort for the core.
    /// </summary>
    public void RiseProcessError(ProcessErrorType error) {
      string question = string.Empty;
      currentProcessError = error;
      switch (error) {
        case ProcessErrorType.None:
          return;
        case ProcessErrorType.Connection:
          ShowPageDownloadError();
          return;
        case ProcessErrorType.LocalFile:
          question = InstallerUIEngine.Properties.Resources.processErrorLocalFileAccessError;
          break;
      }
      ShowMessageBox(question, ProcessErrorQuestion);
    }

    void ViewPagePreventProcesses(string[] processes) {
      pageActiveProcesses.Dispatcher.Invoke(new Action(() => {
        pageActiveProcesses.SetActiveProcesses(processes);
      }));
      installEngine.ViewPage(pageActiveProcesses);
    }

    /// <summary>
    /// The core starts first; the process page is initialized only once, with download progress
    /// only for non-Remove types when the core downloads from the web.
    /// </summary>
    void Install() {
      installEngine.StopBackNavigation();
      transferToCore.Install();
      pageProcess.Dispatcher.Invoke(new Action(() => {
        if(!pageProcess.IsInited) {
          pageProcess.Init(installType, installType != InstallType.Remove && transferToCore.IsDownloadFromWeb());
        }
      }));
      installEngine.ViewPage(pageProcess);
    }

    private void ViewPageLogin() {
      ViewPageLogin(false);
    }

    /// <summary>
    /// The registration-only start uses ViewPage; every other route uses ViewNextPage. Stored
    /// credentials from the core are loaded into the page first.
    /// </summary>
    private void ViewPageLogin(bool firstPage) {
      string email;
      string password;
      transferToCore.GetLogin(out email, out password);
      SetLogin(email, password);
      if(firstPage) {
        installEngine.ViewPage(pageLogin);
      } else {
        installEngine.ViewNextPage(pageLogin);
      }
    }
  }
}
