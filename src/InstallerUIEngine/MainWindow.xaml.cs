/*
 * Hosts the installer's page navigation in one window: a main presenter that shows one page at a
 * time, and a grid of overlay pages stacked above it. ViewNextPage pushes the current page onto
 * pagesStack before ViewPage swaps the content, and the back button or Alt+Left pops that page
 * again with the opposite animation. Overlays are tracked in frontPagesStack, and while any
 * overlay is shown the main presenter is disabled and the back button hidden. The question overlay
 * is one reused PageQuestion whose answer is reported through onQuestionYesClick or
 * onQuestionNoClick, carrying the id passed to ShowQuestionMessageBox. ViewPage, SetEnabled and
 * ShowQuestionMessageBox make their UI changes through Dispatcher.Invoke, while
 * SetFrontPageVisible edits gridQuestions directly.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using InstallerUIEngine;
using InstallerWPFUI;
using System.ComponentModel;
using System.Windows.Threading;
using System.Timers;
using Helpers;

namespace InstallerUIEngine
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Back history, with the most recently left page last; the back button is shown only while
        /// this list is non-empty.
        /// </summary>
        List<UserControl> pagesStack = new List<UserControl>();
        /// <summary>
        /// Overlays currently shown, latest last; a non-empty list disables the main presenter and
        /// blocks Alt+Left back navigation.
        /// </summary>
        List<UserControl> frontPagesStack = new List<UserControl>();        
        /// <summary>
        /// When set, ViewPage returns at once without changing the page, the close button or the
        /// back button.
        /// </summary>
        bool stopInstallation = false;
        /// <summary>
        /// A single instance is created in the constructor and reused for every question.
        /// </summary>
        PageQuestion pageQuestion;

        /// <summary>
        /// Last cursor position relative to the window with both coordinates positive, refreshed by
        /// the timer started in MainWindow_Loaded.
        /// </summary>
        public Point MousePosition { get; private set; }

        /// <summary>
        /// Both question events receive the id given to ShowQuestionMessageBox, so a handler can
        /// tell which question was answered.
        /// </summary>
        public event QuestionMessageEventHandler onQuestionYesClick;
        public event QuestionMessageEventHandler onQuestionNoClick;
        /// <summary>
        /// Forwarded from Closing; a handler can set Cancel on the arguments to keep the window
        /// open, including when Escape or the close button calls Close.
        /// </summary>
        public event CancelEventHandler onInstallClosing;
        public event EventHandler onInstallClosed;
        public event ShowPageEventHandler onShowPage;
        /// <summary>
        /// True from ShowPageQuestion until ClosePageQuestion; while it is true, Escape answers No
        /// instead of closing the window.
        /// </summary>
        bool isQuestionPageActive;

        Action<string> logError;

        public MainWindow(Action<string> logError)
        {
            InitializeComponent();
            // The history is empty at this point, so this hides the back button from the start.
            this.BtnPrevUpdateVisible();            

            this.logError = logError;

            this.KeyDown += new KeyEventHandler(WinInstall_KeyDown);
            this.MouseLeftButtonDown += new MouseButtonEventHandler(WinInstall_MouseLeftButtonDown);
            this.Closing += new System.ComponentModel.CancelEventHandler(WinInstall_Closing);
            this.Closed += (object sender, EventArgs e) => { if (onInstallClosed != null) onInstallClosed(sender, e); };
            InitPageQuestion();
            this.Loaded += MainWindow_Loaded;
        }

        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // System.Timers.Timer raises Elapsed on a thread-pool thread, so the position is read
            // through the dispatcher; a 20 ms interval samples about fifty times a second.
            var mouseTimer = new System.Timers.Timer(20);
            mouseTimer.Elapsed += (System.Object ts, System.Timers.ElapsedEventArgs te) => {
                Point newPos = new Point();
                this.Dispatcher.BeginInvoke(new Action(() => {
                    newPos = Mouse.GetPosition(this);
                    
                    // first values are zero, need to skip 
                    if (newPos.X <= 0 || newPos.Y <= 0)
                        return;
                    this.MousePosition = newPos;
                }));
                
            };
            mouseTimer.Start();
            // The timer is released with the window, so it stops polling once the window closes.
            this.Closed += (System.Object cs, EventArgs ce) => mouseTimer.Dispose();
        }

        void WinInstall_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (onInstallClosing != null)
                onInstallClosing(sender, e);
        }

        private void InitPageQuestion()
        {
            pageQuestion = new PageQuestion();
            // Created disabled and not yet placed in gridQuestions; SetFrontPageVisible adds and
            // enables it when a question is shown.
            pageQuestion.IsEnabled = false;
            pageQuestion.onYesClick += pageQuestion_Yes_Click;
            pageQuestion.onNoClick += pageQuestion_No_Click;                        
        }
        
        void WinInstall_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape while a question is shown counts as answering No, which raises
            // onQuestionNoClick and hides the overlay; otherwise the window closes, subject to
            // onInstallClosing.
            if (e.Key == Key.Escape)
            {
                if (isQuestionPageActive)
                {
                    pageQuestion_No_Click(pageQuestion, null);
                }
                else
                    this.Close();
            }

            // Alt+Left arrives as a system key and goes back one page, the same as the back
            // button, which is hidden while an overlay is shown.
            if (e.SystemKey == Key.Left && frontPagesStack.Count == 0)
            {
                btnMainPrev_Click(sender, null);
            }            
        }
        
        void ShowPageQuestion()
        {
            isQuestionPageActive = true;            
            SetFrontPageVisible(true, pageQuestion);
        }

        //ShowQuestionMessageBox
        public void ShowQuestionMessageBox(string message, int questionID) {
            // The message is set and the question shown on the page's dispatcher so the method can
            // be called from a worker thread.
            pageQuestion.Dispatcher.Invoke(new Action(() => {
                pageQuestion.SetMessage(message, questionID);
                ShowPageQuestion();
            }));
        }
        

        /// <summary>
        /// Disabled collapses the button and returns, Enabled only makes it visible and keeps its
        /// current style, and Silver or White also load a style from the first merged dictionary by
        /// key. For example, White loads "WhiteCloseButtonStyle", and any other value builds the
        /// key "CloseButtonStyle".
        /// </summary>
        private void ChangeCloseButtonStyle(CloseButtonStyle style)
        {
            {
                if (style != CloseButtonStyle.Disabled)
                {
                    this.Dispatcher.Invoke(new Action(() => {
                        btnClose.IsEnabled = true;
                        btnClose.Visibility = Visibility.Visible;
                    }));
                }

                string styleNamePrefix = "";
                switch (style) {
                    case CloseButtonStyle.Silver: styleNamePrefix = "Silver"; break;
                    case CloseButtonStyle.White: styleNamePrefix = "White"; break;
                    case CloseButtonStyle.Disabled:
                        this.Dispatcher.Invoke(new Action(() => {
                            btnClose.IsEnabled = false;
                            btnClose.Visibility = Visibility.Collapsed;
                        }));
                        return;
                    case CloseButtonStyle.Enabled:
                        return;
                    default: break;
                }

                this.Dispatcher.Invoke(new Action(() =>
                    {
                        btnClose.Style = (Style)this.Resources.MergedDictionaries[0][String.Format("{0}CloseButtonStyle", styleNamePrefix)];
                    }));
            }
        }

        /// <summary>
        /// The back history is cleared first, so once the overlay is hidden the back button stays
        /// hidden and earlier pages cannot be reached again.
        /// </summary>
        public void ViewFrontPage(UserControl page, bool isCanClose)
        {            
            StopBackNavigation();
            SetFrontPageVisible(true, page, isCanClose);
        }
                
        public void ViewPage(UserControl page)
        {
            ViewPage(page, false);            
        }

        /// <summary>
        /// isMoveRight picks the PresenterMoveRight storyboard, which back navigation uses; forward
        /// navigation passes false and gets PresenterMoveLeft.
        /// </summary>
        public void ViewPage(UserControl page, bool isMoveRight)
        {
            if (stopInstallation)
                return;

            this.mainPresenter.Dispatcher.Invoke(new Action(() =>
                {                   
                    if (isMoveRight)
                    {
                        this.mainPresenter.Storyboard = "PresenterMoveRight";
                    }
                    else
                    {
                        this.mainPresenter.Storyboard = "PresenterMoveLeft";
                    }

                    // The outgoing page is disabled so it takes no input while it is being
                    // replaced.
                    if (mainPresenter.Content != null)
                    {
                        ((UserControl)mainPresenter.Content).IsEnabled = false;
                    }

                    // For pages that need setup after layout, mainPresenter_LayoutUpdated is
                    // attached before the content is set, so InitBeforeShow runs after the next
                    // layout pass.
                    if (page as IPageWithInitBeforeShow != null)
                    {
                        mainPresenter.LayoutUpdated += mainPresenter_LayoutUpdated;                                                
                    }

                    page.IsEnabled = true;
                    mainPresenter.Content = page;
                    if (onShowPage != null)
                        onShowPage(this, page);
                }));

            // These two calls do their own dispatcher work, so they run outside the invoke above;
            // the close button follows the new page and the back button follows the history.
            ChangeCloseButtonStyle(page);

            BtnPrevUpdateVisible();
        }

        /// <summary>
        /// Casts the current content to UserControl, so a page must already be shown before this is
        /// called.
        /// </summary>
        public void SetEnabled(bool isEnabled)
        {
            mainPresenter.Dispatcher.Invoke(new Action(() =>
            {
                ((UserControl)mainPresenter.Content).IsEnabled = isEnabled;
            }));
        }

        void mainPresenter_LayoutUpdated(object sender, EventArgs e)
        {
            // The handler detaches itself first, so InitBeforeShow runs once per subscription
            // rather than on every later layout pass.
            mainPresenter.LayoutUpdated -= mainPresenter_LayoutUpdated;
            var page = mainPresenter.Content as IPageWithInitBeforeShow;
            if (page != null)
                page.InitBeforeShow();
        }

        /// <summary>
        /// Pages that implement IPageWithCustomCloseButton choose the style and all others get
        /// Silver; for example, PageQuestion yields Disabled and PageUpdate yields Silver.
        /// </summary>
        public void ChangeCloseButtonStyle(UserControl page)
        {
            var pageWithCustomCloseStyle = page as IPageWithCustomCloseButton;
            if (pageWithCustomCloseStyle != null)
            {
                ChangeCloseButtonStyle(pageWithCustomCloseStyle.GetCloseButtonStyle());
            }
            else
            {
                ChangeCloseButtonStyle(CloseButtonStyle.Silver);
            }
        }

        public void ViewNextPage(UserControl nextPage)
        {            
            // The current content is pushed before the switch; if no page was shown yet, nothing
            // goes onto the history.
            mainPresenter.Dispatcher.Invoke(new Action(() =>
            {
                if (mainPresenter.Content != null)
                    pagesStack.Add((UserControl)mainPresenter.Content);            
            }));
            ViewPage(nextPage);                        
        }

        private void BtnPrevSetVisible(bool isVisible)
        {
            btnMainPrev.Dispatcher.Invoke(new Action(() =>
                {
                    btnMainPrev.SetIsVisible(isVisible);
                    btnMainPrev.Focusable = isVisible;
                }));
        }

        private void BtnPrevUpdateVisible()
        {
            this.BtnPrevSetVisible((this.pagesStack.Count == 0)? false : true);
        }

        private void btnMainPrev_Click(object sender, RoutedEventArgs e)
        {                        
            ViewPrevPage();
        }

        /// <summary>
        /// ViewPage is called before the entry is removed, so its own BtnPrevUpdateVisible still
        /// sees the old count, and the call at the end corrects the button for the shortened
        /// history. With two pages in history, the last one is shown and one remains, so the button
        /// stays visible.
        /// </summary>
        private void ViewPrevPage()
        {
            if (pagesStack.Count > 0)
            {
                this.ViewPage(pagesStack[pagesStack.Count - 1], true);
                pagesStack.RemoveAt(pagesStack.Count - 1);                
            }
            BtnPrevUpdateVisible();
        }

        private void WinInstall_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove throws unless the left button is down, so the state is checked first
                // and any exception is logged through logError instead of reaching the caller.
                if (Mouse.LeftButton == MouseButtonState.Pressed)
                {
                    this.DragMove();
                }
            }
            catch (Exception ex)
            {
                logError(ex.ToString());
            }
        }

        private void ClosePageQuestion()
        {
            SetFrontPageVisible(false, pageQuestion);
            isQuestionPageActive = false;
        }

        /// <summary>
        /// Handlers run while the question is still displayed, and the overlay is hidden only after
        /// they return.
        /// </summary>
        private void pageQuestion_No_Click(object sender, RoutedEventArgs e)
        {
            if (onQuestionNoClick != null)
                onQuestionNoClick(this, pageQuestion.QuestionID);
            ClosePageQuestion();
        }

        private void pageQuestion_Yes_Click(object sender, RoutedEventArgs e)
        {
            if (this.onQuestionYesClick != null)
                this.onQuestionYesClick(this, pageQuestion.QuestionID);
            ClosePageQuestion();
        }

        /// <summary>
        /// Showing passes isCanClose false and hiding passes true, so the close button is hidden
        /// while the overlay is up and is made visible again, keeping its last style, when the
        /// overlay is hidden.
        /// </summary>
        public void SetFrontPageVisible(bool isVisible, UserControl page)
        {
            SetFrontPageVisible(isVisible, page, !isVisible);            
        }

        public void SetFrontPageVisible(bool isVisible, UserControl page, bool isCanClose)
        {
            if (isVisible)
            {
                // Adding the same page again moves it to the top of gridQuestions and of the list,
                // which keeps one entry, so one hide call removes it.
                frontPagesStack.Remove(page);
                frontPagesStack.Add(page);
                if (gridQuestions.Children.Contains(page))                
                {
                    gridQuestions.Children.Remove(page);
                }

                // The child currently on top is disabled so that only the new overlay takes input.
                if (this.gridQuestions.Children.Count > 0)
                {                    
                    gridQuestions.Children[gridQuestions.Children.Count - 1].IsEnabled = false;
                }
                gridQuestions.Children.Add(page);
                // The page is set hidden here and made visible at the end, so each show goes from
                // hidden to visible.
                page.SetIsVisible(false);
                BtnPrevSetVisible(false);
            }
            else
            {                
                // The page stays in gridQuestions, hidden and disabled, and only its list entry is
                // removed. With children [A, Q], hiding Q enables A again.
                frontPagesStack.Remove(page);
                if (this.gridQuestions.Children.Count > 1)
                {                    
                    gridQuestions.Children[gridQuestions.Children.Count -2].IsEnabled = true;
                }
                // Restores the back button if any history remains.
                BtnPrevUpdateVisible();
            }                        

            ChangeCloseButtonStyle((isCanClose) ? CloseButtonStyle.Enabled : CloseButtonStyle.Disabled);            
            mainPresenter.Dispatcher.Invoke(new Action(() =>
                {
                    // The main page is usable only when no overlay remains.
                    mainPresenter.IsEnabled = (frontPagesStack.Count == 0);
                }));            

            page.Dispatcher.Invoke(new Action(() =>
                {
                    page.IsEnabled = isVisible;
                    page.SetIsVisible(isVisible);
                }));
        }

        /// <summary>
        /// Empties the back history and hides the back button; ViewFrontPage calls it before each
        /// overlay it shows.
        /// </summary>
        public void StopBackNavigation()
        {
            pagesStack.Clear();
            BtnPrevUpdateVisible();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }        
    }
}
