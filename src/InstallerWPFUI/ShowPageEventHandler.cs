/*
 * Delegate signature that carries the sender and a WPF UserControl page.
 */
using System.Windows.Controls;

namespace InstallerWPFUI
{
    public delegate void ShowPageEventHandler(object sender, UserControl page);
}
