using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Design.MouseEventStrategy;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls
{
    /// <summary>
    /// AddPointMouseEventStrategy is responsible for adding points to the PathData 
    /// of a selected BasicShapeIPCSPenTool element by clicking 
    /// on the desired path segment.
    /// </summary>
    internal class IPCSPenToolAddPointMouseEventStrategy : ControlSingleMouseEventStrategyBase
    {
        #region Fields
        /// <summary>
        /// Minimum distance between point to consider two points are the same.
        /// </summary>
        private const double ToleranceForSamePoint = 4d;

        /// <summary>
        /// Target element which is being adorned for adding points.
        /// </summary>
        protected IPCSPenTool elementAdorned;

        /// <summary>
        /// Flag indicates whether the adding point going on.
        /// </summary>
        private bool AddPointGoingOnFlag = false;
        #endregion

        #region Overriden Methods

        /// <summary>
        /// Initializes the AddPointMouseEventStrategy instance.
        /// </summary>
        /// <param name="designer">Instance of designer surface.</param>
        public override void Initialize(IDesignerSurface designer)
        {
            base.Initialize(designer);

            ISelectionService selectionService = designerSurface.ServiceManager.LookUpService<ISelectionService>();

            //Only if one element is selected the strategy is initialized, otherwise AddPoint is pointless
            if (selectionService.GetSelectedComponent().Count == 1)
            {
                // If the single selected component is not an IPCSPenTool, elementAdorned stays
                // null; the mouse-up handler checks for that.
                elementAdorned = selectionService.GetSelectedComponent()[0] as IPCSPenTool;

                this.designerSurface.ContextMenu = new EditPointContextMenu(elementAdorned).ContextMenu;

                base.InitializeEditPointAdorner(elementAdorned, typeof(IPCSPenToolEditPointsAdorner), true);

                elementAdorned.EditMode = BasicShapeEditMode.Move;

                //When selection changes, we need to set designer strategy back to selection, to avoid strategy without adorners
                selectionService.SelectionChanging += new SelectionChangeEventHandler(selectionService_SelectionChanging);
            }
        }

        /// <summary>
        /// Cleans up the AddPointMouseEventStrategy instance.
        /// </summary>
        public override void CleanUp()
        {
            // The adorner is removed and the selection handler is detached before base cleanup, so
            // no later selection change reaches a strategy that has been cleaned up.
            base.ClearUpEditPointAdroner(elementAdorned);

            ISelectionService selectionService = designerSurface.ServiceManager.LookUpService<ISelectionService>();
            // Removing a newly created delegate works because delegate equality compares target
            // and method.
            selectionService.SelectionChanging -= new SelectionChangeEventHandler(selectionService_SelectionChanging);

            designerSurface.ContextMenu = null;

            base.CleanUp();
        }

        /// <summary>
        /// Initializes the tentative element which will be referenced 
        /// in UpdateTentativeElement method to update the outline preview.
        /// </summary>
        protected override void InitializeTentativeElement()
        {
        }

        protected override System.Windows.Media.PointCollection GetUpdatedPointsBasedOnKeyState(System.Windows.Point startPoint, System.Windows.Point endPoint, KeyState keyState)
        {
            // This strategy draws no preview, so no points are produced for key states.
            return null;
        }

        /// <summary>
        /// Updates the tentative element's properties by the new end point.
        /// </summary>
        /// <param name="startPoint">The start drawing point.</param>
        /// <param name="endPoint">The end drawing point.</param>
        protected override void UpdateTentativeElement(System.Windows.Point startPoint, System.Windows.Point endPoint)
        {
        }

        /// <summary>
        /// Generates a new element after mouse up.
        /// </summary>
        protected override void GenerateNewElement()
        {
        }

        /// <summary>
        /// Generates a new default element after mouse up.
        /// </summary>
        protected override void GenerateNewDefaultElement()
        {
        }
        #endregion

        #region Event Handler
        /// <summary>
        /// Manages selection change
        /// </summary>
        void selectionService_SelectionChanging(object sender, DesignerEventArgs args)
        {
            // when selection is changing, we need to make sure the AddPoint strategy is exited
            // ,but adding point operation will also generate selection change event indirectly
            // for which we should not exit adding point strategy
            if (!this.AddPointGoingOnFlag)
            {
                // Setting EventHandler to null returns the designer to its default strategy.
                this.designerSurface.EventHandler = null;
            }
        }
        #endregion

        #region Mouse Event Handler


        /// <summary>
        /// Mouse left button down event handler.
        /// </summary>
        /// <param name="sender">Sender of mouse event</param>
        /// <param name="args">Mouse event args</param>
        public override void MouseLeftButtonDown(object sender, MouseButtonEventArgsWrapper args)
        {
            // When double click, we need to exit AddPoint strategy.
            if (args.ClickCount >= 2)
            {
                designerSurface.EventHandler = null;
                return;
            }
            
            // Mouse down and move are marked handled so the base selection or drag behaviour does
            // not act while points are being added.
            args.Handled = true;
            
        }

        /// <summary>
        /// Mouse move handler
        /// </summary>
        public override void MouseMove(object sender, MouseEventArgsWrapper args)
        {
            args.SourceEvent.Handled = true;
        }

        /// <summary>
        /// Mouse left button up event handler.
        /// </summary>
        public override void MouseLeftButtonUp(object sender, MouseButtonEventArgsWrapper args)
        {
            args.Handled = true;
            

            #region Add Point...

            // Points are added only while the element is in Add mode; in any other mode the
            // click only invalidates the arrange.
            if (elementAdorned != null && elementAdorned.EditMode == BasicShapeEditMode.Add)
            {
                // Caculate newPoint hit point
                Point hitPoint = args.GetPosition(elementAdorned);
                Point newPoint = GetSnappedPoint(elementAdorned, hitPoint);
                var matrixTransForm = elementAdorned.RenderTransform as MatrixTransform;
                // With a non-identity render transform, snapping the local point directly would
                // snap in the shape's own space rather than on the panel grid, so the snap is
                // taken on the panel position and only its offset is kept.
                if (matrixTransForm != null && matrixTransForm.Matrix != Matrix.Identity)
                {
                    Point hitPoint1 = args.GetPosition(this.parentPanel);

                    Point hitPoint2 = this.snappingService.GetSnappingPoint(hitPoint1);
                    Point snapDistance = new Point();
                    snapDistance.X = hitPoint2.X - hitPoint1.X;
                    snapDistance.Y = hitPoint2.Y - hitPoint1.Y;
                    // The snap offset is measured in panel coordinates, so it is mapped back
                    // through the inverse render transform before being added to the local hit
                    // point; otherwise a rotated or scaled shape would receive the offset along
                    // the wrong axes.
                    Matrix inverseMatrix = matrixTransForm.Matrix;
                    inverseMatrix.Invert();
                    Vector localSnapDistance = inverseMatrix.Transform(new Vector(snapDistance.X, snapDistance.Y));
                    snapDistance = new Point(localSnapDistance.X, localSnapDistance.Y);
                    newPoint.X = hitPoint.X + snapDistance.X;
                    newPoint.Y = hitPoint.Y + snapDistance.Y;
                }

                // separate segment
                PointCollection originalPoints = null;
                PathSegmentCollection segments = PathGeometryHelper.SeparateSegment(elementAdorned.PathData, out originalPoints);
                // A path with no segments has nothing to hit or extend.
                if (segments == null || segments.Count < 1)
                {
                    return;
                }

                double t;
                Point hitPointOnSegment;
                // originalPoints[i] is the start point of segments[i]; the hit test and every
                // later insert rely on the two collections staying the same length and aligned by
                // index.
                int segmentIndex = FindHitSegmentIndex(hitPoint, segments, originalPoints, out t, out hitPointOnSegment);

                // if there is no hit segment, we need to check whether pathdata is closed.
                // In case it is not closed, we need to add point at the beginning or at the end.
                if (segmentIndex < 0)
                {
                    // A closed figure has no free end to extend, so a click that misses every
                    // segment adds nothing.
                    if (elementAdorned.PathData.Figures[0].IsClosed)
                    {
                        return;
                    }

                    double toStartDistance = PathGeometryHelper.GetLengthBetweenTwoPoint(hitPoint, originalPoints[0]);
                    PathSegment lastSegment = segments[segments.Count - 1];
                    // Only line and Bezier segments expose an end point that this code reads, so
                    // any other kind of last segment stops the add.
                    if (!(lastSegment is LineSegment) && !(lastSegment is BezierSegment))
                    {
                        return;
                    }

                    Point lastPoint = PathGeometryHelper.GetLastPointOfSegment(lastSegment);
                    double toEndDistance = PathGeometryHelper.GetLengthBetweenTwoPoint(hitPoint, lastPoint);

                    // The new point goes to whichever open end is nearer; when both ends are
                    // equally distant, it is prepended at the start.
                    if (toStartDistance > toEndDistance)
                    {
                        // Appending keeps the alignment: the old last point becomes the start
                        // point of the new trailing line.
                        segments.Add(new LineSegment(newPoint, true));
                        originalPoints.Add(lastPoint);
                    }
                    else
                    {
                        // Prepending makes a line from the new point to the old start, so newPoint
                        // becomes the figure's first start point.
                        segments.Insert(0, new LineSegment(originalPoints[0], true));
                        originalPoints.Insert(0, newPoint);
                    }
                }
                else if (segments[segmentIndex] is BezierSegment && t > 0)
                {
                    BezierSegment bezierSegment1, bezierSegment2;
                    Point hitPointOnBazier = GetSnappedPoint(elementAdorned, hitPointOnSegment);

                    if (matrixTransForm != null && matrixTransForm.Matrix != Matrix.Identity)
                    {
                        Point hitPoint1;
                        // The point on the curve is local to the shape; it is pushed through the
                        // render transform and then shifted by the canvas offsets to reach panel
                        // coordinates before snapping.
                        matrixTransForm.TryTransform(hitPointOnSegment, out hitPoint1);
                        hitPoint1.X += Canvas.GetLeft(elementAdorned);
                        hitPoint1.Y += Canvas.GetTop(elementAdorned);

                        Point hitPoint2 = this.snappingService.GetSnappingPoint(hitPoint1);
                        Point snapDistance = new Point();
                        snapDistance.X = hitPoint2.X - hitPoint1.X;
                        snapDistance.Y = hitPoint2.Y - hitPoint1.Y;
                        // The panel-space snap offset is turned back into shape space so the cut
                        // point stays on the shape's own coordinates, as with the clicked point
                        // above.
                        Matrix inverseMatrix = matrixTransForm.Matrix;
                        inverseMatrix.Invert();
                        Vector localSnapDistance = inverseMatrix.Transform(new Vector(snapDistance.X, snapDistance.Y));
                        snapDistance = new Point(localSnapDistance.X, localSnapDistance.Y);
                        hitPointOnBazier.X = hitPointOnSegment.X + snapDistance.X;
                        hitPointOnBazier.Y = hitPointOnSegment.Y + snapDistance.Y;
                    }

                    // The curve is split at ratio t through the snapped point. When the split
                    // fails, nothing is changed and the method returns.
                    if(PathGeometryHelper.CutBezier(t, hitPointOnBazier, originalPoints[segmentIndex], (BezierSegment)segments[segmentIndex], out bezierSegment1, out bezierSegment2))
                    { 
                        segments[segmentIndex] = bezierSegment1;
                        segments.Insert(segmentIndex + 1, bezierSegment2);
                        // The first half ends where the second half begins, so that end point
                        // becomes the start point recorded for the new segment at segmentIndex +
                        // 1.
                        originalPoints.Insert(segmentIndex + 1, bezierSegment1.Point3);
                    }
                    else
                    {
                        return;
                    }
                }
                else if (segments[segmentIndex] is LineSegment)
                {
                    Point originalPoint = ((LineSegment)segments[segmentIndex]).Point;
                    // The hit line is split in two: the first part now ends at newPoint, and the
                    // second runs from newPoint to the line's original end.
                    segments[segmentIndex] = new LineSegment(newPoint, true);
                    segments.Insert(segmentIndex + 1, new LineSegment(originalPoint, true));
                    originalPoints.Insert(segmentIndex + 1, newPoint);
                }
                else
                {
                    return;
                }

                // update geometry
                UpdateGeometryAfterAdd(segments, originalPoints);
            }

            #endregion
            
            if (elementAdorned != null)
            {
                elementAdorned.InvalidateArrange();
            }
        }

        /// <summary>
        /// Right mouse button down event handler.
        /// </summary>
        /// <param name="sender">Sender of mouse event.</param>
        /// <param name="args">Mouse event args.</param>
        public override void MouseRightButtonDown(object sender, MouseButtonEventArgsWrapper args)
        {
            base.MouseRightButtonDown(sender, args);
            args.Handled = true;
        }

        /// <summary>
        /// Right mouse button up event handler.
        /// </summary>
        /// <param name="sender">Sender of mouse event.</param>
        /// <param name="args">Mouse event args.</param>
        public override void MouseRightButtonUp(object sender, MouseButtonEventArgsWrapper args)
        {
            base.MouseRightButtonUp(sender, args);
            // The context menu for editing points is opened explicitly on right button up.
            this.designerSurface.ContextMenu.IsOpen = true;
            args.Handled = true;
        }

        /// <summary>
        /// Drag drop event handler
        /// </summary>
        /// <param name="sender">Sender of drag event</param>
        /// <param name="args">Drag event args</param>
        public override void Drop(object sender, DragEventArgsWrapper args)
        {
            args.Handled = true;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Update geomerty of target element by adding new points.
        /// </summary>
        /// <param name="segments">Segment collection.</param>
        /// <param name="newStartPoints">The new begining points.</param>
        private void UpdateGeometryAfterAdd(PathSegmentCollection segments, PointCollection newStartPoints)
        {
            // The new figure keeps the closed state of the first figure; only Figures[0] is
            // rebuilt, so any other figures are dropped.
            PathGeometry geometry = GeneratePathGeometry(newStartPoints[0], segments, elementAdorned.PathData.Figures[0].IsClosed);
            segments = PathGeometryHelper.SeparateSegment(geometry, out newStartPoints);

            ITransaction transaction = designerSurface.TransactionManager.CreateTransaction("@IPCSPenToolAddPoints transaction");
            try
            {
                // The property is set through its descriptor inside a transaction so the change
                // can be undone; on any failure the transaction is cancelled and the exception
                // rethrown.
                UpdateElementAdornedProperty(IPCSPathShape.PathDataProperty.Name, geometry);
                transaction.Commit();
            }
            catch
            {
                transaction.Cancel();
                throw;
            }

            // Reselecting the element raises SelectionChanging; the flag keeps that handler from
            // leaving this strategy for a change it caused itself.
            AddPointGoingOnFlag = true;
            this.designerSurface.ServiceManager.LookUpService<ISelectionService>().SetSelectedComponent(this.elementAdorned, SelectionModes.SELECT);
            AddPointGoingOnFlag = false;
        }

        /// <summary>
        /// Generate path geometry by segments
        /// </summary>
        /// <param name="newStartPoint">Start point of the figure.</param>
        /// <param name="segments">Segments of the figure.</param>
        /// <param name="isClosed">Whether the figure is closed.</param>
        /// <returns>The generated path geometry.</returns>
        private static PathGeometry GeneratePathGeometry(Point newStartPoint, PathSegmentCollection segments, bool isClosed)
        {
            PathGeometry geometry = new PathGeometry();
            PathFigure figure = new PathFigure();

            figure.StartPoint = newStartPoint;
            // The segments are cloned, so the new figure does not share the working collection
            // built during the click.
            figure.Segments = segments.CloneCurrentValue();
            figure.IsClosed = isClosed;

            geometry.Figures.Add(figure);

            return geometry;
        }


        /// <summary>
        /// Gets the index of the segment
        /// </summary>
        /// <param name="point">Point.</param>
        /// <param name="segments">Path segment collection.</param>
        /// <param name="points">Point collection.</param>
        /// <param name="t">Ratio on hit segment.</param>
        /// <param name="hitPoint">Hit point on hit segment.</param>
        /// <returns>The hit target index. If none hit, return -1.</returns>
        private static int FindHitSegmentIndex(Point point, PathSegmentCollection segments, PointCollection points, out double t, out Point hitPoint)
        {
            t = -1d;
            hitPoint = default(Point);

            if (segments != null && points != null && points.Count > 0)
            {
                // Before the loop, hitPoint is seeded with the path's start point; it is
                // overwritten only when a Bezier test runs.
                hitPoint = points[0];//first point is the start point, we should start from the second point

                for (int i = 0; i < segments.Count; ++i)
                {
                    PathSegment segment = segments[i];
                    if (segment is LineSegment)
                    {
                        // points[i] is the start of segment i and the LineSegment's Point is its
                        // end, so each line is tested between its own two ends.
                        if (PathGeometryHelper.IsPointOnLineByDistance(points[i], ((LineSegment)segment).Point, point) == PathGeometryHelper.PointOnLine.OnLine)
                        {
                            return i;
                        }
                    }
                    else if (segment is BezierSegment)
                    {
                        // Bezier hits use ToleranceForSamePoint (4 units) and also return the
                        // ratio t and the nearest point on the curve.
                        if (PathGeometryHelper.IsPointOnBezier(point, points[i], (BezierSegment)segment, ToleranceForSamePoint, out t, out hitPoint))
                        {
                            return i;
                        }
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Update element adorned property
        /// </summary>
        /// <param name="propertyName">Name of the property to set.</param>
        /// <param name="value">New value of the property.</param>
        private void UpdateElementAdornedProperty(string propertyName, object value)
        {
            PropertyDescriptor propertyDescriptor = TypeDescriptor.GetProperties(this.elementAdorned).Find(propertyName, false);
            propertyDescriptor.SetValue(this.elementAdorned, value);
        }


        public override void DragOver(object sender, DragEventArgsWrapper args)
        {
            // Drops are refused while adding points.
            args.Effects = System.Windows.DragDropEffects.None;
        }
        #endregion
    }
}
