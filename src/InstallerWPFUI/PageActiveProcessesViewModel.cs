/*
 * Holds the state of the page listing running processes: the process text and a loading flag, each
 * raising a change notification when set, plus a command that passes the user's continue action on
 * to OnContinue subscribers.
 */
using System;

namespace InstallerWPFUI
{
    /// <summary>
    /// ViewModel для информации об активных процессах
    /// </summary>
    public class PageActiveProcessesViewModel : ObservableObject
    {
        public event EventHandler OnContinue;

        public RelayCommand ContinueCommand
        {
            // Each read builds a new command bound to ContinueExecute.
            get { return new RelayCommand(this.ContinueExecute); }
        }

        void ContinueExecute(object obj)
        {
            if (this.OnContinue != null)
                OnContinue(this, null);
        }

        #region Свойства

        string activeProcesses;
        public string ActiveProcesses 
        {
            get { return activeProcesses; }
            set
            {
                activeProcesses = value;
                OnPropertyChanged("ActiveProcesses");
            }
        }

        bool isLoading;
        public bool IsLoading
        {
            get { return isLoading; }
            set
            {
                isLoading = value;
                OnPropertyChanged("IsLoading");
            }
        }

        #endregion

    }
}
