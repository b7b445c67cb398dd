using System.Runtime.InteropServices;

namespace InstallerWPFUI
{
    /// <summary>
    /// Win32 POINT struct.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct Win32Point
    {
        /// <summary>
        /// Field order and int width must match the native POINT layout.
        /// </summary>
        public int X;
        public int Y;
    }
}
