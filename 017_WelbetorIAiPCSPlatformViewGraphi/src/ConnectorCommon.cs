using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component.Connector;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.Connector.Properties;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.Connector
{
    /// <summary>
    /// Defines the common properties and method of the connector.
    /// </summary>
    internal static class ConnectorCommon
    {
        /// <summary>
        /// Defines the connector pointer size.
        /// </summary>
        public const double ConnectorPointerSize = 10;

        /// <summary>
        /// Defines the connector pointer position offset.
        /// </summary>
        public const double ConnectorPointerPositionOffset = ConnectorPointerSize / 2;

        /// <summary>
        /// Defines the connector pointer stroke thickness.
        /// </summary>
        public const double ConnectorPointerStrokeThickness = 0.8;

        /// <summary>
        /// Defines the minimum connector shape size.
        /// </summary>
        public const double MinimumConnectorShapeSize = 1;

        /// <summary>
        /// Defines the minimum size of the connector needed to instantiate.
        /// </summary>
        public const double ConnectorToInstantiateMinimumSize = 10;

        /// <summary>
        /// Defines the minimum length of the connector segment.
        /// </summary>
        public const double MinimumConnectorSegmentLength = 20;

        /// <summary>
        /// Defines the minimum points count.
        /// </summary>
        public const int MinimumPointsCount = 2;

        /// <summary>
        /// The number of end points.
        /// </summary>
        public const int EndPointsCount = 2;

        /// <summary>
        /// The default straight connector width.
        /// </summary>
        public const double DefaultStraightConnectorWidth = 10;

        /// <summary>
        /// The default straight connector height.
        /// </summary>
        public const double DefaultStraightConnectorHeight = 100;

        /// <summary>
        /// The default right angle connector width.
        /// </summary>
        public const double DefaultRightAngleConnectorWidth = 50;

        /// <summary>
        /// The default right angle connector height.
        /// </summary>
        public const double DefaultRightAngleConnectorHeight = 100;

        /// <summary>
        /// The preview path thickness.
        /// </summary>
        public const double PreviewPathThickness = 1;

        /// <summary>
        /// The end point size.
        /// </summary>
        public const double EndPointSize = 8;

        /// <summary>
        /// The control point size.
        /// </summary>
        public const double ControlPointSize = 5;

        /// <summary>
        /// Connector pointer stroke color.
        /// </summary>
        public static readonly Brush ConnectorPointerStroke = Brushes.Blue;

        /// <summary>
        /// Connector pointer plugging stroke color.
        /// </summary>
        public static readonly Brush ConnectorPointerPluggingStroke = Brushes.Red;

        /// <summary>
        /// The connector pointer z-index.
        /// </summary>
        public static readonly int ConnectorPointerZIndex = ZIndexDefinitions.MaxZIndex;

        /// <summary>
        /// The default straight connector points.
        /// </summary>
        public static readonly PointCollection DefaultStraightConnectorPoints;

        /// <summary>
        /// The default right angle connector points.
        /// </summary>
        public static readonly PointCollection DefaultRightAngleConnectorPoints;

        /// <summary>
        /// Preview path stroke color.
        /// </summary>
        public static readonly Brush PreviewPathBrushStroke = Brushes.Black;

        /// <summary>
        /// The preview path z-index.
        /// </summary>
        public static readonly int PreviewPathZIndex = ZIndexDefinitions.MaxZIndex - 1;

        /// <summary>
        /// The end point background when connected.
        /// </summary>
        public static readonly Brush ConnectedEndPointBackground = Brushes.Red;

        /// <summary>
        /// The end point background when disconnected.
        /// </summary>
        public static readonly Brush DisconnectedEndPointBackground = Brushes.LimeGreen;
        
        /// <summary>
        /// The end point border.
        /// </summary>
        public static readonly Brush EndPointBorderBrush = Brushes.Black;

        /// <summary>
        /// The end point border thickness.
        /// </summary>
        public static readonly Thickness EndPointBorderThickness = new Thickness(0.5);

        /// <summary>
        /// The control point background.
        /// </summary>
        public static readonly Brush ControlPointBackground = Brushes.LimeGreen;

        /// <summary>
        /// The control point border.
        /// </summary>
        public static readonly Brush ControlPointBorderBrush = Brushes.White;

        /// <summary>
        /// The control point border thickness.
        /// </summary>
        public static readonly Thickness ControlPointBorderThickness = new Thickness(1);

        /// <summary>
        /// The directions mapping.
        /// </summary>
        private static Dictionary<Directions, RoutingDirection> DirectionMapping;

        /// <summary>
        /// Static constructor for the <see cref="ConnectorCommon"/> class.
        /// </summary>
        static ConnectorCommon()
        {
            // Initializes the default straight connector points.
            DefaultStraightConnectorPoints = new PointCollection();
            // The straight default is a vertical line of height 100, so its point bounds have a
            // width of 0.
            DefaultStraightConnectorPoints.Add(new Point(0, 0));
            DefaultStraightConnectorPoints.Add(new Point(0, DefaultStraightConnectorHeight));
            // Freezing makes the shared static collection read-only, and it can then be used
            // across threads. Callers must clone it before changing it.
            if (DefaultStraightConnectorPoints.CanFreeze)
            {
                DefaultStraightConnectorPoints.Freeze();
            }

            // Initializes the default right angle connector points.
            DefaultRightAngleConnectorPoints = new PointCollection();
            // These four points form a right-angle path inside a 50 by 100 box. It runs down 50,
            // right 50, then down to 100.
            DefaultRightAngleConnectorPoints.Add(new Point(0, 0));
            DefaultRightAngleConnectorPoints.Add(new Point(0, DefaultRightAngleConnectorWidth));
            DefaultRightAngleConnectorPoints.Add(new Point(DefaultRightAngleConnectorWidth, DefaultRightAngleConnectorWidth));
            DefaultRightAngleConnectorPoints.Add(new Point(DefaultRightAngleConnectorWidth, DefaultRightAngleConnectorHeight));
            if (DefaultRightAngleConnectorPoints.CanFreeze)
            {
                DefaultRightAngleConnectorPoints.Freeze();
            }

            // Initializes the directions mapping.
            DirectionMapping = new Dictionary<Directions, RoutingDirection>();
            // Only the four compass directions are mapped. Any other value makes
            // GetRoutingDirection throw a KeyNotFoundException.
            DirectionMapping.Add(Directions.North, RoutingDirection.North);
            DirectionMapping.Add(Directions.South, RoutingDirection.South);
            DirectionMapping.Add(Directions.East, RoutingDirection.East);
            DirectionMapping.Add(Directions.West, RoutingDirection.West);
        }

        /// <summary>
        /// Gets the routing direction.
        /// </summary>
        /// <param name="direction">The direction.</param>
        /// <returns>The routing direction.</returns>
        public static RoutingDirection GetRoutingDirection(Directions direction)
        {
            // The dictionary indexer throws for a direction that has no mapping, rather than
            // returning a default.
            return DirectionMapping[direction];
        }

        /// <summary>
        /// Creates the preview path.
        /// </summary>
        /// <returns>The preview path.</returns>
        public static Path CreatePreviewPath()
        {
            Path previewPath = new Path();

            previewPath.Stroke = PreviewPathBrushStroke;
            previewPath.StrokeThickness = PreviewPathThickness;
            // The preview path is not hit-testable, so it never captures mouse input from the
            // elements beneath it while it is being drawn.
            previewPath.IsHitTestVisible = false;

            return previewPath;
        }

        /// <summary>
        /// Creates the connector pointer.
        /// </summary>
        /// <returns>The connector pointer.</returns>
        public static ConnectorPointer CreateConnectorPointer()
        {
            ConnectorPointer connectorPointer = new ConnectorPointer();
            connectorPointer.Width = ConnectorPointerSize;
            connectorPointer.Height = ConnectorPointerSize;
            connectorPointer.BrushStroke = ConnectorPointerStroke;
            connectorPointer.StrokeThickness = ConnectorPointerStrokeThickness;
            // The pointer is not hit-testable, so it does not block hit testing for the connection
            // points under the cursor.
            connectorPointer.IsHitTestVisible = false;

            return connectorPointer;
        }

        /// <summary>
        /// Updates the connector pointer stroke.
        /// </summary>
        /// <param name="connectorPointer">The connector pointer.</param>
        /// <param name="canvasBackground">The canvas background.</param>
        /// <param name="isPlugging">The flag that indicates the position of the pointer if it is in cursor moving mode (IsPlugging = true), plugging mode(IsPlugging = false) or disconnect mode (IsPlugging = false).</param>
        public static void UpdateConnectorPointerStroke(ConnectorPointer connectorPointer, Brush canvasBackground, bool isPlugging)
        {
            // While plugging, the stroke uses the fixed plugging colour. Otherwise, the colour is
            // taken from the canvas background so the pointer stays visible against it.
            if (isPlugging)
            {
                connectorPointer.BrushStroke = ConnectorPointerPluggingStroke;
            }
            else
            {
                connectorPointer.BrushStroke = ColorHelper.GetMousePointerColor(canvasBackground);
            }
        }

        /// <summary>
        /// Gets the corner points.
        /// </summary>
        /// <param name="pointCollection">The point collection.</param>
        /// <param name="upperLeftCorner">The upper left corner.</param>
        /// <param name="lowerRightCorner">The lower right corner.</param>
        public static void GetCornerPoints(PointCollection pointCollection, out Point upperLeftCorner, out Point lowerRightCorner)
        {
            // A null or empty collection has no bounding box, so it throws an ArgumentException
            // instead of returning corners.
            if (pointCollection == null || pointCollection.Count == 0)
            {
                throw new ArgumentException(Resources.InvalidObjectReferenceFormat("PointCollection"));
            }

            // Both corners start at the first point, so a single point gives a zero-sized box with
            // equal corners.
            upperLeftCorner = new Point();
            upperLeftCorner.X = pointCollection[0].X;
            upperLeftCorner.Y = pointCollection[0].Y;

            lowerRightCorner = new Point();
            lowerRightCorner.X = upperLeftCorner.X;
            lowerRightCorner.Y = upperLeftCorner.Y;

            for (int i = 1; i < pointCollection.Count; i++)
            {
                Point point = pointCollection[i];

                // The else-if is enough because the minimum never exceeds the maximum. A point
                // below the minimum cannot also be above the maximum.
                if (point.X < upperLeftCorner.X)
                {
                    upperLeftCorner.X = point.X;
                }
                else if (point.X > lowerRightCorner.X)
                {
                    lowerRightCorner.X = point.X;
                }

                if (point.Y < upperLeftCorner.Y)
                {
                    upperLeftCorner.Y = point.Y;
                }
                else if (point.Y > lowerRightCorner.Y)
                {
                    lowerRightCorner.Y = point.Y;
                }
            }
        }

        /// <summary>
        /// Translates the points to the relative position with reference to the point specified.
        /// </summary>
        /// <param name="referencePoint">The reference point.</param>
        /// <param name="pointsToTranslate">The points to translate.</param>
        public static void TranslateToRelativePosition(Point referencePoint, PointCollection pointsToTranslate)
        {
            if (pointsToTranslate == null)
            {
                throw new ArgumentException(Resources.InvalidObjectReferenceFormat("PointCollection"));
            }

            // A PointCollection holds Point values, so each point is copied, shifted and written
            // back by index. Changing the local copy alone would leave the collection unchanged. A
            // frozen collection cannot be written this way.
            int count = pointsToTranslate.Count;
            for (int i = 0; i < count; i++)
            {
                Point point = pointsToTranslate[i];
                // Subtracting the reference point makes it the new origin. For example, with
                // reference (30,40), the point (35,140) becomes (5,100).
                point.X -= referencePoint.X;
                point.Y -= referencePoint.Y;
                pointsToTranslate[i] = point;
            }
        }

        /// <summary>
        /// Translates the points to absolute position with reference to the point given.
        /// </summary>
        /// <param name="referencePoint">The reference point.</param>
        /// <param name="pointsToTranslate">The points to translate.</param>
        public static void TranslateToAbsolutePosition(Point referencePoint, PointCollection pointsToTranslate)
        {
            if (pointsToTranslate == null)
            {
                throw new ArgumentException(Resources.InvalidObjectReferenceFormat("PointCollection"));
            }

            int count = pointsToTranslate.Count;
            for (int i = 0; i < count; i++)
            {
                Point point = pointsToTranslate[i];
                // This is the inverse of TranslateToRelativePosition. For example, with reference
                // (30,40), the point (5,100) becomes (35,140).
                point.X += referencePoint.X;
                point.Y += referencePoint.Y;
                pointsToTranslate[i] = point;
            }
        }

        /// <summary>
        /// Converts the points to the points with respective to the Canvas margin.
        /// </summary>
        /// <param name="connector">The connector.</param>
        /// <param name="points">The points.</param>
        /// <returns>The point collection with respective to the Canvas margin.</returns>
        public static PointCollection PointsToCanvas(Connector connector, PointCollection points)
        {
            if (connector == null)
            {
                throw new ArgumentException(Resources.InvalidObjectReferenceFormat("Connector"));
            }

            if (points == null)
            {
                throw new ArgumentException(Resources.InvalidObjectReferenceFormat("PointCollection"));
            }

            // Gets the connector upper left corner position.
            Point upperLeftCorner = new Point(Canvas.GetLeft(connector), Canvas.GetTop(connector));

            // Clones the collection from the points.
            // Note: Clone (Deep Copy) here to avoid modifying the original point collection.
            PointCollection pointsRelativeToCanvasMargin = points.Clone();

            // Translates the points to the points with reference to the top left corner.
            // Note: Using absolute so that the origin will be the Canvas margin.
            // This will make the points relative to the canvas margin when the element is used elsewhere.
            TranslateToAbsolutePosition(upperLeftCorner, pointsRelativeToCanvasMargin);

            return pointsRelativeToCanvasMargin;
        }

        /// <summary>
        /// Updates the connector properties.
        /// </summary>
        /// <param name="connector">The connector.</param>
        /// <param name="upperLeftCorner">The upper left corner.</param>
        /// <param name="lowerRightCorner">The lower right corner.</param>
        /// <param name="points">The points.</param>
        public static void UpdateConnectorProperties(Connector connector, Point upperLeftCorner, Point lowerRightCorner, PointCollection points)
        {
            if (connector == null)
            {
                throw new ArgumentException(Resources.InvalidObjectReferenceFormat("Connector"));
            }

            if (points == null)
            {
                throw new ArgumentException(Resources.InvalidObjectReferenceFormat("PointCollection"));
            }

            // Canvas.Left and Canvas.Top only affect layout when the connector's parent is a
            // Canvas, so any other parent is rejected.
            if (!(connector.Parent is Canvas))
            {
                throw new ArgumentException(Resources.ConnectorMustBeCanvasChild);
            }

            // Checks if design mode.
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(connector))
            {
                // Updates the positions and duplicated points when in design mode (If updated via the .NET's property, the built-in undo-redo will not work).
                System.ComponentModel.PropertyDescriptor descriptor;
                System.ComponentModel.PropertyDescriptorCollection properties = System.ComponentModel.TypeDescriptor.GetProperties(connector);

                // Each coordinate is written only when it differs from the current value, so an
                // unchanged position does not produce a designer property change.
                if (Canvas.GetLeft(connector) != upperLeftCorner.X)
                {
                    // In design mode, the values go through the property descriptors so that the
                    // designer records each change and undo and redo keep working.
                    descriptor = properties.Find("Canvas.Left", true);
                    descriptor.SetValue(connector, upperLeftCorner.X);
                }

                if (Canvas.GetTop(connector) != upperLeftCorner.Y)
                {
                    descriptor = properties.Find("Canvas.Top", true);
                    descriptor.SetValue(connector, upperLeftCorner.Y);
                }

                descriptor = properties.Find(Connector.PointsProperty.Name, true);
                descriptor.SetValue(connector, points);
            }
            else
            {
                // Updates the positions and duplicated points at runtime.
                Canvas.SetLeft(connector, upperLeftCorner.X);
                Canvas.SetTop(connector, upperLeftCorner.Y);
                connector.Points = points;
            }
        }

        /// <summary>
        /// Updates the connector properties.
        /// </summary>
        /// <param name="connector">The connector.</param>
        /// <param name="points">The points.</param>
        public static void UpdateConnectorProperties(Connector connector, PointCollection points)
        {
            // Gets the corner points.
            Point upperLeftCorner, lowerRightCorner;
            // This overload changes the caller's collection in place. After the call, the points
            // are relative to their own bounding-box corner. For example, (30,40),(30,140) becomes
            // (0,0),(0,100), and the connector is placed at Canvas position (30,40).
            GetCornerPoints(points, out upperLeftCorner, out lowerRightCorner);

            // Translates the points to relative position.
            TranslateToRelativePosition(upperLeftCorner, points);

            // Updates the connector properties.
            UpdateConnectorProperties(connector, upperLeftCorner, lowerRightCorner, points);
        }

        /// <summary>
        /// Computes the segment length.
        /// </summary>
        /// <param name="point1">The point1.</param>
        /// <param name="point2">The point2.</param>
        /// <returns>The path length.</returns>
        public static double ComputeSegmentLength(Point point1, Point point2)
        {
            // This is the Euclidean distance. For example, (0,0) to (3,4) gives the square root of
            // 9 plus 16, which is 5.
            double segmentLength2 = Math.Pow(point2.X - point1.X, 2);
            double segmentLength1 = Math.Pow(point2.Y - point1.Y, 2);
            return Math.Sqrt(segmentLength2 + segmentLength1);
        }

        /// <summary>
        /// Creates the right angle connector edge mover.
        /// </summary>
        /// <returns>The right angle connector edge mover.</returns>
        public static ConnectorEdgeMover CreateRightAngleConnectorEdgeMover()
        {
            // The edge mover is given the minimum segment length of 20 as its limit.
            RightAngleEdgeMover edgeMover = new RightAngleEdgeMover(MinimumConnectorSegmentLength);
            return edgeMover;
        }

        /// <summary>
        /// Creates a path geometry with polyline data.
        /// </summary>
        /// <param name="points">Collection of points to form a polyline.</param>
        /// <param name="pathLength">The path length.</param>
        /// <returns>The path geometry with polyline data.</returns>
        /// <exception cref="System.ArgumentException">Thrown when the number of points is not greater than the minimum required.</exception>
        public static PathGeometry CreatePolylinePathGeometry(PointCollection points, out double pathLength)
        {
            if (points == null || points.Count < MinimumPointsCount)
            {
                throw new ArgumentException(Resources.InvalidConnectorPoints);
            }

            // If the bounding box is under 1 in both width and height, nothing is drawn. The
            // method then returns null with a length of 0, so callers must handle a null geometry.
            if (!CanGenerateDrawing(points))
            {
                pathLength = 0.0;
                return null;
            }

            PathGeometry pathGeometry;
            // The points are cloned so that removing the first point does not change the caller's
            // collection.
            PointCollection controlPoints = points.Clone();
            
            Point upperLeftCorner = controlPoints[0];

            controlPoints.RemoveAt(0);
            // The first point becomes the start of the figure and the remaining points become its
            // segments. For example, (0,0),(0,50),(50,50) gives two segments with a total length
            // of 100.
            pathGeometry = PathGeometryHelper.CreatePolylineGeometry(upperLeftCorner, controlPoints, false, false);
            pathLength = PathGeometryHelper.GetPolyLineLength(pathGeometry);

            if (pathGeometry.CanFreeze)
            {
                // The geometry is frozen before it is returned, so it cannot be changed afterwards
                // and any later edit must work on a copy.
                pathGeometry.Freeze();
            }

            return pathGeometry;
        }

        /// <summary>
        /// Creates a path geometry with polyline data.
        /// </summary>
        /// <param name="points">Collection of points to form a polyline.</param>
        /// <param name="drawingStart">The edge start.</param>
        /// <param name="drawingEnd">The edge end.</param>
        /// <param name="pathLength">The path length.</param>
        /// <returns>The path geometry with polyline data.</returns>
        /// <exception cref="System.ArgumentException">Thrown when the number of points is not greater than the minimum required.</exception>
        public static PathGeometry CreatePolylinePathGeometry(PointCollection points, Point drawingStart, Point drawingEnd, out double pathLength)
        {
            if (points == null || points.Count < MinimumPointsCount)
            {
                throw new ArgumentException(Resources.InvalidConnectorPoints);
            }

            if (!CanGenerateDrawing(points))
            {
                pathLength = 0.0;
                return null;
            }

            PathGeometry pathGeometry;
            PointCollection controlPoints = points.Clone();
            
            // Both stored end points are removed here. The start and end of the drawing are then
            // chosen from the anchors below, so only interior points stay in the list.
            controlPoints.RemoveAt(0);
            controlPoints.RemoveAt(controlPoints.Count - 1);

            Point upperLeftCorner;

            if (points.Count == MinimumPointsCount)
            {
                // With exactly two points no interior points remain, so the line runs straight
                // from drawingStart to drawingEnd and ignores the stored end points.
                upperLeftCorner = drawingStart;
                controlPoints.Add(drawingEnd);
            }
            else
            {
                // Rounds the start segment points.
                Point startSegmentPoint = points[0];
                startSegmentPoint.X = Math.Round(startSegmentPoint.X);
                startSegmentPoint.Y = Math.Round(startSegmentPoint.Y);
                Point startSegmentPoint2 = points[1];
                startSegmentPoint2.X = Math.Round(startSegmentPoint2.X);
                startSegmentPoint2.Y = Math.Round(startSegmentPoint2.Y);
                Point sourceAnchorEnd = new Point(Math.Round(drawingStart.X), Math.Round(drawingStart.Y));

                // The three points are rounded first so that sub-pixel differences do not stop an
                // anchor from counting as lying on the first segment.
                PathGeometryHelper.PointOnLine result = PathGeometryHelper.IsPointOnLine(startSegmentPoint, startSegmentPoint2, sourceAnchorEnd);
                if (result == PathGeometryHelper.PointOnLine.StartOfSegment ||
                    result == PathGeometryHelper.PointOnLine.MiddleOfSegment)
                {
                    // The anchor lies at the start or inside the first segment, so drawing begins
                    // at the anchor and the part of the segment before it is left out.
                    upperLeftCorner = drawingStart;
                }
                else
                {
                    // Otherwise the first segment is dropped entirely, and drawing begins at the
                    // first interior point, which is removed from the list so it is not repeated.
                    upperLeftCorner = controlPoints[0];
                    controlPoints.RemoveAt(0);
                }

                // Rounds the end segment points.
                startSegmentPoint = points[points.Count - 2];
                startSegmentPoint.X = Math.Round(startSegmentPoint.X);
                startSegmentPoint.Y = Math.Round(startSegmentPoint.Y);
                startSegmentPoint2 = points[points.Count - 1];
                startSegmentPoint2.X = Math.Round(startSegmentPoint2.X);
                startSegmentPoint2.Y = Math.Round(startSegmentPoint2.Y);
                Point targetAnchorEnd = new Point(Math.Round(drawingEnd.X), Math.Round(drawingEnd.Y));

                // The same rounded test is run on the last segment. The target anchor is appended
                // only when it lies inside that segment or at its end. Otherwise the drawing stops
                // at the last interior point left in the list.
                result = PathGeometryHelper.IsPointOnLine(startSegmentPoint, startSegmentPoint2, targetAnchorEnd);
                if (result == PathGeometryHelper.PointOnLine.MiddleOfSegment ||
                    result == PathGeometryHelper.PointOnLine.EndOfSegment)
                {
                    controlPoints.Add(drawingEnd);
                }
            }

            pathGeometry = PathGeometryHelper.CreatePolylineGeometry(upperLeftCorner, controlPoints, false, false);
            // When no control points remain, the geometry holds only a start point, so the length
            // is set to 0 rather than measured.
            if (controlPoints.Count > 0)
            {
                pathLength = PathGeometryHelper.GetPolyLineLength(pathGeometry);
            }
            else
            {
                pathLength = 0;
            }

            if (pathGeometry.CanFreeze)
            {
                pathGeometry.Freeze();
            }

            return pathGeometry;
        }
        
        /// <summary>
        /// Determines whether this instance [can generate drawing].
        /// </summary>
        /// <param name="points">The points.</param>
        /// <returns>true if this instance [can generate drawing]; otherwise, false.</returns>
        private static bool CanGenerateDrawing(PointCollection points)
        {
            Point upperLeftCorner, lowerRightCorner;
            GetCornerPoints(points, out upperLeftCorner, out lowerRightCorner);
            double width = lowerRightCorner.X - upperLeftCorner.X;
            double height = lowerRightCorner.Y - upperLeftCorner.Y;

            // Only one dimension needs to reach the minimum. A vertical line such as (0,0)-(0,100)
            // has a width of 0 and a height of 100, and it still passes.
            if (width >= ConnectorCommon.MinimumConnectorShapeSize ||
                height >= ConnectorCommon.MinimumConnectorShapeSize)
            {
                return true;
            }

            return false;
        }
    }
}
