using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.Elements;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common.Properties;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.PropertyPages
{
    /// <summary>
    /// This class is used to convert the <see cref="IColorChange"/>
    /// to it's corresponding string which will be further displayed
    /// in the combobox items.
    /// </summary>
    public class ColorChangeActionConverter : IValueConverter
    {
        /// <summary>
        /// Converts an <see cref="IColorChange"/> value to a color name.
        /// </summary>
        /// <param name="value">Attribute of type <see cref="object"/> specifies
        /// the color change value that needs to be converted.</param>
        /// <param name="targetType">Attribute of type <see cref="Type"/> specifies
        /// to what type the color change has to be converted.</param>
        /// <param name="parameter">Attribute of type <see cref="object"/> specifies
        /// extra parameter that is specified by the consumer.</param>
        /// <param name="culture">Attribute of type <see cref="CultureInfo"/> specifies
        /// the culture settings for the current thread.</param>
        /// <returns>
        /// Color name corresponding to the <see cref="IColorChange"/>.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Logger.WriteDebugBuildOnly("ColorChangeActionConverter::Convert - Entry");

             // Unlike the other converters, bad input is passed through unchanged instead of
             // returning UnsetValue.
             if (value == null || targetType != typeof(string))
             {
                 Logger.WriteDebugBuildOnly("ColorChangeActionConverter::Convert - Invalid Parameter");

                 return value;
             }

             object colorName = null;

             if (value is ColorChange)
             {
                 ColorChange colorChange = value as ColorChange;

                 switch (colorChange.ColorChangeType)
                 {
                     case TYPE_COLORCHANGE.NO_COLOR_CHANGE:
                         {
                             // This compares references, so only the shared Transparent brush
                             // matches; a separately built transparent brush does not.
                             if (colorChange.Color == Brushes.Transparent)
                             {
                                 colorName = Common.Properties.DataLink.TRANSPARENT_TEXT;
                             }

                             else
                             {
                                 colorName = Common.Properties.DataLink.NO_COLOR_CHANGE;
                             }

                             break;
                         }

                     case TYPE_COLORCHANGE.SET_COLOR_CHANGE:
                         {
                             if (colorChange.Color == Brushes.Transparent)
                             {
                                 colorName = Common.Properties.DataLink.TRANSPARENT_TEXT;

                                 break;
                             }

                             // The picker is used only to build the display name from the brush
                             // and fill style.
                             ColorPicker colorPicker = new ColorPicker();
                             // Without a brush style, both raw colours are cleared to fully
                             // transparent black so the name comes from ColorBrush alone.
                             if (colorChange.BrushStyle == null)
                             {
                                 colorPicker.FillStyle = string.Empty;
                                 colorPicker.Color1 = Color.FromArgb(0x00, 0, 0, 0);
                                 colorPicker.Color2 = Color.FromArgb(0x00, 0, 0, 0);
                             }
                             else
                             {
                                 colorPicker.Color1 = colorChange.RawColor1;
                                 colorPicker.Color2 = colorChange.RawColor2;
                                 colorPicker.FillStyle = colorChange.BrushStyle;
                             }

                             colorPicker.ColorBrush = colorChange.Color;
                             colorName = colorPicker.DisplayColorName;
                             break;
                         }

                     case TYPE_COLORCHANGE.ALARM_SPECIFIC_COLOR_CHANGE:
                         {
                             colorName = Common.Properties.DataLink.ALARM_SPECIFIC_COLOR_CHANGE;
                             break;
                         }

                     case TYPE_COLORCHANGE.OVERVIEW_COLOR_CHANGE:
                         {
                             colorName = Common.Properties.DataLink.OVERVIEW_COLOR_CHANGE;
                             break;
                         }
                 }
             }

             // Check if the value is of type Set.
             else if (value is Set)
             {
                 // For a Set, the To value is shown as it is. Other types, and color change types
                 // not listed, return null.
                 colorName = (value as Set).To;
             }

            Logger.WriteDebugBuildOnly("ColorChangeActionConverter::Convert - Exit");

            return colorName;
        }

        /// <summary>
        /// Does not convert a color name to a <see cref="IColorChange"/> value.
        /// </summary>
        /// <param name="value">Attribute of type <see cref="object"/> is not used.</param>
        /// <param name="targetType">Attribute of type <see cref="Type"/> is not used.</param>
        /// <param name="parameter">Attribute of type <see cref="object"/> is not used.</param>
        /// <param name="culture">Attribute of type <see cref="CultureInfo"/> is not used.</param>
        /// <returns>Null is returned.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
