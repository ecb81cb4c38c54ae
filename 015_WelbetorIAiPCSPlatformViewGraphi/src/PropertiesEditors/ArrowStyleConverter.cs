/*
 * Turns an ArrowHeadType into a small preview drawing: a short horizontal line with the chosen
 * arrowhead at one end. The first bound value supplies the head type. The converter parameter,
 * "True" or "False", selects the end of the line that gets the head. ConvertBack returns null.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Elements;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.PropertiesEditors
{
    public class ArrowStyleConverter : IMultiValueConverter
    {
        public object Convert(
            object[] values,
            Type targetType,
            object parameter,
            System.Globalization.CultureInfo culture)
        {
            // Only values[0] is read; returning UnsetValue lets the binding fall back instead of
            // drawing.
            if (values == null || values[0] == null || (!(values[0] is ArrowHeadType)))
            {
                return DependencyProperty.UnsetValue;
            }

            // The baseline runs from (5,5) to (30,5), 25 units long. It is open and unfilled, so
            // only its stroke shows.
            PathGeometry PathHead = new PathGeometry();
            PathFigure ArrowPathFigure = new PathFigure();
            LineSegment lineSegment = new LineSegment();
            lineSegment.Point = new System.Windows.Point(30, 5);
            ArrowPathFigure.StartPoint = new System.Windows.Point(5, 5);
            ArrowPathFigure.IsClosed = false;
            ArrowPathFigure.IsFilled = false;
            ArrowPathFigure.Segments.Add(lineSegment);
            PathHead.Figures.Add(ArrowPathFigure);
            PathGeometry arrowHeadTail, arrowHeadStart;
            System.Windows.Point segmentStartPoint, segmentEndPoint;
            // bool.Parse accepts "True" or "False" in any case. Any other text throws
            // FormatException.
            bool isEndArrow = bool.Parse(parameter.ToString());

            if (isEndArrow)
            {
                // For the end arrow, the head type goes in the first arrow-type argument and None
                // in the second.
                ArrowHeadElement.GetArrowHeads(
                    (ArrowHeadType)values[0],
                    ArrowHeadType.None,
                    ArrowHeadSize.Medium,
                    1.0,
                    PathHead,
                    50,
                    false,
                    out arrowHeadTail,
                    out arrowHeadStart,
                    out segmentStartPoint,
                    out segmentEndPoint);
            }
            else
            {
                // For the start arrow, the arguments are swapped: None first, then the bound head
                // type.
                ArrowHeadElement.GetArrowHeads(
                    ArrowHeadType.None,
                    (ArrowHeadType)values[0],
                    ArrowHeadSize.Medium,
                    1.0,
                    PathHead,
                    50,
                    false,
                    out arrowHeadTail,
                    out arrowHeadStart,
                    out segmentStartPoint,
                    out segmentEndPoint);
            }
            // The line is moved to the points returned by GetArrowHeads. The starting points above
            // serve only as input to that call.
            ArrowPathFigure.StartPoint = segmentStartPoint;
            lineSegment.Point = segmentEndPoint;
            GeometryGroup group = new GeometryGroup();
            // A None head adds only the line. Otherwise the end case adds arrowHeadTail and the
            // start case adds arrowHeadStart. The boxed enum Equals compares by value.
            if (isEndArrow)
            {
                if (!values[0].Equals(ArrowHeadType.None))
                {
                    group.Children.Add(arrowHeadTail);
                    group.Children.Add(PathHead);
                }
                else
                {
                    group.Children.Add(PathHead);
                }
            }
            else
            {
                if (values[0].Equals(ArrowHeadType.None))
                {
                    group.Children.Add(PathHead);
                }
                else
                {
                    group.Children.Add(PathHead);
                    group.Children.Add(arrowHeadStart);
                }
            }

            return group;
        }

        public object[] ConvertBack(
            object value,
            Type[] targetTypes,
            object parameter,
            System.Globalization.CultureInfo culture)
        {
            // Returning null means a two-way binding cannot push a drawing back into an
            // ArrowHeadType.
            return null;
        }
    }
}
