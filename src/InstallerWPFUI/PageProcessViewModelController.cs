/*
 * Feeds the progress page and measures download speed. GetViewNodel builds the page view model
 * once and, when a download is expected, starts a one-second timer; SetProgress then pushes
 * install or download progress into that view model. Each download report, and each timer tick
 * with no new text, adds a size and time sample to a shared history, from which a speed and a
 * status text are computed. The timer publishes that text to the page and is stopped when the
 * download reaches its maximum. GetViewNodel must run before SetProgress, since SetProgress uses
 * the view model without a check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;

namespace InstallerWPFUI
{
    public class PageProcessViewModelController
    {
        /// <summary>
        /// Speed is measured across a span of at least this many megabytes of growth.
        /// </summary>
        const int speedTestIntervalMB = 3;

        PageProcessViewModel viewModel;
        Timer downloadInfoUpdateTimer;
        InstallType installType;
        bool isDownload;

        /// <summary>
        /// The two lists grow in parallel; index i of one matches index i of the other. The timer
        /// tick and the progress calls come on different threads, so both use them under this lock.
        /// </summary>
        List<DateTime> lastCheckTimes  = new List<DateTime>();
        List<double> lastCheckDownloadDatas  = new List<double>();
        readonly object downloadHistoryLock = new object();

        string currentDownloadInfoText = string.Empty;

        public PageProcessViewModelController(InstallType installType, bool isDownload)
        {
            this.installType = installType;
            this.isDownload = isDownload;
        }

        public PageProcessViewModel GetViewNodel()
        {
            // The view model is cached, so later calls return the same one and do not start a
            // second timer.
            if (viewModel != null)
                return viewModel;

            ProgressViewModel downloadProgress = null;
            ProgressViewModel installProgress = new ProgressViewModel(GetInstallTitle(this.installType));

            if (isDownload)
            {
                downloadProgress = new ProgressViewModel(InstallerUIEngine.Properties.Resources.pageProcess_DownloadProcessText);
                StartUpdateDownloadInfo();
            }
             
            viewModel = new PageProcessViewModel(installProgress, downloadProgress);

            return viewModel;
        }

        protected void UpdateDownloadInfo()
        {
            // Nothing is shown until the first download progress arrives.
            if (viewModel.DowloadProgress.Value == 0)
                return;

            // If the page still shows the last built text, no new progress arrived since the
            // previous tick. A sample is then taken at the unchanged size and the current time, so
            // the time span grows and the reported speed falls while the download stalls.
            if (viewModel.DownloadInfo == currentDownloadInfoText) // если текст не менялся
                lock (downloadHistoryLock)
                    ProcessCheckDownloadSpeed(viewModel.DowloadProgress.Value);

            viewModel.DownloadInfo = currentDownloadInfoText;
        }

        public void SetProgress(ProgressAction action, int value, int maxValue)
        {
            // Download reports are dropped when the page has no download bar.
            if (action == ProgressAction.Download && !viewModel.IsDownload)
                return;

            ProgressViewModel progressModel = action == ProgressAction.Download ?
                viewModel.DowloadProgress : viewModel.InstallProgress;

            progressModel.MaxValue = maxValue;
            progressModel.Value = value;

            if (action == ProgressAction.Download)
            {
                lock (downloadHistoryLock)
                    ProcessCheckDownloadSpeed(value);

                // At completion the timer is stopped before the final text is set, and that text
                // replaces the speed text.
                if (value == maxValue)
                {
                    FinishUpdateDownloadInfo();
                    viewModel.DownloadInfo = InstallerUIEngine.Properties.Resources.pageInstallProcess_ProgressCompleteText;
                }
            }
        }

        protected virtual void FinishUpdateDownloadInfo()
        {
            downloadInfoUpdateTimer.Stop();
        }

        protected virtual void StartUpdateDownloadInfo()
        {
            downloadInfoUpdateTimer = new System.Timers.Timer();
            // Elapsed runs on a thread pool thread, which is why the history is accessed under a
            // lock.
            downloadInfoUpdateTimer.Interval = 1000;
            downloadInfoUpdateTimer.Elapsed += (s, e) =>
                {
                    UpdateDownloadInfo();
                };

            downloadInfoUpdateTimer.Start();
        }

        private void ProcessCheckDownloadSpeed(int newDownloadedValue)
        {
            // Values are treated as bytes, with 1048576 bytes to one megabyte.
            double newValueMB = newDownloadedValue / 1048576.00; //in MB

            UpdateDownloadHistory(newValueMB, DateTime.Now);

            // если нет достаточного количества экземпляров то
            if (lastCheckDownloadDatas.Count < 2)
            {
                // With a single sample there is nothing to compare against, so the text is left
                // unchanged.
                return;
            }

            // ищем экземпляры с разницей не меньше speedTestIntervalMB МБ
            for (int i = lastCheckDownloadDatas.Count - 1; i >= 0; i--)
            {
                // The scan runs from the newest sample back, so the first match is the most recent
                // sample at least 3 MB behind. Index Count - 1 is the sample just added, and its
                // difference is zero.
                var valueDiff = newValueMB - lastCheckDownloadDatas[i];
                if (valueDiff >= speedTestIntervalMB)
                {
                    double timeDiffInMs = (lastCheckTimes[lastCheckTimes.Count - 1] - lastCheckTimes[i]).TotalMilliseconds;
                    // Megabytes per millisecond times 1000 gives MB/s. For example, 10 MB now
                    // against a sample of 6.5 MB taken 2000 ms earlier gives 3.5 / 2000 * 1000 =
                    // 1.75 MB/s.
                    double bandwidth = valueDiff / timeDiffInMs * 1000;

                    FillDownoloadInfo(bandwidth, viewModel.DowloadProgress.Value, viewModel.DowloadProgress.MaxValue);

                    return;
                }
            }

            // If less than 3 MB was downloaded across the whole history, the speed is 0 and the
            // text shows sizes only.
            FillDownoloadInfo(0, viewModel.DowloadProgress.Value, viewModel.DowloadProgress.MaxValue);
        }

        protected virtual void UpdateDownloadHistory(double newDownloadedValueMB, DateTime dateTime)
        {
            lastCheckDownloadDatas.Add(newDownloadedValueMB);
            lastCheckTimes.Add(dateTime);
        }

        /// <summary>
        /// Формирует и устанавливает данные, касающиеся того
        /// как скачивается продукт
        /// </summary>
        /// <param name="downloadSpeedMB"></param>
        /// <param name="downloadedValueBytes"></param>
        /// <param name="downloadedMaxBytes"></param>
        private void FillDownoloadInfo(double downloadSpeedMB,
            double downloadedValueBytes,
            double downloadedMaxBytes)
        {
            string speed = downloadSpeedMB == 0 ? string.Empty : string.Format(", {0}", GetBandwidthText(downloadSpeedMB));
            // For example, 5242880 of 104857600 bytes gives "5 of 100MB"; with 1.75 MB/s appended
            // through GetBandwidthText, the full text is "5 of 100MB, 1.75 MB/s".
            string info = string.Format("{0:0} of {1:0}MB", downloadedValueBytes / 1048576.00, downloadedMaxBytes / 1048576.00);

            currentDownloadInfoText = string.Format("{0}{1}", info, speed);
        }

        // получает строку, отображающую скорость скачивания ХХ МВ/с или kB/s
        public static string GetBandwidthText(double Mbytes)
        {
            // Below 0.9 MB/s the value is shown in kB, so 0.5 MB/s becomes "512 kB/s". From 0.9 up
            // it is shown with two decimals in the installed UI culture, such as "1.75 MB/s" where
            // the separator is a point.
            if (Mbytes < 0.9)
            {
                return string.Format("{0:0} kB/s", Mbytes * 1024);
            }
            else
            {
                return string.Format(System.Globalization.CultureInfo.InstalledUICulture, "{0:0.00} MB/s", Mbytes);
            }
        }

        /// <summary>
        /// Получает заголовок процесса по типу установки
        /// </summary>
        /// <param name="installType"></param>
        /// <returns></returns>
        private string GetInstallTitle(InstallType installType)
        {
            // Install and any value not listed share the install title.
            switch (installType)
            {
                case InstallType.Modify:
                    return InstallerUIEngine.Properties.Resources.pageProcess_ModifyProcessText;
                case InstallType.Remove:
                    return InstallerUIEngine.Properties.Resources.pageProcess_RemoveProcessText;
                case InstallType.Repair:
                    return InstallerUIEngine.Properties.Resources.pageProcess_RepairProcessText;
                case InstallType.Update:
                    return InstallerUIEngine.Properties.Resources.pageProcess_UpdateProcessText;
                case InstallType.Install:
                default:
                    return InstallerUIEngine.Properties.Resources.pageProcess_InstallProcessText;

            }
        }
    }
}
