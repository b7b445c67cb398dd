/*
 * Clips a Border's content to a rounded rectangle that matches its arranged size, so children
 * drawn inside cannot spill past the rounded corners.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace InstallerUIEngine
{
    public class RoundBorder : Border
    {
        private RectangleGeometry clipRect = new RectangleGeometry();

        public RoundBorder()
        {
            this.clipRect = new RectangleGeometry();
            this.Clip = this.clipRect;
        }
  
        protected override Size ArrangeOverride(Size finalSize)
        {
            // The clip is recomputed on every arrange pass so it follows resizes; RadiusX comes
            // from the top-left corner and RadiusY from the top-right.
            this.clipRect.Rect = new Rect(0, 0, finalSize.Width, finalSize.Height);
            this.clipRect.RadiusX = base.CornerRadius.TopLeft;
            this.clipRect.RadiusY = base.CornerRadius.TopRight;
            return base.ArrangeOverride(finalSize);
        }
    }
}
