/*
 * Builds the incompatible-version message by inserting the given name into a localized format
 * string. When its Next command runs, it raises OnNext with null arguments.
 */
using System;

namespace InstallerWPFUI {
    public class PageIncompatibleVisualStudioViewModel {
        public PageIncompatibleVisualStudioViewModel(string visualStudioName) {
            Message = string.Format(InstallerUIEngine.Properties.Resources.IncompatibleVSVersionsMessageFormat2, visualStudioName);
        }
        public event EventHandler OnNext;
        public string Message { get; private set; }

        void NextExecute(object obj) {
            if(OnNext != null)
                OnNext(this, null);
        }
        public RelayCommand NextCommand {
            get { return new RelayCommand(NextExecute); }
        }
    }
}
