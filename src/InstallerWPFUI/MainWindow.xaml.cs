/*
 * Hosts the installer's page views inside one draggable window, driven by a MainWindowViewModel
 * set as DataContext. When the view model reports a new current or modal page view model, the
 * matching view is fetched from the pages provider and placed into the main or modal presenter.
 * Closing is routed through the view model's CloseCommand, which can veto it. After loading, a
 * background loop samples the mouse position through the dispatcher until the window really
 * closes.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using InstallerUIEngine;

namespace InstallerWPFUI
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window, IWindowWithMousePosition
    {
        /// <summary>
        /// Written only on the UI thread by UpdateMousePisition; it keeps the last sample whose X
        /// and Y were both positive.
        /// </summary>
        public Point MousePosition { get; private set; }

        /// <summary>
        /// Cancelled only when a close goes ahead, which ends the mouse-polling loop.
        /// </summary>
        private CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();

        private IPagesProvider pagesProvider;

        /// <summary>
        /// True while MainWindow_Closing runs, so an IsNeedClose change raised inside CloseCommand
        /// does not call Close() again from the property handler.
        /// </summary>
        private bool isInClosing;

        public void btnMainPrev_Click(object sender, RoutedEventArgs e)
        {
            ((MainWindowViewModel)DataContext).BackCommand.Execute(null);
        }

        public MainWindow(IPagesProvider pagesProvider)
        {
            InitializeComponent();
            
            this.pagesProvider = pagesProvider;
            DataContextChanged += MainWindowNew_DataContextChanged;
            Loaded += MainWindow_Loaded;
            this.MouseLeftButtonDown += WinInstall_MouseLeftButtonDown;
            this.Closing += MainWindow_Closing;
        }

        /// <summary>
        /// If the view model already wants to close, the close proceeds; otherwise CloseCommand
        /// runs and the close is cancelled unless its handlers called Close() on the view model.
        /// Example: the OnClose handler shows a confirmation page without calling Close(), so
        /// IsNeedClose stays false and e.Cancel becomes true.
        /// </summary>
        private void MainWindow_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                isInClosing = true;
                if (DataContext == null)
                {
                    return;
                }
                var dataContext = DataContext as MainWindowViewModel;
                if (dataContext.IsNeedClose)
                {
                    return;
                }
                dataContext.CloseCommand.Execute(null);
                e.Cancel = !dataContext.IsNeedClose;
            }
            finally
            {
                isInClosing = false;
                // The finally block also runs after the early returns, so the token is cancelled
                // on every close that is not cancelled.
                if (!e.Cancel)
                {
                    cancellationTokenSource.Cancel();
                }
            }
        }

        /// <summary>
        /// One-shot handler: it unsubscribes itself, so InitBeforeShow runs once per page change,
        /// after the first layout pass of the new content.
        /// </summary>
        private void MainPresenter_LayoutUpdated(object sender, EventArgs e)
        {
            mainPresenter.LayoutUpdated -= MainPresenter_LayoutUpdated;
            if (mainPresenter.Content is IPageWithInitBeforeShow)
            {
                ((IPageWithInitBeforeShow)mainPresenter.Content).InitBeforeShow();
            }
        }

        private void WinInstall_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove needs the left button to be down; any exception it throws is ignored.
                if (Mouse.LeftButton == MouseButtonState.Pressed)
                {
                    DragMove();
                }
            }
            catch (Exception)
            {
            }
        }

        private void MainWindowNew_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (DataContext != null)
            {
                (DataContext as MainWindowViewModel).PropertyChanged += MainWindowNew_PropertyChanged;
                // Replays a CurrentPageViewModel change so a page set before the DataContext was
                // assigned is shown at once.
                MainWindowNew_PropertyChanged(DataContext, new PropertyChangedEventArgs("CurrentPageViewModel"));
            }
        }

        private void MainWindowNew_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var dataContext = DataContext as MainWindowViewModel;
            if (e.PropertyName == "CurrentPageViewModel" && dataContext.CurrentPageViewModel != null)
            {
                // Hooked before the content is swapped so the new page gets its InitBeforeShow
                // call after it is laid out.
                mainPresenter.LayoutUpdated += MainPresenter_LayoutUpdated;
                mainPresenter.Content = pagesProvider.GetPage(dataContext.CurrentPageViewModel);
            }
            if (e.PropertyName == "CurrentModalPageViewModel" && dataContext.CurrentModalPageViewModel != null)
            {
                modalPagePresenter.Content = pagesProvider.GetPage(dataContext.CurrentModalPageViewModel);
            }

            // Skipped during the Closing handler, which decides the outcome through e.Cancel
            // instead.
            if (!isInClosing && e.PropertyName == "IsNeedClose" && dataContext.IsNeedClose)
            {
                Close();
            }
        }

        /// <summary>
        /// Returns the modal page when it is a visible UserControl, otherwise the main page
        /// content.
        /// </summary>
        public object GetCurrentContent()
        {
            var modalContent = modalPagePresenter.Content as UserControl;
            if (modalContent != null && modalContent.Visibility == Visibility.Visible)
            {
                return modalContent;
            }
            return mainPresenter.Content;
        }

        private void MainWindow_Loaded(Object sender, RoutedEventArgs e)
        {
            StartUpdateMousePositionWorkCycle();
        }

        private void StartUpdateMousePositionWorkCycle()
        {
            // LongRunning asks for a dedicated thread, because the loop blocks for the window's
            // whole lifetime.
            var factory = new TaskFactory(TaskCreationOptions.LongRunning, TaskContinuationOptions.LongRunning);
            factory.StartNew(() =>
                {
                    while (!cancellationTokenSource.IsCancellationRequested)
                    {
                        // Waiting for the dispatcher keeps at most one read queued at a time; with
                        // the 20 ms sleep that gives roughly 50 samples per second at most.
                        UpdateMousePisition().Wait();
                        Thread.Sleep(20);
                    }
                });
        }

        private DispatcherOperation UpdateMousePisition()
        {
            return Dispatcher.BeginInvoke(new Action(() =>
                {
                    var tempMousePos = Mouse.GetPosition(this);
                    // The position is relative to the window, so points at or beyond its left or
                    // top edge are dropped and the previous value is kept.
                    if (tempMousePos.X <= 0 || tempMousePos.Y <= 0)
                    {
                        return;
                    }
                    MousePosition = tempMousePos;
                }));
        }
    }
}
