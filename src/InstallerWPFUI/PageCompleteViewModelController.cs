/*
 * Builds the completion page model: a title from the install type and outcome, an annotation, and
 * link and demo buttons that appear only when hasErrors is false. A button click starts the
 * button's command string as a process. Saving the log asks for a file path and passes it to
 * ITransferToCore. The transferToCore field is kept from CreateViewModel because the save-log
 * handler runs later and needs it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using InstallerUIEngine.Properties;
using System.Windows;
using System.Diagnostics;
using Microsoft.Win32;

namespace InstallerWPFUI {
    public class PageCompleteViewModelController {
        ITransferToCore transferToCore;
        public PageCompleteViewModel CreateViewModel(InstallType installType, ProcessErrorType error, Dictionary<string, string> demos, string warnings, bool hasAccount, string installerName, ITransferToCore transferToCore) {

            PageCompleteViewModel viewModel = new PageCompleteViewModel();
            this.transferToCore = transferToCore;
            // Any warnings, a nonzero error, or any install type other than Install or Modify sets
            // this. For example, a Repair with no warnings and no error still gets no annotation
            // and no buttons.
            bool hasErrors = !string.IsNullOrEmpty(warnings) || error != 0 || (installType != InstallType.Install && installType != InstallType.Modify);

            viewModel.Errors = warnings;
            viewModel.Title = CreateTitle(installType, error != ProcessErrorType.None, !string.IsNullOrEmpty(warnings));
            viewModel.OnSaveLog += new EventHandler(ViewModel_OnSaveLog);
            viewModel.InstallerName = installerName;

            // A removal without warnings gets the uninstall annotation even though hasErrors is
            // set, but buttons still require hasErrors to be false.
            if(!hasErrors || (installType == InstallType.Remove && string.IsNullOrEmpty(warnings)))
                viewModel.Annotation = CreateAnnotation(hasAccount, demos.Count > 0, installType == InstallType.Remove);

            if(!hasErrors)
                viewModel.Buttons.AddRange(CreateButtons(demos, hasAccount, transferToCore.GetGetStartedLink()));
            return viewModel;
        }

        /// <summary>
        /// Suggests a .log file named after the installer in the user's documents folder, and
        /// passes the chosen path to the core only when the dialog returns true.
        /// </summary>
        void ViewModel_OnSaveLog(object sender, EventArgs e) {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            dlg.Filter = string.Format("{0}|*.log", Resources.openFileDialog_filterText);
            dlg.DefaultExt = "log";
            dlg.FileName = ((PageCompleteViewModel)sender).InstallerName;
            dlg.CreatePrompt = false;
            if(dlg.ShowDialog() == true) {
                transferToCore.SaveLog(dlg.FileName);
            }
        }

        /// <summary>
        /// A failure overrides the install type. Modify, Repair and Install show the success text
        /// only without warnings, and unlisted types fall back to the generic completion text.
        /// </summary>
        string CreateTitle(InstallType installType, bool IsFailed, bool hasWarnings) {

            if(IsFailed)
                return Resources.pageComplete_InstallationFailed;

            switch(installType) {

                case InstallType.Modify:
                case InstallType.Repair:
                case InstallType.Install:
                    if(!hasWarnings)
                        return Resources.pageComplete_InstallationSuccessText;
                    return Resources.pageComplete_InstallationCompleteText;

                case InstallType.Remove:
                    return Resources.pageComplete_RemoveCompleteText;
                case InstallType.Update:
                    return Resources.pageComplete_UpdateCompleteText;
                case InstallType.Register:
                    return Resources.pageComplete_RegisterCompleteText;
                default:
                    return Resources.pageComplete_InstallationCompleteText;
            }
        }

        /// <summary>
        /// Removal takes precedence; otherwise the text depends on whether there is an account and
        /// whether any demo exists.
        /// </summary>
        string CreateAnnotation(bool hasAccaunt, bool hasDemos, bool isRemove) {
            if(isRemove)
                return Resources.UninstallFinishMessage;

            if(hasAccaunt) {
                if(hasDemos) return Resources.CompleteAnnotationRegisteredWithDemos;
                return Resources.CompleteAnnotationRegisteredWithoutDemos;

            }
            else {
                if(hasDemos) return Resources.CompleteAnnotationTrialWithDemos;
                return Resources.CompleteAnnotationTrialWithoutDemos;
            }


        }

        /// <summary>
        /// Support and get-started buttons always come first, with an account-dependent support
        /// caption and hint. Demo buttons follow: one button when there is exactly one demo or the
        /// general demos key is present, otherwise one per recognized product key.
        /// </summary>
        List<CompleteButtonViewModel> CreateButtons(Dictionary<string, string> demos, bool hasAccount, string getStartedUrl) {

            List<CompleteButtonViewModel> buttons = new List<CompleteButtonViewModel>();
            string titleSupportLink = hasAccount ? Resources.pageComplete_supportLinkRegister : Resources.pageComplete_supportLinkTrial;
            string hint = hasAccount ? Resources.pageComplete_supportLinkRegisteredHint : Resources.pageComplete_supportLinkTrialdHint;
            var btnSupportCenter = new CompleteButtonViewModel(titleSupportLink, "SupportCenter", hint, Resources.pageComplete_supportLinkURL);

            btnSupportCenter.OnClick += ButtonLink_OnClick;
            buttons.Add(btnSupportCenter);

            var btnGetStarted = new CompleteButtonViewModel(Resources.ButtonGetStartedCaption, "GetStarted", Resources.ButtonGetStartedHint, getStartedUrl);
            btnGetStarted.OnClick += ButtonLink_OnClick;
            buttons.Add(btnGetStarted);

            // Example: entries for the general key and one product key give a single button with
            // the general key's link. Two product-key entries and no general key give two buttons,
            // and no demos gives none.
            if(demos.Count == 1 || demos.ContainsKey(DevExpressDemos.Demos)) {
                string link = demos.ContainsKey(DevExpressDemos.Demos) ? demos[DevExpressDemos.Demos] : demos.Values.First();
                var startDemo = new CompleteButtonViewModel(Resources.ButtonDemoSingleCaption, "Demos", Resources.ButtonDemoSingleHint, link);
                startDemo.OnClick += ButtonDemo_OnClick;
                buttons.Add(startDemo);
                return buttons;
            }
            else {
                if(demos.ContainsKey(DevExpressDemos.DXperience)) {
                    var btnDXPerienceDemo = new CompleteButtonViewModel(Resources.ButtonDXPerienceDemoCaption, "DXPerienceDemo", null, demos[DevExpressDemos.DXperience]);
                    btnDXPerienceDemo.OnClick += ButtonDemo_OnClick;
                    buttons.Add(btnDXPerienceDemo);
                }
                if(demos.ContainsKey(DevExpressDemos.DevExtreme)) {
                    var btnDevExtremeDemo = new CompleteButtonViewModel(Resources.ButtonDevExtremeDemoCaption, "DevExtremeDemo", null, demos[DevExpressDemos.DevExtreme]);
                    btnDevExtremeDemo.OnClick += ButtonDemo_OnClick;
                    buttons.Add(btnDevExtremeDemo);
                }
            }
            return buttons;
        }

        /// <summary>
        /// Failing to start a demo shows an error box, while failing to open a support or
        /// get-started link is ignored.
        /// </summary>
        void ButtonDemo_OnClick(object sender, EventArgs e) {
            try {
                Process.Start(((CompleteButtonViewModel)sender).Command);
            }
            catch {
                MessageBox.Show(Resources.pageComplete_CannotStartDemo, Resources.error, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        void ButtonLink_OnClick(object sender, EventArgs e) {
            try {
                Process.Start(((CompleteButtonViewModel)sender).Command);
            }
            catch { }
        }
    }
}
