/*
 * A WPF value converter that looks a string key up in a resource dictionary loaded from a pack
 * URI. The shared Instance serves all bindings that use it, and converting back throws.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace InstallerWPFUI {
    /// <summary>
    /// Converts a product image name to its image in ProductImages.xaml; an unknown name gives no
    /// image.
    /// </summary>
    public class ImagePathConverter : IValueConverter {
        public static readonly ImagePathConverter Instance = new ImagePathConverter();
        /// <summary>
        /// Loaded on the first conversion of a non-null string and then reused for every later call
        /// on this instance.
        /// </summary>
        ResourceDictionary images;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            string imageName = value as string;
            if(imageName == null)
                return null;
            if(images == null)
                images = new ResourceDictionary() { Source = new Uri("/InstallerWPFUI;component/InstallerWPFUI/ProductImages.xaml", UriKind.Relative) };
            // Checking Contains first makes a missing key give null. An entry that is not an
            // ImageSource also gives null through the as cast.
            return images.Contains(imageName) ? images[imageName] as ImageSource : null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            throw new NotSupportedException();
        }
    }
}
