/*
 * The controller parses the raw message into text and link parts through
 * TextWithLinksViewModelController. It wraps the result in a PageMessageViewModel with an optional
 * action button, a close-button mode and an image flag. The view model exposes its Action and
 * Close commands as OnAction and OnClose events, each raised only when a handler is attached.
 */
using System;

namespace InstallerWPFUI {
    public class PageMessageViewModelController {
        public PageMessageViewModelController(string message, string url, string actionName, CloseButtonType closeButtonType, bool imageVisible) {
            var messageViewModel = CreateMessage(message, url);
            ViewModel = new PageMessageViewModel(messageViewModel, actionName, closeButtonType, imageVisible);
        }
        /// <summary>
        /// The angle-bracketed part of the message becomes a link only when a url is given. Without
        /// one, the whole message stays plain text.
        /// </summary>
        static TextWithLinksViewModel CreateMessage(string message, string url) {
            TextWithLinksViewModelController controller = new TextWithLinksViewModelController();
            return controller.CreateViewModel(message, url);
        }
        public PageMessageViewModel ViewModel { get; private set; }
    }
    public class PageMessageViewModel : ObservableObject {
        public PageMessageViewModel(TextWithLinksViewModel message, string actionName, CloseButtonType closeButtonType, bool imageVisible) {
            Message = message;
            ActionName = actionName;
            CloseButtonType = closeButtonType;
            ImageVisible = imageVisible;
        }
        public event EventHandler OnAction;
        public event EventHandler OnClose;

        void ActionExecute(object obj) {
            if(OnAction != null)
                OnAction(this, new EventArgs());
        }
        void CloseExecute(object obj) {
            if(OnClose != null)
                OnClose(this, new EventArgs());
        }

        public RelayCommand ActionCommand {
            get { return new RelayCommand(ActionExecute); }
        }
        /// <summary>
        /// The action button shows only when a non-empty action name was supplied.
        /// </summary>
        public bool ActionVisible { get { return !string.IsNullOrEmpty(ActionName); } }
        public string ActionName { get; private set; }
        public CloseButtonType CloseButtonType { get; private set; }
        /// <summary>
        /// Exit mode shows the literal "Exit"; any other mode uses the localized Next caption.
        /// </summary>
        public string CloseActionName {
            get { return CloseButtonType == CloseButtonType.Exit ? "Exit" : InstallerUIEngine.Properties.Resources.nextButtonContent; }
        }

        /// <summary>
        /// Any link text makes the message large. Otherwise the plain text lengths decide: 30 + 5 =
        /// 35 characters exceeds 33 and counts as large, while 30 alone does not. A null LastPart
        /// counts as 0.
        /// </summary>
        public bool IsLargeMessage {
            get { return !string.IsNullOrEmpty(Message.LinkText) ? true : Message.FirstPart.Length + (string.IsNullOrEmpty(Message.LastPart) ? 0 : Message.LastPart.Length) > 33; }
        }

        public RelayCommand CloseCommand {
            get { return new RelayCommand(CloseExecute); }
        }
        public bool ImageVisible { get; private set; }
        public TextWithLinksViewModel Message { get; private set; }
    }
}
