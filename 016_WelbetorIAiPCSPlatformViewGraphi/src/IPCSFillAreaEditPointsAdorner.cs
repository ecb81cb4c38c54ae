/*
 * Lets the user edit the vertices of an IPCSFillArea polygon through thumbs, with the shape's
 * EditMode choosing between moving, adding and deleting. Vertices are kept open in
 * elementPointCollection, with no repeated closing point. A closed IPCSPolyLine outline serves as
 * the click target for adding. Adding takes two steps: mouse-down on the outline stores the hit
 * edge in addPointIndex, and mouse-up inserts a snapped vertex and its thumb there. Additions and
 * deletions are written back to the shape's Points through UpdateElementPoints inside a designer
 * transaction.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls
{
    internal class IPCSFillAreaEditPointsAdorner : LineShapeEditPointsAdornerBase
    {
        /// <summary>
        /// Edge found by FindHitSegmentIndex at the last Add-mode press. -1 means no insertion is
        /// pending, and 0 means the closing edge from the last vertex back to the first.
        /// </summary>
        private int addPointIndex = -1;
        /// <summary>
        /// Press position in tentative-element coordinates, with an int.MinValue sentinel when none
        /// is stored; mouse-up compares against it to tell a click from a drag.
        /// </summary>
        private Point previousePoint = new Point(int.MinValue, int.MinValue);

        public IPCSFillAreaEditPointsAdorner(UIElement element)
            : base(element)
        {
        }

        #region Protected Methods

        protected override void ExtractPointCollection()
        {
            base.ExtractPointCollection();
            IPCSFillArea fillArea = elementAdorned as IPCSFillArea;
            foreach (Point vertexPoint in fillArea.Points)
            {
                elementPointCollection.Add(new Point(vertexPoint.X, vertexPoint.Y));
            }

            // A stored shape such as [A, B, C, A] becomes [A, B, C], so the closing point is not
            // edited as a vertex of its own.
            if (elementPointCollection[0] == elementPointCollection[elementPointCollection.Count - 1])
            {
                elementPointCollection.RemoveAt(elementPointCollection.Count - 1);
            }
        }

        /// <summary>
        /// Event handlers are attached only when a new outline is built, so calling this again on
        /// the existing polyline does not subscribe twice.
        /// </summary>
        protected override void GenerateTentativeElement()
        {
            base.GenerateTentativeElement();
            IPCSFillArea fillArea = elementAdorned as IPCSFillArea;
            IPCSPolyLine tentativePolyline = tentativeElement as IPCSPolyLine;
            if (tentativePolyline == null)
            {
                tentativePolyline = new IPCSPolyLine();
                tentativePolyline.Disjoint = false;
                tentativePolyline.StrokeThickness = Constants.BasicShapeTentativeElementStrokeThickness;
                tentativePolyline.Fill = Brushes.Transparent;
                tentativePolyline.MouseLeftButtonDown += tentativeElement_MouseLeftButtonDown;
                tentativePolyline.MouseLeftButtonUp += tentativeElement_MouseLeftButtonUp;
            }

            // The outline gets a clone, so the closing point appended below leaves the shape's own
            // Points untouched; [A, B, C] becomes [A, B, C, A], which makes the closing edge
            // clickable too.
            tentativePolyline.Points = fillArea.Points.Clone();
            tentativePolyline.RoundCorner = fillArea.RoundCorner;
            if (fillArea.Points[0] != fillArea.Points[fillArea.Points.Count - 1])
            {
                tentativePolyline.Points.Add(fillArea.Points[0]);
            }

            tentativeElement = tentativePolyline;
        }

        #endregion

        #region Events

        /// <summary>
        /// Only in Add mode: stores the press position and the edge it lands on, and marks the
        /// event handled so it routes no further.
        /// </summary>
        private void tentativeElement_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            IPCSFillArea fillArea = elementAdorned as IPCSFillArea;
            if (fillArea.EditMode == BasicShapeEditMode.Add)
            {
                previousePoint = e.GetPosition(tentativeElement);
                addPointIndex = FindHitSegmentIndex(previousePoint, elementPointCollection);
                e.Handled = true;
            }
        }

        private void tentativeElement_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Point newEditPointPosition = e.GetPosition(tentativeElement);
            Point snappedEditPointPosition = GetSnappedPoint(newEditPointPosition);
            MatrixTransform renderMatrixTransform = elementAdorned.RenderTransform as MatrixTransform;
            // Under a non-identity render matrix, snapping is done in parentPanel space and only
            // the snap offset is carried back, as a vector, so translation is ignored. With a 90°
            // rotation, a panel offset of (4, 0) becomes a local offset of (0, -4), which is added
            // to the raw local position.
            if (renderMatrixTransform != null && renderMatrixTransform.Matrix != Matrix.Identity)
            {
                Point actualPointPosition = e.GetPosition(parentPanel);
                Point actualSnappedPointPosition = snappingService.GetSnappingPoint(actualPointPosition);
                Point actualSnappingHandleOffset = new Point(actualSnappedPointPosition.X - actualPointPosition.X, actualSnappedPointPosition.Y - actualPointPosition.Y);
                Matrix inverseRenderMatrix = renderMatrixTransform.Matrix;
                inverseRenderMatrix.Invert();
                Vector redirectedSnappingHandleOffset = inverseRenderMatrix.Transform(new Vector(actualSnappingHandleOffset.X, actualSnappingHandleOffset.Y));
                snappedEditPointPosition.X = newEditPointPosition.X + redirectedSnappingHandleOffset.X;
                snappedEditPointPosition.Y = newEditPointPosition.Y + redirectedSnappingHandleOffset.Y;
            }

            // The 2-unit tolerance compares raw positions, not snapped ones, so slight jitter
            // between press and release still counts as a click.
            if (addPointIndex > -1 && PathGeometryHelper.GetLengthBetweenTwoPoint(previousePoint, newEditPointPosition) <= 2)
            {
                Thumb newEditPoint = CreateEditPointThumb();
                newEditPoint.DragStarted += EditPointDragStarted;
                newEditPoint.DragDelta += EditPointDragDelta;
                newEditPoint.DragCompleted += EditPointDragCompleted;
                // Index 0 is the closing edge, so the vertex is appended after the last one. Other
                // indices insert at matching places in both collections, with the thumb shifted by
                // BasicShapeThumbStartingIndex.
                if (addPointIndex == 0)
                {
                    visualCollection.Add(newEditPoint);
                    elementPointCollection.Add(snappedEditPointPosition);
                }
                else
                {
                    visualCollection.Insert(addPointIndex + Constants.BasicShapeThumbStartingIndex, newEditPoint);
                    elementPointCollection.Insert(addPointIndex, snappedEditPointPosition);
                }

                UpdateElementPoints();
                this.InvalidateArrange();

                e.Handled = true;
                addPointIndex = -1;
                previousePoint = new Point(int.MinValue, int.MinValue);
            }
        }

        /// <summary>
        /// The vertex count comes from visualCollection minus BasicShapeThumbStartingIndex, so
        /// thumbs and points must stay in step. Returns -1 when no edge is hit.
        /// </summary>
        private int FindHitSegmentIndex(Point point, PointCollection points)
        {
            int adjacentPointIndex = -1;
            // The closing edge is tested first and wins outright; with vertices [A, B, C, D], a
            // click between D and A returns 0.
            if ((PathGeometryHelper.IsPointOnLineByDistance(points[visualCollection.Count - Constants.BasicShapeThumbStartingIndex - 1], points[0], point)) == PathGeometryHelper.PointOnLine.Yes)
            {
                adjacentPointIndex = 0;
            }
            else
            {
                // Each index pairs points[index - BasicShapeThumbStartingIndex] with
                // points[index]. The loop has no break, so when several edges match, the highest
                // index is returned.
                for (int index = Constants.BasicShapeThumbStartingIndex; index < visualCollection.Count - 1; index++)
                {
                    if ((PathGeometryHelper.IsPointOnLineByDistance(points[index - Constants.BasicShapeThumbStartingIndex], points[index], point)) == PathGeometryHelper.PointOnLine.Yes)
                    {
                        adjacentPointIndex = index;
                    }
                }
            }

            return adjacentPointIndex;
        }

        protected override void UpdateElementPoints()
        {
            // A detached copy is passed, so later edits to elementPointCollection do not change
            // the shape's value. On failure the transaction is cancelled and the exception is
            // rethrown.
            PointCollection clonePoints = elementPointCollection.CloneCurrentValue();
            ITransaction transaction = CreateDesignerTransaction("@IPCSFillAreaEditPoints transaction");
            try
            {
                this.UpdateElementAdornedProperty(IPCSFillArea.PointsProperty.Name, clonePoints);
                transaction.Commit();
            }
            catch
            {
                transaction.Cancel();
                throw;
            }
        }

        protected override void EditPointDragStarted(object sender, DragStartedEventArgs e)
        {
            IPCSFillArea fillArea = elementAdorned as IPCSFillArea;
            if (fillArea.EditMode == BasicShapeEditMode.Move)
            {
                base.EditPointDragStarted(sender, e);

                UIElement editingEditPoint = sender as UIElement;
                editingEditPoint.Opacity = Constants.BasicShapeThumbDraggedOpacity;
                int draggedEditPointIndex = visualCollection.IndexOf(editingEditPoint) - Constants.BasicShapeThumbStartingIndex;
                int lastIndex = visualCollection.Count - Constants.BasicShapeThumbStartingIndex - 1;
                // The first and last vertices share the closing edge, so the vertex at its other
                // end joins tentativeSegment. With four vertices, dragging vertex 0 adds point 3,
                // and dragging vertex 3 adds point 0.
                if (draggedEditPointIndex == 0)
                {
                    tentativeSegment.Points.Add(elementPointCollection[lastIndex]);
                    return;
                }

                if (draggedEditPointIndex == lastIndex)
                {
                    tentativeSegment.Points.Add(elementPointCollection[0]);
                    return;
                }
            }
        }

        /// <summary>
        /// Thumb movement is acted on only in Move mode.
        /// </summary>
        protected override void EditPointDragDelta(object sender, DragDeltaEventArgs e)
        {
            IPCSFillArea fillArea = elementAdorned as IPCSFillArea;
            if (fillArea.EditMode == BasicShapeEditMode.Move)
            {
                base.EditPointDragDelta(sender, e);
            }
        }

        /// <summary>
        /// In Add mode nothing happens here, because adding goes through the outline's mouse
        /// handlers.
        /// </summary>
        protected override void EditPointDragCompleted(object sender, DragCompletedEventArgs e)
        {
            IPCSFillArea fillArea = elementAdorned as IPCSFillArea;
            if (fillArea.EditMode == BasicShapeEditMode.Move)
            {
                base.EditPointDragCompleted(sender, e);
                return;
            }

            if (fillArea.EditMode == BasicShapeEditMode.Delete)
            {
                UIElement removingEditPoint = sender as UIElement;
                int removingEditPointIndex = visualCollection.IndexOf(removingEditPoint) - Constants.BasicShapeThumbStartingIndex;
                // The vertex is removed only while visualCollection holds more than four visuals.
                // Otherwise it stays, but the points are still written back and the adorner is
                // re-arranged.
                if (visualCollection.Count > 4)
                {
                    visualCollection.RemoveAt(removingEditPointIndex + Constants.BasicShapeThumbStartingIndex);
                    elementPointCollection.RemoveAt(removingEditPointIndex);
                }

                UpdateElementPoints();
                this.InvalidateArrange();
            }
        }
        #endregion

        /// <summary>
        /// Each arrange recolours the outline from the parent panel's background; the cast relies
        /// on GenerateTentativeElement having stored an IPCSPolyLine.
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            Size totalSize = base.ArrangeOverride(finalSize);
            (tentativeElement as IPCSPolyLine).Stroke = ColorHelper.GetComponentEditingColor(parentPanel.Background);
            return totalSize;
        }
    }
}
