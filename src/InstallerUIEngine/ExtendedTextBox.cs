/*
 * A read-only, wrapping text box that scrolls from the keyboard: its preview key handler maps Page
 * Up, Page Down, Home, End and the Up and Down arrows onto the box's own scroll calls.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace InstallerUIEngine
{
    public class ExtendedTextBox : TextBox
    {
        public ExtendedTextBox() : base()
        {
            IsReadOnly = true;
            TextWrapping = TextWrapping.Wrap;
            // The preview stage runs before the TextBox's own key handling, and the handler never
            // sets Handled, so each key still reaches the box after it has scrolled.
            PreviewKeyDown += new KeyEventHandler(textBox_PreviewKeyDown);
            VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            SnapsToDevicePixels = true;
        }
        private void textBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            switch (e.Key)
            {
                case Key.PageUp:
                    tb.PageUp();
                    break;
                case Key.PageDown:
                    tb.PageDown();
                    break;
                case Key.Home:
                    tb.ScrollToHome();
                    break;
                case Key.End:
                    tb.ScrollToEnd();
                    break;
                case Key.Down:
                    tb.LineDown();
                    break;
                case Key.Up:
                    tb.LineUp();
                    break;
                default:
                    break;
            }
        }
    }
}
