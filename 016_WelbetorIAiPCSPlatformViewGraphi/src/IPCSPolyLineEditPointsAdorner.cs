using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls
{

    class IPCSPolyLineEditPointsAdorner : LineShapeEditPointsAdornerBase
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="element">The UIElement to attach to.</param>
        public IPCSPolyLineEditPointsAdorner(UIElement element)
            : base(element)
        { }

        /// <summary>
        /// Extracts the Points property from the element.
        /// </summary>
        protected override void ExtractPointCollection()
        {
            base.ExtractPointCollection();

            // local instance of the element adorned.
            IPCSPolyLine line = elementAdorned as IPCSPolyLine;

            // Pick all the Points from line and put it in the local PointCollection
            foreach (Point point in line.Points)
            {
                // Each point is copied into the adorner's own collection, so dragging the thumbs
                // does not change the line until UpdateElementPoints writes the points back.
                elementPointCollection.Add(new Point(point.X, point.Y));
            }
        }

        /// <summary>
        /// Drags the line to desired position.
        /// </summary>
        protected override void GenerateTentativeElement()
        {
            base.GenerateTentativeElement();

            IPCSPolyLine line = elementAdorned as IPCSPolyLine;

            IPCSPolyLine tentLine = tentativeElement as IPCSPolyLine;
            if (tentLine == null)
            {
                tentLine = new IPCSPolyLine();
                tentLine.Disjoint = false;
                tentLine.StrokeThickness = Constants.BasicShapeTentativeElementStrokeThickness;
            }
            // The tentative line shows the current points and corner setting of the edited line;
            // it is created only on the first call and reused after that.
            tentLine.Points = line.Points;
            tentLine.RoundCorner = line.RoundCorner;
            tentativeElement = tentLine;
        }

        /// <summary>
        /// Updates the X,Y position of the resize points in response to changes to the Points property in response to Dragging of the poisition of the resize points.
        /// </summary>
        protected override void UpdateElementPoints()
        {
            PointCollection points = elementPointCollection.CloneCurrentValue();

            // Every points update is one undoable transaction; on failure it is cancelled and the
            // exception is rethrown.
            ITransaction tran = CreateDesignerTransaction("@IPCSPolyLineEditPoints transaction");
            {
                try
                {
                    UpdateElementAdornedProperty(IPCSPolyLine.PointsProperty.Name, points);
                    tran.Commit();
                }
                catch
                {
                    tran.Cancel();
                    throw;
                }
            }
        }

        /// <summary>
        /// The Thumb controller DragStarted Event handler to handle the Drag Started operation.
        /// </summary>
        protected override void EditPointDragStarted(object sender, DragStartedEventArgs e)
        {
            IPCSPolyLine line = elementAdorned as IPCSPolyLine;
            // Dragging a thumb moves points only in Move mode; in the other modes the drag start
            // and drag delta are ignored.
            if (line.EditMode == BasicShapeEditMode.Move)
            {
                base.EditPointDragStarted(sender, e);
            }
        }

        /// <summary>
        /// Event handler for non-composite thumb drag move event.
        /// </summary>
        /// <param name="sender">Caller of event.</param>
        /// <param name="e">Event arguments.</param>
        protected override void EditPointDragDelta(object sender, DragDeltaEventArgs e)
        {
            IPCSPolyLine line = elementAdorned as IPCSPolyLine;
            if (line.EditMode == BasicShapeEditMode.Move)
            {
                base.EditPointDragDelta(sender, e);
            }
        }

        /// <summary>
        /// Event handler that is called when drag ends.
        /// </summary>
        /// <param name="sender">Caller of event.</param>
        /// <param name="e">Event arguments.</param>
        protected override void EditPointDragCompleted(object sender, DragCompletedEventArgs e)
        {
            IPCSPolyLine line = elementAdorned as IPCSPolyLine;
            if (line.EditMode == BasicShapeEditMode.Move)
            {
                base.EditPointDragCompleted(sender, e);
            }
            else if (line.EditMode == BasicShapeEditMode.Delete)
            {
                // In Delete mode, releasing a thumb removes that thumb and the point at the same
                // position, because thumbs follow the visual children that come before them.
                UIElement item = sender as UIElement;
                // find the index of the dragging thumb which is use the delete edit point
                int index = visualCollection.IndexOf(item) - Constants.BasicShapeThumbStartingIndex;
                // Remove the Edit Point and Remove the corresponding Point
                if (visualCollection.Count > 3)
                {
                    visualCollection.RemoveAt(index + Constants.BasicShapeThumbStartingIndex);
                    elementPointCollection.RemoveAt(index);
                }

                // Update the Points to reflect the drag operation. 
                UpdateElementPoints();

                this.InvalidateArrange();
            }

        }

        /// <summary>
        /// Generate thumb around the element.
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            IPCSPolyLine tentativeLine = (IPCSPolyLine)tentativeElement;
            tentativeLine.Stroke = ColorHelper.GetComponentEditingColor(this.parentPanel.Background);

            // The adorner is sized to the tentative line's bounds plus Constants.MinSize; for
            // example bounds 100x40 give (100+MinSize)x(40+MinSize).
            Rect elementAdornedBound = ((IPCSPolyLine)visualCollection[Constants.BasicShapeTentativeElementIndex]).PathData.Bounds;;

            // Resize the Adorner layer based on the elementAdorned bounds.
            finalSize.Width = elementAdornedBound.Width + Constants.MinSize;
            finalSize.Height = elementAdornedBound.Height + Constants.MinSize;

            // Arrange the Thumb controller based on the RenderSize.
            return base.ArrangeOverride(finalSize);
        }
    }
}
