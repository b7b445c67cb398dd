/*
 * Yes/no overlay page that serves as the installer's question box. SetMessage stores the text and
 * a numeric id, and the Yes and No buttons raise onYesClick or onNoClick with null arguments, so
 * the listener reads QuestionID itself. Its close button style is Disabled, which keeps the
 * window's close button hidden for this page.
 */
using System.Windows;
using System.Windows.Controls;

namespace InstallerUIEngine
{
    /// <summary>
    /// Interaction logic for PageQuestion.xaml
    /// </summary>
    public partial class PageQuestion : UserControl, IPageWithCustomCloseButton
    {
        public event RoutedEventHandler onYesClick;
        public event RoutedEventHandler onNoClick;

        int questionID;
        public int QuestionID
        {
            get { return questionID; }
        }
        
        public PageQuestion()
        {
            InitializeComponent();
            btnYes.Click += btnYes_Click;
            btnNo.Click += btnNo_Click;            
        }

        /// <summary>
        /// Sets the button captions; SetMessage changes only the message and id, so captions set
        /// here carry over to later questions.
        /// </summary>
        public void Init(string message, string buttonOKText, string buttonCancelText)
        {
            tbMessage.Text = message;
            btnYes.Content = buttonOKText;
            btnNo.Content = buttonCancelText;
        }

        public void SetMessage(string message, int questionID)
        {
            tbMessage.Text = message;
            this.questionID = questionID;
        }

        private void btnNo_Click(object sender, RoutedEventArgs e) {
            if (onNoClick != null)
            {                
                this.onNoClick(this, null);
            }
        }

        private void btnYes_Click(object sender, RoutedEventArgs e) {            
            if (onYesClick != null)
            {
                this.onYesClick(this, null);
            }
        }        

        public CloseButtonStyle GetCloseButtonStyle()
        {
            return CloseButtonStyle.Disabled;
        }
    }
}
