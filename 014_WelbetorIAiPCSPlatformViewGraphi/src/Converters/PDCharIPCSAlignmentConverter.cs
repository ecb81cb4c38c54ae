/*
 * Maps an alignment keyword to a PDCharAlignmentInfo, which sets how a value text and its unit
 * text align, both inside their text and within their container. The binding entry point hands the
 * value, as a string, to the public Convert(string) overload, which other code can also call
 * directly. Matching ignores case because the keyword is upper-cased before it is compared.
 */
using System;
using System.Windows;
using System.Windows.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters
{
    public class PDCharIPCSAlignmentConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A value that is not a string becomes null through the as cast, so it takes the
            // default alignment.
            return Convert(value as String);
        }

        public PDCharAlignmentInfo Convert(string alignment)
        {
            // Null or empty falls back to Constants.DefaultIPCSAlignment, so the matching below
            // always works on a keyword.
            if (string.IsNullOrEmpty(alignment))
            {
                alignment = Constants.DefaultIPCSAlignment;
            }
            // Both sides are upper-cased, so "left", "LEFT" and "Left" all match the same branch.
            alignment = alignment.ToUpper();
            PDCharAlignmentInfo info = new PDCharAlignmentInfo();
            // The Tight variants get the same layout as plain Left and Right here.
            if (alignment == "Left".ToUpper() || alignment == "LeftTight".ToUpper())
            {
                info.ValueTextAlignment = System.Windows.TextAlignment.Left;
                info.ValueHorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                info.UnitTextAlignment = System.Windows.TextAlignment.Left;
                info.UnitHorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            }
            else if (alignment == "Center".ToUpper())
            {
                info.ValueTextAlignment = System.Windows.TextAlignment.Center;
                info.ValueHorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                info.UnitTextAlignment = System.Windows.TextAlignment.Center;
                info.UnitHorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            }
            else if (alignment == "Right".ToUpper() || alignment == "RightTight".ToUpper())
            {
                info.ValueTextAlignment = System.Windows.TextAlignment.Right;
                info.ValueHorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                info.UnitTextAlignment = System.Windows.TextAlignment.Right;
                info.UnitHorizontalAlignment = System.Windows.HorizontalAlignment.Right;
            }
            else if (alignment == "Distributed".ToUpper())
            {
                // Distributed pushes the value to the left edge and the unit to the right edge,
                // the reverse of the fallback below.
                info.ValueTextAlignment = System.Windows.TextAlignment.Left;
                info.ValueHorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                info.UnitTextAlignment = System.Windows.TextAlignment.Right;
                info.UnitHorizontalAlignment = System.Windows.HorizontalAlignment.Right;
            }
            else
            {
                // Any unrecognised keyword ends here: the value is right-aligned and the unit
                // left-aligned.
                info.ValueTextAlignment = System.Windows.TextAlignment.Right;
                info.ValueHorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                info.UnitTextAlignment = System.Windows.TextAlignment.Left;
                info.UnitHorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            }
            return info;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
