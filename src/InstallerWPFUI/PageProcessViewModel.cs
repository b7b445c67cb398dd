/*
 * Backs the installation progress page. It holds an install progress view model, an optional
 * download progress view model, a download status text and a banner, and passes the abort action
 * on to OnAbort subscribers. The two progress view models are fixed at construction.
 */
using System;

namespace InstallerWPFUI
{
    /// <summary>
    /// ViewModel для представления страницы процесса установки
    /// </summary>
    public class PageProcessViewModel : ObservableObject
    {
        #region События

        public event EventHandler OnAbort;

        #endregion

        #region Свойства

        public RelayCommand AbortCommand
        {
            get
            {
                return new RelayCommand(AbortExecute);
            }
        }

        void AbortExecute(object obj)
        {
            if (OnAbort != null)
                OnAbort(this, null);
        }

        /// <summary>
        /// Null when the run has no download step; IsDownload is derived from this.
        /// </summary>
        public ProgressViewModel DowloadProgress { get; private set; }

        public PageProcessViewModel(ProgressViewModel installProgress, ProgressViewModel dowloadProgress)
        {
            this.DowloadProgress = dowloadProgress;
            this.InstallProgress = installProgress;
        }

        private string downloadInfo;
        public string DownloadInfo
        {
            get { return downloadInfo; }
            set
            {
                downloadInfo = value;
                // Notifies because the controller rewrites this text repeatedly while the download
                // runs.
                OnPropertyChanged("DownloadInfo");
            }
        }

        public bool IsDownload
        {
            // The controller passes null for the download progress when it was created without a
            // download, so in that case this reads false.
            get { return this.DowloadProgress != null; }
        }

        public ProgressViewModel InstallProgress { get; private set; }

        private object banner;
        /// <summary>
        /// The image the core sets as the banner of the progress page; null shows none.
        /// </summary>
        public object Banner
        {
            get { return banner; }
            set
            {
                banner = value;
                OnPropertyChanged("Banner");
            }
        }

        #endregion

    }
}
