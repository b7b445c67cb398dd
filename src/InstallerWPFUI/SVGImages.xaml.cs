/*
 * Code-behind for a XAML resource dictionary; it adds no behaviour of its own.
 */
using System.Windows;

namespace InstallerWPFUI
{
    public partial class SVGImages : ResourceDictionary
    {
        public SVGImages()
        {
        }
    }
}
