/*
 * Holds the main window's state: the current page and modal page view models, title, back
 * availability and a close flag. The Back, Close and Cancel commands do no work themselves; they
 * only raise events for whoever subscribes, and that subscriber decides whether to call Close().
 * Close() sets IsNeedClose, which the window watches. Setters raise PropertyChanged for themselves
 * and for derived properties such as IsCloseVisible, so bindings stay current.
 */
using System;

using EventArgs = System.EventArgs;

namespace InstallerWPFUI
{
    public class MainWindowViewModel : ObservableObject
    {
        private object currentPageViewModel;

        private object currentModalPageViewModel;

        public MainWindowViewModel(string title, bool isWindows11)
        {
            Title = title;
            IsWindows11 = isWindows11;
            
        }

        /// <summary>
        /// All three events are raised with null EventArgs.
        /// </summary>
        public event EventHandler OnBack;

        public event EventHandler OnClose;

        public event EventHandler OnCancel;

        private bool isCanBack;

        private void BackExecute(Object obj)
        {
            if (OnBack != null)
            {
                OnBack(this, null);
            }
        }

        private void CloseExecute(Object obj)
        {
            if (OnClose != null)
            {
                OnClose(this, null);
            }
        }

        private void CancelExecute(Object obj)
        {
            if (OnCancel != null)
            {
                OnCancel(this, null);
            }
        }

        private ShowPageAnimation currentAnimation;

        public ShowPageAnimation CurrentAnimation
        {
            get { return currentAnimation; }
            set
            {
                currentAnimation = value;
                OnPropertyChanged("CurrentAnimation");
            }
        }

        public object CurrentPageViewModel
        {
            get { return currentPageViewModel; }
            set
            {
                // For object this is a reference comparison, so assigning the same instance again
                // raises no notifications.
                if (currentPageViewModel == value)
                {
                    return;
                }
                currentPageViewModel = value;
                OnPropertyChanged("CurrentPageViewModel");
                // IsCloseVisible depends on the current page, so its notification is raised too.
                OnPropertyChanged("IsCloseVisible");
                OnPropertyChanged("CurrentPage");
            }
        }

        private bool isModalPageVisible;

        public bool IsModalPageVisible
        {
            get { return isModalPageVisible; }
            // Changed only through ShowModalPage and HideModalPage.
            private set
            {
                if (isModalPageVisible == value)
                {
                    return;
                }
                isModalPageVisible = value;
                OnPropertyChanged("IsModalPageVisible");
                OnPropertyChanged("IsCloseVisible");
            }
        }

        private string title;
        public string Title
        {
            get { return title; }
            private set
            {
                title = value;
                OnPropertyChanged("Title");
            }
        }

        public object CurrentModalPageViewModel
        {
            get { return currentModalPageViewModel; }
            private set
            {
                if (currentModalPageViewModel == value)
                {
                    return;
                }
                currentModalPageViewModel = value;
                OnPropertyChanged("CurrentModalPageViewModel");
                OnPropertyChanged("CurrentModalPage");
                OnPropertyChanged("IsCloseVisible");
            }
        }

        /// <summary>
        /// The view model is set before the visibility flag, so the window can swap in the modal
        /// view before it is shown.
        /// </summary>
        public void ShowModalPage(object viewModel)
        {
            CurrentModalPageViewModel = viewModel;
            IsModalPageVisible = true;
        }

        public void HideModalPage()
        {
            // The modal view model is kept, so showing the same instance again raises no
            // CurrentModalPageViewModel change and the window keeps its existing modal view.
            IsModalPageVisible = false;
        }

        /// <summary>
        /// This is the only place IsNeedClose is set, and nothing here resets it to false.
        /// </summary>
        public void Close()
        {
            IsNeedClose = true;
        }

        public bool IsCloseVisible
        {
            get
            {
                // Example: a visible modal page whose view model has HasCloseButton false gives
                // false; view models that do not implement the interface give true.
                var pageWithCloseButton = IsModalPageVisible ? CurrentModalPageViewModel as IPageWithCustomCloseButton : CurrentPageViewModel as IPageWithCustomCloseButton;
                return pageWithCloseButton == null || pageWithCloseButton.HasCloseButton;
            }
        }

        public bool IsWindows11 { get; private set; }

        public int CornerRadius
        {
            get
            {
                // Corner radius is 8 on Windows 11 and 0 otherwise.
                return IsWindows11 ? 8 : 0;
            }
        }

        public bool IsCanBack
        {
            get { return isCanBack; }
            set
            {
                isCanBack = value;
                OnPropertyChanged("IsCanBack");
            }
        }

        public RelayCommand BackCommand
        {
            get
            {
                // Each read creates a new RelayCommand instance.
                return new RelayCommand(BackExecute);
            }
        }

        public RelayCommand CloseCommand
        {
            get
            {
                return new RelayCommand(CloseExecute);
            }
        }

        public RelayCommand CancelCommand
        {
            get
            {
                return new RelayCommand(CancelExecute);
            }
        }

        private bool isNeedClose;

        public bool IsNeedClose
        {
            get
            {
                return isNeedClose;
            }
            private set
            {
                // Repeated Close() calls raise IsNeedClose only once, on the first change.
                if (isNeedClose == value)
                {
                    return;
                }
                isNeedClose = value;
                OnPropertyChanged("IsNeedClose");
                return;
            }
        }
    }
}
