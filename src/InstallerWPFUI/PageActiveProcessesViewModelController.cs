using System;
using System.Linq;
using System.Threading.Tasks;

namespace InstallerWPFUI
{
    /// <summary>
    /// Класс управления логикой представления для страницы информации
    /// об активных процессах.
    /// </summary>
    public class PageActiveProcessesViewModelController
    {
        PageActiveProcessesViewModel viewModel;

        public PageActiveProcessesViewModelController(string[] processes)
        {
            viewModel = new PageActiveProcessesViewModel();
            viewModel.IsLoading = false;
            // The first list is shown at once, without the artificial delay used for later
            // updates.
            SetActiveProcessesImediately(processes);
        }

        public PageActiveProcessesViewModel ViewModel
        { get { return viewModel; } }

        #region Методы

        public virtual void SetActiveProcesses(string[] processes)
        {
            viewModel.IsLoading = true;

            Task<string[]> taks = GetFakeLoadingTask(processes);

            // The continuation runs on the context captured here, so SetActiveProcesses must be
            // called from the UI thread for the bindings to be updated there.
            taks.ContinueWith((t) =>
            {
                viewModel.IsLoading = false;
                SetActiveProcessesImediately(t.Result);
            }
            , System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext()
            );


            // The task is created cold and started only after the continuation is attached.
            taks.Start();
        }


        protected void SetActiveProcessesImediately(string[] processes)
        {
            // Shows one process per line; a null array throws here.
            viewModel.ActiveProcesses = string.Join(Environment.NewLine, processes);
        }

        /// <summary>
        /// Имитация загрузки. Сделана просто для
        /// задания темпа приложению, чтобы красиво
        /// появлялись страницы. И чтобы до окна установки
        /// дойти не сразу.
        /// </summary>
        /// <param name="processes"></param>
        /// <returns></returns>
        Task<string[]> GetFakeLoadingTask(string[] processes)
        {
            return new Task<string[]>((o) =>
                {
                    string[] stringes = o as string[];

                    // A fixed 700 ms pause only paces the page; the array passes through
                    // unchanged.
                    System.Threading.Thread.Sleep(700);

                    return stringes;
                }, processes);
        }

        #endregion

    }
}
