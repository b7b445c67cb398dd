/*
 * Holds one completion-page button's fixed caption, image key, hint and command string, and raises
 * OnClick with null arguments when its command executes.
 */
using System;

namespace InstallerWPFUI {
    public class CompleteButtonViewModel : ObservableObject {
        public CompleteButtonViewModel(string caption, string image, string hint, string command) {
            Caption = caption;
            Image = image;
            Hint = hint;
            Command = command;
        }

        public string Command { get; private set; }
        public string Hint { get; private set; }
        public string Caption { get; private set; }
        public string Image { get; private set; }
        public event EventHandler OnClick;

        /// <summary>
        /// Each read returns a new RelayCommand wrapping ClickExecute.
        /// </summary>
        public RelayCommand ClickCommand { get { return new RelayCommand(ClickExecute); } }
        void ClickExecute(object obj) {
            if(OnClick != null)
                OnClick(this, null);
        }
    }
}
