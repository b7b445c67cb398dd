/*
 * Holds one progress bar's title, maximum and current value, each raising a change notification
 * when set.
 */
namespace InstallerWPFUI
{
    /// <summary>
    /// ViewModel для элемента прогресса
    /// </summary>
    public class ProgressViewModel : ObservableObject
    {
        string title;
        int maxValue;
        int value;

        public string Title
        {
            get { return title; }
            set
            {
                title = value;
                OnPropertyChanged("Title");
            }
        }

        public int MaxValue
        {
            get { return maxValue; }
            set
            {
                maxValue = value;
                OnPropertyChanged("MaxValue");
            }
        }

        public ProgressViewModel(string title)
        {
            this.Title = title;
            // The maximum starts at 1 rather than 0. The value field is set directly, so the
            // constructor raises no Value notification.
            this.MaxValue = 1;
            this.value = 0;
        }

        public int Value
        {
            get { return value; }
            set
            {
                this.value = value;
                OnPropertyChanged("Value");
            }
        }
    }
}
