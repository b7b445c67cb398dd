/*
 * End-to-end wizard tests built on WizardFixture. Each test sets the core's state, shows the
 * wizard without a window, executes page commands as a user would, and checks the pages reached,
 * their texts, and the calls the core logs. Pages shown at once are read with At<T>. Modal pages
 * that appear after the core's delayed steps are waited for with Modal<T>. StartTests cover which
 * first page each install state gets. InstallTests follow runs to completion and their error
 * paths. ChooseProductsTests cover product selection, and WindowTests cover back, close, escape
 * and critical errors.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using InstallerWPFUI;
using Xunit;
using Resources = InstallerUIEngine.Properties.Resources;

namespace InstallerUITests
{
    public class StartTests : WizardFixture
    {
        [Fact]
        public void FreshInstallShowsStartPageWithCoreTexts()
        {
            // The start page copies its caption and main text from the core and shows the version
            // as "v22.1".
            var page = Show<PageStartInstallViewModel>();
            Assert.Equal(core.Caption, page.Caption);
            Assert.Equal(core.Annotation, page.MainText);
            Assert.Equal("v22.1", page.Version);
        }

        [Fact]
        public void InstalledCurrentVersionShowsModifyPage()
        {
            // An installed current version opens the modify page with all four actions offered.
            core.InstallState = InstallState.InstalledCurrent;
            var page = Show<PageModifyViewModel>();
            Assert.True(page.ModifyVisible && page.RegisterVisible && page.RepairVisible && page.RemoveVisible);
        }

        [Fact]
        public void OldVersionShowsUpdatePage()
        {
            core.InstallState = InstallState.InstalledOld;
            Assert.Equal(core.WhatsNewLink, Show<PageStartInstallUpdateViewModel>().WhatsNewLink);
        }

        /// <summary>
        /// A registration-only run cannot skip login. A successful login starts an install of type
        /// Unknown while the login page stays current.
        /// </summary>
        [Fact]
        public void RegistrationOnlyRequiresLoginAndInstallsAfterIt()
        {
            core.RegistrationOnly = true;
            Assert.False(Show<PageLoginViewModel>().CanSkipLogin);
            ui.ValidateLoginResult(LoginResult.Ok);
            Assert.Contains("Install: Unknown", core.Log);
            Assert.IsType<PageLoginViewModel>(Window.CurrentPageViewModel);
        }

        [Fact]
        public void RemoveOnlyInstallerOffersRemoveAlone()
        {
            // Remove-only hides modify, register and repair, so removal is the only action.
            core.InstallState = InstallState.InstalledCurrent;
            core.RemoveOnly = true;
            var page = Show<PageModifyViewModel>();
            Assert.True(page.RemoveVisible);
            Assert.False(page.ModifyVisible || page.RegisterVisible || page.RepairVisible);
        }

        [Fact]
        public void UniversalTrialWithNewerWebInstallerOffersDownload()
        {
            // A combined installation with a newer web installer link opens a message page that
            // offers the download and closes with Exit.
            core.CombinedInstallation = true;
            core.UpdateWebInstallerLink = "https://www.vendor.example/web-installer";
            var page = Show<PageMessageViewModel>();
            Assert.Equal(Resources.messageNewVersionWebInstallerAvailable, page.Message.FirstPart);
            Assert.True(page.ActionVisible);
            Assert.Equal(CloseButtonType.Exit, page.CloseButtonType);
        }
    }

    public class InstallTests : WizardFixture
    {
        [Fact]
        public void TrialInstallRunsToTheEnd()
        {
            // The trial path goes through the choice of cards, destination, licences and send-info
            // pages to the progress page. The install progress then reaches 2 and the success page
            // shows with buttons.
            StartTrialInstall();
            var progress = At<PageProcessViewModel>();
            var complete = Modal<PageCompleteViewModel>();
            Assert.Equal(2, progress.InstallProgress.Value);
            Assert.Equal(Resources.pageComplete_InstallationSuccessText, complete.Title);
            Assert.True(complete.HasButtons);
            // Finish asks the window to close, and the core's last logged call is Finish.
            complete.FinishCommand.Execute(null);
            Assert.True(Window.IsNeedClose);
            var log = core.Log;
            Assert.Contains("SetDestination: " + core.Destination, log);
            Assert.Contains("GetEulasNames: True, WinForms WPF, False, False", log);
            Assert.Contains("SetSendInstallInfo: True", log);
            Assert.Contains("SetInstallType: Install", log);
            Assert.Equal("Finish", log.Last());
        }

        [Fact]
        public void RegisteredInstallIsRefusedThenGoesOnAsTrial()
        {
            // The core refuses the login, so the page shows the connection error text and offers
            // offline registration once validation has ended.
            Show<PageStartInstallViewModel>().InstallRegisteredCommand.Execute(null);
            var login = At<PageLoginViewModel>();
            login.Email.Value = "jdoe@mail.example";
            login.NextCommand.Execute(null);
            Assert.Contains("SetLogin: jdoe@mail.example", core.Log);
            Assert.True(login.ErrorMessageVisible && login.IsRegisterOfflineVisible);
            Assert.False(login.IsValidating);
            Assert.Equal(Resources.pageLogin_ConnectionErrorTryAgainText, login.ErrorMessage.FirstPart);

            login.RegisterOfflineCommand.Execute(null);
            var register = At<PageRegisterManuallyViewModel>();
            // The offline code is rejected: the field turns invalid and the same page instance
            // stays current.
            register.RegistrationCode.Value = "CODE-1234";
            register.RegisterCommand.Execute(null);
            Assert.False(register.RegistrationCode.IsValid);
            Assert.Same(register, Window.CurrentPageViewModel);

            // Going back and skipping login continues as trial, so every card is a trial product
            // and an empty login is sent to the core.
            Window.BackCommand.Execute(null);
            At<PageLoginViewModel>().SkipCommand.Execute(null);
            Assert.All(At<ChooseProductsCardsViewModel>().Products.OfType<ProductItemView>(), p => Assert.True(p.IsTrial));
            Assert.Contains("SetLogin: ", core.Log);
        }

        [Fact]
        public void UpdateGoesThroughLicencePageToInstall()
        {
            core.InstallState = InstallState.InstalledOld;
            // An update of an installed product shows the licence page first, with the trial
            // agreement selected, before the progress page with the update title.
            core.Products[0].IsInstalled = true;
            Show<PageStartInstallUpdateViewModel>().UpdateCommand.Execute(null);
            var licences = At<PageEulaViewModel>();
            Assert.Equal("Trial License Agreement", licences.SelectedEula.Name);
            AcceptAndSendInfo(licences);
            Assert.Equal(Resources.pageProcess_UpdateProcessText, At<PageProcessViewModel>().InstallProgress.Title);
            Assert.Contains("GetEulasNames: True, WinForms, False, False", core.Log);
            Assert.Contains("Install: Update", core.Log);
        }

        [Fact]
        public void ModifyAsksBeforeRemoveAndRepair()
        {
            core.InstallState = InstallState.InstalledCurrent;
            var modify = Show<PageModifyViewModel>();
            // Remove and repair each ask first. No closes the question and keeps the same modify
            // page. Yes on repair starts a repair run.
            modify.RemoveCommand.Execute(null);
            var question = Modal<PageQuestionViewModel>();
            Assert.Equal(Resources.message_AscRemoveInstallation, question.Message);
            question.NoCommand.Execute(null);
            Assert.False(Window.IsModalPageVisible);
            Assert.Same(modify, Window.CurrentPageViewModel);

            modify.RepairCommand.Execute(null);
            Modal<PageQuestionViewModel>().YesCommand.Execute(null);
            Assert.Equal(Resources.pageProcess_RepairProcessText, At<PageProcessViewModel>().InstallProgress.Title);
            Assert.Contains("Install: Repair", core.Log);
        }

        [Fact]
        public void ProgressFromCoreAndAbortWithExitConfirmation()
        {
            // Downloading from the web with a one-minute step delay keeps the run on the progress
            // page while progress is pushed through ui.
            core.DownloadFromWeb = true;
            core.StepDelay = 60000;
            StartTrialInstall();
            var progress = At<PageProcessViewModel>();
            // Sizes are in bytes: 4 * 1048576 is 4 MiB of 8 MiB, and the page shows that value
            // unchanged.
            ui.SetProgressDownload(4 * 1048576, 8 * 1048576);
            ui.SetProgressInstall(1, 2);
            Assert.Equal(4 * 1048576, progress.DowloadProgress.Value);
            Assert.Equal(2, progress.InstallProgress.MaxValue);

            // Abort asks the exit question. Yes closes the window and logs Finish.
            progress.AbortCommand.Execute(null);
            var question = Modal<PageQuestionViewModel>();
            Assert.Equal(Resources.message_AscExit, question.Message);
            question.YesCommand.Execute(null);
            Assert.True(Window.IsNeedClose);
            Assert.Contains("Finish", core.Log);
        }

        /// <summary>
        /// The page's timer ticks on a pool thread while the core reports progress; here both run
        /// at once, without the real one-second timer.
        /// </summary>
        class TickingController : PageProcessViewModelController
        {
            public TickingController() : base(InstallType.Install, true) { }
            /// <summary>
            /// Both overrides do nothing, so no real timer starts and only Tick updates the
            /// download info.
            /// </summary>
            protected override void StartUpdateDownloadInfo() { }
            protected override void FinishUpdateDownloadInfo() { }
            public void Tick() { UpdateDownloadInfo(); }
        }

        [Fact]
        public async System.Threading.Tasks.Task DownloadSpeedSurvivesTimerTicksDuringProgress()
        {
            // 2000 steps of one MiB are reported from a pool thread while the test thread ticks
            // without pause. The 50 rounds make overlapping calls likely.
            const int steps = 2000, stepBytes = 1048576;
            for (int round = 0; round < 50; round++)
            {
                var controller = new TickingController();
                controller.GetViewNodel();
                // The first report, 1 byte of 2000 MiB, comes in before the background loop
                // starts.
                controller.SetProgress(ProgressAction.Download, 1, steps * stepBytes);
                var progress = System.Threading.Tasks.Task.Run(() => {
                    // The loop stops at step 1999, so the last report is 1999 * 1048576 bytes of
                    // 2000 * 1048576.
                    for (int step = 1; step < steps; step++)
                        controller.SetProgress(ProgressAction.Download, step * stepBytes, steps * stepBytes);
                });
                while (!progress.IsCompleted)
                    controller.Tick();
                await progress;
                // After the last report, one more tick must show "1999 of 2000MB" at the start of
                // the text, in every round.
                controller.Tick();
                Assert.StartsWith("1999 of 2000MB", controller.GetViewNodel().DownloadInfo);
            }
        }

        [Fact]
        public void ConnectionErrorRetryContinuesToSuccess()
        {
            // A connection error opens the download error page with the core's offline installer
            // link. Retry goes on to success.
            core.ProcessError = ProcessErrorType.Connection;
            StartTrialInstall();
            var error = Modal<PageDownloadErrorViewModel>();
            Assert.Equal(core.OfflineInstallerLink, error.InstallationLink);
            error.RetryCommand.Execute(null);
            Assert.Equal(Resources.pageComplete_InstallationSuccessText, Modal<PageCompleteViewModel>().Title);
        }

        [Fact]
        public void ConnectionErrorExitAbortsAndFails()
        {
            // Exit on the download error ends the run as failed, with errors and no buttons.
            core.ProcessError = ProcessErrorType.Connection;
            StartTrialInstall();
            Modal<PageDownloadErrorViewModel>().ExitCommand.Execute(null);
            var complete = Modal<PageCompleteViewModel>();
            Assert.Equal(Resources.pageComplete_InstallationFailed, complete.Title);
            Assert.NotEqual(Resources.pageComplete_InstallationSuccessText, complete.Title);
            Assert.True(complete.HasErrors);
            Assert.False(complete.HasButtons);
        }

        [Fact]
        public void LocalFileErrorAsksToRetry()
        {
            // A local file error asks a question. Yes sends Continue to the core, and the run ends
            // successfully.
            core.ProcessError = ProcessErrorType.LocalFile;
            StartTrialInstall();
            var question = Modal<PageQuestionViewModel>();
            Assert.Equal(Resources.processErrorLocalFileAccessError, question.Message);
            question.YesCommand.Execute(null);
            Assert.Equal(Resources.pageComplete_InstallationSuccessText, Modal<PageCompleteViewModel>().Title);
            Assert.Contains("RiseProcessErrorResult: Continue", core.Log);
        }

        [Fact]
        public void CompletePageOfRemovalSaysSo()
        {
            // A confirmed removal completes with the removal title and the uninstall annotation.
            core.InstallState = InstallState.InstalledCurrent;
            Show<PageModifyViewModel>().RemoveCommand.Execute(null);
            Modal<PageQuestionViewModel>().YesCommand.Execute(null);
            var complete = Modal<PageCompleteViewModel>();
            Assert.Equal(Resources.pageComplete_RemoveCompleteText, complete.Title);
            Assert.Equal(Resources.UninstallFinishMessage, complete.Annotation);
        }

        [Fact]
        public void LowMemoryWarningThenInstall()
        {
            // A low-memory value from the core inserts a warning page, containing that value,
            // before the install. Its Next button goes on to the progress page.
            core.FewMemoryGBytes = "16";
            StartTrialInstall();
            var warning = At<PageMessageViewModel>();
            Assert.Contains("16", warning.Message.FirstPart);
            Assert.Equal(CloseButtonType.Next, warning.CloseButtonType);
            warning.CloseCommand.Execute(null);
            At<PageProcessViewModel>();
            Assert.Contains("Install: Install", core.Log);
        }

        [Fact]
        public void BusyProcessesPageRechecksOnContinue()
        {
            // The test copies /bin/sleep to the temp folder and starts it for one second, so a
            // process with a known name is running. The name includes the process id modulo
            // 100000, so different test processes use different file names. The test needs
            // /bin/sleep to exist.
            string name = "wizbusy" + Environment.ProcessId % 100000;
            string path = Path.Combine(Path.GetTempPath(), name);
            File.Copy("/bin/sleep", path, true);
            core.BlockingProcesses = new[] { name };
            using(var process = Process.Start(path, "1"))
            {
                StartTrialInstall();
                // The busy page lists the blocking process and blocks Back. Continue is executed
                // only after the process exits, so the recheck passes and the install starts.
                var busy = At<PageActiveProcessesViewModel>();
                Assert.Equal(name, busy.ActiveProcesses);
                Assert.False(Window.IsCanBack);
                process.WaitForExit();
                busy.ContinueCommand.Execute(null);
            }
            At<PageProcessViewModel>();
            Assert.Contains("Install: Install", core.Log);
        }
    }

    public class ChooseProductsTests : WizardFixture
    {
        [Fact]
        public void SingleProductSkipsTheChoice()
        {
            // Removing two products leaves only the first one, so the trial path skips the cards
            // and goes straight to destination.
            core.Products.RemoveRange(1, 2);
            Show<PageStartInstallViewModel>().InstallTrialCommand.Execute(null);
            At<PageDestinationViewModel>();
            Assert.Contains("GetEulasNames: True, WinForms, False, False", core.Log);
        }

        [Fact]
        public void CardsForTrialCheckAllTrial()
        {
            Show<PageStartInstallViewModel>().InstallTrialCommand.Execute(null);
            var cards = At<ChooseProductsCardsViewModel>();
            // Trial cards show each product's caption and no advanced options. The trial box
            // checks all three products, as the logged licence call shows.
            Assert.Equal(new[] { "WinForms", "WPF Controls", "Reporting Tools" }, cards.Products.OfType<ProductItemView>().Select(p => p.Caption));
            Assert.Empty(cards.Products.OfType<AdvancedOptionItemView>());
            cards.IsCheckedTrial = true;
            cards.NextCommand.Execute(null);
            Assert.Contains("GetEulasNames: True, WinForms WPF Reporting, False, False", core.Log);
        }

        [Fact]
        public void ListForLoggedInUserWithOptions()
        {
            core.ShowProductsAsList = true;
            // Five products are built, P1 to P5, and the first three are registered. P4 is a
            // suite, and a successful login leads to the list view.
            core.Products = Enumerable.Range(1, 5).Select(i => Product("P" + i, i <= 3)).ToList();
            core.Products[3].IsSuite = true;
            Show<PageStartInstallViewModel>().InstallRegisteredCommand.Execute(null);
            ui.ValidateLoginResult(LoginResult.Ok);
            var list = At<ChooseProductsListViewModel>();
            // The positioned list has one more entry than Products. Its column indexes put three
            // entries in column 0 and five in column 1.
            Assert.Equal(list.Products.Count + 1, list.ProductsPositioned.Count);
            Assert.Equal(new[] { 0, 0, 0, 1, 1, 1, 1, 1 }, list.ProductsPositioned.Select(p => p.Position.ColumnIndex));

            // With only trial products checked and the sources option on, the licences become the
            // full agreement, P4's suite licence and the source code licence.
            list.IsCheckedRegistered = false;
            list.IsCheckedTrial = true;
            // A new ChooseProductsViewModelTestsBase is created here only to reach its GetOption
            // helper.
            new ChooseProductsViewModelTestsBase().GetOption(list.ProductsPositioned, ProductsCollector.Sources).IsChecked = true;
            list.NextCommand.Execute(null);
            var destination = At<PageDestinationViewModel>();
            Assert.Equal(new[] { "License Agreement", "P4 Suite License", "Source Code License" }, destination.Eulas.Select(e => e.EulaComponent.Name));
        }
    }

    public class WindowTests : WizardFixture
    {
        [Fact]
        public void BackReturnsToThePreviousPage()
        {
            // The first page offers no Back. After one step Back returns to the same start page
            // instance, and Back is off again.
            var start = Show<PageStartInstallViewModel>();
            Assert.False(Window.IsCanBack);
            start.InstallTrialCommand.Execute(null);
            Assert.True(Window.IsCanBack);
            Window.BackCommand.Execute(null);
            Assert.Same(start, Window.CurrentPageViewModel);
            Assert.False(Window.IsCanBack);
        }

        [Fact]
        public void CloseAsksFirstAndExitsSecond()
        {
            Show<PageStartInstallViewModel>();
            // The first close only asks the exit question. A second close while it shows exits and
            // logs Finish.
            Window.CloseCommand.Execute(null);
            Assert.Equal(Resources.message_AscExit, Modal<PageQuestionViewModel>().Message);
            Assert.NotEmpty(Resources.message_AscExit);
            Assert.False(Window.IsNeedClose);
            Window.CloseCommand.Execute(null);
            Assert.True(Window.IsNeedClose);
            Assert.Contains("Finish", core.Log);
        }

        [Fact]
        public void EscapeFollowsTheModalPage()
        {
            core.InstallState = InstallState.InstalledCurrent;
            Show<PageModifyViewModel>().RemoveCommand.Execute(null);
            Modal<PageQuestionViewModel>();
            // Escape first closes the removal question.
            Window.CancelCommand.Execute(null);
            Assert.False(Window.IsModalPageVisible);

            // On a plain page, escape opens the exit question. Escape again dismisses it without
            // closing the window.
            Window.CancelCommand.Execute(null);
            Assert.Equal(Resources.message_AscExit, Modal<PageQuestionViewModel>().Message);
            Window.CancelCommand.Execute(null);
            Assert.False(Window.IsModalPageVisible);
            Assert.False(Window.IsNeedClose);
        }

        [Fact]
        public void EscapeOnCompletePageExits()
        {
            StartTrialInstall();
            Modal<PageCompleteViewModel>();
            // On the complete page, escape exits directly.
            Window.CancelCommand.Execute(null);
            Assert.True(Window.IsNeedClose);
        }

        [Fact]
        public void CriticalErrorThatCanContinueGoesBackToTheWizard()
        {
            var start = Show<PageStartInstallViewModel>();
            // A critical error that allows going on (true) shows a message with Next, which
            // returns to the same start page.
            ui.RiseCriticalError("The disk is full.", null, true);
            var message = Modal<PageMessageViewModel>();
            Assert.Equal(CloseButtonType.Next, message.CloseButtonType);
            message.CloseCommand.Execute(null);
            Assert.False(Window.IsModalPageVisible);
            Assert.Same(start, Window.CurrentPageViewModel);

            // With false the message ends the wizard, and closing it asks the window to close.
            ui.RiseCriticalError("The installation cannot go on.", null, false);
            Modal<PageMessageViewModel>().CloseCommand.Execute(null);
            Assert.True(Window.IsNeedClose);
        }
    }
}
