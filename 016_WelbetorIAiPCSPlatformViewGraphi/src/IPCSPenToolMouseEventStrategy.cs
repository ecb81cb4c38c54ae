namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls {
#region Using

using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Path = System.Windows.Shapes.Path;

using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Design;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Design.MouseEventStrategy;

#endregion
    
/// <summary>
/// Represents a Mouse Event Strategy for the pen tool.
/// </summary>
public class IPCSPenToolMouseEventStrategy : ControlMultiMouseEventStrategyBase {

    #region Fields

    /// <summary>
    /// Used to determine the maximum buffer size
    /// </summary>
    private const int MaxMouseBuffer = 24;

    private const double DefaultControlKaku = 30;

    private const double LargeControlKaku = 40;

    private const double ResetBoundary = 4;

    private const double LineToBezierDecisionParameter = 10;

    private const double CloseShapeBoundary = 5;

    
    private bool isBezierRoundLarge;

    private int directionFlag;

    private double roundRate;

    /// <summary>
    /// Holds the collection of mouse points
    /// </summary>
    private PointCollection mouseBuffer = new PointCollection();

    /// <summary>
    /// Type of the current segment
    /// </summary>
    private SegmentType currentSegmentType = SegmentType.Line;
    
    #endregion

    #region Overriden Methods

    /// <summary>
    /// Initialize tentative line
    /// </summary>
    protected override void InitializeTentativeElement()
    {
        var tentativePenToolPath = new Path {
            Stroke = TentativeElementStroke, 
            StrokeThickness = 1
        };

        var tentativePenToolData = new PathGeometry();

        var tentativePenToolFigure = new PathFigure();
        tentativePenToolFigure.Segments = new PathSegmentCollection();

        tentativePenToolData.Figures = new PathFigureCollection();
        tentativePenToolData.Figures.Add(tentativePenToolFigure);

        tentativePenToolPath.Data = tentativePenToolData;

        tentativeElement = tentativePenToolPath;
    }

    /// <summary>
    /// Add new segment to tentative pen tool
    /// </summary>
    protected override void AddNewSegmentToTentativeElement()
    {
        var tentativePenToolData =                  
            ((Path)tentativeElement).Data as PathGeometry;

        var tentativePenToolFigure = tentativePenToolData.Figures[0];

        var segmentCount = tentativePenToolFigure.Segments.Count;

        // The first segment starts with no point set. Every later segment begins at the previous
        // segment's end point, so the figure stays continuous.
        if (segmentCount == 0) {
            tentativePenToolFigure.Segments.Add(new LineSegment());
        }
        else {
            var previousSegment = tentativePenToolFigure.Segments[segmentCount - 1];
            var lastPoint = GetLastPointFromSegment(previousSegment);

            tentativePenToolFigure.Segments.Add(new LineSegment(lastPoint, true));

            currentSegmentType = SegmentType.Line;
        }
        // Each new segment starts its own line-or-bezier decision from an empty buffer.
        mouseBuffer.Clear();
    }

    /// <summary>
    /// Gets the points adjusted for the current keyboard state.
    /// </summary>
    /// <param name="startPoint">Start point of mouse down</param>
    /// <param name="endPoint">Point where mouse is moved after mouse down state.</param>
    /// <param name="keyState">Keyboard state</param>
    /// <returns>All the points</returns>
    protected override PointCollection GetUpdatedPointsBasedOnKeyState(
        Point startPoint, 
        Point endPoint, 
        KeyState keyState)
    {
        var returnPoints = new PointCollection();

        var selectedStartPoint = startPoint;
        var selectedEndPoint = endPoint;

        if (keyState.IsKeyDown(Key.LeftShift) || keyState.IsKeyDown(Key.RightShift)) {
            // Shift only limits the direction of line segments. A segment that has already become
            // a bezier ignores it.
            if (currentSegmentType == SegmentType.Line) {
                selectedEndPoint = GetLimitedDirectionPoint(startPoint, endPoint);
            }
        }

        // The Ctrl state is read again on every move, so releasing Ctrl shrinks the curve on the
        // next update.
        if (keyState.IsKeyDown(Key.LeftCtrl) || keyState.IsKeyDown(Key.RightCtrl)) {
            isBezierRoundLarge = true;
        } else {
            isBezierRoundLarge = false;
        }

        returnPoints.Add(selectedStartPoint);
        returnPoints.Add(selectedEndPoint);

        return returnPoints;
    }

    /// <summary>
    /// Updates the tentative pen tool with the current mouse position.
    /// </summary>
    /// <param name="startPoint">Start point of mouse down</param>
    /// <param name="endPoint">Point where mouse is moved after mouse down state.</param>
    protected override void UpdateTentativeElement(Point startPoint, Point endPoint)
    {
        if (tentativeElement == null) {
            return;
        }

        var tentativePenToolData =
            ((Path)tentativeElement).Data as PathGeometry;

        var tentativePenToolFigure = tentativePenToolData.Figures[0];
        
        var segmentCount = tentativePenToolFigure.Segments.Count;
        var currentSegmentIndex = segmentCount - 1;

        // While only one segment exists, the figure start follows the mouse-down point.
        if (segmentCount == 1) {
            tentativePenToolFigure.StartPoint = startPoint;
        }

        // The segment type must be decided before the cursor and the segment are rebuilt, because
        // both depend on it.
        DecideCurrentSegmentType(ref startPoint, ref endPoint);

        Stream curStream;
        if (currentSegmentType.Equals(SegmentType.Line)) {
            curStream = BasicShapeBase.GetCursorStream("IPCSLine");
        }
        else {
            curStream = BasicShapeBase.GetCursorStream("IPCSPenTool");
        }

        designerSurface.Surface.Cursor =
                new System.Windows.Input.Cursor(curStream);

        PrepareUpdatedCurrentSegment(
            ref startPoint,
            ref endPoint,
            tentativePenToolFigure,
            currentSegmentIndex);

        SetLastPointOfSegment(
           tentativePenToolFigure.Segments[currentSegmentIndex],
           endPoint);
    }

    /// <summary>
    /// Generates the path data and add to canvas.
    /// </summary>
    protected override void GenerateNewElement()
    {
        var pathFigureData = ((Path)tentativeElement).Data as PathGeometry;

        var pathFigure = pathFigureData.Figures[0];
        var segmentCount = pathFigure.Segments.Count;

        // The last segment is tentative. Remove it before creation.
        pathFigure.Segments.RemoveAt(segmentCount - 1);
        segmentCount--;

        var newElement = new IPCSPenTool();

        // Points are shifted so the bounds' top-left becomes the origin, and the element is then
        // placed on the canvas at that offset. For example, bounds starting at (120, 80) turn a
        // point at (130, 95) into (10, 15).
        var newX = pathFigureData.Bounds.Left;
        var newY = pathFigureData.Bounds.Top;
            
        // Point is a struct, so this one variable can be reused. Each assignment stores a copy.
        var moveFigurePoint = new Point();
        
        moveFigurePoint.X = pathFigure.StartPoint.X - newX;
        moveFigurePoint.Y = pathFigure.StartPoint.Y - newY;

        pathFigure.StartPoint = moveFigurePoint;

        for (var index = 0; index < segmentCount; index++) {
            var curSegmentInFigure = pathFigure.Segments[index];
            if (curSegmentInFigure.GetType().Name == "LineSegment") {
                var lineSegmentTemp = (LineSegment)curSegmentInFigure;
                moveFigurePoint.X = lineSegmentTemp.Point.X - newX;
                moveFigurePoint.Y = lineSegmentTemp.Point.Y - newY;
                lineSegmentTemp.Point = moveFigurePoint;
            }
            else if (curSegmentInFigure.GetType().Name == "BezierSegment") {
                var bezierSegmentTemp = (BezierSegment)curSegmentInFigure;
                moveFigurePoint.X = bezierSegmentTemp.Point1.X - newX;
                moveFigurePoint.Y = bezierSegmentTemp.Point1.Y - newY;
                bezierSegmentTemp.Point1 = moveFigurePoint;

                moveFigurePoint.X = bezierSegmentTemp.Point2.X - newX;
                moveFigurePoint.Y = bezierSegmentTemp.Point2.Y - newY;
                bezierSegmentTemp.Point2 = moveFigurePoint;

                moveFigurePoint.X = bezierSegmentTemp.Point3.X - newX;
                moveFigurePoint.Y = bezierSegmentTemp.Point3.Y - newY;
                bezierSegmentTemp.Point3 = moveFigurePoint;
            }
        }

        // If the data cannot be applied, creation is silently abandoned and nothing is added to
        // the designer.
        try {
            newElement.PathData = pathFigureData.Clone();
            Canvas.SetLeft(newElement, newX);
            Canvas.SetTop(newElement, newY);
        } catch (ArgumentOutOfRangeException) {
            return;
        }

        base.AddElementToDesigner(newElement,
            "IPCSPenToolMouseEventStrategy Creation Transaction.");        
    }

    /// <summary>
    /// Generates the new default element with basic properties.
    /// </summary>
    protected override void GenerateNewDefaultElement()
    {
        var newElement = new IPCSPenTool();

        Canvas.SetLeft(newElement, Canvas.GetLeft(tentativeElement));
        Canvas.SetTop(newElement, Canvas.GetTop(tentativeElement));
        base.AddElementToDesigner(newElement,
            "IPCSPenToolMouseEventStrategy Default Creation Transaction.");    
    }

    /// <summary>
    /// Special cases which should be handled before creating initial object
    /// </summary>
    /// <returns>true - new element is generated
    /// false - New elment is not generated.</returns>
    protected override bool SpecialCaseGenerateNewElement()
    {
        var pathFigureData = ((Path)tentativeElement).Data as PathGeometry;
        var pathFigure = pathFigureData.Figures[0];
        
        var segmentCount = pathFigure.Segments.Count;
        var lastPointIndex = segmentCount - 1;

        // With fewer than two segments there is no committed segment to close the shape with.
        if (segmentCount < 2) {
            return false;
        }

        var startPoint = pathFigure.StartPoint;
        var lastSegment = pathFigure.Segments[lastPointIndex];
        var lastPoint = GetLastPointFromSegment(lastSegment);

        // Ending within CloseShapeBoundary (5) of the figure start snaps the last point onto the
        // start and closes the figure. The extra LineSegment added there stands in for the
        // tentative segment that GenerateNewElement always removes.
        if (IsWithinBoundary(startPoint, lastPoint, CloseShapeBoundary)) {

            SetLastPointOfSegment(lastSegment, startPoint);

            pathFigure.Segments.Add(new LineSegment());
            pathFigure.IsClosed = true;

            GenerateNewElement();
            return true;
        }

        return false;
    }
    #endregion

    #region Override Related Design Time Issue

    /// <summary>
    /// Initializes the specified designer.
    /// </summary>
    /// <param name="designer">The designer.</param>
    public override void Initialize(IDesignerSurface designer)
    {
        base.Initialize(designer);

        // This is done to refresh the content.
        ISelectionService selSvc = designer.ServiceManager.LookUpService<ISelectionService>();
        // Setting the current selection again with SELECT makes the selection display refresh
        // when this tool is attached.
        selSvc.SetSelectedComponent(selSvc.GetSelectedComponent(), SelectionModes.SELECT);
    }

    /// <summary>
    /// Handles the CanExecute of the Esc Command.
    /// </summary>
    /// <param name="sender">Source of the event.</param>
    /// <param name="e">Event data</param>
    protected override void CanExecuteEscCommand(object sender, CanExecuteRoutedEventArgs e)
    {
        e.CanExecute = true;
        // Escape is taken by this tool and is not routed any further.
        e.ContinueRouting = false;
    }

    /// <summary>
    /// Handles the Executed event of the Esc Command.
    /// </summary>
    /// <param name="sender">Source of the event.</param>
    /// <param name="e">Event data</param>
    protected override void EscCommandExecuted(object sender, ExecutedRoutedEventArgs e)
    {
        // The first Escape cancels the shape in progress. An Escape while idle detaches this tool
        // from the surface.
        if (IsInTheMiddleOfCreation()) {
            CancelNewElementCreation();
            return;
        }

        designerSurface.EventHandler = null;
    }

    /// <summary>
    /// Called when [mouse enter].
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="args">The <see cref="Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.MouseEventArgsWrapper"/> instance containing the event data.</param>
    public override void MouseEnter(object sender, MouseEventArgsWrapper args)
    {
        base.MouseEnter(sender, args);

        Stream curStream = BasicShapeBase.GetCursorStream("IPCSLine");
        designerSurface.Surface.Cursor =
                new System.Windows.Input.Cursor(curStream);
    }
    #endregion

    #region Private Method

    /// <summary>
    /// Decides from the buffered mouse points whether the current segment is a line or a bezier.
    /// </summary>
    /// <param name="startPoint">Start point of the current segment.</param>
    /// <param name="endPoint">Current mouse point.</param>
    private void DecideCurrentSegmentType(ref Point startPoint, ref Point endPoint)
    {
        // Moving back to within ResetBoundary (4) of the segment start throws away the buffered
        // motion. The segment goes back to a line, and the user can begin the gesture again.
        if (IsWithinBoundary(startPoint, endPoint, ResetBoundary)) {
            mouseBuffer.Clear();
            currentSegmentType = SegmentType.Line;
        }

        // The buffer stops growing just past twice MaxMouseBuffer. The checks below use exact
        // counts, so a segment that runs on without a reset is judged no more than twice.
        if (mouseBuffer.Count <= MaxMouseBuffer * 2) {
            mouseBuffer.Add(endPoint);
        }

        // The shape is judged twice: once when the buffer first holds MaxMouseBuffer points (24),
        // and again at 48 points, but only if the segment is already a bezier. The second pass
        // only refreshes roundRate.
        if (mouseBuffer.Count == MaxMouseBuffer ||
            (mouseBuffer.Count == MaxMouseBuffer * 2 && currentSegmentType == SegmentType.Bezier)) {
            int maxValueIndex = 0;
            var maxValue = 0d;
            // Fits a line y = slope·x + t through the first buffered point and the current point,
            // then finds the buffered point farthest from it. If the two points share an X, slope
            // is infinite, and the distances and roundRate come out as NaN or infinity.
            var slope = (mouseBuffer[0].Y - endPoint.Y) / (mouseBuffer[0].X - endPoint.X);

            var t = mouseBuffer[0].Y - slope * mouseBuffer[0].X;

            for (var count = 1; count < mouseBuffer.Count; count++) {
                var value = 0d;
                // Perpendicular distance from point (x, y) to y = slope·x + t is |−slope·x + y −
                // t| / sqrt(slope² + 1). For example, slope 0 and t 10 give a distance of 5 for
                // (3, 15).
                value = Math.Abs(-slope * mouseBuffer[count].X + mouseBuffer[count].Y - t)
                    / Math.Sqrt(slope * slope + 1);
                if (value > maxValue) {
                    maxValueIndex = count;
                    maxValue = value;
                }
            }

            var lineLength = Math.Sqrt(Math.Pow(endPoint.X - mouseBuffer[0].X, 2) +
                Math.Pow(endPoint.Y - mouseBuffer[0].Y, 2));

            // On the first pass roundRate is always 0, so only Ctrl can widen the curve then. On
            // the second pass it is the bulge relative to the chord. For example, a bulge of 60
            // over a chord of 50 gives 1.2, which is above 1 and makes the curve large.
            roundRate = mouseBuffer.Count == MaxMouseBuffer ? 0 : maxValue / lineLength;

            // A path whose largest deviation is under a tenth of the chord stays a line. For
            // example, a 100-pixel chord needs a bulge of at least 10 to become a bezier.
            if (mouseBuffer.Count == MaxMouseBuffer && maxValue < lineLength / LineToBezierDecisionParameter) {
                currentSegmentType = SegmentType.Line;
                return;
            }

            var maxValuePoint = mouseBuffer[maxValueIndex];
            var comparePoint = slope * maxValuePoint.X + t;

            // The bulge side is decided only when the segment first becomes a bezier, so the curve
            // cannot flip sides on the second pass. Comparing the fitted line's Y with the
            // farthest point's Y tells which side the bulge is on, and the X order of the first
            // and 24th points mirrors that result for leftward drags.
            if (currentSegmentType != SegmentType.Bezier) {
                if (mouseBuffer[0].X < mouseBuffer[MaxMouseBuffer - 1].X) {
                    directionFlag = comparePoint > maxValuePoint.Y ? 1 : 0;
                }
                else {
                    directionFlag = comparePoint > maxValuePoint.Y ? 0 : 1;
                }
            }
            currentSegmentType = SegmentType.Bezier;
        }
    }

    /// <summary>
    /// Replaces the current segment with a segment of the current segment type.
    /// </summary>
    /// <param name="startPoint">Start point of the current segment.</param>
    /// <param name="endPoint">Current mouse point.</param>
    /// <param name="tentativePenToolFigure">The tentative figure.</param>
    /// <param name="currentSegmentIndex">Index of the current segment.</param>
    private void PrepareUpdatedCurrentSegment(
        ref Point startPoint, ref Point endPoint,
        PathFigure tentativePenToolFigure, int currentSegmentIndex)
    {
        if (currentSegmentType == SegmentType.Line) {
            // When a bezier turns back into a line, the line keeps the bezier's end point, so the
            // path does not jump before the end point is updated.
            if (tentativePenToolFigure.Segments[currentSegmentIndex].GetType().Name == "BezierSegment") {
                var lastPoint = ((BezierSegment)tentativePenToolFigure.Segments[currentSegmentIndex]).Point3;
                tentativePenToolFigure.Segments.RemoveAt(currentSegmentIndex);
                tentativePenToolFigure.Segments.Add(new LineSegment(lastPoint, true));
            }
        }
        else if (currentSegmentType == SegmentType.Bezier) {
            // Control points come from rotating the midpoint-to-end vector about the midpoint, to
            // either side of 270° (flag 1) or 90° (flag 0) by controlKaku degrees.
            // 0.017453292519943295 is π/180, which turns degrees into radians.
            var controlKaku = DefaultControlKaku;
            var control1 = new Point();
            var control2 = new Point();

            var middlePointX = (startPoint.X + endPoint.X) / 2;
            var middlePointY = (startPoint.Y + endPoint.Y) / 2;
            var moveX = endPoint.X - middlePointX;
            var moveY = endPoint.Y - middlePointY;

            // Tripling the rotated vector and widening the angle from 30 to 40 pushes the control
            // points farther out. This gives the rounder curve used when Ctrl is held or roundRate
            // is above 1.
            if (roundRate > 1 || isBezierRoundLarge) {
                moveX += moveX * 2;
                moveY += moveY * 2;
                controlKaku = LargeControlKaku;
            }
            double cosValue, sinValue;
            if (directionFlag == 1) {
                cosValue = Math.Cos(0.017453292519943295 * (270 - controlKaku));
                sinValue = Math.Sin(0.017453292519943295 * (270 - controlKaku));
                control1.X = (moveX * cosValue) - (moveY * sinValue) + middlePointX;
                control1.Y = (moveX * sinValue) + (moveY * cosValue) + middlePointY;

                cosValue = Math.Cos(0.017453292519943295 * (270 + controlKaku));
                sinValue = Math.Sin(0.017453292519943295 * (270 + controlKaku));
                control2.X = (moveX * cosValue) - (moveY * sinValue) + middlePointX;
                control2.Y = (moveX * sinValue) + (moveY * cosValue) + middlePointY;
            }
            else {
                cosValue = Math.Cos(0.017453292519943295 * (90 + controlKaku));
                sinValue = Math.Sin(0.017453292519943295 * (90 + controlKaku));
                control1.X = (moveX * cosValue) - (moveY * sinValue) + middlePointX;
                control1.Y = (moveX * sinValue) + (moveY * cosValue) + middlePointY;

                cosValue = Math.Cos(0.017453292519943295 * (90 - controlKaku));
                sinValue = Math.Sin(0.017453292519943295 * (90 - controlKaku));
                control2.X = (moveX * cosValue) - (moveY * sinValue) + middlePointX;
                control2.Y = (moveX * sinValue) + (moveY * cosValue) + middlePointY;
            }

            // The new bezier is added without Point3. UpdateTentativeElement sets its end point
            // right afterwards through SetLastPointOfSegment.
            tentativePenToolFigure.Segments.RemoveAt(currentSegmentIndex);

            var newBezier = new BezierSegment();
            newBezier.Point1 = control1;
            newBezier.Point2 = control2;
            newBezier.IsStroked = true;
            tentativePenToolFigure.Segments.Add(newBezier);
        }
    }

    /// <summary>
    /// Gets the last point from the values from the segment.
    /// </summary>
    /// <param name="segment">The segment.</param>
    /// <returns>Last point in the values</returns>
    private static Point GetLastPointFromSegment(PathSegment segment)
    {
        // Any segment type other than line or bezier gives the point (0, 0).
        var lastPoint = new Point();

        if (segment.GetType().Name == "BezierSegment") {
            lastPoint = ((BezierSegment)segment).Point3;
        }
        else if (segment.GetType().Name == "LineSegment") {
            lastPoint = ((LineSegment)segment).Point;
        }

        return lastPoint;
    }

    /// <summary>
    /// Determines whether [is within boundary] [the specified reference point].
    /// </summary>
    /// <param name="referencePoint">The reference point.</param>
    /// <param name="point">The point.</param>
    /// <param name="boundaryRange">The boundary range.</param>
    /// <returns>
    /// true if within boundary
    /// otherwise false
    /// </returns>
    private static bool IsWithinBoundary(Point referencePoint, Point point, double boundaryRange)
    {
        // The check uses a square, not a circle, and its edges are exclusive. A point exactly
        // boundaryRange away on either axis is outside.
        if (referencePoint.X + boundaryRange > point.X &&
            referencePoint.X - boundaryRange < point.X &&
            referencePoint.Y + boundaryRange > point.Y &&
            referencePoint.Y - boundaryRange < point.Y) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Sets the last point of segment.
    /// </summary>
    /// <param name="segment">The segment.</param>
    /// <param name="point">The point.</param>
    private static void SetLastPointOfSegment(PathSegment segment, Point point)
    {
        if (segment.GetType().Name == "BezierSegment") {
            ((BezierSegment)segment).Point3 = point;
        }
        else if (segment.GetType().Name == "LineSegment") {
            ((LineSegment)segment).Point = point;
        }
    }

    #endregion

    #region Internal enum

    /// <summary>
    /// Segment types of Pen tool
    /// </summary>
    private enum SegmentType
    {
        /// <summary>
        /// Represents curved bezier segment type.
        /// </summary>
        Bezier,

        /// <summary>
        /// Represents linear segment type
        /// </summary>
        Line
    }
    #endregion
}
}
