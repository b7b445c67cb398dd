/*
 * Drives the installer wizard as a chain of pages. The constructor asks the core service for the
 * install state, the registration status and the combined-install flag, then picks the first page:
 * login, modify or remove, the new-version notice, the start page or the update page. Each page's
 * view model goes to MainWindowViewModelController, and the page's events lead to the next page
 * through lambdas. The fields installWay, isLoggedIn and processError are shared by these
 * callbacks and decide later branches. Results from the core arrive later through the public
 * methods, which act on whichever page is current at that moment.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel.Design;

namespace InstallerWPFUI {
    public class ApplicationController : IApplicationController {
        public MainWindowViewModel MainWindowViewModel { get { return mainWindowController.MainWindowViewModel; } }
        MainWindowViewModelController mainWindowController;
        ITransferToCore coreService;
        /// <summary>
        /// Unknown means no path has been chosen yet. It stays Unknown on the registration-only
        /// path, where PrecessLoginSuccess installs at once, ViewPageLogin forbids skipping and
        /// ShowComplete reads no errors or demos.
        /// </summary>
        InstallType installWay = InstallType.Unknown;
        bool isUniversalTrial;
        InstallState installedState;
        bool isRegisteredInstallation;
        string installationVersion;
        string installationCaption;
        IPopupProcessor popupProcessor;
        IPasswordProvider passwordProvider;
        bool hasToolboxProblems;
        bool isLoggedIn;
        /// <summary>
        /// Maps a page view model instance to its controller. The login, active-processes and
        /// progress pages are added so that results arriving later can reach the controller of the
        /// current page.
        /// </summary>
        Dictionary<object, object> viewModelControllerCollection = new Dictionary<object, object>();
        /// <summary>
        /// Set under validateLockObject by LoginValidate and cleared by ValidateLoginResult.
        /// Repeated Next clicks start only one ValidateLogin until its result arrives.
        /// </summary>
        bool isValidatingLogin;
        object validateLockObject = new object();
        PageProcessViewModelController pageProcessViewModelController;
        /// <summary>
        /// Holds the BitmapFrame made by SetProcessBanner. It is kept here because the progress
        /// page may be created after the banner arrives.
        /// </summary>
        object processBanner;
        /// <summary>
        /// Holds the last error passed to RiseProcessError. It goes back to None when the user
        /// chooses to continue, and ShowComplete reads it to decide whether to look up errors and
        /// demos.
        /// </summary>
        ProcessErrorType processError;
        public EventHandler OnClose;
        public ApplicationController(ITransferToCore coreService, IPopupProcessor popupProcessor, IPasswordProvider passwordProvider) {
            this.popupProcessor = popupProcessor;
            this.passwordProvider = passwordProvider;
            this.coreService = coreService;
            installationCaption = coreService.GetInstallationCaption();
            mainWindowController = new MainWindowViewModelController(installationCaption, IsWindows11());
            mainWindowController.OnClose += (s, e) => {
                if(OnClose != null)
                {
                    OnClose(s, e);
                }
            };
            isUniversalTrial = coreService.IsCombinedInstallation();
            installedState = coreService.GetInstallState();
            // Both flags are true only for an installation that is not combined, is already
            // installed and is reported registered by the core. A combined trial is always false
            // here, whatever its install state.
            isLoggedIn = isRegisteredInstallation = !isUniversalTrial && installedState != InstallState.NotInstalled && coreService.IsRegistered();
            // The registration-only path shows login with installWay still Unknown. Skipping is
            // therefore not offered, and a successful login calls coreService.Install directly.
            if(coreService.IsRegistrationOnly()) {
                ViewPageLogin();
                return;
            }
            // An installer that can only remove offers the removal alone.
            if(coreService.IsRemoveInstallator()) {
                ViewPageModify(coreService.GetVersion(), installationCaption, true);
                return;
            }
            // Only combined installs look for a newer web installer. A non-empty link replaces the
            // whole wizard with the download notice.
            if(isUniversalTrial) {
                string newVersionWebInstallerLink = coreService.GetUpdateWebInstallerLink();
                if(!string.IsNullOrEmpty(newVersionWebInstallerLink)) {
                    ViewNewVersionInstallation(newVersionWebInstallerLink);
                    return;
                }
            }
            // Toolbox problems are asked for only when something is already installed. Otherwise
            // hasToolboxProblems stays false and the toolbox page never appears.
            if(installedState != InstallState.NotInstalled) {
                hasToolboxProblems = coreService.HasToolboxProblems();
            }
            installationVersion = coreService.GetVersion();
            // A combined install always gets the start page, whatever its installed state.
            if(isUniversalTrial) {
                ViewInstall(true);
                return;
            }
            // A state outside these three cases shows no page.
            switch(installedState) {
                case InstallState.InstalledCurrent:
                    ViewPageModify(installationVersion, installationCaption, false);
                    break;
                case InstallState.NotInstalled:
                    ViewInstall(false);
                    break;
                case InstallState.InstalledOld:
                    ViewUpdate();
                    break;
            }
        }
        /// <summary>
        /// Reads CurrentBuild from the registry and returns true when it parses to 22000 or more. A
        /// missing key, a missing or unparsable value, or any exception gives false. Because the
        /// method is protected virtual, a derived class can replace it.
        /// </summary>
        protected virtual bool IsWindows11() {
            try {
                var subKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion");
                if(subKey != null) {
                    var currentBuildStr = (string)subKey.GetValue("CurrentBuild");
                    subKey.Dispose();
                    int currentBuild = 0;
                    if(currentBuildStr != null && int.TryParse(currentBuildStr, out currentBuild)) {
                        return currentBuild >= 22000;
                    }
                }
            }
            catch { }
            return false;
        }
        void ViewUpdate() {
            PageStartInstallController controller = new PageStartInstallController();
            PageStartInstallUpdateViewModel viewModel = controller.GetUpdateViewModel(installationCaption, installationVersion, coreService.GetWhatsNewLink());
            viewModel.OnInstallUpdate += (s, e) => {
                pageUpdate_onUpdateClick();
            };
            mainWindowController.ViewNextPage(viewModel);
        }
        /// <summary>
        /// Update takes the toolbox page first when problems were found, then the EULA page. No
        /// product set is passed, so GetEulas receives null.
        /// </summary>
        void pageUpdate_onUpdateClick() {
            installWay = InstallType.Update;
            if(hasToolboxProblems) {
                ViewPageToolboxProblems(() => {
                    ViewPageEula(new ProductsCollector(coreService));
                });
                return;
            }
            ViewPageEula(new ProductsCollector(coreService));
        }
        void ViewPageToolboxProblems(Action next) {
            PageMessageViewModelController controller = new PageMessageViewModelController(InstallerUIEngine.Properties.Resources.toolboxProblemMessage, "http://support.vendor.example/Support/Center/p/KA18581.aspx", string.Empty, CloseButtonType.Next, true);
            controller.ViewModel.OnClose += (s, e) => {
                next();
            };
            mainWindowController.ViewNextPage(controller.ViewModel);
        }
        void ViewPageEula(ProductsCollector productsCollector, ProductsSet productsSet = null) {
            List<EulaComponent> eulas = productsCollector.GetEulas(productsSet, isLoggedIn);
            ViewPageEula(eulas);
        }
        void ViewPageEula(List<EulaComponent> eulas) {
            PageEulaViewModel viewModel = new PageEulaViewModelController().GetViewModel(eulas);
            viewModel.OnAccept += (s, e) => {
                pageEula_onInstallClick();
            };
            mainWindowController.ViewNextPage(viewModel);
        }
        /// <summary>
        /// Once the licences are accepted, the customer-experience choice goes to the core before
        /// the install is validated.
        /// </summary>
        void pageEula_onInstallClick() {
            // After the EULA or destination page, the customer-experience choice is sent to the
            // core before validation. The same chain serves install, update and modify.
            ViewPageCustomerExperience((isSendInstallInfo) => {
                coreService.SetSendInstallInfo(isSendInstallInfo);
                TryValidateBeforeInstall();
            });
        }
        /// <summary>
        /// Only a logged-in fresh install asks the core to validate. That answer comes back later
        /// through ValidateBeforeInstallFinish, and meanwhile the customer-experience page shows
        /// that it is validating. Every other path calls ValidateBeforeInstallFinish at once.
        /// </summary>
        void TryValidateBeforeInstall() {
            if(isLoggedIn && installWay == InstallType.Install) {
                PageCustomerExperienceViewModel customerExperiencePage = mainWindowController.CurrentPageViewModel as PageCustomerExperienceViewModel;
                if(customerExperiencePage != null)
                    customerExperiencePage.IsValidating = true;
                coreService.ValidateBeforeInstall();
            }
            else
                ValidateBeforeInstallFinish();
        }
        void ViewPageCustomerExperience(Action<bool> onContinue) {
            PageCustomerExperienceViewModel viewModel = new PageCustomerExperienceViewModel();
            viewModel.OnNext += (s, e) => {
                onContinue(viewModel.IsSendYes);
            };
            mainWindowController.ViewNextPage(viewModel);
        }
        /// <summary>
        /// The parameter hides the field of the same name. The constructor passes true only for
        /// combined installs.
        /// </summary>
        void ViewInstall(bool isUniversalTrial) {
            PageStartInstallController controller = new PageStartInstallController();
            PageStartInstallViewModel viewModel;
            if(isUniversalTrial) {
                viewModel = controller.GetViewUniversalTrialModel();
            }
            else {
                viewModel = controller.GetViewSingleModel(installationCaption, coreService.GetInstallationAnnotation(), installationVersion);
            }
            // The registered choice goes through the login page. The trial choice clears
            // isLoggedIn and goes straight to product selection.
            viewModel.OnInstallRegistered += (s, e) => {
                InstallModify(true);
            };
            viewModel.OnInstallTrial += (s, e) => {
                isLoggedIn = false;
                InstallModify(false);
            };
            mainWindowController.ViewNextPage(viewModel);
        }
        void ViewPageLogin() {
            // Skipping is allowed only once installWay is Install or Update. For example,
            // InstallModify on a machine with nothing installed sets Install, so skip is shown,
            // while the registration-only and Register-from-modify paths hide it.
            bool canSkipLogin = !(installWay == InstallType.Unknown || installWay == InstallType.Modify);
            PageLoginViewModelController pageLoginController = new PageLoginViewModelController(passwordProvider, canSkipLogin);
            // Registered so that ValidateLoginResult can find this controller while the login page
            // is current.
            viewModelControllerCollection[pageLoginController.ViewModel] = pageLoginController;
            PageLoginViewModel viewModel = pageLoginController.ViewModel;
            viewModel.OnNext += (s, e) => {
                LoginValidate(pageLoginController);
            };
            viewModel.OnSkip += (s, e) => {
                isLoggedIn = false;
                coreService.SetLogin(string.Empty, string.Empty);
                ViewPageChooseProducts();
            };
            viewModel.OnRegisterOffline += (s, e) => {
                ViewRegisterOfflinePage(canSkipLogin);
            };
            string email = string.Empty;
            string password = string.Empty;
            // Stored credentials are filled in only for a registered installation; otherwise both
            // fields start empty.
            if(isRegisteredInstallation) {
                coreService.GetLogin(out email, out password);
            }
            pageLoginController.SetLogin(email, password);
            password = null;
            mainWindowController.ViewNextPage(viewModel);
        }
        void ViewRegisterOfflinePage(bool canSkipLogin) {
            PageRegisterManuallyViewModelController controller = new PageRegisterManuallyViewModelController(coreService.GetRegistrationInformation(), canSkipLogin);
            PageRegisterManuallyViewModel viewModel = controller.GetViewModel();
            viewModel.OnRegister += (s1, e1) => {
                // The offline code is checked at once. Success takes the same path as a successful
                // online login.
                if(coreService.ValidateRegistrationCode(viewModel.RegistrationCode.Value)) {
                    controller.SetRegisterCodeState(true);
                    PrecessLoginSuccess();
                    return;
                }
                controller.SetRegisterCodeState(false);
            };
            viewModel.OnSkipRegistration += (s1, e1) => {
                isLoggedIn = false;
                coreService.SetLogin(string.Empty, string.Empty);
                ViewPageChooseProducts();
            };
            mainWindowController.ViewNextPage(viewModel);
        }
        void LoginValidate(PageLoginViewModelController controller) {
            lock(validateLockObject) {
                if(isValidatingLogin)
                    return;
                isValidatingLogin = true;
            }
            // Validation runs in the core. Its answer comes back through ValidateLoginResult,
            // which clears isValidatingLogin.
            coreService.SetLogin(controller.ViewModel.Email.Value, controller.ViewModel.GetPassword());
            coreService.ValidateLogin();
        }
        /// <summary>
        /// Clears the in-progress flag and passes the result to the login controller only if a
        /// registered page is still current. PrecessLoginSuccess runs on Ok even if the user has
        /// moved to another page.
        /// </summary>
        public void ValidateLoginResult(LoginResult result) {
            lock(validateLockObject) {
                isValidatingLogin = false;
            }
            object controller;
            if(viewModelControllerCollection.TryGetValue(mainWindowController.CurrentPageViewModel, out controller)) {
                (controller as PageLoginViewModelController).SetValidationResult(result);
            }
            if(result == LoginResult.Ok) {
                PrecessLoginSuccess();
            }
        }
        /// <summary>
        /// With installWay Unknown (registration only), installation starts at once with no further
        /// pages. Otherwise the product choice follows.
        /// </summary>
        void PrecessLoginSuccess() {
            isLoggedIn = true;
            if(installWay == InstallType.Unknown) {
                coreService.Install();
                return;
            }
            ViewPageChooseProducts();
        }
        void InstallModify(bool withLogin) {
            // The path becomes Install when nothing is installed and Modify otherwise.
            installWay = installedState == InstallState.NotInstalled ? InstallType.Install : InstallType.Modify;
            Action showNextPage;
            if(withLogin)
                showNextPage = () => { ViewPageLogin(); };
            else
                showNextPage = () => { ViewPageChooseProducts(); };
            // The pages come in a fixed order: the incompatible-names page if the core lists any,
            // then the toolbox page if needed, then login or product choice.
            Action showNextPages = () => {
                if(hasToolboxProblems)
                    ViewPageToolboxProblems(() => {
                        showNextPage();
                    });
                else {
                    showNextPage();
                }
            };
            string[] incompatibleVSNames = coreService.GetIncompatibleVSNames();
            if(incompatibleVSNames != null && incompatibleVSNames.Length > 0) {
                ShowPageIncompatibleVSVersions(() => {
                    showNextPages();
                }, incompatibleVSNames);
            }
            else
                showNextPages();
        }
        void ShowPageIncompatibleVSVersions(Action nextAction, string[] vsNames) {
            // Only the first name in the array is shown. The caller passes only non-empty arrays.
            PageIncompatibleVisualStudioViewModel viewModel = new PageIncompatibleVisualStudioViewModel(vsNames[0]);
            viewModel.OnNext += (s, e) => {
                nextAction();
            };
            mainWindowController.ViewNextPage(viewModel);
        }
        void ViewPageChooseProducts() {
            List<AdvancedOptionProduct> advancedOptionProducts;            
            bool showProductsAsList = coreService.IsShowProductsAsListForRegistered();
            ProductsCollector productsCollector = new ProductsCollector(coreService);
            List<DxProduct> dxProducts = productsCollector.CreateDxProducts(isLoggedIn && showProductsAsList, out advancedOptionProducts);
            // A single product skips the chooser. That product and the advanced options checked by
            // default form the set.
            if(dxProducts.Count == 1) {
                ViewEulaOrDestination(productsCollector, new ProductsSet(new[] { dxProducts[0].Name }.ToList(), advancedOptionProducts.Where(o => o.IsDefaultChecked).Select(o => o.Name).ToList()));
                return;
            }
            IPageChooseProductsViewModel viewModel = null;
            // The list view is used only when the user is logged in, the core asks for a list and
            // there are at least five products. For example, four products give cards.
            if(!showProductsAsList || !isLoggedIn || dxProducts.Count < 5) {
                viewModel = new ChooseProductsCardsViewModelController(popupProcessor).GetViewModel(dxProducts.ToArray(), advancedOptionProducts,
                    installedState == InstallState.InstalledCurrent, !isUniversalTrial, !isLoggedIn);                
            }
            else {
                viewModel = new ChooseProductsListViewModelController().GetViewModel(dxProducts.ToArray(), advancedOptionProducts, 
                    installedState == InstallState.InstalledCurrent, !isUniversalTrial);
            }
            viewModel.OnProductsSetAccepted += (s, e) => {
                ViewEulaOrDestination(productsCollector, e);
            };
            mainWindowController.ViewNextPage(viewModel);
        }
        void ViewPageModify(string version, string installationCaption, bool removeOnly) {
            // The multi-product flag is true when the core reports more than one product name.
            // Register is offered only to an unregistered installation that the core allows to be
            // registered.
            PageModifyViewModel viewModel = new PageModifyController().GetViewModel(installationCaption, version, removeOnly, coreService.GetProductNames().Length > 1, !isRegisteredInstallation && coreService.IsCanInstallRegistered());
            viewModel.OnModify += (s, e) => {
                installWay = InstallType.Modify;
                coreService.SetInstallType(InstallType.Modify);
                // Modify goes through login only when the installation is already registered.
                InstallModify(isRegisteredInstallation);
            };
            viewModel.OnRegister += (s, e) => {
                installWay = InstallType.Modify;
                coreService.SetInstallType(InstallType.Modify);
                ViewPageLogin();
            };
            viewModel.OnRemove += (s, e) => {
                installWay = InstallType.Remove;
                RapairRemoveWithConfirm(InstallType.Remove);
            };
            viewModel.OnRepair += (s, e) => {
                installWay = InstallType.Repair;
                RapairRemoveWithConfirm(InstallType.Repair);
            };
            mainWindowController.ViewNextPage(viewModel);
        }
        /// <summary>
        /// Asks for confirmation in a modal front page that Escape simply closes. Yes hides the
        /// page and calls TryInstall with installWay already set by the caller.
        /// </summary>
        void RapairRemoveWithConfirm(InstallType installType) {
            var confirmViewModel = new PageQuestionViewModel();
            if(installType == InstallType.Remove) { 
                confirmViewModel.SetMessage(InstallerUIEngine.Properties.Resources.message_AscRemoveInstallation, (int)installType);
            }
            if(installType == InstallType.Repair) {
                confirmViewModel.SetMessage(InstallerUIEngine.Properties.Resources.message_AscRepairInstallation, (int)installType);
            }
            confirmViewModel.OnNo += (ss, ee) => {
                mainWindowController.HideFrontPage();
            };
            confirmViewModel.OnYes += (ss, ee) => {
                mainWindowController.HideFrontPage();
                TryInstall();
            };
            mainWindowController.ViewFrontPage(confirmViewModel, ModalPageEscapeAction.Close);
            
        }
        /// <summary>
        /// Sends installWay to the core, then asks whether installation can start. Available starts
        /// it, and PreventProcesses lists the running processes. Any other answer does nothing.
        /// </summary>
        void TryInstall() {
            coreService.SetInstallType(installWay);
            string[] activeProcesses;
            var installAvailability = coreService.GetInstallAvailability(out activeProcesses);
            if(installAvailability == InstallAvailability.Available) {
                StartInstall();
                return;
            }
            if(installAvailability == InstallAvailability.PreventProcesses) {
                ViewPagePreventProcesses(activeProcesses);
            }
        }
        /// <summary>
        /// When the active-processes page is already current, its list is updated in place, so
        /// Continue can be pressed repeatedly without stacking pages. A new page is pushed as a
        /// finish page, which clears the back history.
        /// </summary>
        void ViewPagePreventProcesses(string[] processes) {
            PageActiveProcessesViewModel viewModel = null;
            if(mainWindowController.CurrentPageViewModel is PageActiveProcessesViewModel) {
                viewModel = mainWindowController.CurrentPageViewModel as PageActiveProcessesViewModel;
            }
            PageActiveProcessesViewModelController controller = null;
            if(viewModel == null) {
                controller = new PageActiveProcessesViewModelController(processes);
                viewModel = controller.ViewModel;
                viewModel.OnContinue += (s, e) => {
                    TryInstall();
                };
                viewModelControllerCollection[viewModel] = controller;
                mainWindowController.ViewNextPage(viewModel, true);
                return;
            }
            object controllerObj;
            viewModelControllerCollection.TryGetValue(viewModel, out controllerObj);
            controller = controllerObj as PageActiveProcessesViewModelController;
            controller.SetActiveProcesses(processes);
        }
        /// <summary>
        /// The core starts first, then the progress page appears, so progress reports find the
        /// progress controller as current.
        /// </summary>
        void StartInstall() {
            coreService.Install();
            ViewPageProcess();
        }
        void ViewPageProcess() {
            // Kept in a field so SetProcessBanner can set the banner after the page exists.
            pageProcessViewModelController = new PageProcessViewModelController(installWay, coreService.IsDownloadFromWeb());
            PageProcessViewModel viewModel = pageProcessViewModelController.GetViewNodel();
            // Null until SetProcessBanner has been called.
            viewModel.Banner = processBanner;
            viewModel.OnAbort += (s, e) => {
                mainWindowController.TryClose();
            };
            viewModelControllerCollection[viewModel] = pageProcessViewModelController;
            mainWindowController.ViewNextPage(viewModel, true);
        }
        /// <summary>
        /// A fresh install gets the destination page, which also carries the EULAs. Installed
        /// products go to the EULA page instead.
        /// </summary>
        void ViewEulaOrDestination(ProductsCollector productsCollector, ProductsSet productsSet) {
            if(installedState == InstallState.NotInstalled)
                ViewPageDestination(productsCollector, productsSet);
            else
                ViewPageEula(productsCollector, productsSet);
        }
        void ViewPageDestination(ProductsCollector productsCollector, ProductsSet productsSet){
            List<EulaComponent> eulas = productsCollector.GetEulas(productsSet, isLoggedIn);
            PageDestinationViewModel viewModel = new PageDestinationViewModelController().GetViewModel(eulas, coreService.GetDestination());
            viewModel.OnAccept += (s, e) => {
                pageDestination_installClick(viewModel.DestinationPath);
            };
            mainWindowController.ViewNextPage(viewModel);
        }
        void pageDestination_installClick(string destinationPath) {
            coreService.SetDestination(destinationPath);
            pageEula_onInstallClick();
        }
        void ViewNewVersionInstallation(string newVersionWebInstallerLink) {
            // The Download action opens the link through ProcessStart and leaves the page open;
            // closing the page ends the wizard.
            PageMessageViewModelController controller = new PageMessageViewModelController(InstallerUIEngine.Properties.Resources.messageNewVersionWebInstallerAvailable, string.Empty, "Download", CloseButtonType.Exit, true);
            controller.ViewModel.OnClose += (s, e) => {
                Close();
            };
            controller.ViewModel.OnAction += (s, e) => {
                ProcessStart(newVersionWebInstallerLink);
            };
            mainWindowController.ViewNextPage(controller.ViewModel);
        }
        /// <summary>
        /// Any failure while starting the process is ignored.
        /// </summary>
        protected virtual void ProcessStart(string command) {
            try {
                System.Diagnostics.Process.Start(command);
            }
            catch {
                
            }
        }
        void Close() {
            mainWindowController.Close();
        }
        public void Finish() {
            ShowComplete();
        }
        void ShowComplete() {
            string log = string.Empty;
            Dictionary<string, string> demoUrls = new Dictionary<string, string>();
            // Errors and demos are read only when a path was chosen. Demo links are gathered only
            // when there is no stored error and the core's error log is empty.
            if(installWay != InstallType.Unknown) {
                log = coreService.GetProcessErrors();
                if(processError == ProcessErrorType.None && string.IsNullOrEmpty(log)) {
                    string[] demoCaptions, demoUrlsArray;
                    coreService.GetDemos(out demoCaptions, out demoUrlsArray);
                    if(demoCaptions != null && demoUrlsArray != null && demoCaptions.Length > 0) {
                        for(int index = 0; index < demoCaptions.Length; index++) {
                            // Captions and links are paired by index. A repeated caption keeps the
                            // last link.
                            demoUrls[demoCaptions[index]] = demoUrlsArray[index];
                        }
                    }
                }
            }
            var viewModel = new PageCompleteViewModelController().CreateViewModel(installWay, processError, demoUrls, log, isLoggedIn, installationCaption, coreService);
            viewModel.OnFinish += (s, e) => {
                Close();
            };
            // The completion page is modal with the Exit escape action, so Escape or cancel closes
            // the window.
            mainWindowController.ViewFrontPage(viewModel, ModalPageEscapeAction.Exit);
        }
        /// <summary>
        /// The error is always stored. Only Connection and LocalFile show a page; the core waits
        /// for SetRiseProcessErrorResult to learn the user's answer.
        /// </summary>
        public void RiseProcessError(ProcessErrorType error) {
            processError = error;
            switch(error) {
                case ProcessErrorType.None:
                    break;
                case ProcessErrorType.Connection:
                    ShowPageDownloadError();
                    break;
                case ProcessErrorType.LocalFile:
                    ShowPageLocalFileError();
                    break;
                default:
                    break;
            }
        }
        void ShowPageLocalFileError() {
            var confirmViewModel = new PageQuestionViewModel();
            // Yes continues and No aborts. The ConfirmExit escape action makes cancel show the
            // exit question over this page.
            confirmViewModel.SetMessage(InstallerUIEngine.Properties.Resources.processErrorLocalFileAccessError, (int)PageQuestionType.Closing);
            confirmViewModel.OnNo += (ss, ee) => {
                mainWindowController.HideFrontPage();
                SetRiseProcessErrorResult(ProcessErrorResult.Abort);
            };
            confirmViewModel.OnYes += (ss, ee) => {
                mainWindowController.HideFrontPage();
                SetRiseProcessErrorResult(ProcessErrorResult.Continue);
            };
            mainWindowController.ViewFrontPage(confirmViewModel, ModalPageEscapeAction.ConfirmExit);
        }
        void ShowPageDownloadError() {
            string offlinePageLink = coreService.GetOfflineInstallerLink();
            PageDownloadErrorViewModel viewModel = new PageDownloadErrorViewModel(offlinePageLink);
            viewModel.OnExit += (s, e) => {
                mainWindowController.HideFrontPage();
                SetRiseProcessErrorResult(ProcessErrorResult.Abort);
            };
            viewModel.OnRetry += (s, e) => {
                mainWindowController.HideFrontPage();
                SetRiseProcessErrorResult(ProcessErrorResult.Continue);
            };
            mainWindowController.ViewFrontPage(viewModel, ModalPageEscapeAction.ConfirmExit);
        }
        /// <summary>
        /// Continuing resets the stored error to None before the core is told the result, so an
        /// aborted install keeps its error for the completion page.
        /// </summary>
        void SetRiseProcessErrorResult(ProcessErrorResult result) {
            if(result == ProcessErrorResult.Continue)
                processError = ProcessErrorType.None;
            coreService.RiseProcessErrorResult(result);
        }
        /// <summary>
        /// Progress reaches the progress controller only while its page is current. On any other
        /// page the call does nothing.
        /// </summary>
        public void SetProgress(ProgressAction action, int value, int maxValue) {
            object controllerObject;
            if(viewModelControllerCollection.TryGetValue(mainWindowController.CurrentPageViewModel, out controllerObject)) {
                PageProcessViewModelController processViewModelController = controllerObject as PageProcessViewModelController;
                if(processViewModelController != null)
                    processViewModelController.SetProgress(action, value, maxValue);
            }
        }
        /// <summary>
        /// This front end does not support the window-handle entry points; calling them throws.
        /// </summary>
        public IntPtr Show() {
            throw new NotSupportedException();
        }
        public void ShowAllPages() {
            throw new NotSupportedException();
        }
        /// <summary>
        /// The message is shown over the current page. Its close button goes back to the wizard
        /// when the installation can continue, and closes the wizard otherwise.
        /// </summary>
        public void ShowWarningMessage(string message, string url, bool canContinue, bool showImage) {
            PageMessageViewModelController controller = new PageMessageViewModelController(message, url, string.Empty, canContinue ? CloseButtonType.Next : CloseButtonType.Exit, showImage);
            controller.ViewModel.OnClose += (s, e) => {
                if(canContinue)
                    mainWindowController.HideFrontPage();
                else
                    Close();
            };
            mainWindowController.ViewFrontPage(controller.ViewModel, canContinue ? ModalPageEscapeAction.Close : ModalPageEscapeAction.Exit);
        }
        /// <summary>
        /// Clears the validating state, then either shows the low-memory notice, whose close button
        /// calls TryInstall, or calls TryInstall directly.
        /// </summary>
        public void ValidateBeforeInstallFinish() {
            PageCustomerExperienceViewModel customerExperiencePage = mainWindowController.CurrentPageViewModel as PageCustomerExperienceViewModel;
            if(customerExperiencePage != null)
                customerExperiencePage.IsValidating = false;
            if(ShowMessageFewMemoryIfNeed()) return;
            TryInstall();
        }
        bool ShowMessageFewMemoryIfNeed() {
            string gBytes;
            if(coreService.IsFewMemory(out gBytes)) {
                ShowMessageFewMemory(gBytes);
                return true;
            }
            return false;
        }
        void ShowMessageFewMemory(string gBytes) {
            // The size string from the core is inserted into the resource format.
            string message = string.Format(InstallerUIEngine.Properties.Resources.message_FewMemoryFormat, gBytes);
            PageMessageViewModelController controller = new PageMessageViewModelController(message, string.Empty, string.Empty, CloseButtonType.Next, true);
            controller.ViewModel.OnClose += (s, e) => {
                TryInstall();
            };
            mainWindowController.ViewNextPage(controller.ViewModel);
        }        
        public UserControl GetCurrentContent() {
            throw new NotSupportedException();
        }
        /// <summary>
        /// The banner is kept for the progress page, which may be shown later.
        /// </summary>
        public void SetProcessBanner(Bitmap banner) {
            // The bitmap is converted to PNG in memory and the stream is rewound to position 0
            // before BitmapFrame reads it.
            var stream = new System.IO.MemoryStream();
            banner.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
            stream.Position = 0;
            processBanner = System.Windows.Media.Imaging.BitmapFrame.Create(stream);
            if(pageProcessViewModelController != null)
                pageProcessViewModelController.GetViewNodel().Banner = processBanner;
        }
    }
}
