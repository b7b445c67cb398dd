/*
 * Splits a message at its first < and first > into the text before, the link text and the text
 * after, and turns the given address into the link target.
 */
using System;
using System.Linq;

namespace InstallerWPFUI {
    public class TextWithLinksViewModelController {
        public TextWithLinksViewModel CreateViewModel(string message, string navigateUri = null) {
            int start = message.IndexOf('<');
            if(navigateUri!=null && start > -1) {
                string firstPart = message.Substring(0, start);
                int end = message.IndexOf('>');
                string lastPart = string.Empty;

                string linkText = string.Empty;
                // For example, "Contact <support> now" (21 chars) has start 8 and end 16. That
                // gives first part "Contact ", last part " now" and a link text of 21 - 8 - 4 - 2
                // = 7 characters, "support".
                if(end < message.Length - 1) {
                    lastPart = message.Substring(end + 1, message.Length - end-1);
                    linkText = message.Substring(start + 1, message.Length - firstPart.Length- lastPart.Length - 2);
                }
                else {
                    linkText = message.Substring(start + 1, message.Length - firstPart.Length - 2);
                }
                bool isСontact = navigateUri.Contains("@");
                string linkUri = isСontact ? string.Format("mailto:{0}", navigateUri) : navigateUri;
                return new TextWithLinksViewModel(firstPart, lastPart, linkText, linkUri, navigateUri);
            }
            else {
                // Without an address or a <, the whole message becomes the first part and every
                // other field is empty.
                return new TextWithLinksViewModel(message, string.Empty, string.Empty, string.Empty, string.Empty);
            }
        }
    }
}
