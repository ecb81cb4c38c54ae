using System;
using System.Collections.Generic;
using System.Linq;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using System.Windows.Controls.Primitives;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Elements;
using System.Windows.Controls;
using xmlLocal = Welbetor.IA.iPCS.Platform.View.Graphic.Common.ComponentConstants;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls
{
    /// <summary>
    /// A base class for arc shape label adorners.
    /// </summary>
    abstract class ArcShapeEditPointsAdornerBase : BasicShapeEditPointsAdornerBase
    {
        private const double precisionMargin = 1e-7;
        private Point startDragPoint;

        private double prevDegree;
        private bool prevIsLargeArc;

        private Line tentativeLine;

        #region Protected Members

        /// <summary>
        /// The canvas holding temporary arc shape stuff.
        /// </summary>
        protected Canvas tentativeCanvas;

        /// <summary>
        /// The tentative arc shape.
        /// </summary>
        protected Path tentativeSegmentPath;

        /// <summary>
        /// The tentative arc segment.
        /// </summary>
        protected ArcSegment tentativeArcSegment;

        protected double radiusX;
        protected double radiusY;
        protected double rotationAngle;

        protected int tentativePointIndex;

        protected Point arcCenterPoint = new Point(0, 0);

        /// <summary>
        /// Retrieves and sets the edit points of an arc shape geometry.
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        protected abstract PathGeometry GetArcShapeGeometry(UIElement element); 

        /// <summary>
        /// Retrieves the edit points of the arc segment.
        /// </summary>
        /// 
        /// <param name="startPoint"></param>
        /// <param name="endPoint"></param>
        /// <param name="rotationAngle"></param>
        /// <param name="isLargeArc"></param>
        /// <param name="sweepDirection"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        protected abstract PathGeometry GetArcShapeGeometry(Point startPoint, Point endPoint, double rotationAngle,
                                                                     bool isLargeArc, SweepDirection sweepDirection, Size size);

        #endregion

        #region Constructors

        /// <summary>
        /// The tentative canvas is sized to the designer root canvas so the dashed preview arc and
        /// the reference line can be drawn in root-canvas space.
        /// </summary>
        public ArcShapeEditPointsAdornerBase(UIElement element)
            : base(element)
        {
            // Initialize tentative segment path and segment
            this.tentativeSegmentPath = new Path();
            this.tentativeSegmentPath.StrokeThickness = Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data.Constants.BasicShapeTentativeSegmentStrokeThickness;
            this.tentativeSegmentPath.StrokeDashArray = Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data.Constants.BasicShapeTentativeSegmentDashArray;
            this.tentativeSegmentPath.Opacity = Constants.BasicShapeTentativeSegmentOpacity;
            PathGeometry tentativePath = new PathGeometry();
            PathFigure tentativeFigure = new PathFigure();
            tentativeFigure.Segments = new PathSegmentCollection();
            this.tentativeArcSegment = new ArcSegment();
            tentativeFigure.Segments.Add(this.tentativeArcSegment);
            tentativePath.Figures = new PathFigureCollection();
            tentativePath.Figures.Add(tentativeFigure);
            this.tentativeSegmentPath.Data = tentativePath;
            // The preview path and line sit at the element's Canvas position, so arc points stay
            // in element-local coordinates; ArrangeOverride repeats this after the element moves.
            Canvas.SetLeft(this.tentativeSegmentPath, this.leftMostPosition);
            Canvas.SetTop(this.tentativeSegmentPath, this.topMostPosition);

            // Initialize tentative reference line
            this.tentativeLine = new Line();
            Canvas.SetLeft(this.tentativeLine, this.leftMostPosition);
            Canvas.SetTop(this.tentativeLine, this.topMostPosition);

            // Initialize tentative canvas.
            Canvas rootCanvas = DesignerManager.Instance.GetDesigner(element).RootCanvas;
            this.tentativeCanvas = new Canvas();
            this.tentativeCanvas.Tag = xmlLocal.TentativeCanvasTagValue;
            this.tentativeCanvas.Width = rootCanvas.Width;
            this.tentativeCanvas.Height = rootCanvas.Height;
            this.tentativeCanvas.Children.Add(this.tentativeSegmentPath);
            this.tentativeCanvas.Children.Add(this.tentativeLine);
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Extract the point collection from the adorned element's data properties
        /// </summary>
        protected override void ExtractPointCollection()
        {
        }

        /// <summary>
        /// Generate tentative element for editing.
        /// </summary>
        protected override void GenerateTentativeElement()
        {
        }

        /// <summary>
        /// Update the element's points after editing.
        /// </summary>
        protected override void UpdateElementPoints()
        {
        }

        /// <summary>
        /// What to do when drag started
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void EditPointDragStarted(object sender,
                                                      DragStartedEventArgs e)
        {
            Thumb dragStartedThumb = sender as Thumb;
            dragStartedThumb.Opacity = Constants.BasicShapeThumbDraggedOpacity;

            this.tentativeElement.Opacity = 0.5;

            // Initialize tentative element edit points
            PathGeometry path = this.tentativeSegmentPath.Data as PathGeometry;
            // The preview restarts from the committed points on every drag, so a drag that was
            // cancelled earlier leaves nothing behind.
            path.Figures[0].StartPoint = this.elementPointCollection[0];
            this.tentativeArcSegment.Point = this.elementPointCollection[1];

            // The thumb's index in the visual collection, less the reserved slots, gives 0 for the
            // start point and 1 for the end point.
            this.tentativePointIndex = this.visualCollection.IndexOf(dragStartedThumb) - Constants.BasicShapeThumbStartingIndex;

            // The sweep angle and large-arc flag at drag start are the baseline that
            // GetNewIsLargeArc compares against on each move.
            this.prevDegree = GetAngle(this.arcCenterPoint, this.elementPointCollection[0], this.elementPointCollection[1]);
            this.prevIsLargeArc = this.tentativeArcSegment.IsLargeArc;

            // DragDelta changes are totals measured from the drag start, so they are always added
            // to this fixed point and not to the last preview point.
            this.startDragPoint = elementPointCollection[this.tentativePointIndex];
            this.tentativeLine.X1 = this.arcCenterPoint.X;
            this.tentativeLine.Y1 = this.arcCenterPoint.Y;
            this.tentativeLine.X2 = this.startDragPoint.X;
            this.tentativeLine.Y2 = this.startDragPoint.Y;

            // The preview canvas is only attached while a drag is under way;
            // EditPointDragCompleted removes it.
            parentPanel.Children.Add(this.tentativeCanvas);
        }

        /// <summary>
        /// What to do when the drag thumb move - the preview process.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void EditPointDragDelta(object sender,
                                                    DragDeltaEventArgs e)
        {
            // Get the tentative dragged point coordinate
            Point tentativePoint = new Point();
            tentativePoint.X = this.startDragPoint.X + e.HorizontalChange;
            tentativePoint.Y = this.startDragPoint.Y + e.VerticalChange;

            // Get the actual dragged point coordinate 
            // - that fits the rotated ellipse 
            // plus the arc size
            Point actualPoint = new Point();
            // Rotating by the ellipse rotation puts the pointer into the ellipse's unrotated
            // frame, where the radii line up with the axes.
            actualPoint = RotatePoint(tentativePoint, this.arcCenterPoint, this.rotationAngle);

            this.tentativeLine.X2 = tentativePoint.X;
            this.tentativeLine.Y2 = tentativePoint.Y;

            // With the pointer on the centre there is no direction to project along, so the
            // preview shows the committed arc unchanged.
            if (tentativePoint == arcCenterPoint)
            {
                // Set to the starting point of the arc
                PathGeometry path = this.tentativeSegmentPath.Data as PathGeometry;
                path.Figures[0].StartPoint = this.elementPointCollection[0];
                this.tentativeArcSegment.Point = this.elementPointCollection[1];
                return;
            }

            // Reference vector
            Vector refVector = new Vector(1, 0);

            Vector measuredVector = new Vector(actualPoint.X - this.arcCenterPoint.X,
                                               actualPoint.Y - this.arcCenterPoint.Y);
            double angle = Vector.AngleBetween(refVector, measuredVector);
            // Atan only returns values in -90..90 degrees, so a pointer left of the centre needs a
            // half turn added to land on the correct side of the ellipse.
            bool isNegativeAngle = Math.Abs(angle) > 90;
            
            // This is the parametric angle of the ellipse point in the pointer's direction: tan t
            // = (rx*dy)/(ry*dx). With rx=2, ry=1 and the pointer at (1,1) from the centre, t =
            // atan(2) and the point is (2cos t, sin t) ≈ (0.89, 0.89), which lies on the pointer's
            // ray.
            double tempRadians = Math.Atan(this.radiusX * (actualPoint.Y - this.arcCenterPoint.Y) / (this.radiusY * (actualPoint.X - this.arcCenterPoint.X)));
            tempRadians = isNegativeAngle ? Math.PI + tempRadians : tempRadians;

            Point endPointOnEllipse = new Point();
            endPointOnEllipse.X = this.arcCenterPoint.X + this.radiusX * Math.Cos(tempRadians);
            endPointOnEllipse.Y = this.arcCenterPoint.Y + this.radiusY * Math.Sin(tempRadians);

            // Then rotate it back (make it counter-clockwise)
            double tempRotationAngle = -this.rotationAngle;
            // The rotation is undone with the opposite angle so the projected point returns to the
            // rotated ellipse that is actually drawn.
            endPointOnEllipse = RotatePoint(endPointOnEllipse, this.arcCenterPoint, tempRotationAngle);

            // Set the closest point to drag point on the ellipse 
            if (this.tentativePointIndex == 0)
            {
                PathGeometry path = this.tentativeSegmentPath.Data as PathGeometry;
                path.Figures[0].StartPoint = endPointOnEllipse;
            }
            else // 1
            {
                this.tentativeArcSegment.Point = endPointOnEllipse;
            }

            double currentDegree = GetAngle(this.arcCenterPoint,
                                            (this.tentativeSegmentPath.Data as PathGeometry).Figures[0].StartPoint,
                                            this.tentativeArcSegment.Point);
            // The sweep is recalculated from the preview's own points, so the large-arc flag only
            // flips when the moved end crosses the 180 degree mark.
            this.tentativeArcSegment.IsLargeArc = GetNewIsLargeArc(this.prevDegree, this.prevIsLargeArc, currentDegree);
        }


        /// <summary>
        /// What to do when drag completed - applying the change to the element.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void EditPointDragCompleted(object sender,
                                                        DragCompletedEventArgs e)
        {
            Thumb dragCompletedThumb = sender as Thumb;
            dragCompletedThumb.Opacity = Constants.BasicShapeThumbDefaultOpacity;
            this.tentativeElement.Opacity = Constants.BasicShapeThumbDefaultOpacity;

            // The preview canvas is removed before the update is applied, so it is gone even when
            // no change is made or the update fails.
            this.parentPanel.Children.Remove(this.tentativeCanvas);

            // Only apply the change when the arc end points differ and the arc is not too small
            PathGeometry tentativeGeometry = this.tentativeSegmentPath.Data as PathGeometry;
            Point arcStartPoint = tentativeGeometry.Figures[0].StartPoint;
            EqualityResult xResult = PrecisionHelper.IsFirstNumEqualToSecondNum(arcStartPoint.X, this.tentativeArcSegment.Point.X);
            EqualityResult yResult = PrecisionHelper.IsFirstNumEqualToSecondNum(arcStartPoint.Y, this.tentativeArcSegment.Point.Y);
            // An arc whose ends coincide, or one no longer than MinSize, is thrown away and the
            // element keeps its old points.
            if ((xResult != EqualityResult.Equal || yResult != EqualityResult.Equal)
                && PathGeometryHelper.GetNonLineApproximatedLength(tentativeGeometry) > Constants.MinSize)
            {
                // Update underlying tool element data properties
                // Update element points
                int index = this.visualCollection.IndexOf(dragCompletedThumb) - Constants.BasicShapeThumbStartingIndex;
                this.elementPointCollection[index] = (index == 0) ?
                    (this.tentativeSegmentPath.Data as PathGeometry).Figures[0].StartPoint :
                    this.tentativeArcSegment.Point;
                // A failed update is shown to the user rather than thrown, and the adorner still
                // re-arranges from the element's data afterwards.
                try
                {
                    this.UpdateElementPoints();
                }
                catch (Exception ex)
                {
                    System.Windows.MessageBox.Show(ex.Message, Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties.Resources.ErrorMessageTitle);
                }
            }

            this.InvalidateArrange();
        }

        /// <summary>
        /// Called to re-position the child elements of this adorner - For now without margin
        /// </summary>
        /// <param name="finalSize"></param>
        /// <returns></returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            // The points are cleared first because ExtractPointCollection is expected to refill
            // them from the element, which is the only source of truth after an edit.
            this.elementPointCollection.Clear();

            // Extract element's geometry first
            this.ExtractPointCollection();

            // For updating tentative items, we need to replace the thumbs
            // in the visual collection with the updated ones
            this.ReInitializeAdorner();

            // Regenerate the tentative element
            this.GenerateTentativeElement();
            // The tentative element is rebuilt on each arrange, so the new instance has to replace
            // the old one in its reserved slot.
            this.visualCollection.RemoveAt(Constants.BasicShapeTentativeElementIndex);
            this.visualCollection.Insert(Constants.BasicShapeTentativeElementIndex, this.tentativeElement);

            // Get necessary arc segment properties
            PathGeometry tentativeGeometry = ((Path)this.tentativeElement).Data as PathGeometry;
            ArcSegment tentativeElementArcSegment = tentativeGeometry.Figures[0].Segments[0] as ArcSegment;
            // The preview arc copies the committed arc's flags, rotation and radii so that a new
            // drag starts from the shape's current form.
            this.tentativeArcSegment.IsLargeArc = tentativeElementArcSegment.IsLargeArc;
            this.tentativeArcSegment.RotationAngle = tentativeElementArcSegment.RotationAngle;
            this.tentativeArcSegment.SweepDirection = tentativeElementArcSegment.SweepDirection;
            this.tentativeArcSegment.Size = tentativeElementArcSegment.Size;

            Size toReturn = base.ArrangeOverride(finalSize);

            // Tentative stuffs
            this.tentativeSegmentPath.Stroke = ColorHelper.GetComponentEditingColor(this.parentPanel.Background);
            this.tentativeLine.Stroke = ColorHelper.GetComponentEditingColor(this.parentPanel.Background);
            Canvas.SetLeft(this.tentativeSegmentPath, this.leftMostPosition);
            Canvas.SetTop(this.tentativeSegmentPath, this.topMostPosition);
            Canvas.SetLeft(this.tentativeLine, this.leftMostPosition);
            Canvas.SetTop(this.tentativeLine, this.topMostPosition);
            // The preview canvas takes a clone of the element's matrix transform, with an origin
            // expressed as a 0..1 fraction of the canvas size, so the preview follows a
            // transformed element.
            MatrixTransform transform = this.elementAdorned.RenderTransform as MatrixTransform;
            if (transform != null)
            {
                this.tentativeCanvas.RenderTransform = transform.Clone();
                this.tentativeCanvas.RenderTransformOrigin = new Point(Canvas.GetLeft(this.elementAdorned) / this.tentativeCanvas.Width,
                                                                        Canvas.GetTop(this.elementAdorned) / this.tentativeCanvas.Height);
            }

            return toReturn;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns the centre of the ellipse that the arc parameters describe, in the same
        /// coordinates as the points.
        /// </summary>
        protected static Point GetArcCenterPoint(Point startPoint, Point endPoint,
                                                  double rotationAngle, bool isLargeArc,
                                                  SweepDirection sweepDirection, Size size)
        {
            Point toReturn = new Point();
            PathGeometryHelper.GetArcCenterPoint(startPoint, endPoint, rotationAngle, size,
                                                   isLargeArc, sweepDirection, out toReturn);
            return toReturn;
        }

        /// <summary>
        /// Gets the clockwise angle in degrees from the first point to the second point around the center.
        /// </summary>
        /// <param name="centerReference"></param>
        /// <param name="point1"></param>
        /// <param name="point2"></param>
        /// <returns></returns>
        private static double GetAngle(Point centerReference, Point point1, Point point2)
        {
            // Both vectors are measured from the centre, so the result is the angle the arc sweeps
            // around it.
            Vector firstVector = new Vector(point1.X - centerReference.X, point1.Y - centerReference.Y);
            Vector secondVector = new Vector(point2.X - centerReference.X, point2.Y - centerReference.Y);
            double angle = Vector.AngleBetween(firstVector, secondVector);
            // Vector.AngleBetween gives a signed angle in -180..180; this turns it into 0..360
            // measured the other way. For example, -90 becomes 90 and 90 becomes 270.
            angle = angle < 0 ? -1 * angle : 360 - angle;
            return angle;
        }

        /// <summary>
        /// Rotates a point around the center point by the given angle in radians.
        /// </summary>
        /// <param name="originalPoint"></param>
        /// <param name="centerPoint"></param>
        /// <param name="rotationAngle"></param>
        /// <returns></returns>
        private static Point RotatePoint(Point originalPoint, Point centerPoint, double rotationAngle)
        {
            // This is a rotation about the centre by an angle in radians, using cos and sin with
            // the opposite sign on the sin term for y, which suits WPF's y-down axes.
            Point relativePoint = new Point(originalPoint.X - centerPoint.X, originalPoint.Y - centerPoint.Y);
            Point rotatedPoint = new Point();
            rotatedPoint.X = relativePoint.X * Math.Cos(rotationAngle) + relativePoint.Y * Math.Sin(rotationAngle);
            rotatedPoint.Y = relativePoint.Y * Math.Cos(rotationAngle) - relativePoint.X * Math.Sin(rotationAngle);
            Point toReturn = new Point(rotatedPoint.X + centerPoint.X, rotatedPoint.Y + centerPoint.Y);
            return toReturn;
        }

        /// <summary>
        /// Decides whether the arc becomes a large arc when its angle crosses 180 degrees.
        /// </summary>
        /// <param name="prevDegree"></param>
        /// <param name="prevIsLargeArc"></param>
        /// <param name="currentDegree"></param>
        /// <returns></returns>
        private static bool GetNewIsLargeArc(double prevDegree, bool prevIsLargeArc, double currentDegree)
        {
            // Crossing 180 degrees toggles the flag. Landing exactly on 180 within precision keeps
            // the previous value, because at that angle both choices draw the same half ellipse.
            EqualityResult prevResult = PrecisionHelper.IsFirstNumEqualToSecondNum(prevDegree, 180);
            if (prevResult == EqualityResult.Equal)
            {
                EqualityResult currentResult = PrecisionHelper.IsFirstNumEqualToSecondNum(currentDegree, 180);
                if (currentResult == EqualityResult.Equal)
                {
                    // Both angles are 180, so nothing has crossed and the flag stays the same.
                    return prevIsLargeArc;
                }
                if (currentResult == EqualityResult.Greater)
                {
                    return true;
                }
                return false;
            }

            // Starting above 180, the flag only flips when the new angle drops below it.
            if (prevResult == EqualityResult.Greater)
            {
                EqualityResult currentResult = PrecisionHelper.IsFirstNumEqualToSecondNum(currentDegree, 180);
                if (currentResult == EqualityResult.Equal)
                {
                    return prevIsLargeArc;
                }
                if (currentResult == EqualityResult.Greater)
                {
                    return prevIsLargeArc;
                }
                return !prevIsLargeArc;
            }

            // Starting below 180, the flag only flips when the new angle goes above it.
            EqualityResult lessResult = PrecisionHelper.IsFirstNumEqualToSecondNum(currentDegree, 180);
            if (lessResult == EqualityResult.Equal)
            {
                return prevIsLargeArc;
            }
            if (lessResult == EqualityResult.Greater)
            {
                return !prevIsLargeArc;
            }
            return prevIsLargeArc;
        }

        #endregion
    }
}
