/*
 * An ICommand that wraps a delegate and an optional predicate. Its Execute ignores calls made
 * within one second of the last accepted call.
 */
using System;
using System.Diagnostics;
using System.Windows.Input;

namespace InstallerWPFUI
{
    public class RelayCommand : ICommand
    {
        private readonly Action<object> execute;
        private readonly Predicate<object> сanExecute;
        private Stopwatch lastExec;

        public RelayCommand(Action<object> execute) : this(execute, null)
        {
        }

        public static void InvalidateRequerySuggested()
        {
            CommandManager.InvalidateRequerySuggested();
        }

        public RelayCommand(Action<object> execute, Predicate<object> canExecute)
        {
            if (execute == null)
                throw new ArgumentNullException("execute");

            this.execute = execute;
            сanExecute = canExecute;
        }

        #region ICommand Members
        public bool CanExecute(object parameters)
        {
            // With no predicate, the command is always enabled.
            return сanExecute == null || сanExecute(parameters);
        }

        /// <summary>
        /// Forwards to CommandManager.RequerySuggested, so WPF re-queries CanExecute on its own
        /// triggers or after InvalidateRequerySuggested.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public void Execute(object parameters)
        {
            // Example: two clicks 200 ms apart run the action once, because the timer restarts
            // only when a call is accepted.
            if (lastExec != null && lastExec.ElapsedMilliseconds < 1000)
                return;
            lastExec = Stopwatch.StartNew();
            if (execute != null)
                execute(parameters);
        }

        #endregion
    }
}
