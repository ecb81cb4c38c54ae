using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters
{
    /// <summary>
    ///     Converter class for the Cylinder Bar. This will handle the cylinder shape calculations
    /// </summary>
    public class CylinderConverter : IMultiValueConverter
    {
        /// <summary>
        /// Index of Bar Width
        /// </summary>
        private const int IndexBarWidth = 0;

        /// <summary>
        /// Index of Bar Height
        /// </summary>
        private const int IndexBarHeight = 1;

        /// <summary>
        /// Index of Growth Direction of Bar
        /// </summary>
        private const int IndexGrowthDirection = 2;

        /// <summary>
        /// Index of Thickness
        /// </summary>
        private const int IndexThickness = 3;

        /// <summary>
        /// Takes multiple input values from the Control Parts like Height, Width,
        ///     Growth Direction and Thickness and internally builds another object of data structure
        ///     CylinderInfo just by performing mathematical calculations .
        /// </summary>
        public object Convert(
            object[] values,
            Type targetType,
            object parameter,
            CultureInfo culture)
        {
            // The MultiBinding order must be width, height, direction, thickness. The thickness
            // entry is a Thickness, and only its Top value is used below.
            double width = (double)values[IndexBarWidth];
            double height = (double)values[IndexBarHeight];
            var growthDirection = (Direction)values[IndexGrowthDirection];
            var thickness = (Thickness)values[IndexThickness];

            return Convert(
                width,
                height,
                growthDirection,
                thickness);
        }

        /// <summary>
        ///     Takes multiple input values from the Control Parts like Height, Width,
        ///     Growth Direction and Thickness and internally builds another object of data structure
        ///     CylinderInfo just by performing mathematical calculations .
        /// </summary>
        /// <returns>Returns CylinderInfo</returns>
        /// <param name="width">Width of the Control</param>
        /// <param name="height">Height of the Control</param>
        /// <param name="growthDirection">Growth Direction of Bar</param>
        /// <param name="thickness">Thickness of the Control</param>
        public CylinderInfo Convert(
            double width,
            double height,
            Direction growthDirection,
            Thickness thickness)
            {
                // Constants.PercentageWidthHeight scales both axes, but only the one along the
                // growth direction is used as the ellipse size.
                double backgroundEllipseWidth = width * Constants.PercentageWidthHeight;

                double backgroundEllipseHeight = height * Constants.PercentageWidthHeight;

                CylinderInfo barData = new CylinderInfo();

                SetCylinderInfo(width, height, growthDirection, backgroundEllipseWidth, backgroundEllipseHeight, barData, thickness);

                return barData;
            }

        private void SetCylinderInfo(double width, double height, Direction growthDirection, double backgroundEllipseWidth, double backgroundEllipseHeight, CylinderInfo barData, Thickness thickness)
        {
            // These sizes are inset by the border on both sides. They use Thickness.Top for every
            // side, so a uniform border is assumed.
            double netControlHeight = height - (thickness.Top * 2);

            double netBackgroundElipseWidth = width - (thickness.Top * 2);

            switch (growthDirection)
            {
                case Direction.Up:
                case Direction.Down:
                    // For vertical bars the top ellipse is pushed up by the remaining height and
                    // the bottom ellipse down by it, so each sits flush at its end.
                    barData.UpperEllipseMargin = new Thickness(0, 0, 0, height - backgroundEllipseHeight);
                    barData.LowerEllipseMargin = new Thickness(0, height - backgroundEllipseHeight, 0, 0);
                    barData.BackgroundEllipseHeight = backgroundEllipseHeight;
                    barData.MiddleRectangleHeight = height;
                    barData.BackgroundEllipseWidth = width;
                    barData.MiddleRectangleWidth = width;

                    double eHeight = backgroundEllipseHeight - (thickness.Top * 2);
                    // When the border is too thick for a value ellipse, 1 is stored.
                    // BarElementConverter reads 1 or less as "no value ellipse", and the radii
                    // below become 0.
                    barData.ValueEllipseHeight = eHeight > 0 ? eHeight : 1;
                    barData.ValueEllipseWidth = netBackgroundElipseWidth;

                    // This radius uses half the control height, not the width.
                    barData.BackgroundRadiusX = height / 2;
                    barData.BackgroundRadiusY = backgroundEllipseHeight / 2;

                    barData.ValueShapeRadiusX = eHeight > 0 ? height / 2 : 0;
                    barData.ValueShapeRadiusY = eHeight > 0 ? eHeight / 2 : 0;

                    // The body outlines run half a border in from each side, between the centres
                    // of the two end ellipses.
                    barData.Line1X1 = thickness.Top / 2;
                    barData.Line1X2 = barData.Line1X1;
                    barData.Line1Y1 = backgroundEllipseHeight / 2;
                    barData.Line2Y1 = barData.Line1Y1;
                    barData.Line1Y2 = height - (backgroundEllipseHeight / 2);
                    barData.Line2Y2 = barData.Line1Y2;
                    barData.Line2X1 = width - (thickness.Top / 2);
                    barData.Line2X2 = barData.Line2X1;
                    break;
                case Direction.Left:
                case Direction.Right:
                default:
                    // For horizontal bars the ellipses are pushed to the left and right ends.
                    barData.UpperEllipseMargin = new Thickness(width - backgroundEllipseWidth, 0, 0, 0);
                    barData.LowerEllipseMargin = new Thickness(0, 0, width - backgroundEllipseWidth, 0);
                    barData.BackgroundEllipseHeight = height;
                    barData.BackgroundEllipseWidth = backgroundEllipseWidth;
                    barData.MiddleRectangleHeight = height;
                    barData.MiddleRectangleWidth = width;
                    barData.ValueEllipseHeight = netControlHeight;
                    double eWidth = backgroundEllipseWidth - (thickness.Top * 2);
                    // This uses the same 1 sentinel for a border that leaves no value ellipse
                    // width.
                    barData.ValueEllipseWidth = eWidth > 0 ? eWidth : 1;

                    barData.BackgroundRadiusX = backgroundEllipseWidth / 2;
                    // This radius uses half the control width, not the height.
                    barData.BackgroundRadiusY = width / 2;

                    barData.ValueShapeRadiusX = eWidth > 0 ? eWidth / 2 : 0;
                    barData.ValueShapeRadiusY = eWidth > 0 ? width / 2 : 0;

                    // The horizontal outlines run along the top and bottom borders, between the
                    // ellipse centres.
                    barData.Line1X2 = backgroundEllipseWidth / 2;
                    barData.Line2X2 = barData.Line1X2;
                    barData.Line1Y1 = thickness.Top / 2;
                    barData.Line1Y2 = barData.Line1Y1;
                    barData.Line2X1 = width - (backgroundEllipseWidth / 2);
                    barData.Line1X1 = barData.Line2X1;
                    barData.Line2Y1 = height - (thickness.Top / 2);
                    barData.Line2Y2 = barData.Line2Y1;
                    break;
            }

        }

        /// <summary>
        /// Converts back the values back to ViewModel
        /// </summary>
        /// <returns>Not Implemented. Hence returns null.</returns>
        public object[] ConvertBack(
            object value,
            Type[] targetTypes,
            object parameter,
            CultureInfo culture)
        {
            // This converter is one-way, and nothing is written back to the sources.
            return null;
        }
    }
}
