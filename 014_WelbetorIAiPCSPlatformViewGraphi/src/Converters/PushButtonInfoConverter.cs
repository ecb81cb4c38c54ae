/*
 * Computes the inner size of a push button from its bound width and height. Buttons at least 20 in
 * both dimensions shrink by the fixed Constants.PushButtonSizeDifference. Smaller ones shrink by a
 * deviation that depends on their size.
 */
using System;
using System.Windows;
using System.Windows.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters
{
    public class PushButtonInfoConverter : IMultiValueConverter
    {
        #region private field

        private const int IndexWidth = 0;
        private const int IndexHeight = 1;
        private const double sizeBoundaryValue = 20;

        #endregion
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            double width = (double)values[IndexWidth];
            double height = (double)values[IndexHeight];
            double borderSizeDifference = Constants.PushButtonSizeDifference;
            // One third of width*height/(width+height). For a 12x12 button, 144/72 = 2, so it
            // becomes 10x10.
            double deviationSize = (width * height) / (3 * (width + height));
            PushButtonInfo pushButtonInfo = new PushButtonInfo();
            // Either dimension under 20 selects the proportional path, even if the other dimension
            // is large.
            if (width < sizeBoundaryValue || height < sizeBoundaryValue)
            {
                pushButtonInfo.Width = width - deviationSize;
                pushButtonInfo.Height = height - deviationSize;
            }
            else
            {
                pushButtonInfo.Width = width - borderSizeDifference;
                pushButtonInfo.Height = height - borderSizeDifference;
            }
            return pushButtonInfo;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
