/*
 * View model for a yes/no send choice page. Its Next command is enabled only once an option is
 * chosen and no validation is running. Running Next raises OnNext for the owner to handle.
 */
using System;
using System.Windows.Controls;

namespace InstallerWPFUI {
    public class PageCustomerExperienceViewModel : ObservableObject {
        public event EventHandler OnNext;
        public bool IsValidating {
            get { return isValidating; }
            set {
                isValidating = value;
                OnPropertyChanged("IsValidating");
            }
        }
        /// <summary>
        /// Yes and No behave like a radio pair. Assigning false is ignored, so an option is cleared
        /// only by choosing the other one. Both start false.
        /// </summary>
        public bool IsSendYes {
            get { return isSendYes; }
            set {
                if(!value) return;
                isSendNo = false;
                isSendYes = value;
                OnPropertyChanged("IsSendNo");
                OnPropertyChanged("IsSendYes");
            }
        }
        public bool IsSendNo {
            get { return isSendNo; }
            set {
                if(!value) return;
                isSendYes = false;
                isSendNo = value;
                OnPropertyChanged("IsSendNo");
                OnPropertyChanged("IsSendYes");
            }
        }

        public RelayCommand NextCommand {
            get { return new RelayCommand(NextExecute, CanNext); }
        }
        /// <summary>
        /// Disabled while IsValidating is true, or before either option has been picked.
        /// </summary>
        bool CanNext(object obj) {
            return !IsValidating && (IsSendYes || IsSendNo);
        }
        void NextExecute(object obj) {
            if(OnNext != null)
                OnNext(this, null);
        }
        bool isSendYes;
        bool isValidating;
        bool isSendNo;
    }
}
