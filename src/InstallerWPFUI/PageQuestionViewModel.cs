/*
 * View model for a yes/no question page. SetMessage stores the question text and an integer ID.
 * The Yes and No commands raise OnYes or OnNo for whoever subscribed, and QuestionID returns the
 * ID given with the message. HasCloseButton reports that the page has no close button.
 */
using System;

namespace InstallerWPFUI {
    public class PageQuestionViewModel : ObservableObject, IPageWithCustomCloseButton {
        string message;
        int questionID;
        /// <summary>
        /// Setting Message raises PropertyChanged, but the ID is stored without a notification, so
        /// it changes only through this call.
        /// </summary>
        public void SetMessage(string message, int id) {
            Message = message;
            questionID = id;
        }

        void NoExecute(object obj) {
            if (OnNo != null)
                OnNo(this, new EventArgs());
        }

        void YesExecute(object obj) {
            if (OnYes != null)
                OnYes(this, new EventArgs());
        }

        public bool HasCloseButton {
            get { return false; }
        }

        public string Message {
            get { return message; }
            private set {
                if(message == value)
                    return;
                message = value;
                OnPropertyChanged("Message");
            }
        }

        /// <summary>
        /// Each read builds a new RelayCommand, so two reads return different instances.
        /// </summary>
        public RelayCommand NoCommand {
            get { return new RelayCommand(NoExecute); }
        }
        public int QuestionID {
            get { return questionID; }
        }
        public RelayCommand YesCommand {
            get { return new RelayCommand(YesExecute); }
        }
        public event EventHandler OnNo;
        public event EventHandler OnYes;
    }
}
