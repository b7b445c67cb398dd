using System;
using InstallerWPFUI;

namespace InstallerUITests
{
    /// <summary>
    /// Shows the wizard without a window: the controller gets the fake password provider, and this
    /// class stands in for the popup of the product cards.
    /// </summary>
    class HeadlessTransferToUI : TransferToUI, IPopupProcessor
    {
        public ApplicationController Controller { get { return (ApplicationController)applicationController; } }

        protected override IntPtr ShowNew(ITransferToCore transferToCore)
        {
            var controller = new ApplicationController(transferToCore, this, new PasswordProviderFake());
            applicationController = controller;
            controller.OnClose += (s, e) => transferToCore.Finish();
            return IntPtr.Zero;
        }

        public void PopupStartShow(string popupTitle, string popupDescription, string[] includes) { }
        public void PopupStopShow() { }
        public void PopupStopShowImmediately() { }
    }
}
