/*
 * A hyperlink that opens its NavigateUri through Process.Start on a click or on Space. Any
 * exception that arises while opening is ignored.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;

namespace InstallerWPFUI
{
    public partial class WorkingHyperlink : Hyperlink
    {
        /// <summary>
        /// Set on Space key down over the link, so a Space released here after being pressed
        /// elsewhere opens nothing.
        /// </summary>
        private bool spaseInDown;

        public WorkingHyperlink()
        {
            InitializeComponent();
        }

        private void hyperlink_Click(object sender, RoutedEventArgs e)
        {
            OpenUrl((Hyperlink)sender);
        }

        private static void OpenUrl(Hyperlink hyperlink)
        {
            try
            {
                var absolutePath = hyperlink.NavigateUri.AbsoluteUri;
                if (!string.IsNullOrEmpty(absolutePath))
                    Process.Start(absolutePath);
            }
            catch
            {
            }
        }

        private void Hyperlink_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
                spaseInDown = true;
        }

        private void Hyperlink_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space && spaseInDown)
                OpenUrl((Hyperlink)sender);
            // Cleared on every key up, so each opening needs a fresh Space press.
            spaseInDown = false;
        }
    }
}
