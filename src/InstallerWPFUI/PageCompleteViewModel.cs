/*
 * Backs the completion page with plain title, annotation, error and installer name properties and
 * a list of button view models. Its two commands pass the finish and save-log actions on to the
 * OnFinish and OnSaveLog events, with null event arguments.
 */
using System;
using System.Collections.Generic;

namespace InstallerWPFUI
{
    /// <summary>
    /// ViewModel для представления страницы о завершении установки
    /// </summary>
    public class PageCompleteViewModel : ObservableObject
    {
        #region События

        public event EventHandler OnFinish;

        public PageCompleteViewModel()
        {
            // Buttons is created once here and its setter is private, so HasButtons can read Count
            // without a null check.
            Buttons = new List<CompleteButtonViewModel>();
        }

        public RelayCommand FinishCommand
        {
            get
            {
                return new RelayCommand(FinishExecute);
            }
        }

        void FinishExecute(object obj)
        {
            if (OnFinish != null)
                OnFinish(this, null);
        }

        public event EventHandler OnSaveLog;

        public RelayCommand SaveLogCommand
        {
            get
            {
                return new RelayCommand(SaveLogExecute);
            }
        }

        #endregion

        #region Свойства

        public string Title { get; set; }

        public string Annotation { get; set; }

        /// <summary>
        /// An auto-property that raises no change notification; HasErrors is true for any non-empty
        /// value.
        /// </summary>
        public string Errors { get; set; }

        public bool HasErrors
        {
            get
            {
                return !string.IsNullOrEmpty(Errors);
            }
        }

        public bool HasButtons
        {
            get
            {
                return this.Buttons.Count > 0;
            }
        }

        public string InstallerName { get; set; }

        public List<CompleteButtonViewModel> Buttons { get; private set; }

        #endregion

        void SaveLogExecute(object obj)
        {
            if (OnSaveLog != null)
                OnSaveLog(this, null);
        }


    }
}
