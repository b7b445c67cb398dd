namespace InstallerUIEngine.Properties {

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("InstallerUIEngine.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string ButtonDemoSingleCaption {
            get {
                return ResourceManager.GetString("ButtonDemoSingleCaption", resourceCulture);
            }
        }
        
        public static string ButtonDemoSingleHint {
            get {
                return ResourceManager.GetString("ButtonDemoSingleHint", resourceCulture);
            }
        }
        
        public static string ButtonDevExtremeDemoCaption {
            get {
                return ResourceManager.GetString("ButtonDevExtremeDemoCaption", resourceCulture);
            }
        }
        
        public static string ButtonDXPerienceDemoCaption {
            get {
                return ResourceManager.GetString("ButtonDXPerienceDemoCaption", resourceCulture);
            }
        }
        
        public static string ButtonGetStartedCaption {
            get {
                return ResourceManager.GetString("ButtonGetStartedCaption", resourceCulture);
            }
        }
        
        public static string ButtonGetStartedHint {
            get {
                return ResourceManager.GetString("ButtonGetStartedHint", resourceCulture);
            }
        }
        
        public static string CodeRushName {
            get {
                return ResourceManager.GetString("CodeRushName", resourceCulture);
            }
        }
        
        public static string CompleteAnnotationRegisteredWithDemos {
            get {
                return ResourceManager.GetString("CompleteAnnotationRegisteredWithDemos", resourceCulture);
            }
        }
        
        public static string CompleteAnnotationRegisteredWithoutDemos {
            get {
                return ResourceManager.GetString("CompleteAnnotationRegisteredWithoutDemos", resourceCulture);
            }
        }
        
        public static string CompleteAnnotationTrialWithDemos {
            get {
                return ResourceManager.GetString("CompleteAnnotationTrialWithDemos", resourceCulture);
            }
        }
        
        public static string CompleteAnnotationTrialWithoutDemos {
            get {
                return ResourceManager.GetString("CompleteAnnotationTrialWithoutDemos", resourceCulture);
            }
        }
        
        public static string DXMobileName {
            get {
                return ResourceManager.GetString("DXMobileName", resourceCulture);
            }
        }
        
        public static string DXPerienceName {
            get {
                return ResourceManager.GetString("DXPerienceName", resourceCulture);
            }
        }
        
        public static string DXTremeName {
            get {
                return ResourceManager.GetString("DXTremeName", resourceCulture);
            }
        }
        
        public static string emailClientServices {
            get {
                return ResourceManager.GetString("emailClientServices", resourceCulture);
            }
        }
        
        public static string emailSupportTeam {
            get {
                return ResourceManager.GetString("emailSupportTeam", resourceCulture);
            }
        }
        
        public static string error {
            get {
                return ResourceManager.GetString("error", resourceCulture);
            }
        }
        
        public static string exitButtonContent {
            get {
                return ResourceManager.GetString("exitButtonContent", resourceCulture);
            }
        }
        
        public static string IncompatibleVSVersionsMessageFormat1 {
            get {
                return ResourceManager.GetString("IncompatibleVSVersionsMessageFormat1", resourceCulture);
            }
        }
        
        public static string IncompatibleVSVersionsMessageFormat2 {
            get {
                return ResourceManager.GetString("IncompatibleVSVersionsMessageFormat2", resourceCulture);
            }
        }
        
        public static string IncompatibleVSVersionsMessageFormat3 {
            get {
                return ResourceManager.GetString("IncompatibleVSVersionsMessageFormat3", resourceCulture);
            }
        }
        
        public static string IncompatibleVSVersionsMessageFormat41 {
            get {
                return ResourceManager.GetString("IncompatibleVSVersionsMessageFormat41", resourceCulture);
            }
        }
        
        public static string IncompatibleVSVersionsMessageFormat42 {
            get {
                return ResourceManager.GetString("IncompatibleVSVersionsMessageFormat42", resourceCulture);
            }
        }
        
        public static string IncompatibleVSVersionsMessageFormat5 {
            get {
                return ResourceManager.GetString("IncompatibleVSVersionsMessageFormat5", resourceCulture);
            }
        }
        
        public static string IncompatibleVSVersionsMessageLink {
            get {
                return ResourceManager.GetString("IncompatibleVSVersionsMessageLink", resourceCulture);
            }
        }
        
        public static string IncompatibleVSVersionsMessageLinkUrl {
            get {
                return ResourceManager.GetString("IncompatibleVSVersionsMessageLinkUrl", resourceCulture);
            }
        }
        
        public static string installCaption {
            get {
                return ResourceManager.GetString("installCaption", resourceCulture);
            }
        }
        
        public static string installQuestionsForEmailText {
            get {
                return ResourceManager.GetString("installQuestionsForEmailText", resourceCulture);
            }
        }
        
        public static string linkForgotPasswordText {
            get {
                return ResourceManager.GetString("linkForgotPasswordText", resourceCulture);
            }
        }
        
        public static string linkTrialPage {
            get {
                return ResourceManager.GetString("linkTrialPage", resourceCulture);
            }
        }
        
        public static string loginErrorAccauntDisabled {
            get {
                return ResourceManager.GetString("loginErrorAccauntDisabled", resourceCulture);
            }
        }
        
        public static string loginErrorGeneral {
            get {
                return ResourceManager.GetString("loginErrorGeneral", resourceCulture);
            }
        }
        
        public static string loginErrorInvalidCredentials {
            get {
                return ResourceManager.GetString("loginErrorInvalidCredentials", resourceCulture);
            }
        }
        
        public static string loginErrorInvalidCredentialsFree {
            get {
                return ResourceManager.GetString("loginErrorInvalidCredentialsFree", resourceCulture);
            }
        }
        
        public static string loginErrorLicenseRevoked {
            get {
                return ResourceManager.GetString("loginErrorLicenseRevoked", resourceCulture);
            }
        }
        
        public static string loginErrorNoLicenses {
            get {
                return ResourceManager.GetString("loginErrorNoLicenses", resourceCulture);
            }
        }
        
        public static string loginErrorNoLicensesFree {
            get {
                return ResourceManager.GetString("loginErrorNoLicensesFree", resourceCulture);
            }
        }
        
        public static string loginErrorNoMoreFreeLicense {
            get {
                return ResourceManager.GetString("loginErrorNoMoreFreeLicense", resourceCulture);
            }
        }
        
        public static string message_AscExit {
            get {
                return ResourceManager.GetString("message_AscExit", resourceCulture);
            }
        }
        
        public static string message_AscRemoveInstallation {
            get {
                return ResourceManager.GetString("message_AscRemoveInstallation", resourceCulture);
            }
        }
        
        public static string message_AscRepairInstallation {
            get {
                return ResourceManager.GetString("message_AscRepairInstallation", resourceCulture);
            }
        }
        
        public static string message_FewMemoryFormat {
            get {
                return ResourceManager.GetString("message_FewMemoryFormat", resourceCulture);
            }
        }
        
        public static string messageNewVersionAvailable {
            get {
                return ResourceManager.GetString("messageNewVersionAvailable", resourceCulture);
            }
        }
        
        public static string messageNewVersionWebInstallerAvailable {
            get {
                return ResourceManager.GetString("messageNewVersionWebInstallerAvailable", resourceCulture);
            }
        }
        
        public static string modify_allRegistered {
            get {
                return ResourceManager.GetString("modify_allRegistered", resourceCulture);
            }
        }
        
        public static string modify_NoRegistered {
            get {
                return ResourceManager.GetString("modify_NoRegistered", resourceCulture);
            }
        }
        
        public static string nextButtonContent {
            get {
                return ResourceManager.GetString("nextButtonContent", resourceCulture);
            }
        }
        
        public static string noButtonContent {
            get {
                return ResourceManager.GetString("noButtonContent", resourceCulture);
            }
        }
        
        public static string openFileDialog_filterText {
            get {
                return ResourceManager.GetString("openFileDialog_filterText", resourceCulture);
            }
        }
        
        public static string pageActiveProcesses_CaptionText {
            get {
                return ResourceManager.GetString("pageActiveProcesses_CaptionText", resourceCulture);
            }
        }
        
        public static string pageActiveProcesses_ContinueButtonContent {
            get {
                return ResourceManager.GetString("pageActiveProcesses_ContinueButtonContent", resourceCulture);
            }
        }
        
        public static string pageChooeInstallType_ModifyButtonContent {
            get {
                return ResourceManager.GetString("pageChooeInstallType_ModifyButtonContent", resourceCulture);
            }
        }
        
        public static string pageChooeInstallType_RegisterButtonContent {
            get {
                return ResourceManager.GetString("pageChooeInstallType_RegisterButtonContent", resourceCulture);
            }
        }
        
        public static string pageChooeInstallType_RemoveButtonContent {
            get {
                return ResourceManager.GetString("pageChooeInstallType_RemoveButtonContent", resourceCulture);
            }
        }
        
        public static string pageChooeInstallType_RepairButtonContent {
            get {
                return ResourceManager.GetString("pageChooeInstallType_RepairButtonContent", resourceCulture);
            }
        }
        
        public static string pageChooseComponents_AdvancedButton {
            get {
                return ResourceManager.GetString("pageChooseComponents_AdvancedButton", resourceCulture);
            }
        }
        
        public static string pageChooseComponents_installAllButtonText {
            get {
                return ResourceManager.GetString("pageChooseComponents_installAllButtonText", resourceCulture);
            }
        }
        
        public static string pageChooseComponents_installOnlyRegisterButtonText {
            get {
                return ResourceManager.GetString("pageChooseComponents_installOnlyRegisterButtonText", resourceCulture);
            }
        }
        
        public static string pageChooseComponents_modify_textCaptionWithRegOnlyInstalled {
            get {
                return ResourceManager.GetString("pageChooseComponents_modify_textCaptionWithRegOnlyInstalled", resourceCulture);
            }
        }
        
        public static string pageChooseComponents_modify_textCaptionWithTrialInstalled {
            get {
                return ResourceManager.GetString("pageChooseComponents_modify_textCaptionWithTrialInstalled", resourceCulture);
            }
        }
        
        public static string pageChooseComponents_textCaptionNoneOfRegisteredAvailable {
            get {
                return ResourceManager.GetString("pageChooseComponents_textCaptionNoneOfRegisteredAvailable", resourceCulture);
            }
        }
        
        public static string pageChooseComponents_textCaptionWithAllRegister {
            get {
                return ResourceManager.GetString("pageChooseComponents_textCaptionWithAllRegister", resourceCulture);
            }
        }
        
        public static string pageChooseComponents_textCaptionWithTrialOnly {
            get {
                return ResourceManager.GetString("pageChooseComponents_textCaptionWithTrialOnly", resourceCulture);
            }
        }
        
        public static string pageChooseComponents_textUnabledProducts {
            get {
                return ResourceManager.GetString("pageChooseComponents_textUnabledProducts", resourceCulture);
            }
        }
        
        public static string pageChooseComponentsAdvanced_DemoButton {
            get {
                return ResourceManager.GetString("pageChooseComponentsAdvanced_DemoButton", resourceCulture);
            }
        }
        
        public static string pageChooseComponentsAdvanced_LocalizationButton {
            get {
                return ResourceManager.GetString("pageChooseComponentsAdvanced_LocalizationButton", resourceCulture);
            }
        }
        
        public static string pageChooseComponentsAdvanced_LocalizationTooltip {
            get {
                return ResourceManager.GetString("pageChooseComponentsAdvanced_LocalizationTooltip", resourceCulture);
            }
        }
        
        public static string pageChooseComponentsAdvanced_SourcesAndPDBButton {
            get {
                return ResourceManager.GetString("pageChooseComponentsAdvanced_SourcesAndPDBButton", resourceCulture);
            }
        }
        
        public static string pageChooseComponentsAdvanced_SourcesButton {
            get {
                return ResourceManager.GetString("pageChooseComponentsAdvanced_SourcesButton", resourceCulture);
            }
        }
        
        public static string pageChooseInstallType_CaptionText {
            get {
                return ResourceManager.GetString("pageChooseInstallType_CaptionText", resourceCulture);
            }
        }
        
        public static string pageChooseProducts_NextDisabledHint {
            get {
                return ResourceManager.GetString("pageChooseProducts_NextDisabledHint", resourceCulture);
            }
        }
        
        public static string pageChooseProductsFreeForUniversalAnnotation {
            get {
                return ResourceManager.GetString("pageChooseProductsFreeForUniversalAnnotation", resourceCulture);
            }
        }
        
        public static string pageChooserWebInstallAlreadyInstalledHint {
            get {
                return ResourceManager.GetString("pageChooserWebInstallAlreadyInstalledHint", resourceCulture);
            }
        }
        
        public static string pageChooseWebInstallAnnotation {
            get {
                return ResourceManager.GetString("pageChooseWebInstallAnnotation", resourceCulture);
            }
        }
        
        public static string pageChooseWebInstallCodeRushTitle {
            get {
                return ResourceManager.GetString("pageChooseWebInstallCodeRushTitle", resourceCulture);
            }
        }
        
        public static string pageChooseWebInstallDXPerTitle {
            get {
                return ResourceManager.GetString("pageChooseWebInstallDXPerTitle", resourceCulture);
            }
        }
        
        public static string pageChooseWebInstallDXTremeTitle {
            get {
                return ResourceManager.GetString("pageChooseWebInstallDXTremeTitle", resourceCulture);
            }
        }
        
        public static string pageChooseWebInstallProductsChooseTitle {
            get {
                return ResourceManager.GetString("pageChooseWebInstallProductsChooseTitle", resourceCulture);
            }
        }
        
        public static string pageChooseWebInstallTrialTitle {
            get {
                return ResourceManager.GetString("pageChooseWebInstallTrialTitle", resourceCulture);
            }
        }
        
        public static string pageChooseWebInstallUniversal {
            get {
                return ResourceManager.GetString("pageChooseWebInstallUniversal", resourceCulture);
            }
        }
        
        public static string pageComplete_CannotStartDemo {
            get {
                return ResourceManager.GetString("pageComplete_CannotStartDemo", resourceCulture);
            }
        }
        
        public static string pageComplete_DXperienceLink {
            get {
                return ResourceManager.GetString("pageComplete_DXperienceLink", resourceCulture);
            }
        }
        
        public static string pageComplete_DXperienceLinkText {
            get {
                return ResourceManager.GetString("pageComplete_DXperienceLinkText", resourceCulture);
            }
        }
        
        public static string pageComplete_DXTREMELink {
            get {
                return ResourceManager.GetString("pageComplete_DXTREMELink", resourceCulture);
            }
        }
        
        public static string pageComplete_DXTREMELinkText {
            get {
                return ResourceManager.GetString("pageComplete_DXTREMELinkText", resourceCulture);
            }
        }
        
        public static string pageComplete_FinishButtonContent {
            get {
                return ResourceManager.GetString("pageComplete_FinishButtonContent", resourceCulture);
            }
        }
        
        public static string pageComplete_InstallationCompleteText {
            get {
                return ResourceManager.GetString("pageComplete_InstallationCompleteText", resourceCulture);
            }
        }
        
        public static string pageComplete_InstallationFailed {
            get {
                return ResourceManager.GetString("pageComplete_InstallationFailed", resourceCulture);
            }
        }
        
        public static string pageComplete_InstallationSuccessText {
            get {
                return ResourceManager.GetString("pageComplete_InstallationSuccessText", resourceCulture);
            }
        }
        
        public static string pageComplete_RegisterCompleteText {
            get {
                return ResourceManager.GetString("pageComplete_RegisterCompleteText", resourceCulture);
            }
        }
        
        public static string pageComplete_RemoveCompleteText {
            get {
                return ResourceManager.GetString("pageComplete_RemoveCompleteText", resourceCulture);
            }
        }
        
        public static string pageComplete_ReturnToStartButtonContent {
            get {
                return ResourceManager.GetString("pageComplete_ReturnToStartButtonContent", resourceCulture);
            }
        }
        
        public static string pageComplete_SaveLogButtonContent {
            get {
                return ResourceManager.GetString("pageComplete_SaveLogButtonContent", resourceCulture);
            }
        }
        
        public static string pageComplete_SendLogButtonContent {
            get {
                return ResourceManager.GetString("pageComplete_SendLogButtonContent", resourceCulture);
            }
        }
        
        public static string pageComplete_supportLinkRegister {
            get {
                return ResourceManager.GetString("pageComplete_supportLinkRegister", resourceCulture);
            }
        }
        
        public static string pageComplete_supportLinkRegisteredHint {
            get {
                return ResourceManager.GetString("pageComplete_supportLinkRegisteredHint", resourceCulture);
            }
        }
        
        public static string pageComplete_supportLinkText {
            get {
                return ResourceManager.GetString("pageComplete_supportLinkText", resourceCulture);
            }
        }
        
        public static string pageComplete_supportLinkTrial {
            get {
                return ResourceManager.GetString("pageComplete_supportLinkTrial", resourceCulture);
            }
        }
        
        public static string pageComplete_supportLinkTrialdHint {
            get {
                return ResourceManager.GetString("pageComplete_supportLinkTrialdHint", resourceCulture);
            }
        }
        
        public static string pageComplete_supportLinkURL {
            get {
                return ResourceManager.GetString("pageComplete_supportLinkURL", resourceCulture);
            }
        }
        
        public static string pageComplete_UpdateCompleteText {
            get {
                return ResourceManager.GetString("pageComplete_UpdateCompleteText", resourceCulture);
            }
        }
        
        public static string pageCompleteDemosTitle {
            get {
                return ResourceManager.GetString("pageCompleteDemosTitle", resourceCulture);
            }
        }
        
        public static string pageDestination_BrowseButtonContent {
            get {
                return ResourceManager.GetString("pageDestination_BrowseButtonContent", resourceCulture);
            }
        }
        
        public static string pageDestination_DestinationText {
            get {
                return ResourceManager.GetString("pageDestination_DestinationText", resourceCulture);
            }
        }
        
        public static string pageDestination_InstallButtonContent {
            get {
                return ResourceManager.GetString("pageDestination_InstallButtonContent", resourceCulture);
            }
        }
        
        public static string pageDestination_LicenseCheckBoxContent {
            get {
                return ResourceManager.GetString("pageDestination_LicenseCheckBoxContent", resourceCulture);
            }
        }
        
        public static string pageDownloadError_DownloadLink {
            get {
                return ResourceManager.GetString("pageDownloadError_DownloadLink", resourceCulture);
            }
        }
        
        public static string pageDownloadError_Text {
            get {
                return ResourceManager.GetString("pageDownloadError_Text", resourceCulture);
            }
        }
        
        public static string pageEula_SendInfoLink {
            get {
                return ResourceManager.GetString("pageEula_SendInfoLink", resourceCulture);
            }
        }
        
        public static string pageEula_SendInfoText {
            get {
                return ResourceManager.GetString("pageEula_SendInfoText", resourceCulture);
            }
        }
        
        public static string pageEula_SendInfoTooltip {
            get {
                return ResourceManager.GetString("pageEula_SendInfoTooltip", resourceCulture);
            }
        }
        
        public static string pageInstall_CaptionText {
            get {
                return ResourceManager.GetString("pageInstall_CaptionText", resourceCulture);
            }
        }
        
        public static string pageInstall_CaptionText_technolagies_main {
            get {
                return ResourceManager.GetString("pageInstall_CaptionText_technolagies_main", resourceCulture);
            }
        }
        
        public static string pageInstall_RegisterInstallButtonContent {
            get {
                return ResourceManager.GetString("pageInstall_RegisterInstallButtonContent", resourceCulture);
            }
        }
        
        public static string pageInstall_TrialInstallButtonContent {
            get {
                return ResourceManager.GetString("pageInstall_TrialInstallButtonContent", resourceCulture);
            }
        }
        
        public static string pageInstall_Update_CaptionText {
            get {
                return ResourceManager.GetString("pageInstall_Update_CaptionText", resourceCulture);
            }
        }
        
        public static string pageInstall_Update_InstallButtonContent {
            get {
                return ResourceManager.GetString("pageInstall_Update_InstallButtonContent", resourceCulture);
            }
        }
        
        public static string pageInstall_Update_WhatsNewText {
            get {
                return ResourceManager.GetString("pageInstall_Update_WhatsNewText", resourceCulture);
            }
        }
        
        public static string pageInstallProcess_ProgressCompleteText {
            get {
                return ResourceManager.GetString("pageInstallProcess_ProgressCompleteText", resourceCulture);
            }
        }
        
        public static string pageLogin_ConnectionErrorTryAgainText {
            get {
                return ResourceManager.GetString("pageLogin_ConnectionErrorTryAgainText", resourceCulture);
            }
        }
        
        public static string pageLogin_EmailText {
            get {
                return ResourceManager.GetString("pageLogin_EmailText", resourceCulture);
            }
        }
        
        public static string pageLogin_FooterText {
            get {
                return ResourceManager.GetString("pageLogin_FooterText", resourceCulture);
            }
        }
        
        public static string pageLogin_FooterTextFinalDot {
            get {
                return ResourceManager.GetString("pageLogin_FooterTextFinalDot", resourceCulture);
            }
        }
        
        public static string pageLogin_PasswordText {
            get {
                return ResourceManager.GetString("pageLogin_PasswordText", resourceCulture);
            }
        }
        
        public static string pageLogin_RegisterManualButtonContent {
            get {
                return ResourceManager.GetString("pageLogin_RegisterManualButtonContent", resourceCulture);
            }
        }
        
        public static string pageLogin_SkipRegistrationButtonContent {
            get {
                return ResourceManager.GetString("pageLogin_SkipRegistrationButtonContent", resourceCulture);
            }
        }
        
        public static string pageProcess_DownloadProcessText {
            get {
                return ResourceManager.GetString("pageProcess_DownloadProcessText", resourceCulture);
            }
        }
        
        public static string pageProcess_InstallProcessText {
            get {
                return ResourceManager.GetString("pageProcess_InstallProcessText", resourceCulture);
            }
        }
        
        public static string pageProcess_ModifyProcessText {
            get {
                return ResourceManager.GetString("pageProcess_ModifyProcessText", resourceCulture);
            }
        }
        
        public static string pageProcess_RemoveProcessText {
            get {
                return ResourceManager.GetString("pageProcess_RemoveProcessText", resourceCulture);
            }
        }
        
        public static string pageProcess_RepairProcessText {
            get {
                return ResourceManager.GetString("pageProcess_RepairProcessText", resourceCulture);
            }
        }
        
        public static string pageProcess_StopButtonContent {
            get {
                return ResourceManager.GetString("pageProcess_StopButtonContent", resourceCulture);
            }
        }
        
        public static string pageProcess_UpdateProcessText {
            get {
                return ResourceManager.GetString("pageProcess_UpdateProcessText", resourceCulture);
            }
        }
        
        public static string pageRegisterManually_InstallTrialButtonContent {
            get {
                return ResourceManager.GetString("pageRegisterManually_InstallTrialButtonContent", resourceCulture);
            }
        }
        
        public static string pageRegisterManually_InvalidRegisterCodeText {
            get {
                return ResourceManager.GetString("pageRegisterManually_InvalidRegisterCodeText", resourceCulture);
            }
        }
        
        public static string pageRegisterManually_OnlineRegisterLinkText0 {
            get {
                return ResourceManager.GetString("pageRegisterManually_OnlineRegisterLinkText0", resourceCulture);
            }
        }
        
        public static string pageRegisterManually_OnlineRegisterLinkText1 {
            get {
                return ResourceManager.GetString("pageRegisterManually_OnlineRegisterLinkText1", resourceCulture);
            }
        }
        
        public static string pageRegisterManually_OnlineRegisterLinkText2 {
            get {
                return ResourceManager.GetString("pageRegisterManually_OnlineRegisterLinkText2", resourceCulture);
            }
        }
        
        public static string pageRegisterManually_OnlineRegisterLinkText3 {
            get {
                return ResourceManager.GetString("pageRegisterManually_OnlineRegisterLinkText3", resourceCulture);
            }
        }
        
        public static string pageRegisterManually_PasteRegisterCodeText {
            get {
                return ResourceManager.GetString("pageRegisterManually_PasteRegisterCodeText", resourceCulture);
            }
        }
        
        public static string pageRegisterManually_RegInfoText {
            get {
                return ResourceManager.GetString("pageRegisterManually_RegInfoText", resourceCulture);
            }
        }
        
        public static string pageRegisterManually_RegisterButtonContent {
            get {
                return ResourceManager.GetString("pageRegisterManually_RegisterButtonContent", resourceCulture);
            }
        }
        
        public static string pageRegisterManually_RegisterDisabledHint {
            get {
                return ResourceManager.GetString("pageRegisterManually_RegisterDisabledHint", resourceCulture);
            }
        }
        
        public static string pageSubscribe_FirstName {
            get {
                return ResourceManager.GetString("pageSubscribe_FirstName", resourceCulture);
            }
        }
        
        public static string pageSubscribe_FreeFor30Days {
            get {
                return ResourceManager.GetString("pageSubscribe_FreeFor30Days", resourceCulture);
            }
        }
        
        public static string pageSubscribe_LastName {
            get {
                return ResourceManager.GetString("pageSubscribe_LastName", resourceCulture);
            }
        }
        
        public static string pageSubscribe_MainText {
            get {
                return ResourceManager.GetString("pageSubscribe_MainText", resourceCulture);
            }
        }
        
        public static string pageSubscribe_PrivacyPolicyLinkText {
            get {
                return ResourceManager.GetString("pageSubscribe_PrivacyPolicyLinkText", resourceCulture);
            }
        }
        
        public static string pageSubscribe_PrivacyPolicyText {
            get {
                return ResourceManager.GetString("pageSubscribe_PrivacyPolicyText", resourceCulture);
            }
        }
        
        public static string pageSubscribe_UniversalTrial {
            get {
                return ResourceManager.GetString("pageSubscribe_UniversalTrial", resourceCulture);
            }
        }
        
        public static string processErrorLocalFileAccessError {
            get {
                return ResourceManager.GetString("processErrorLocalFileAccessError", resourceCulture);
            }
        }
        
        public static string ProductsConfig {
            get {
                return ResourceManager.GetString("ProductsConfig", resourceCulture);
            }
        }
        
        public static string toolboxProblemMessage {
            get {
                return ResourceManager.GetString("toolboxProblemMessage", resourceCulture);
            }
        }
        
        public static string tooltip_asp {
            get {
                return ResourceManager.GetString("tooltip_asp", resourceCulture);
            }
        }
        
        public static string tooltip_htmlCodeRush {
            get {
                return ResourceManager.GetString("tooltip_htmlCodeRush", resourceCulture);
            }
        }
        
        public static string tooltip_htmlJS {
            get {
                return ResourceManager.GetString("tooltip_htmlJS", resourceCulture);
            }
        }
        
        public static string tooltip_sl {
            get {
                return ResourceManager.GetString("tooltip_sl", resourceCulture);
            }
        }
        
        public static string tooltip_win8XAML {
            get {
                return ResourceManager.GetString("tooltip_win8XAML", resourceCulture);
            }
        }
        
        public static string tooltip_winForm {
            get {
                return ResourceManager.GetString("tooltip_winForm", resourceCulture);
            }
        }
        
        public static string tooltip_wpf {
            get {
                return ResourceManager.GetString("tooltip_wpf", resourceCulture);
            }
        }
        
        public static string UninstallFinishMessage {
            get {
                return ResourceManager.GetString("UninstallFinishMessage", resourceCulture);
            }
        }
        
        public static string UserExperienceDisabledInstallTooltip {
            get {
                return ResourceManager.GetString("UserExperienceDisabledInstallTooltip", resourceCulture);
            }
        }
        
        public static string UserExperienceLink {
            get {
                return ResourceManager.GetString("UserExperienceLink", resourceCulture);
            }
        }
        
        public static string UserExperienceRejectCheckBox {
            get {
                return ResourceManager.GetString("UserExperienceRejectCheckBox", resourceCulture);
            }
        }
        
        public static string UserExperienceSentInfoCheckBox {
            get {
                return ResourceManager.GetString("UserExperienceSentInfoCheckBox", resourceCulture);
            }
        }
        
        public static string UserExperienceTextPart1 {
            get {
                return ResourceManager.GetString("UserExperienceTextPart1", resourceCulture);
            }
        }
        
        public static string UserExperienceTextPart2 {
            get {
                return ResourceManager.GetString("UserExperienceTextPart2", resourceCulture);
            }
        }
        
        public static string UserExperienceTextPart3 {
            get {
                return ResourceManager.GetString("UserExperienceTextPart3", resourceCulture);
            }
        }
        
        public static string UserExperienceTitle {
            get {
                return ResourceManager.GetString("UserExperienceTitle", resourceCulture);
            }
        }
        
        public static string yesButtonContent {
            get {
                return ResourceManager.GetString("yesButtonContent", resourceCulture);
            }
        }
        
        public static string yesTryAgainButtonContent {
            get {
                return ResourceManager.GetString("yesTryAgainButtonContent", resourceCulture);
            }
        }
    }
}
