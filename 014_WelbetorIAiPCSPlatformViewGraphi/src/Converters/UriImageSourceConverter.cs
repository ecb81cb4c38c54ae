/*
 * Turns a Uri into an ImageSource through the TypeConverter registered for ImageSource. A null
 * value or a value that is not a Uri yields null, and converting back throws
 * NotSupportedException.
 */
using System;
using System.Windows.Media;
using System.ComponentModel;
using System.Windows.Data;
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters
{
    [ValueConversion(typeof(Uri), typeof(ImageSource))]
    public class UriImageSourceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Uri uri = value as Uri;
            ImageSource imageSource = null;
            if (uri != null)
            {
                TypeConverter converter = TypeDescriptor.GetConverter(typeof(ImageSource));
                // The culture is passed through, and a result that is not an ImageSource becomes
                // null through the as cast.
                imageSource = converter.ConvertFrom(null, culture, uri) as ImageSource;
            }
            return imageSource;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
