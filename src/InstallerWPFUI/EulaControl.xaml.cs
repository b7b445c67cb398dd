/*
 * Shows the text of the selected EULA in a flow-document paragraph, adding the first 1000
 * characters at once and the rest 600 ms later through the dispatcher. It follows the
 * PageEulaViewModel in DataContext and reloads whenever SelectedEula changes. Each reload cancels
 * a pending append from the previous one. On first load it finds the vertical scrollbar inside the
 * viewer's template and gives its thumb a fixed height.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace InstallerWPFUI {
    /// <summary>
    /// Interaction logic for EulaControl.xaml
    /// </summary>
    public partial class EulaControl : UserControl {
        const int firstPartLength = 1000;
        PageEulaViewModel viewModel;
        public EulaControl() {

            InitializeComponent();

            paragraph.Inlines.Clear();
            DataContextChanged += EulaControl_DataContextChanged;
            Loaded += EulaControl_Loaded;
        }
        void EulaControl_Loaded(object sender, RoutedEventArgs e) {
            // Unsubscribing makes the scrollbar adjustment run only on the first Loaded event.
            Loaded -= EulaControl_Loaded;
            SetFixedTrack();
        }
        void SetFixedTrack() {
            ScrollViewer viewer = FindScrollViewer(rtb);
            ScrollBar scrollBar = FindElement(viewer, "PART_VerticalScrollBar") as ScrollBar;
            Track track = FindElement(scrollBar, "PART_Track") as Track;
            // A NaN ViewportSize stops the Track from sizing the thumb from the viewport, so the
            // fixed height set next applies.
            track.ViewportSize = double.NaN;
            track.Thumb.Height = 10;
        }
        ScrollViewer FindScrollViewer(FlowDocumentScrollViewer root) {
            return FindElement(root, "PART_ContentHost") as ScrollViewer;
        }
        /// <summary>
        /// Depth-first search under root that returns the first FrameworkElement with the given
        /// name, or null; children that are not FrameworkElements are not descended into.
        /// </summary>
        FrameworkElement FindElement(FrameworkElement root, string name) {
            for(int i = 0; i < VisualTreeHelper.GetChildrenCount(root); i++) {
                DependencyObject child = VisualTreeHelper.GetChild(root, i);
                FrameworkElement fe = child as FrameworkElement;
                if(fe != null) {
                    if(fe.Name == name)
                        return fe;

                    fe = FindElement(fe, name);
                    if(fe != null)
                        return fe;
                }
            }
            return null;
        }
        void EulaControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e) {
            // Detaching from the old view model keeps its SelectedEula changes from rewriting this
            // control.
            if(viewModel != null)
                viewModel.PropertyChanged -= ViewModel_PropertyChanged;
            viewModel = e.NewValue as PageEulaViewModel;
            if(viewModel == null)
                return;
            AppendEulaText();
            viewModel.PropertyChanged += ViewModel_PropertyChanged;
        }
        void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            if(e.PropertyName == "SelectedEula")
                AppendEulaText();

        }
        void AppendEulaText() {
            paragraph.Inlines.Clear();
            ScroolToHome();
            string text = viewModel.SelectedEula.Text;
            // Example: a 2500-character text shows 1000 characters now and the other 1500 later;
            // text under 1000 characters is shown whole and an empty string is appended.
            int firstPartOfLength = text.Length >= firstPartLength ? firstPartLength : text.Length;
            string firstPart = text.Substring(0, firstPartOfLength);
            text = text.Remove(0, firstPartOfLength);
            paragraph.Inlines.Add(firstPart);
            // Cancelling the previous source keeps an earlier delayed append from adding its
            // remainder to the new text. The source travels as task state and is checked on the UI
            // thread.
            cancellationTokenSource.Cancel();
            cancellationTokenSource = new CancellationTokenSource();
            Task t = new TaskFactory().StartNew((a) => {
                Thread.Sleep(600);
                Dispatcher.Invoke((Action) (() => {
                    if(!IsEnabled || ((CancellationTokenSource)a).IsCancellationRequested)
                        return;
                    this.paragraph.Inlines.Add(text);
                }));

            }, cancellationTokenSource);

        }
        CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
        void ScroolToHome() {
            ScrollViewer scrollViewer = FindScrollViewer(this.rtb);
            if(scrollViewer != null)
                scrollViewer.ScrollToHome();
        }
    }
}
