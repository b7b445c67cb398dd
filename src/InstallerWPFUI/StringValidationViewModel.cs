namespace InstallerWPFUI {
    /// <summary>
    /// A text field value with its validation state; the callers decide whether it is valid.
    /// </summary>
    public class StringValidationViewModel : ObservableObject {
        string value;
        bool isValid = true;

        public StringValidationViewModel() {
        }
        public StringValidationViewModel(string value) {
            this.value = value;
        }
        public string Value {
            get { return value; }
            set {
                this.value = value;
                OnPropertyChanged("Value");
            }
        }
        public bool IsValid {
            get { return isValid; }
            set {
                isValid = value;
                OnPropertyChanged("IsValid");
            }
        }
    }
}
