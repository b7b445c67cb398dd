/*
 * Immutable parts of a message with at most one link: the text before the link, the link text, the
 * text after it, the target address and a tooltip. The three Design subclasses fix sample values
 * through parameterless constructors. One has a link in the middle, one has plain text with null
 * parts, and one has a link followed only by a period.
 */
namespace InstallerWPFUI {
    public class TextWithLinksViewModel {
        public TextWithLinksViewModel(string firstPart, string lastPart, string linkText, string linkUrl, string linkToolTip) {
            FirstPart = firstPart;
            LastPart = lastPart;
            LinkText = linkText;
            LinkUrl = linkUrl;
            LinkToolTip = linkToolTip;
        }
        public string FirstPart { get; private set; }
        public string LastPart { get; private set; }
        public string LinkText { get; private set; }
        /// <summary>
        /// TextWithLinksViewModelController sets this to a mailto address when the link target
        /// contains @. LinkToolTip keeps the raw target.
        /// </summary>
        public string LinkUrl { get; private set; }
        public string LinkToolTip { get; private set; }
    }
    public class TextWithLinksViewModelDesign : TextWithLinksViewModel {
        public TextWithLinksViewModelDesign()
            : base("The Vendor registration server is currently offline. We are working to address the issue. Please contact a member of the ", 
            " and provide your login information so that we can contact you once our server is online.", "Vendor Support Team", "https://www.vendor.example/", "www.vendor.example") {
        }
    }
    public class TextWithLinksViewModelDesign1 : TextWithLinksViewModel {
        public TextWithLinksViewModelDesign1()
            : base("The Vendor registration server is currently offline. We are working to address the issue. Please contact a member of the and provide your login information so that we can contact you once our server is online.", null, null, null, null) {
        }
    }
    public class TextWithLinksViewModelDesign2 : TextWithLinksViewModel {
        public TextWithLinksViewModelDesign2()
            : base("The Vendor registration server is currently offline. We are working to address the issue. Please contact a member of the and provide your login information so that we can contact you once our server is online ", 
            ".", "Vendor Support Team", "https://www.vendor.example/", "www.vendor.example") {
        }
    }
}
