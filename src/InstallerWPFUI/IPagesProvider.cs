/*
 * Maps a view model to its page control; the delegate type creates a control.
 */
using System.Windows.Controls;

namespace InstallerWPFUI
{
    public delegate Control CreatePageControl();
    public interface IPagesProvider
    {
        Control GetPage(object viewModel);
    }
}
