using System;
using System.Threading;
using InstallerCore;
using InstallerWPFUI;
using Xunit;

namespace InstallerUITests
{
    /// <summary>
    /// The wizard as the core starts it: the stand-in core as the host and TransferToUI.Show.
    /// Commands are read afresh from their properties, as the view does.
    /// </summary>
    public abstract class WizardFixture
    {
        internal readonly HeadlessTransferToUI ui = new HeadlessTransferToUI();
        protected readonly StandInCore core;

        protected WizardFixture()
        {
            core = new StandInCore(ui) { StepDelay = 20 };
        }

        protected MainWindowViewModel Window { get { return ui.Controller.MainWindowViewModel; } }

        protected T Show<T>()
        {
            ui.Show(core);
            return At<T>();
        }

        protected T At<T>()
        {
            return Assert.IsType<T>(Window.CurrentPageViewModel);
        }

        protected T Modal<T>()
        {
            Assert.True(SpinWait.SpinUntil(() => Window.IsModalPageVisible && Window.CurrentModalPageViewModel is T, 10000));
            return (T)Window.CurrentModalPageViewModel;
        }

        /// <summary>
        /// From the licences on (destination or licence page) to the installation.
        /// </summary>
        protected void AcceptAndSendInfo(PageEulaViewModel licences)
        {
            licences.AcceptCommand.Execute(null);
            var experience = At<PageCustomerExperienceViewModel>();
            experience.IsSendYes = true;
            experience.NextCommand.Execute(null);
        }

        protected void StartTrialInstall()
        {
            Show<PageStartInstallViewModel>().InstallTrialCommand.Execute(null);
            At<ChooseProductsCardsViewModel>().NextCommand.Execute(null);
            AcceptAndSendInfo(At<PageDestinationViewModel>());
        }

        protected static StandInProduct Product(string name, bool isRegistered)
        {
            return new StandInProduct(name) { IsRegistered = isRegistered };
        }
    }
}
