/*
 * Pairs a EULA's name and text with a selectable list entry whose IsSelected raises a change
 * notification only when the value actually changes.
 */
namespace InstallerWPFUI {
    public class EulaComponentViewModel : ObservableObject {
        bool isSelected;
        public EulaComponent EulaComponent { get; private set; }
        public EulaComponentViewModel(EulaComponent eulaComponent) { this.EulaComponent = eulaComponent; }
        public bool IsSelected {
            get { return isSelected; }
            set {
                if(isSelected == value) return;
                isSelected = value;
                OnPropertyChanged("IsSelected");

            }
        }
    }
    public class EulaComponent {
        /// <summary>
        /// Name and text are set once here and read-only afterwards.
        /// </summary>
        public EulaComponent(string name, string text) {
            Name = name;
            Text = text;
        }
        public string Name { get; private set; }
        public string Text { get; private set; }

    }
}
