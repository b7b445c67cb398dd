using InstallerCore;
using InstallerWPFUI;
using Xunit;

namespace InstallerUITests
{
    public class StartTests
    {
        [Fact]
        public void FreshInstallShowsStartPage()
        {
            var ui = new HeadlessTransferToUI();
            var core = new StandInCore(ui);
            ui.Show(core);
            var page = Assert.IsType<PageStartInstallViewModel>(ui.Controller.MainWindowViewModel.CurrentPageViewModel);
            Assert.Equal("v22.1", page.Version);
        }
    }
}
