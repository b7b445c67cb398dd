using System.Windows;

namespace InstallerWPFUI
{
    public partial class App : Application
    {
    }
}
