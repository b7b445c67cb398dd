/*
 * View model for the download failure page. It holds the installation link passed at construction
 * and turns the Exit and Retry commands into OnExit and OnRetry events for the owner. Nothing
 * happens if no handler is subscribed.
 */
using System;

namespace InstallerWPFUI {
    public class PageDownloadErrorViewModel : ObservableObject, IPageWithCustomCloseButton {
        public event EventHandler OnExit;
        public event EventHandler OnRetry;
        public PageDownloadErrorViewModel(string installationLink) {
            InstallationLink = installationLink;
        }
        public string InstallationLink {
            get { return installationLink; }
            private set {
                installationLink = value;
                OnPropertyChanged("InstallationLink");
            }
        }
        string installationLink;
        void ExitExecute(object obj) {
            if(OnExit != null)
                OnExit(this, new EventArgs());
        }
        void RetryExecute(object obj) {
            if(OnRetry != null)
                OnRetry(this, new EventArgs());
        }
        /// <summary>
        /// Reports through IPageWithCustomCloseButton that this page has no close button.
        /// </summary>
        public bool HasCloseButton { get { return false; } }
        public RelayCommand ExitCommand {
            get { return new RelayCommand(ExitExecute); }
        }
        public RelayCommand RetryCommand {
            get { return new RelayCommand(RetryExecute); }
        }
    }
}
