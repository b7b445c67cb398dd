using System;

namespace InstallerWPFUI {
    /// <summary>
    /// The texts of the first page of an installation or an update.
    /// </summary>
    public abstract class PageStartInstallViewModelBase : ObservableObject {
        protected PageStartInstallViewModelBase(string caption, string mainText, string version) {
            Caption = caption;
            MainText = mainText;
            Version = version;
        }
        public string Caption { get; private set; }
        public string MainText { get; private set; }
        public string Version { get; private set; }

        protected void Raise(EventHandler handler) {
            if(handler != null)
                handler(this, null);
        }
    }
    /// <summary>
    /// A fresh installation: install with a licence (login first) or as a trial.
    /// </summary>
    public class PageStartInstallViewModel : PageStartInstallViewModelBase {
        public PageStartInstallViewModel(string caption, string mainText, string version)
            : base(caption, mainText, version) {
        }
        public event EventHandler OnInstallRegistered;
        public event EventHandler OnInstallTrial;

        public RelayCommand InstallRegisteredCommand { get { return new RelayCommand((o) => Raise(OnInstallRegistered)); } }
        public RelayCommand InstallTrialCommand { get { return new RelayCommand((o) => Raise(OnInstallTrial)); } }
    }
    /// <summary>
    /// An installed older version: update it, with a link to what is new.
    /// </summary>
    public class PageStartInstallUpdateViewModel : PageStartInstallViewModelBase {
        public PageStartInstallUpdateViewModel(string caption, string mainText, string version, string whatsNewLink)
            : base(caption, mainText, version) {
            WhatsNewLink = whatsNewLink;
        }
        public event EventHandler OnInstallUpdate;

        public string WhatsNewLink { get; private set; }
        public RelayCommand UpdateCommand { get { return new RelayCommand((o) => Raise(OnInstallUpdate)); } }
    }
}
