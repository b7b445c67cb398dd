/*
 * Carries the texts and button visibility of the installed-version page. Each command only raises
 * its matching event, with null arguments, so the actions themselves are done by subscribers.
 */
using System;

namespace InstallerWPFUI {
    /// <summary>
    /// The page of an installed current version: modify, register, repair or remove it. The
    /// controller decides which buttons are shown.
    /// </summary>
    public class PageModifyViewModel : ObservableObject {
        public PageModifyViewModel(string caption, string mainText, string version) {
            Caption = caption;
            MainText = mainText;
            Version = version;
        }
        public event EventHandler OnModify;
        public event EventHandler OnRegister;
        public event EventHandler OnRemove;
        public event EventHandler OnRepair;

        public string Caption { get; private set; }
        public string MainText { get; private set; }
        public string Version { get; private set; }
        /// <summary>
        /// These four flags raise no PropertyChanged, so bindings are not told about later changes.
        /// The controller sets them in its object initializer, before the model is handed out.
        /// </summary>
        public bool ModifyVisible { get; set; }
        public bool RegisterVisible { get; set; }
        public bool RepairVisible { get; set; }
        public bool RemoveVisible { get; set; }

        public RelayCommand ModifyCommand { get { return new RelayCommand((o) => Raise(OnModify)); } }
        public RelayCommand RegisterCommand { get { return new RelayCommand((o) => Raise(OnRegister)); } }
        public RelayCommand RepairCommand { get { return new RelayCommand((o) => Raise(OnRepair)); } }
        public RelayCommand RemoveCommand { get { return new RelayCommand((o) => Raise(OnRemove)); } }

        /// <summary>
        /// Does nothing when the event has no subscriber.
        /// </summary>
        void Raise(EventHandler handler) {
            if(handler != null)
                handler(this, null);
        }
    }
}
