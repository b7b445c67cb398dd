/*
 * Handles page navigation for the main window view model. Wizard pages go on a back stack, and
 * modal front pages go in a short list, each with an escape action. The window's Back, Close and
 * Cancel events are routed through TryClose, which either dismisses a modal page, closes the
 * window or asks for confirmation. Close raises OnClose so the owner can react.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace InstallerWPFUI {
    public class MainWindowViewModelController {
        public MainWindowViewModel MainWindowViewModel { get; private set; }
        public object CurrentPageViewModel {
            get { return MainWindowViewModel.CurrentPageViewModel; }
        }
        Stack<object> viewModelsStack = new Stack<object>();
        /// <summary>
        /// Holds at most two modal pages with their escape actions; the last one is on top.
        /// </summary>
        List<Tuple<object, ModalPageEscapeAction>> viewModelsModalStack = new List<Tuple<object, ModalPageEscapeAction>>();
        PageQuestionViewModel viewModelConfirmExit;
        public MainWindowViewModelController(string title, bool isWindows11 = false) {
            MainWindowViewModel = new MainWindowViewModel(title, isWindows11);
            MainWindowViewModel.OnBack += MainWindowViewModel_OnBack;
            MainWindowViewModel.OnClose += MainWindowViewModel_OnClose;
            MainWindowViewModel.OnCancel += MainWindowViewModel_OnCancel;
        }
        public void ViewNextPage(object viewModel, bool isFinish = false) {
            // Showing the current page again is ignored, so the stack does not hold duplicates.
            if(CurrentPageViewModel == viewModel)
                return;
            viewModelsStack.Push(viewModel);
            // Only the first page pushed gets the opening animation; later pages slide in from the
            // left.
            MainWindowViewModel.CurrentAnimation = viewModelsStack.Count == 1 ? ShowPageAnimation.From3DTo2D : ShowPageAnimation.Left;
            MainWindowViewModel.CurrentPageViewModel = viewModel;
            // A finish page becomes the only entry, so Back cannot return past it.
            if(isFinish) {
                viewModelsStack.Clear();
                viewModelsStack.Push(viewModel);
            }
            SetCanBack();
        }
        void SetCanBack() {
            MainWindowViewModel.IsCanBack = viewModelsStack.Count > 1;
        }
        /// <summary>
        /// Callers reach this only when Back is enabled, which SetCanBack allows only with two or
        /// more pages.
        /// </summary>
        void ViewPrevPage() {
            viewModelsStack.Pop();
            MainWindowViewModel.CurrentAnimation = ShowPageAnimation.Right;
            MainWindowViewModel.CurrentPageViewModel = viewModelsStack.Peek();
            MainWindowViewModel.IsCanBack = viewModelsStack.Count > 1;
        }
        public ModalPageEscapeAction CurrentModalPageEscapeAction {
            get {
                // With no modal page the escape action counts as Close.
                if(viewModelsModalStack.Count == 0)
                    return ModalPageEscapeAction.Close;
                return viewModelsModalStack.Last().Item2;
            }
        }
        /// <summary>
        /// True only when the top modal page is the shared exit question, compared by reference.
        /// </summary>
        bool IsClosing {
            get { return viewModelsModalStack.Count > 0 && viewModelsModalStack.Last().Item1 == viewModelConfirmExit; }
        }
        public void ViewFrontPage(object viewModel, ModalPageEscapeAction escapeAction) {
            viewModelsModalStack.Add(new Tuple<object, ModalPageEscapeAction>(viewModel, escapeAction));
            MainWindowViewModel.ShowModalPage(viewModel);
            MainWindowViewModel.IsCanBack = false;
            // A third modal page drops the oldest one. For example, the exit question over an
            // error page over a warning leaves just the error page and the question.
            if(viewModelsModalStack.Count > 2)
                viewModelsModalStack.RemoveAt(0);
        }
        public void HideFrontPage() {
            // After the top page is removed, the one below is shown again. If none is left, the
            // modal layer hides and Back is worked out from the stack again.
            viewModelsModalStack.Remove(viewModelsModalStack.Last());
            if(viewModelsModalStack.Count > 0) {
                MainWindowViewModel.ShowModalPage(viewModelsModalStack.Last().Item1);
            }
            else {
                MainWindowViewModel.HideModalPage();
                SetCanBack();
            }
        }
        void MainWindowViewModel_OnBack(object sender, EventArgs e) {
            ViewPrevPage();
        }
        void MainWindowViewModel_OnClose(object sender, EventArgs e) {
            // Closing the window while the exit question is showing closes it without asking
            // again.
            if(IsClosing){
                Close(this, null);
                return;
            }
            TryClose();
        }
        void MainWindowViewModel_OnCancel(object sender, EventArgs e) {
            TryClose();
        }
        /// <summary>
        /// While the exit question is showing, cancel dismisses it. A Close modal hides itself and
        /// an Exit modal closes the window; otherwise the exit question opens on top. For example,
        /// cancel on the download error page (ConfirmExit) stacks the question, and No returns to
        /// that page.
        /// </summary>
        public void TryClose() {
            if(IsClosing) {
                CancelClose();
            }else{
                if(MainWindowViewModel.IsModalPageVisible && CurrentModalPageEscapeAction == ModalPageEscapeAction.Close) {
                    HideFrontPage();
                }
                else if(MainWindowViewModel.IsModalPageVisible && CurrentModalPageEscapeAction == ModalPageEscapeAction.Exit) {
                    Close(this, null);
                }
                else 
                    ViewFrontPage(GetViewModelConfirmExit(), ModalPageEscapeAction.Close);
            }
        }
        PageQuestionViewModel GetViewModelConfirmExit() {
            // Created once and reused so that IsClosing can compare by reference.
            if(viewModelConfirmExit == null) {
                viewModelConfirmExit = new PageQuestionViewModel();
                viewModelConfirmExit.SetMessage(InstallerUIEngine.Properties.Resources.message_AscExit, (int)PageQuestionType.Closing);
                viewModelConfirmExit.OnNo += (ss, ee) => {
                    CancelClose();
                };
                viewModelConfirmExit.OnYes += (ss, ee) => {
                    Close(ss, ee);
                };
            }
            return viewModelConfirmExit;
        }
        void CancelClose() {
            HideFrontPage();
        }
        void Close(object s, EventArgs ee) {
            Close();
        }
        /// <summary>
        /// Closes the window view model, then raises OnClose, which ApplicationController passes on
        /// to its own listeners.
        /// </summary>
        public void Close() {
            MainWindowViewModel.Close();
            if(OnClose != null)
                OnClose(this, null);
        }
        public EventHandler OnClose;
    }
}
