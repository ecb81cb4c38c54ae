using System.Windows;
using System.Windows.Media;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
    /// <summary>
    /// Works out the drawn size of a dim marker and builds its geometry.
    /// </summary>
    public static class DimMarkerFactory
    {
        /// <summary>
        /// Drawn width and height of a marker of the given size setting
        /// (Constants.MinDimMarkerSize to Constants.MaxDimMarkerSize).
        /// </summary>
        public static double GetActualDimMarkerSize(int dimMarkerSize)
        {
            return dimMarkerSize * Constants.DimMarkerSizeFactor;
        }

        /// <summary>
        /// Builds the geometry of a marker of the given shape inside a square of the given size,
        /// whose top left corner is (0, 0). A Dot is a small filled circle of
        /// Constants.DotDimMarkerSize in the middle of the square.
        /// </summary>
        public static Geometry CreateDimMarkerGeometry(DimMarkerShape shape, double size)
        {
            double half = size / 2d;
            Point center = new Point(half, half);

            switch (shape)
            {
                case DimMarkerShape.Dot:
                    double dotRadius = Constants.DotDimMarkerSize / 2d;
                    return new EllipseGeometry(center, dotRadius, dotRadius);

                case DimMarkerShape.Circle:
                    return new EllipseGeometry(center, half, half);

                case DimMarkerShape.Square:
                    return new RectangleGeometry(new Rect(0, 0, size, size));

                case DimMarkerShape.Diamond:
                    return CreatePolygon(new Point(half, 0), new Point(size, half), new Point(half, size), new Point(0, half));

                case DimMarkerShape.Triangle:
                    return CreatePolygon(new Point(half, 0), new Point(size, size), new Point(0, size));

                case DimMarkerShape.Plus:
                    return CreateLines(new Point(half, 0), new Point(half, size), new Point(0, half), new Point(size, half));

                case DimMarkerShape.X:
                    return CreateLines(new Point(0, 0), new Point(size, size), new Point(size, 0), new Point(0, size));

                default:
                    // Asterisk: the lines of Plus and X together.
                    return CreateLines(
                        new Point(half, 0), new Point(half, size), new Point(0, half), new Point(size, half),
                        new Point(0, 0), new Point(size, size), new Point(size, 0), new Point(0, size));
            }
        }

        private static Geometry CreatePolygon(params Point[] points)
        {
            StreamGeometry geometry = new StreamGeometry();
            using (StreamGeometryContext context = geometry.Open())
            {
                context.BeginFigure(points[0], true, true);
                for (int i = 1; i < points.Length; i++)
                {
                    context.LineTo(points[i], true, false);
                }
            }

            geometry.Freeze();
            return geometry;
        }

        private static Geometry CreateLines(params Point[] points)
        {
            GeometryGroup group = new GeometryGroup();
            for (int i = 0; i + 1 < points.Length; i += 2)
            {
                group.Children.Add(new LineGeometry(points[i], points[i + 1]));
            }

            group.Freeze();
            return group;
        }
    }
}
