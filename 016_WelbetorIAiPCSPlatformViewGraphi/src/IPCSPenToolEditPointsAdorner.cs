using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Collections.Generic;
using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls
{
    /// <summary>
    /// docRef: 2.5.3_IPCSPenToolEditPointsAdorner.
    /// </summary>
    internal class IPCSPenToolEditPointsAdorner : BasicShapeEditPointsAdornerBase
    {
        /// <summary>
        /// docRef: 2.5.3.4_Tentative_Elements.
        /// </summary>
        private Path tentativePenToolPath;

        /// <summary>
        /// docRef: 2.5.3.3_Element_Point_Collection.
        /// </summary>
        private List<PointInformation> elementPointInformationCollection;

        /// <summary>
        /// docRef: 2.5.3.5_Element_Dragging.
        /// </summary>
        private bool isDragPointMiddleBezier;

        /// <summary>
        /// docRef: 2.5.3.5_Element_Dragging.
        /// </summary>
        private int tentativePointIndex;

        /// <summary>
        /// docRef: 2.5.3.4_Tentative_Elements.
        /// </summary>
        private bool isPathClosed;

        /// <summary>
        /// docRef: 2.5.3.4_Tentative_Elements.
        /// </summary>
        private Canvas tentativeCanvas;

        /// <summary>
        /// docRef: 2.5.3.4_Tentative_Elements.
        /// </summary>
        private Point transformedStartDragPoint;

        /// <summary>
        /// docRef: 2.5.3.5_Element_Dragging.
        /// </summary>
        private Point startDragPoint;

        /// <summary>
        /// docRef: 2.5.3.5_Element_Dragging.
        /// </summary>
        private PathGeometry updatedGeometry;
        
        /// <summary>
        /// Initializes a new instance of the IPCSPenToolEditPointsAdorner class. docRef: 2.5.3.1_IPCSPenToolEditPointsAdorner.
        /// </summary>
        /// <param name="element">The UIElement object to adorn.</param>
        public IPCSPenToolEditPointsAdorner(UIElement element)
            : base(element)
        {
            // The dashed, semi-transparent path previews the segments around the dragged handle;
            // it is drawn on its own canvas and never written into the shape directly.
            tentativePenToolPath = new Path();
            tentativePenToolPath.StrokeThickness = Constants.BasicShapeTentativeSegmentStrokeThickness;
            tentativePenToolPath.StrokeDashArray = Constants.BasicShapeTentativeSegmentDashArray;
            tentativePenToolPath.Opacity = Constants.BasicShapeTentativeSegmentOpacity;

            // One empty figure is created here so the prepare methods can always address
            // Figures[0] and append segments to it.
            PathFigure pathFigure = new PathFigure();
            pathFigure.Segments = new PathSegmentCollection();
            PathGeometry pathGeometry = new PathGeometry();
            pathGeometry.Figures = new PathFigureCollection();
            pathGeometry.Figures.Add(pathFigure);

            tentativePenToolPath.Data = pathGeometry;
            // Placed at the adorner's leftmost and topmost offsets so preview coordinates line up
            // with the shape; ArrangeOverride repeats this after every layout pass.
            Canvas.SetLeft(tentativePenToolPath, leftMostPosition);
            Canvas.SetTop(tentativePenToolPath, topMostPosition);

            // The preview canvas takes the root canvas size so it can overlay the whole design
            // surface. ArrangeOverride divides by this width and height, so a zero size there
            // gives a non-finite transform origin.
            Canvas rootCanvas = DesignerManager.Instance.GetDesigner(element).RootCanvas;
            tentativeCanvas = new Canvas();
            // The tag marks this canvas as a temporary editing overlay rather than a designed
            // element.
            tentativeCanvas.Tag = ComponentConstants.TentativeCanvasTagValue;
            tentativeCanvas.Width = rootCanvas.Width;
            tentativeCanvas.Height = rootCanvas.Height;
            tentativeCanvas.Children.Add(tentativePenToolPath);
        }
        
        /// <summary>
        /// Extracts all the point information. docRef: 2.5.3.3_Element_Point_Collection.
        /// </summary>
        protected override void ExtractPointCollection()
        {
            // Only the first figure of the pen path is edited. Each handle gets one entry in
            // elementPointCollection and one entry at the same index in
            // elementPointInformationCollection, and the two lists must stay the same length and
            // order.
            IPCSPenTool penShape = elementAdorned as IPCSPenTool;
            PathGeometry penToolGeometry = penShape.PathData;
            elementPointInformationCollection = new List<PointInformation>();

            ////Extract points from the path figure using the start point.
            elementPointCollection.Add(penToolGeometry.Figures[0].StartPoint);
            // The figure start point is always handle 0, with segment index 0 and position 0.
            AddPointInformation(PointPosition.AtTheStart, 0, 0);

            // The segments are walked in order because a Bezier midpoint handle is computed from
            // the handle added just before it, which is the previous segment's end point.
            PathSegmentCollection penToolSegmentCollection = penToolGeometry.Figures[0].Segments;

            ////Process all the segments in the pathfigure.
            ////Extract all the points for each type of segments encountered.
            ExtractPointFromPenToolSegmentCollection(penToolSegmentCollection);
            ////If the pentool path is closed and if the last point and the starting points of the path 
            ////are not same then we need to have a adider at the last point.
            if (penToolGeometry.Figures[0].IsClosed && elementPointCollection[0] != elementPointCollection[elementPointCollection.Count - 1])
            {
                // PointInformation is a struct, so the list holds a copy. The changed copy must be
                // stored back, or the relabel is lost.
                int index = elementPointInformationCollection.Count - 1;
                PointInformation pointInformation = elementPointInformationCollection[index];
                // The last real point stops being the path end, because a closing segment back to
                // the start point is added after it.
                pointInformation.pointPosition = PointPosition.InBetweenTwoSegments;
                elementPointInformationCollection.RemoveAt(index);
                elementPointInformationCollection.Add(pointInformation);

                // The closing handle sits on the start point. Its segment index equals the old
                // segment count, which is the index the added LineSegment will have.
                elementPointCollection.Add(penToolGeometry.Figures[0].StartPoint);
                AddPointInformation(PointPosition.AtTheEnd, penToolSegmentCollection.Count, 1);
                // The shape's geometry is cloned before the closing line is added, and the clone
                // is then assigned back to the shape. This keeps segment indices and handles
                // matched when the closed figure's last point differs from its start.
                PathGeometry tempArea = penToolGeometry.Clone();
                tempArea.Figures[0].Segments.Add(new LineSegment(penToolGeometry.Figures[0].StartPoint, true));
                penShape.PathData = tempArea;
            }
        }

        /// <summary>
        /// Generates the tentative element.
        /// </summary>
        protected override void GenerateTentativeElement()
        {
            // The preview element is reused across arrange passes once it exists; only its
            // geometry is refreshed.
            IPCSPenTool penShape = elementAdorned as IPCSPenTool;
            IPCSPenTool tentativePenShape = tentativeElement as IPCSPenTool;
            if (tentativePenShape == null)
            {
                tentativePenShape = new IPCSPenTool();
                tentativePenShape.StrokeThickness = Constants.BasicShapeTentativeElementStrokeThickness;
                tentativePenShape.Fill = Brushes.Transparent;
            }

            // The shape's geometry is cloned so that drawing the preview never changes the shape's
            // own path.
            tentativePenShape.PathData = penShape.PathData.Clone();
            // isPathClosed is cached here. The prepare and update methods read it to decide
            // whether dragging the end handle also moves the start of the figure.
            isPathClosed = penShape.PathData.Figures[0].IsClosed;
            tentativeElement = tentativePenShape;
        }

        /// <summary>
        /// Updates the element points.
        /// </summary>
        protected override void UpdateElementPoints()
        {
            // The path change is wrapped in a designer transaction so it can be undone as one
            // step. On any failure the transaction is cancelled and the exception is rethrown to
            // the caller.
            ITransaction transaction = this.CreateDesignerTransaction("@IPCSPenToolEditPoints transaction");
            try
            {
                this.UpdateElementAdornedProperty(IPCSPathShape.PathDataProperty.Name, updatedGeometry);
                transaction.Commit();
            }
            catch
            {
                transaction.Cancel();
                throw;
            }
        }

        /// <summary>
        /// Called when the thumb drag starts. docRef:2.5.2.5_Element_Dragging.
        /// </summary>
        /// <param name="sender">The object that triggered this event.</param>
        /// <param name="e">Provides information about a DragStarted event.</param>
        protected override void EditPointDragStarted(object sender, DragStartedEventArgs e)
        {
            IPCSPenTool penShape = elementAdorned as IPCSPenTool;

            ////2.5.3. IPCS bezier shape edit controls.
            ////This is called only when the edit mode is point edit mode.
            if (penShape.EditMode == BasicShapeEditMode.Move)
            {
                // The handle index is the thumb's position in the visual collection minus the
                // number of visuals placed before the first thumb. It indexes both point lists
                // directly.
                Thumb thumb = sender as Thumb;
                thumb.Opacity = Constants.BasicShapeThumbDraggedOpacity;

                ////Get the selected adder point.
                int adderNumber = visualCollection.IndexOf(thumb) - Constants.BasicShapeThumbStartingIndex;
                PointInformation pointInformation = elementPointInformationCollection[adderNumber];
                IPCSPenTool pathShape = elementAdorned as IPCSPenTool;
                PathGeometry pathGeometry = pathShape.PathData;
                PathSegment segment = pathGeometry.Figures[0].Segments[pointInformation.segmentIndex];

                // These are reset for every drag so values left from an earlier drag cannot steer
                // DragDelta.
                isDragPointMiddleBezier = false;
                startDragPoint = elementPointCollection[adderNumber];

                // The segment type is matched by its runtime class name, so derived segment types
                // fall into no case and get no preview.
                switch (segment.GetType().Name)
                {
                    ////When drag starts for a line segment,
                    ////We convert the line segment to the tentative path and the tentative path contains
                    ////the start point. If the start adder dragged the three lines include 
                    ////start point - first tentative point - Line to the second point - LineSegment reamining 
                    ////points are added.
                    case "LineSegment":
                        this.PrepareLineSegmentDragging(adderNumber);
                        break;

                    ////When drag starts for a beziser segment, which contains two control points 
                    ////First tentative point - start point
                    ////Two beziercurve points - next two segments where the control points are added.
                    ////Third control point - Point3 is assigned to the start point which affects all three points. 
                    ////Remaining points are added.
                    case "BezierSegment":
                        isDragPointMiddleBezier = PrepareBezierSegmentDragging(adderNumber);
                        break;

                    ////PolyLineSegment contains multiple points in the point collection.
                    case "PolyLineSegment":
                        PreparePolyLineSegmentDragging(adderNumber);
                        break;

                    ////PolyBezierSegment contains multiple points in the point collection.
                    ////Each PolySegment has more than one curve which combines to form the segment.
                    ////When a user double clicks a PolyBezierSegment it is converted into bezier segment 
                    ////and added to the collection. each bezier segment involves three points start point and 
                    ////two control points. All three needs to be added.
                    case "PolyBezierSegment":
                        isDragPointMiddleBezier = PreparePolyBezierSegmentDragging(adderNumber);
                        break;
                }

                // The overlay is only in the panel while a drag is in progress; DragCompleted
                // removes it again.
                parentPanel.Children.Add(tentativeCanvas);
                MatrixTransform transform = elementAdorned.RenderTransform as MatrixTransform;
                // The start point is mapped into rendered space only when the shape carries a
                // non-identity matrix. DragDelta reads transformedStartDragPoint under the same
                // condition.
                if (transform != null && transform.Matrix != Matrix.Identity)
                {
                    transform.TryTransform(startDragPoint, out transformedStartDragPoint);
                }
            }
        }

        /// <summary>
        /// Called when the thumb drag changed. docRef:2.5.2.5_Element_Dragging.
        /// </summary>
        /// <param name="sender">The object that triggered this event.</param>
        /// <param name="e">Provides information about a DragDelta event.</param>
        protected override void EditPointDragDelta(object sender, DragDeltaEventArgs e)
        {
            IPCSPenTool penShape = elementAdorned as IPCSPenTool;

            ////This is called only when the edit mode is point edit mode.
            if (penShape.EditMode == BasicShapeEditMode.Move)
            {
                // The drag offset is measured from the handle's position when the drag began, not
                // from the last delta, so small rounding errors do not build up.
                Point newPoint = new Point();
                newPoint.X = startDragPoint.X + e.HorizontalChange;
                newPoint.Y = startDragPoint.Y + e.VerticalChange;
                newPoint = GetSnappedPoint(newPoint);

                MatrixTransform transform = elementAdorned.RenderTransform as MatrixTransform;
                
                // With a rotate or scale transform, snapping has to happen where the user sees the
                // point. The offset is mapped into rendered space, the new point is snapped there,
                // and the snapped offset is mapped back through the inverse matrix into the
                // shape's own coordinates.
                if (transform != null && transform.Matrix != Matrix.Identity)
                {
                    Vector dragChangeVector = transform.Matrix.Transform(new Vector(e.HorizontalChange, e.VerticalChange));
                    Point tansformedDragChange = new Point(dragChangeVector.X, dragChangeVector.Y);
                    Point transformedNewPoint = new Point();
                    transformedNewPoint.X = transformedStartDragPoint.X + tansformedDragChange.X;
                    transformedNewPoint.Y = transformedStartDragPoint.Y + tansformedDragChange.Y;
                    transformedNewPoint = GetSnappedPoint(transformedNewPoint);

                    tansformedDragChange.X = transformedNewPoint.X - transformedStartDragPoint.X;
                    tansformedDragChange.Y = transformedNewPoint.Y - transformedStartDragPoint.Y;

                    MatrixTransform inverseMatrixTransform = transform.Inverse as MatrixTransform;
                    dragChangeVector = inverseMatrixTransform.Matrix.Transform(new Vector(tansformedDragChange.X, tansformedDragChange.Y));
                    tansformedDragChange = new Point(dragChangeVector.X, dragChangeVector.Y);
                    
                    newPoint.X = startDragPoint.X + tansformedDragChange.X;
                    newPoint.Y = startDragPoint.Y + tansformedDragChange.Y;
                }
                
                ////If the drag point is the middle of a bezier curve, Recalculate its two sounding control points
                ////This is done only when it is a middle bezier point.
                ////update the control points.
                if (isDragPointMiddleBezier)
                {
                    PathFigure pathFigure = ((PathGeometry)tentativePenToolPath.Data).Figures[0];
                    BezierSegment bezierSegment = pathFigure.Segments[0] as BezierSegment;
                    PointCollection pointCollection = GetNewControlPoints(pathFigure.StartPoint, bezierSegment.Point3, bezierSegment.Point1, bezierSegment.Point2, newPoint);
                    bezierSegment.Point1 = pointCollection[0];
                    bezierSegment.Point2 = pointCollection[1];
                }
                else
                {
                    // tentativePointIndex 0 means the dragged point is the preview figure's start
                    // point. Any other value means it is the end of the first preview segment.
                    if (tentativePointIndex == 0)
                    {
                        PathFigure pathFigure = ((PathGeometry)tentativePenToolPath.Data).Figures[0];
                        pathFigure.StartPoint = newPoint;
                    }
                    else
                    {
                        PathSegment segment = ((PathGeometry)tentativePenToolPath.Data).Figures[0].Segments[0];
                        switch (segment.GetType().Name)
                        {
                            case "LineSegment":
                                ((LineSegment)segment).Point = newPoint;
                                break;
                            case "BezierSegment":
                                ((BezierSegment)segment).Point3 = newPoint;
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Called when the thumb drag is completed. docRef:2.5.2.5_Element_Dragging.
        /// </summary>
        /// <param name="sender">The object that triggered this event.</param>
        /// <param name="e">Provides information about a DragCompleted event.</param>
        protected override void EditPointDragCompleted(object sender, DragCompletedEventArgs e)
        {
            // The sender is expected to be one of the adorner's thumbs; its index maps to the
            // handle being edited.
            IPCSPenTool penShape = elementAdorned as IPCSPenTool;

            ////This is called only when the edit mode is point edit mode.
            if (penShape.EditMode == BasicShapeEditMode.Move)
            {
                Thumb thumb = sender as Thumb;
                thumb.Opacity = Constants.BasicShapeThumbDefaultOpacity;
                int adderNumber = visualCollection.IndexOf(thumb) - Constants.BasicShapeThumbStartingIndex;
                PointInformation pointInformation = elementPointInformationCollection[adderNumber];
                // The committed geometry is built on a clone, so the shape's current path stays
                // intact until the transaction sets the new one.
                updatedGeometry = (elementAdorned as IPCSPenTool).PathData;
                updatedGeometry = updatedGeometry.Clone();
                // Each handle kind copies the finished preview geometry back into the clone in a
                // different way.
                switch (pointInformation.pointPosition)
                {
                    case PointPosition.AtTheStart:
                        UpdateStartPoint(adderNumber);
                        break;

                    case PointPosition.InBetweenTwoSegments:
                    case PointPosition.AtTheEnd:
                        UpdateEndOrInBetweenPoint(adderNumber);
                        break;

                    case PointPosition.InMiddleOfASegment:
                        UpdateInMiddleOfASegmentPoint(adderNumber);
                        break;

                    case PointPosition.InPolyBezierPoints:
                        UpdateInPolyBezierPoint(adderNumber);
                        break;
                    case PointPosition.InPolyBezierMiddlePoint:
                        UpdateInPolyBezierMiddlePoint(adderNumber);
                        break;
                }

                // Errors from the commit are shown to the user instead of ending the drag, so the
                // overlay is still removed below.
                try
                {
                    UpdateElementPoints();
                }
                catch (Exception x)
                {
                    MessageBox.Show(x.Message, Common.Properties.Resources.ErrorMessageTitle);
                }

                // The preview segments are cleared so the next drag starts from an empty figure.
                parentPanel.Children.Remove(tentativeCanvas);
                ((PathGeometry)tentativePenToolPath.Data).Figures[0].Segments.Clear();
                ////This update is done to incorporate the update into the foundation design element.
                ////This is called to ensure that the new update is propagated.
                this.InvalidateArrange();
            }
            else if (penShape.EditMode == BasicShapeEditMode.Delete)
            {
                UIElement thumb = sender as UIElement;
                int adderNumber = visualCollection.IndexOf(thumb) - Constants.BasicShapeThumbStartingIndex;

                updatedGeometry = (elementAdorned as IPCSPenTool).PathData;
                updatedGeometry = updatedGeometry.Clone();
                Point newStartPoint;
                // A null result means the path has fewer than two separated segments; nothing is
                // deleted and no transaction is created.
                PathSegmentCollection penToolSegmentCollection = DeleteSegmentFromPath(adderNumber, out newStartPoint);

                if (penToolSegmentCollection != null)
                {
                    UpdateDeletedGeometry(penToolSegmentCollection, newStartPoint);
                    ////This update is done to incorporate the update into the foundation design element.
                    ////This is called to ensure that the new update is propagated.
                    this.InvalidateArrange();
                }
            }
        }

        /// <summary>
        /// Provides the behavior for the Arrange pass. docRef:2.5.1.6_BasicShapeEditPointsAdornerBase.
        /// </summary>
        /// <param name="finalSize">Final size that should be used to arrange this element and its children.</param>
        /// <returns>Size.</returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            // ExtractPointCollection only appends, so the handle list is emptied first. Otherwise
            // every layout pass would duplicate the handles.
            elementPointCollection.Clear();
            this.ExtractPointCollection();
            this.ReInitializeAdorner();
            this.GenerateTentativeElement();
            // The preview element replaces whatever was in its fixed slot, which keeps later thumb
            // indices unchanged.
            visualCollection.RemoveAt(Constants.BasicShapeTentativeElementIndex);
            visualCollection.Insert(Constants.BasicShapeTentativeElementIndex, tentativeElement);

            ////Get the editting color based on the Adorning color.
            tentativePenToolPath.Stroke = ColorHelper.GetComponentEditingColor(parentPanel.Background);
            (tentativeElement as IPCSPenTool).Stroke = ColorHelper.GetComponentEditingColor(parentPanel.Background);

            // The adorner is sized to the preview path's bounds plus a minimum margin, so a flat
            // path with zero width or height still gets arranged.
            Rect bounds = (visualCollection[Constants.BasicShapeTentativeElementIndex] as IPCSPenTool).PathData.Bounds;
            finalSize.Width = bounds.Width + Constants.MinSize;
            finalSize.Height = bounds.Height + Constants.MinSize;
            var result = base.ArrangeOverride(finalSize);

            Canvas.SetLeft(tentativePenToolPath, leftMostPosition);
            Canvas.SetTop(tentativePenToolPath, topMostPosition);

            MatrixTransform transform = elementAdorned.RenderTransform as MatrixTransform;
            if (transform != null)
            {
                // The overlay copies the shape's matrix, so the preview rotates and scales like
                // the shape. The origin is the shape's canvas position given as a fraction of the
                // overlay size.
                tentativeCanvas.RenderTransform = transform.Clone();
                tentativeCanvas.RenderTransformOrigin = new Point(Canvas.GetLeft(elementAdorned) / tentativeCanvas.Width, Canvas.GetTop(elementAdorned) / tentativeCanvas.Height);
            }
            return result;
        }

        /// <summary>
        /// Recalculates the updated geometry. docRef:2.5.3.5.3_Deleting_Points.
        /// </summary>
        /// <param name="segments">Recalculated segments after deleting the thumb segments.</param>
        /// <param name="newStartPoint">The point where the path has to start after deleting certain segments.</param>
        private void UpdateDeletedGeometry(PathSegmentCollection segments, Point newStartPoint)
        {
            // The start point and the segments are replaced together; a segment collection without
            // its new start point would begin from a point that was deleted.
            updatedGeometry.Figures[0].StartPoint = newStartPoint;
            updatedGeometry.Figures[0].Segments = segments.CloneCurrentValue();
            UpdateElementPoints();
        }

        /// <summary>
        /// Deletes the segment from the given path. docRef:2.5.3.5.5_Deleting_Points.
        /// </summary>
        /// <param name="draggedThumbIndex">The index of the adder from which drag has occurred.</param>
        /// <param name="newStartPoint">The start point that needs to be assigned when the segments are deleted.</param>
        /// <returns>Segments after deleting the points represented by dragThumbIndex.</returns>
        private PathSegmentCollection DeleteSegmentFromPath(int draggedThumbIndex, out Point newStartPoint)
        {
            newStartPoint = new Point();
            PointCollection newPointCollection;
            // The helper returns one entry per separated segment together with a point list. Index
            // 0 of that point list becomes the new start point.
            PathSegmentCollection penToolSegmentCollection = PathGeometryHelper.SeparateSegment(updatedGeometry, out newPointCollection);
            if (penToolSegmentCollection == null || penToolSegmentCollection.Count < 2)
            {
                return null;
            }

            // The count is saved before any removal, so the AtTheEnd case still points at the
            // original last segment.
            int originalSegmentCount = penToolSegmentCollection.Count;
            switch (elementPointInformationCollection[draggedThumbIndex].pointPosition)
            {
                ////AtTheStart   - Remove start points of the first segment.
                case PointPosition.AtTheStart:
                    penToolSegmentCollection.RemoveAt(0);
                    newPointCollection.RemoveAt(0);
                    break;

                ////AtTheEnd     - PointCollection and PointInformation center point and the last point is removed 
                ////               along with remove last segment.
                case PointPosition.AtTheEnd:
                    penToolSegmentCollection.RemoveAt(originalSegmentCount - 1);
                    newPointCollection.RemoveAt(originalSegmentCount - 1);
                    break;

                ////Both points of both segments are removed only for 
                ////shared points, which is handled inside the DeletePointBetweenTwoSegments
                case PointPosition.InBetweenTwoSegments:
                    // The handle index is converted to a separated-segment index. Index 0 has no
                    // earlier segment to merge with, so nothing is removed for it.
                    int index = TranslatePointIndex(draggedThumbIndex);
                    if (index > 0)
                    {
                        // The two segments meeting at the point are merged into one. The earlier
                        // one is then removed, and the shared point leaves the point list.
                        penToolSegmentCollection[index] = DeletePointBetweenTwoSegments(penToolSegmentCollection[index - 1], penToolSegmentCollection[index]);
                        penToolSegmentCollection.RemoveAt(index - 1);
                        newPointCollection.RemoveAt(index);
                    }

                    break;

                ////Middle points of the lines are removed.
                case PointPosition.InMiddleOfASegment:
                    // A Bezier's midpoint handle is not a path vertex, so deleting it changes
                    // nothing.
                    if (!(updatedGeometry.Figures[0].Segments[elementPointInformationCollection[draggedThumbIndex].segmentIndex] is BezierSegment))
                    {
                        index = TranslatePointIndex(draggedThumbIndex);
                        if (index > 0)
                        {
                            penToolSegmentCollection.RemoveAt(index - 1);
                            newPointCollection.RemoveAt(index);
                        }
                    }

                    break;

                case PointPosition.InPolyBezierPoints:
                {
                    // Two neighbouring curves inside a poly-Bezier are merged: the first control
                    // point comes from the earlier curve, and the second control point and end
                    // come from the later one.
                    int translatedIndex = TranslatePointIndex(draggedThumbIndex);
                    if (translatedIndex > 0)
                    {
                        BezierSegment newBezier = new BezierSegment(((BezierSegment)penToolSegmentCollection[translatedIndex - 1]).Point1, ((BezierSegment)penToolSegmentCollection[translatedIndex]).Point2, ((BezierSegment)penToolSegmentCollection[translatedIndex]).Point3, true);
                        penToolSegmentCollection[translatedIndex] = newBezier;
                        penToolSegmentCollection.RemoveAt(translatedIndex - 1);
                        newPointCollection.RemoveAt(translatedIndex);
                    }

                    break;
                }

                // Deleting a poly-Bezier midpoint handle leaves the geometry as it is, but the
                // result is still committed.
                case PointPosition.InPolyBezierMiddlePoint:
                    break;
            }

            newStartPoint = newPointCollection[0];
            return penToolSegmentCollection;
        }

        /// <summary>
        /// Deletes the point which is shared between two segments. docRef:2.5.3.5.4_Deleting_Points.
        /// </summary>
        /// <param name="segment1">Segment whichis included in the path figure.</param>
        /// <param name="segment2">Segment preceeding segment1.</param>
        /// <returns>Path segment.</returns>
        private static PathSegment DeletePointBetweenTwoSegments(PathSegment segment1, PathSegment segment2)
        {
            PathSegment segment;
            // Only a Bezier first segment is merged into a curve. Otherwise the second segment is
            // kept unchanged and runs straight from the previous point.
            if (segment1 is BezierSegment)
            {
                segment = (segment2 is LineSegment) ? new BezierSegment(((BezierSegment)segment1).Point1, ((BezierSegment)segment1).Point2, ((LineSegment)segment2).Point, true) :
                    (new BezierSegment(((BezierSegment)segment1).Point1, ((BezierSegment)segment2).Point2, ((BezierSegment)segment2).Point3, true));
            }
            else
            {
                segment = segment2;
            }

            return segment;
        }

        /// <summary>
        /// Translates the point index. docRef:2.5.3.5.4_Deleting_Points.
        /// </summary>
        /// <param name="draggedThumbIndex">The index of the thumb from which dragging has occurred.</param>
        /// <returns>The translated index.</returns>
        private int TranslatePointIndex(int draggedThumbIndex)
        {
            // Counts the handles from 1 up to the given one that end a separated segment: shared
            // points, poly-Bezier joints, and polyline interior points. Example: handles start,
            // mid-polyline, between, dragged between → index 2.
            int returnValue = 0;
            for (int index = 1; index <= draggedThumbIndex; index++)
            {
                if (elementPointInformationCollection[index].pointPosition == PointPosition.InBetweenTwoSegments ||
                    elementPointInformationCollection[index].pointPosition == PointPosition.InPolyBezierPoints ||
                    (elementPointInformationCollection[index].pointPosition == PointPosition.InMiddleOfASegment
                    && updatedGeometry.Figures[0].Segments[elementPointInformationCollection[index].segmentIndex] is PolyLineSegment))
                {
                    returnValue++;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Gets the middle point of the bezier curve. docRef:2.5.3.2_Methods.
        /// </summary>
        /// <param name="startPoint">Itstartveziercurvesstartpoint.</param>
        /// <param name="endPoint">Its end point.</param>
        /// <param name="controlPoint1">Its first control point.</param>
        /// <param name="controlPoint2">Its second control oint.</param>
        /// <returns>The middle point.</returns>
        private Point GetBezierCurveMiddlePoint(Point startPoint, Point endPoint, Point controlPoint1, Point controlPoint2)
        {
            // Point of a cubic Bezier at t = 0.5: (P0 + 3·C1 + 3·C2 + P3) / 8. Example: start
            // (0,0), C1 (0,8), C2 (8,8), end (8,0) gives (4,6).
            return new Point() 
                        { 
                            X = (startPoint.X + endPoint.X + 3 * (controlPoint1.X + controlPoint2.X)) / 8, 
                            Y = (startPoint.Y + endPoint.Y + 3 * (controlPoint1.Y + controlPoint2.Y)) / 8 
                        };
        }

        /// <summary>
        /// Gets the new bezier curve control points based on the center point and start end points and old control points. docRef:2.5.3.2.2_Methods.
        /// </summary>
        /// <param name="startPoint">Its start point.</param>
        /// <param name="endPoint">Its end point.</param>
        /// <param name="oldControlPoint1">Its first control point.</param>
        /// <param name="oldControlPoint2">Its second control point.</param>
        /// <param name="newCenterPoint">The new center point.</param>
        /// <returns>The point collection containign two points.</returns>
        private PointCollection GetNewControlPoints(Point startPoint, Point endPoint, Point oldControlPoint1, Point oldControlPoint2, Point newCenterPoint)
        {
            PointCollection pointCollection = new PointCollection();
            // Moving both control points by the same d moves the midpoint by 6d/8, so d =
            // (8·newMid − P0 − P3 − 3·(C1 + C2)) / 6. Example: with the curve above and new
            // midpoint (4,9), d = (0,4), giving C1 (0,12) and C2 (8,12). The midpoint Y is then
            // 72/8 = 9.
            double xChange = (8 * newCenterPoint.X - startPoint.X - endPoint.X - 3 * (oldControlPoint1.X + oldControlPoint2.X)) / 6;
            double yChange = (8 * newCenterPoint.Y - startPoint.Y - endPoint.Y - 3 * (oldControlPoint1.Y + oldControlPoint2.Y)) / 6;

            pointCollection.Add(new Point(oldControlPoint1.X + xChange, oldControlPoint1.Y + yChange));
            pointCollection.Add(new Point(oldControlPoint2.X + xChange, oldControlPoint2.Y + yChange));
            return pointCollection;
        }

        /// <summary>
        /// Adds the point information. docRef:2.5.3.2.6_Methods.
        /// </summary>
        /// <param name="pointPosition">The position of the point. AtTheStart, AtTheEnd, InBetweenTwoSegments, InMiddleOfASegment, InPolyBezierPoints, InPolyBezierMiddlePoint</param>
        /// <param name="segmentIndex">The segment index.</param>
        /// <param name="position">The position.</param>
        private void AddPointInformation(PointPosition pointPosition, int segmentIndex, int position)
        {
            PointInformation pointInformation = new PointInformation();
            pointInformation.pointPosition = pointPosition;
            pointInformation.segmentIndex = segmentIndex;
            pointInformation.position = position;
            elementPointInformationCollection.Add(pointInformation);
        }

        /// <summary>
        /// This method is used to represent all the segments.
        /// For a line segment and a bezier segment the exact segment is added. If it is poly segment
        /// Line segment with end point of the line is added to the give collection.
        /// </summary>
        /// <param name="tentativePenToolSegments">The collection where segments are added.</param>
        /// <param name="pathSegment">The given path segment.</param>
        private void AddNextSegment(PathSegmentCollection tentativePenToolSegments, PathSegment pathSegment)
        {
            // Only the first piece of a poly segment is shown in the preview, as a single line or
            // curve that starts at the shared point.
            switch (pathSegment.GetType().Name)
            {
                case "PolyLineSegment":
                    PolyLineSegment polyLineSegment = pathSegment as PolyLineSegment;
                    LineSegment lineSegment = new LineSegment(polyLineSegment.Points[0], true);
                    tentativePenToolSegments.Add(lineSegment);
                    break;

                case "PolyBezierSegment":
                    PolyBezierSegment polyBezierSegment = pathSegment as PolyBezierSegment;
                    // A poly-Bezier needs at least three points here.
                    BezierSegment bezierSegment = new BezierSegment(polyBezierSegment.Points[0], polyBezierSegment.Points[1], polyBezierSegment.Points[2], true);
                    tentativePenToolSegments.Add(bezierSegment);
                    break;

                case "LineSegment":
                case "BezierSegment":
                    tentativePenToolSegments.Add(pathSegment);
                    break;
            }
        }

        /// <summary>
        /// Extract the points from the path segment and adds to the point collection. docRef:2.5.3.3.1_point_collection.
        /// </summary>
        /// <param name="penToolSegmentCollection">The path segement collection for extracting then passing on to point collection.</param>
        private void ExtractPointFromPenToolSegmentCollection(PathSegmentCollection penToolSegmentCollection)
        {
            Point startPoint, endPoint, controlPoint1, controlPoint2, centerPoint;
            PointPosition pointPositionEnum = PointPosition.AtTheEnd;
            for (int index = 0; index < penToolSegmentCollection.Count; index++)
            {
                PathSegment segment = penToolSegmentCollection[index];
                bool isLastSegmentInCollection = false;
                if (index == penToolSegmentCollection.Count - 1)
                {
                    isLastSegmentInCollection = true;
                }

                // Only the last segment's final point is AtTheEnd. The final point of every
                // earlier segment is shared with the next segment.
                pointPositionEnum = isLastSegmentInCollection ? PointPosition.AtTheEnd : PointPosition.InBetweenTwoSegments;
                switch (segment.GetType().Name)
                {
                    case "LineSegment":
                        LineSegment lineSegment = segment as LineSegment;
                        elementPointCollection.Add(lineSegment.Point);
                        AddPointInformation(pointPositionEnum, index, 1);
                        break;

                    case "BezierSegment":
                        BezierSegment bezierSegment = segment as BezierSegment;
                        // The curve's start is the handle just added, which is the previous
                        // segment's end point or the figure start.
                        startPoint = elementPointCollection[elementPointCollection.Count - 1];
                        centerPoint = this.GetBezierCurveMiddlePoint(startPoint, bezierSegment.Point3, bezierSegment.Point1, bezierSegment.Point2);
                        elementPointCollection.Add(centerPoint);
                        // A Bezier gives two handles: the curve midpoint with position 0, then the
                        // end point with position 3.
                        AddPointInformation(PointPosition.InMiddleOfASegment, index, 0);

                        elementPointCollection.Add(bezierSegment.Point3);
                        AddPointInformation(pointPositionEnum, index, 3);
                        break;

                    case "PolyLineSegment":
                        PolyLineSegment polyLineSegment = segment as PolyLineSegment;
                        int count = 0;
                        foreach (Point point in polyLineSegment.Points)
                        {
                            elementPointCollection.Add(point);
                            AddPointInformation(PointPosition.InMiddleOfASegment, index, count++);
                        }

                        // The last polyline point is relabeled from an inner point to the
                        // segment's end or shared point. Its position stays the last index.
                        elementPointInformationCollection.RemoveAt(elementPointInformationCollection.Count - 1);
                        AddPointInformation(pointPositionEnum, index, count - 1);
                        break;

                    case "PolyBezierSegment":
                        PolyBezierSegment polyBezierSegment = segment as PolyBezierSegment;
                        // Integer division by 3 drops any leftover points that do not make a
                        // complete curve.
                        int segmentCount = polyBezierSegment.Points.Count / 3;
                        int i = 0, j = 0;
                        while (j < segmentCount)
                        {
                            startPoint = elementPointCollection[elementPointCollection.Count - 1];
                            controlPoint1 = polyBezierSegment.Points[i++];
                            controlPoint2 = polyBezierSegment.Points[i++];
                            endPoint = polyBezierSegment.Points[i++];
                            centerPoint = this.GetBezierCurveMiddlePoint(startPoint, endPoint, controlPoint1, controlPoint2);
                            elementPointCollection.Add(centerPoint);
                            // Each curve gives a midpoint handle, whose position is the curve
                            // number j, and an end handle, whose position is the index of that end
                            // point in Points (2, 5, 8, …).
                            AddPointInformation(PointPosition.InPolyBezierMiddlePoint, index, j);
                            elementPointCollection.Add(endPoint);
                            AddPointInformation(PointPosition.InPolyBezierPoints, index, i - 1);
                            j++;
                        }

                        // The last curve's end handle is relabeled as the segment end or shared
                        // point. It keeps its Points index as the position.
                        elementPointInformationCollection.RemoveAt(elementPointInformationCollection.Count - 1);
                        AddPointInformation(pointPositionEnum, index, i - 1);
                        break;
                }
            }
        }

        /// <summary>
        /// This is called when the Bezier shape is clicked. docRef:2.5.3.5.6.3_Element_dragging.
        /// </summary>
        /// <param name="draggedThumbIndex">The thumb index.</param>
        /// <returns>True or false.</returns>
        private bool PreparePolyBezierSegmentDragging(int draggedThumbIndex)
        {
            bool isSegmentMiddle = false;
            PointInformation pointInformation = elementPointInformationCollection[draggedThumbIndex];
            IPCSPenTool pathShape = elementAdorned as IPCSPenTool;
            PathGeometry pathGeometry = pathShape.PathData;
            PathSegment segment = pathGeometry.Figures[0].Segments[pointInformation.segmentIndex];
            PathFigure tentativePathFigure = ((PathGeometry)tentativePenToolPath.Data).Figures[0];
            PathSegmentCollection tentativePathSegments = tentativePathFigure.Segments;
            PolyBezierSegment polyBezierSegment = segment as PolyBezierSegment;

            if (pointInformation.pointPosition == PointPosition.AtTheStart) 
            {
                tentativePathFigure.StartPoint = elementPointCollection[0];
                BezierSegment bezierSegment = new BezierSegment(polyBezierSegment.Points[0], polyBezierSegment.Points[1], polyBezierSegment.Points[2], true);
                tentativePathSegments.Add(bezierSegment);
                tentativePointIndex = 0;
            }
            else if (pointInformation.pointPosition == PointPosition.AtTheEnd)
            {
                // For an end handle, index −2 is the end of the previous curve, because every
                // curve adds a midpoint handle and an end handle.
                tentativePathFigure.StartPoint = elementPointCollection[draggedThumbIndex - 2];
                BezierSegment bezierSegment = new BezierSegment(polyBezierSegment.Points[pointInformation.position - 2], polyBezierSegment.Points[pointInformation.position - 1], polyBezierSegment.Points[pointInformation.position], true);
                tentativePathSegments.Add(bezierSegment);
                // Any non-zero value tells DragDelta to move the end of the first preview curve.
                tentativePointIndex = 3;

                if (isPathClosed)
                {
                    this.AddNextSegment(tentativePathSegments, pathGeometry.Figures[0].Segments[0]);
                }
            }
            else if (pointInformation.pointPosition == PointPosition.InBetweenTwoSegments)
            {
                tentativePathFigure.StartPoint = elementPointCollection[draggedThumbIndex - 2];
                BezierSegment bezierSegment = new BezierSegment(polyBezierSegment.Points[pointInformation.position - 2], polyBezierSegment.Points[pointInformation.position - 1], polyBezierSegment.Points[pointInformation.position], true);
                tentativePathSegments.Add(bezierSegment);
                tentativePointIndex = 3;
                // The following segment is drawn too, so the user sees both sides of the shared
                // point move.
                this.AddNextSegment(tentativePathSegments, pathGeometry.Figures[0].Segments[pointInformation.segmentIndex + 1]);
            }
            else if (pointInformation.pointPosition == PointPosition.InPolyBezierPoints)
            {
                tentativePathFigure.StartPoint = elementPointCollection[draggedThumbIndex - 2];
                BezierSegment bezierSegment = new BezierSegment(polyBezierSegment.Points[pointInformation.position - 2], polyBezierSegment.Points[pointInformation.position - 1], polyBezierSegment.Points[pointInformation.position], true);
                tentativePathSegments.Add(bezierSegment);
                tentativePointIndex = 3;
                // A joint inside the poly-Bezier affects the next curve as well, so the next three
                // control and end points are added as a second preview curve.
                bezierSegment = new BezierSegment(polyBezierSegment.Points[pointInformation.position + 1], polyBezierSegment.Points[pointInformation.position + 2], polyBezierSegment.Points[pointInformation.position + 3], true);
                tentativePathSegments.Add(bezierSegment);
            }
            else if (pointInformation.pointPosition == PointPosition.InPolyBezierMiddlePoint)
            {
                tentativePathFigure.StartPoint = elementPointCollection[draggedThumbIndex - 1];
                // For midpoint handle j, the curve's points are at indices 3j, 3j+1 and 3j+2 in
                // Points.
                int index1 = (pointInformation.position * 3);
                int index2 = (pointInformation.position * 3) + 1;
                int index3 = (pointInformation.position * 3) + 2;
                BezierSegment bezierSegment = new BezierSegment(polyBezierSegment.Points[index1], polyBezierSegment.Points[index2], polyBezierSegment.Points[index3], true);
                tentativePathSegments.Add(bezierSegment);
                isSegmentMiddle = true;
            }

            return isSegmentMiddle;
        }

        /// <summary>
        /// This is called when the PolyLine shape is clicked. docRef:2.5.3.5.6.4_Element_dragging.
        /// </summary>
        /// <param name="draggedThumbIndex">The thumb index.</param>
        private void PreparePolyLineSegmentDragging(int draggedThumbIndex)
        {
            PointInformation pointInformation = elementPointInformationCollection[draggedThumbIndex];
            IPCSPenTool pathShape = elementAdorned as IPCSPenTool;
            PathGeometry pathGeometry = pathShape.PathData;
            PathFigure tentativePathFigure = ((PathGeometry)tentativePenToolPath.Data).Figures[0];
            PathSegmentCollection tentativePathSegments = tentativePathFigure.Segments;

            if (pointInformation.pointPosition == PointPosition.AtTheStart)
            {
                tentativePathFigure.StartPoint = elementPointCollection[0];
                // Handle 1 is the end of the first piece, whatever the segment type.
                tentativePathSegments.Add(new LineSegment(elementPointCollection[1], true));
                tentativePointIndex = 0;
                return;
            }
            else if (pointInformation.pointPosition == PointPosition.AtTheEnd)
            {
                tentativePathFigure.StartPoint = elementPointCollection[draggedThumbIndex - 1];
                tentativePathSegments.Add(new LineSegment(elementPointCollection[draggedThumbIndex], true));
                tentativePointIndex = 1;
                if (isPathClosed)
                {
                    this.AddNextSegment(tentativePathSegments, pathGeometry.Figures[0].Segments[0]);
                    return;
                }
            }
            else if (pointInformation.pointPosition == PointPosition.InBetweenTwoSegments)
            {
                tentativePathFigure.StartPoint = elementPointCollection[draggedThumbIndex - 1];
                tentativePathSegments.Add(new LineSegment(elementPointCollection[draggedThumbIndex], true));
                tentativePointIndex = 1;
                this.AddNextSegment(tentativePathSegments, pathGeometry.Figures[0].Segments[pointInformation.segmentIndex + 1]);
                return;
            }
            else if (pointInformation.pointPosition == PointPosition.InMiddleOfASegment)
            {
                tentativePathFigure.StartPoint = elementPointCollection[draggedThumbIndex - 1];
                tentativePathSegments.Add(new LineSegment(elementPointCollection[draggedThumbIndex], true));
                tentativePointIndex = 1;
                // An inner polyline point has a straight neighbour on each side, so both lines are
                // shown.
                tentativePathSegments.Add(new LineSegment(elementPointCollection[draggedThumbIndex + 1], true));
            }
        }

        /// <summary>
        /// This is called when the Bezier shape is clicked. docRef:2.5.3.5.6.2_Element_dragging.
        /// </summary>
        /// <param name="draggedThumbIndex">The index of the thumb selected.</param>
        /// <returns>True or false.</returns>
        private bool PrepareBezierSegmentDragging(int draggedThumbIndex)
        {
            bool isSegmentMiddle = false;
            PointInformation pointInformation = elementPointInformationCollection[draggedThumbIndex];
            IPCSPenTool pathShape = elementAdorned as IPCSPenTool;
            PathGeometry pathGeometry = pathShape.PathData;
            PathSegment segment = pathGeometry.Figures[0].Segments[pointInformation.segmentIndex];
            PathFigure tentativePathFigure = ((PathGeometry)tentativePenToolPath.Data).Figures[0];
            PathSegmentCollection tentativePathSegments = tentativePathFigure.Segments;

            if (pointInformation.pointPosition == PointPosition.AtTheStart)
            {
                tentativePathFigure.StartPoint = elementPointCollection[0];
                BezierSegment bezierSegment = segment as BezierSegment;
                // The segment is cloned because a segment that belongs to one geometry is edited
                // separately in the preview.
                bezierSegment = bezierSegment.Clone();
                tentativePathSegments.Add(bezierSegment);
                tentativePointIndex = 0;
            }
            else if (pointInformation.pointPosition == PointPosition.AtTheEnd)
            {
                tentativePathFigure.StartPoint = elementPointCollection[draggedThumbIndex - 2];
                BezierSegment bezierSegment = segment as BezierSegment;
                bezierSegment = bezierSegment.Clone();
                tentativePathSegments.Add(bezierSegment);
                // The value 2 is treated like any non-zero value and moves Point3 of the preview
                // curve.
                tentativePointIndex = 2;
                if (isPathClosed)
                {
                    this.AddNextSegment(tentativePathSegments, pathGeometry.Figures[0].Segments[0]);
                }
            }
            else if (pointInformation.pointPosition == PointPosition.InBetweenTwoSegments)
            {
                tentativePathFigure.StartPoint = elementPointCollection[draggedThumbIndex - 2];
                BezierSegment bezierSegment = segment as BezierSegment;
                bezierSegment = bezierSegment.Clone();
                tentativePathSegments.Add(bezierSegment);
                tentativePointIndex = 2;
                this.AddNextSegment(tentativePathSegments, pathGeometry.Figures[0].Segments[pointInformation.segmentIndex + 1]);
            }
            else if (pointInformation.pointPosition == PointPosition.InMiddleOfASegment)
            {
                BezierSegment bezierSegment = segment as BezierSegment;
                bezierSegment = bezierSegment.Clone();
                isSegmentMiddle = true;
                // The curve starts at the handle just before its midpoint handle.
                tentativePathFigure.StartPoint = elementPointCollection[draggedThumbIndex - 1];
                tentativePathSegments.Add(bezierSegment);
            }

            return isSegmentMiddle;
        }

        /// <summary>
        /// This is called when the Line Segment path shape is clicked. docRef:2.5.3.5.6.1_Element_dragging.
        /// </summary>
        /// <param name="draggedThumbIndex">The thumb index selected.</param>
        private void PrepareLineSegmentDragging(int draggedThumbIndex)
        {
            PointInformation pointInformation = elementPointInformationCollection[draggedThumbIndex];
            IPCSPenTool pathShape = elementAdorned as IPCSPenTool;
            PathGeometry pathGeometry = pathShape.PathData;
            PathFigure tentativePathFigure = ((PathGeometry)tentativePenToolPath.Data).Figures[0];
            PathSegmentCollection tentativePathSegments = tentativePathFigure.Segments;

            if (pointInformation.pointPosition == PointPosition.AtTheStart)
            {
                tentativePathFigure.StartPoint = elementPointCollection[0];
                tentativePathSegments.Add(new LineSegment(elementPointCollection[1], true));
                tentativePointIndex = 0;
            }
            else if (pointInformation.pointPosition == PointPosition.AtTheEnd)
            {
                tentativePathFigure.StartPoint = elementPointCollection[draggedThumbIndex - 1];
                tentativePathSegments.Add(new LineSegment(elementPointCollection[draggedThumbIndex], true));
                tentativePointIndex = 1;
                if (isPathClosed)
                {
                    this.AddNextSegment(tentativePathSegments, pathGeometry.Figures[0].Segments[0]);
                }
            }
            else if (pointInformation.pointPosition == PointPosition.InBetweenTwoSegments)
            {
                tentativePathFigure.StartPoint = elementPointCollection[draggedThumbIndex - 1];
                tentativePathSegments.Add(new LineSegment(elementPointCollection[draggedThumbIndex], true));
                tentativePointIndex = 1;
                this.AddNextSegment(tentativePathSegments, pathGeometry.Figures[0].Segments[pointInformation.segmentIndex + 1]);
            }
        }

        /// <summary>
        /// Updates the point in between two segments or at the end of the path. This used for all segments. 
        /// Update the segments of each type similar to starting points.
        /// </summary>
        /// <param name="draggedThumbIndex">The thumb index of the path.</param>
        private void UpdateEndOrInBetweenPoint(int draggedThumbIndex)
        {
            Point newPoint = new Point();
            PointInformation pointInformation = elementPointInformationCollection[draggedThumbIndex];
            Point lastPoint = new Point();
            // The new position is read from the end of the first preview segment, which is always
            // a line or a single Bezier.
            PathSegment segment = ((PathGeometry)tentativePenToolPath.Data).Figures[0].Segments[0];
            lastPoint = GetLastPoint(segment);
            elementPointCollection[draggedThumbIndex] = lastPoint;
            segment = updatedGeometry.Figures[0].Segments[pointInformation.segmentIndex];
            SetLastPointOfSegment(segment, lastPoint);

            if (segment.GetType().Name == "BezierSegment" || segment.GetType().Name == "PolyBezierSegment")
            {
                // The handle two places back is this curve's start, because a curve adds a
                // midpoint handle just before its end handle.
                newPoint = this.GetPreviousBezierSegmentCenterPoint(segment, elementPointCollection[draggedThumbIndex - 2]);
                elementPointCollection[draggedThumbIndex - 1] = newPoint;
            }

            if (pointInformation.pointPosition == PointPosition.InBetweenTwoSegments)
            {
                // The next segment starts at the moved point, so its midpoint handle, the next
                // handle, is computed again.
                segment = updatedGeometry.Figures[0].Segments[pointInformation.segmentIndex + 1];
                if (segment.GetType().Name == "BezierSegment" || segment.GetType().Name == "PolyBezierSegment")
                {
                    newPoint = this.GetNextBezierSegmentCenterPoint(segment, lastPoint);
                    elementPointCollection[draggedThumbIndex + 1] = newPoint;
                }
            }

            // When a closed path's end is moved, the figure start moves with it, and the first
            // segment's midpoint follows.
            if (pointInformation.pointPosition == PointPosition.AtTheEnd && isPathClosed)
            {
                segment = updatedGeometry.Figures[0].Segments[0];
                elementPointCollection[0] = lastPoint;
                updatedGeometry.Figures[0].StartPoint = lastPoint;
                if (segment.GetType().Name == "BezierSegment" || segment.GetType().Name == "PolyBezierSegment")
                {
                    newPoint = this.GetNextBezierSegmentCenterPoint(segment, lastPoint);
                    elementPointCollection[1] = newPoint;
                }
            }
        }

        /// <summary>
        /// Updates the point in between the ploybezier segment. docRef:2.5.3.5.2_Element_dragging.
        /// </summary>
        /// <param name="draggedThumbIndex">The thumb index of the path.</param>
        private void UpdateInPolyBezierPoint(int draggedThumbIndex)
        {
            PointInformation pointInformation = elementPointInformationCollection[draggedThumbIndex];
            PolyBezierSegment polyBezierSegment = updatedGeometry.Figures[0].Segments[pointInformation.segmentIndex] as PolyBezierSegment;
            BezierSegment tentativeBezierSegment1 = ((PathGeometry)tentativePenToolPath.Data).Figures[0].Segments[0] as BezierSegment;
            BezierSegment tentativeBezierSegment2 = ((PathGeometry)tentativePenToolPath.Data).Figures[0].Segments[1] as BezierSegment;

            ////First Segment update.
            Point startPoint = ((PathGeometry)tentativePenToolPath.Data).Figures[0].StartPoint;
            Point controlPoint1 = tentativeBezierSegment1.Point1;
            Point controlPoint2 = tentativeBezierSegment1.Point2;
            Point endPoint = tentativeBezierSegment1.Point3;
            elementPointCollection[draggedThumbIndex] = endPoint;
            int index = pointInformation.position;
            // The end handle's position is the index of the curve's end point in Points, so its
            // control points are at position−2 and position−1.
            polyBezierSegment.Points[index - 2] = controlPoint1;
            polyBezierSegment.Points[index - 1] = controlPoint2;
            polyBezierSegment.Points[index] = endPoint;
            elementPointCollection[draggedThumbIndex - 1] = this.GetBezierCurveMiddlePoint(startPoint, endPoint, controlPoint1, controlPoint2);

            ////Second Segment update.
            startPoint = tentativeBezierSegment1.Point3;
            controlPoint1 = tentativeBezierSegment2.Point1;
            controlPoint2 = tentativeBezierSegment2.Point2;
            endPoint = tentativeBezierSegment2.Point3;
            // The second curve keeps its own end point; only its control points come from the
            // preview.
            polyBezierSegment.Points[index + 1] = controlPoint1;
            polyBezierSegment.Points[index + 2] = controlPoint2;
            elementPointCollection[draggedThumbIndex + 1] = this.GetBezierCurveMiddlePoint(startPoint, endPoint, controlPoint1, controlPoint2);
        }

        /// <summary>
        /// Updates the point in between the middle of a Polyline segment or Bezier Segment. docRef:2.5.3.5.1_Element_dragging.
        /// </summary>
        /// <param name="draggedThumbIndex">The thumb index of the path.</param>
        private void UpdateInMiddleOfASegmentPoint(int draggedThumbIndex)
        {
            PointInformation pointInformation = elementPointInformationCollection[draggedThumbIndex];
            PathSegment segment = updatedGeometry.Figures[0].Segments[pointInformation.segmentIndex];
            if (segment.GetType().Name == "PolyLineSegment")
            {
                // A polyline's inner point is moved directly; no other handle depends on it.
                LineSegment lineSegment = ((PathGeometry)tentativePenToolPath.Data).Figures[0].Segments[0] as LineSegment;
                ((PolyLineSegment)segment).Points[pointInformation.position] = lineSegment.Point;
                elementPointCollection[draggedThumbIndex] = lineSegment.Point;
            }
            else if (segment.GetType().Name == "BezierSegment")
            {
                BezierSegment bezierSegment = ((PathGeometry)tentativePenToolPath.Data).Figures[0].Segments[0] as BezierSegment;
                ((BezierSegment)segment).Point1 = bezierSegment.Point1;
                ((BezierSegment)segment).Point2 = bezierSegment.Point2;
                Point startPoint = ((PathGeometry)tentativePenToolPath.Data).Figures[0].StartPoint;
                Point endPoint = bezierSegment.Point3;
                elementPointCollection[draggedThumbIndex] = this.GetBezierCurveMiddlePoint(startPoint, endPoint, bezierSegment.Point1, bezierSegment.Point2);
            }
        }

        /// <summary>
        /// Updates the starting point of the path. docRef:2.5.3.5.1_Element_dragging.
        /// </summary>
        /// <param name="draggedThumbIndex">The changed start point.</param>
        private void UpdateStartPoint(int draggedThumbIndex)
        {
            PathSegment segment = updatedGeometry.Figures[0].Segments[0];
            // Only the figure start point is written here. The first segment keeps all its own
            // points except for the control points read back below.
            updatedGeometry.Figures[0].StartPoint = ((PathGeometry)tentativePenToolPath.Data).Figures[0].StartPoint;
            elementPointCollection[0] = ((PathGeometry)tentativePenToolPath.Data).Figures[0].StartPoint;
            if (segment.GetType().Name == "BezierSegment" || segment.GetType().Name == "PolyBezierSegment")
            {
                BezierSegment bezierSegment = new BezierSegment();
                bezierSegment = ((PathGeometry)tentativePenToolPath.Data).Figures[0].Segments[0] as BezierSegment;
                Point startPoint = elementPointCollection[0];
                Point controlPoint1 = bezierSegment.Point1;
                Point controlPoint2 = bezierSegment.Point2;
                Point endPoint = bezierSegment.Point3;
                // The handle after the start is the first curve's midpoint handle, which depends
                // on the start point.
                elementPointCollection[draggedThumbIndex + 1] = GetBezierCurveMiddlePoint(startPoint, endPoint, controlPoint1, controlPoint2);
            }
        }

        /// <summary>
        /// Gets the last point. docRef:2.5.3.5.4_Deleting_Points.
        /// </summary>
        /// <param name="segment">The given path segment.</param>
        /// <returns>The last point.</returns>
        private static Point GetLastPoint(PathSegment segment)
        {
            Point point = new Point();
            // Only plain line and Bezier segments are handled; any other segment type returns the
            // default point.
            if (segment.GetType().Name == "LineSegment")
            {
                point = (segment as LineSegment).Point;
            }
            else if (segment.GetType().Name == "BezierSegment")
            {
                point = (segment as BezierSegment).Point3;
            }

            return point;
        }

        /// <summary>
        /// Sets the last point of the segment. docRef:2.5.3.5.4_Deleting_Points.
        /// </summary>
        /// <param name="segment">The geometry segment.</param>
        /// <param name="point">The point to be assigned to the last point of the given segment.</param>
        private static void SetLastPointOfSegment(PathSegment segment, Point point)
        {
            int count = 0;
            switch (segment.GetType().Name)
            {
                case "LineSegment":
                    (segment as LineSegment).Point = point;
                    break;

                case "BezierSegment":
                    (segment as BezierSegment).Point3 = point;
                    break;

                case "PolyLineSegment":
                    // For poly segments, the last element of Points is the segment's end point.
                    count = (segment as PolyLineSegment).Points.Count - 1;
                    (segment as PolyLineSegment).Points[count] = point;
                    break;

                case "PolyBezierSegment":
                    count = (segment as PolyBezierSegment).Points.Count - 1;
                    (segment as PolyBezierSegment).Points[count] = point;
                    break;
            }
        }

        /// <summary>
        /// Gets the previous bezier segment center point. docRef:2.5.3.5.4.1_Deleting_Points.
        /// </summary>
        /// <param name="segment">The given path segment.</param>
        /// <param name="startPoint">The start point of the segment.</param>
        /// <returns>The new center point of the bezier of the given path.</returns>
        private Point GetPreviousBezierSegmentCenterPoint(PathSegment segment, Point startPoint)
        {
            Point controlPoint1 = new Point();
            Point controlPoint2 = new Point();
            Point endPoint = new Point();
            Point newCenterPoint = new Point();
            if (segment.GetType().Name == "BezierSegment")
            {
                controlPoint1 = (segment as BezierSegment).Point1;
                controlPoint2 = (segment as BezierSegment).Point2;
                endPoint = (segment as BezierSegment).Point3;
                newCenterPoint = this.GetBezierCurveMiddlePoint(startPoint, endPoint, controlPoint1, controlPoint2);
            }
            else if (segment.GetType().Name == "PolyBezierSegment")
            {
                // The last curve of a poly-Bezier uses the final three entries in Points.
                int endpointIndex = (segment as PolyBezierSegment).Points.Count - 1;
                controlPoint1 = (segment as PolyBezierSegment).Points[endpointIndex - 2];
                controlPoint2 = (segment as PolyBezierSegment).Points[endpointIndex - 1];
                endPoint = (segment as PolyBezierSegment).Points[endpointIndex];
                newCenterPoint = this.GetBezierCurveMiddlePoint(startPoint, endPoint, controlPoint1, controlPoint2);
            }

            return newCenterPoint;
        }

        /// <summary>
        /// Gets the next bezier segment center point. docRef:2.5.3.5.4.1_Deleting_Points.
        /// </summary>
        /// <param name="segment">The given path segment.</param>
        /// <param name="startPoint">The start point of the segment.</param>
        /// <returns>The new center point of the bezier of the given path.</returns>
        private Point GetNextBezierSegmentCenterPoint(PathSegment segment, Point startPoint)
        {
            Point controlPoint1 = new Point();
            Point controlPoint2 = new Point();
            Point endPoint = new Point();
            Point newCenterPoint = new Point();
            if (segment.GetType().Name == "BezierSegment")
            {
                controlPoint1 = (segment as BezierSegment).Point1;
                controlPoint2 = (segment as BezierSegment).Point2;
                endPoint = (segment as BezierSegment).Point3;
                newCenterPoint = this.GetBezierCurveMiddlePoint(startPoint, endPoint, controlPoint1, controlPoint2);
            }
            else if (segment.GetType().Name == "PolyBezierSegment")
            {
                // The first curve of a poly-Bezier uses the first three entries in Points and
                // starts at the shared point.
                controlPoint1 = (segment as PolyBezierSegment).Points[0];
                controlPoint2 = (segment as PolyBezierSegment).Points[1];
                endPoint = (segment as PolyBezierSegment).Points[2];
                newCenterPoint = this.GetBezierCurveMiddlePoint(startPoint, endPoint, controlPoint1, controlPoint2);
            }

            return newCenterPoint;
        }

        /// <summary>
        /// Updates the middle point in the segment. docRef:2.5.3.5.1_Element_dragging.
        /// </summary>
        /// <param name="draggedThumbIndex">The index of the thumb changed.</param>
        private void UpdateInPolyBezierMiddlePoint(int draggedThumbIndex)
        {
            PointInformation pointInformation = elementPointInformationCollection[draggedThumbIndex];
            PolyBezierSegment polyBezierSegment = updatedGeometry.Figures[0].Segments[pointInformation.segmentIndex] as PolyBezierSegment;
            BezierSegment tentativeBezierSegment1 = ((PathGeometry)tentativePenToolPath.Data).Figures[0].Segments[0] as BezierSegment;
            // Curve j's control points are at 3j and 3j+1; its end point at 3j+2 is not changed.
            int position = pointInformation.position * 3;
            polyBezierSegment.Points[position] = tentativeBezierSegment1.Point1;
            polyBezierSegment.Points[position + 1] = tentativeBezierSegment1.Point2;

            Point startPoint = ((PathGeometry)tentativePenToolPath.Data).Figures[0].StartPoint;
            Point endPoint = tentativeBezierSegment1.Point3;
            elementPointCollection[draggedThumbIndex] = this.GetBezierCurveMiddlePoint(startPoint, endPoint, tentativeBezierSegment1.Point1, tentativeBezierSegment1.Point2);
        }

        /// <summary>
        /// Transforms the geometry according to the given Transform. docRef:2.5.3.2.3_Methods.
        /// </summary>
        /// <param name="updatedGeometry">The path geometry that should be transformed.</param>
        /// <param name="transform">The transformation which needs to be applied.</param>
        /// <param name="pointCollection">The point collection that needs to be transformed.</param>
        /// <returns>Transformed path geometry.</returns>
        internal static PathGeometry TransformGeometry(PathGeometry updatedGeometry, Transform transform, ref PointCollection pointCollection)
        {
            // The geometry is cloned so the caller's geometry is left unchanged. The point
            // collection, however, is transformed in place and given back through ref.
            updatedGeometry = updatedGeometry.Clone();
            for (int index = 0; index < pointCollection.Count; index++)
            {
                Point point = pointCollection[index];
                Point transformedPoint;
                transform.TryTransform(point, out transformedPoint);
                pointCollection[index] = transformedPoint;
            }

            // The figure start and every segment point are mapped with the same transform, keeping
            // the shape's outline consistent.
            Point transformedPoint1;
            transform.TryTransform(updatedGeometry.Figures[0].StartPoint, out transformedPoint1);
            updatedGeometry.Figures[0].StartPoint = transformedPoint1;
            foreach (PathSegment pathSegment in updatedGeometry.Figures[0].Segments)
            {
                switch (pathSegment.GetType().Name)
                {
                    case "LineSegment":
                        transform.TryTransform((pathSegment as LineSegment).Point, out transformedPoint1);
                        (pathSegment as LineSegment).Point = transformedPoint1;
                        break;

                    case "BezierSegment":
                        transform.TryTransform((pathSegment as BezierSegment).Point1, out transformedPoint1);
                        (pathSegment as BezierSegment).Point1 = transformedPoint1;
                        transform.TryTransform((pathSegment as BezierSegment).Point2, out transformedPoint1);
                        (pathSegment as BezierSegment).Point2 = transformedPoint1;
                        transform.TryTransform((pathSegment as BezierSegment).Point3, out transformedPoint1);
                        (pathSegment as BezierSegment).Point3 = transformedPoint1;
                        break;

                    case "PolyLineSegment":
                        for (int index = 0; index < (pathSegment as PolyLineSegment).Points.Count; index++)
                        {
                            Point point = (pathSegment as PolyLineSegment).Points[index];
                            Point transformedPoint5;
                            transform.TryTransform(point, out transformedPoint5);
                            (pathSegment as PolyLineSegment).Points[index] = transformedPoint5;
                        }

                        break;
                    case "PolyBezierSegment":
                        for (int index = 0; index < (pathSegment as PolyBezierSegment).Points.Count; index++)
                        {
                            Point point = (pathSegment as PolyBezierSegment).Points[index];
                            Point transformedPoint5;
                            transform.TryTransform(point, out transformedPoint5);
                            (pathSegment as PolyBezierSegment).Points[index] = transformedPoint5;
                        }

                        break;
                }
            }

            return updatedGeometry;
        }

        /// <summary>
        /// Position of the point.
        /// </summary>
        private enum PointPosition
        {
            /// <summary>
            /// Point at the start.
            /// </summary>
            AtTheStart,

            /// <summary>
            /// Point at the end.
            /// </summary>
            AtTheEnd,

            /// <summary>
            /// When two segments are crossed.
            /// </summary>
            InBetweenTwoSegments,

            /// <summary>
            /// Point in the middle of bezier segment or polyline segment.
            /// </summary>
            InMiddleOfASegment,

            /// <summary>
            /// Contains all the start points of a polybezier.
            /// </summary>
            InPolyBezierPoints,

            /// <summary>
            /// Conatins all the center point of a polybezier segment.
            /// </summary>
            InPolyBezierMiddlePoint
        }

        /// <summary>
        /// Stores the point infromation such as segment number, position in the segment and the kind of point.
        /// </summary>
        private struct PointInformation
        {
            /// <summary>
            /// Stores the point position - AtTheStart, AtTheEnd, InBetweenTwoSegments, InMiddleOfASegment, InPolyBezierPoints, InPolyBezierMiddlePoint.
            /// </summary>
            public PointPosition pointPosition;

            /// <summary>
            /// The segment index contains the index to access the path segment.
            /// </summary>
            public int segmentIndex;

            /// <summary>
            /// Contains the position of point in the given segment. In the case of bezier 0 is the center and 3 is the endpoint.
            /// </summary>
            public int position;
        }
    }
}
