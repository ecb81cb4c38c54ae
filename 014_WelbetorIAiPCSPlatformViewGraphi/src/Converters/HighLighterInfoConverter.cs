/*
 * Sizes a highlight frame around an element from its bound width and height. The frame grows by a
 * fixed 10 in each dimension and gets a matching negative margin, so it reaches outward past the
 * element. ConvertBack returns null.
 */
using System;
using System.Windows;
using System.Windows.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;


namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters
{
    public class HighLighterInfoConverter : IMultiValueConverter
    {
        #region private field

        private const int IndexWidth = 0;
        private const int IndexHeight = 1;
        private const double borderSizeDifference = 10;

        #endregion


        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Values must arrive in the order width, then height, both as boxed doubles. Any other
            // type throws on the unboxing cast.
            double width = (double)values[IndexWidth];
            double height = (double)values[IndexHeight];
            HighLighterInfo highLighterInfo = new HighLighterInfo();
            highLighterInfo.Width = width + borderSizeDifference;
            highLighterInfo.Height = height + borderSizeDifference;
            // Example: a 100x40 element gets a 110x50 frame with a margin of -10 on all four
            // sides.
            highLighterInfo.HighLighterMargin = new Thickness(-borderSizeDifference);
            return highLighterInfo;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
