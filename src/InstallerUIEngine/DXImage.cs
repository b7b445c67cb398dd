using System.Windows.Controls;
using System.Windows.Media;

namespace InstallerUIEngine
{
    /// <summary>
    /// An image scaled with high quality and snapped to device pixels, so logos stay sharp.
    /// </summary>
    public class DXImage : Image
    {
        public DXImage()
        {
            SnapsToDevicePixels = true;
            RenderOptions.SetBitmapScalingMode(this, BitmapScalingMode.HighQuality);
        }
    }
}
