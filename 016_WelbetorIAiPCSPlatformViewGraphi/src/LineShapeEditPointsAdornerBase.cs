/*
 * Supplies a designer adorner that lets the user drag one vertex of a point-based shape while a
 * dashed preview polyline shows the vertex and its neighbouring segments. Drag start copies up to
 * three points around the grabbed thumb into the preview and adds a preview canvas to the parent
 * panel. Each drag delta moves the middle preview point, snapping in transformed space when the
 * shape has a matrix. On completion the point is written back into elementPointCollection and
 * pushed to the shape through UpdateElementPoints, the preview is removed, and the arrange pass
 * rebuilds the adorner. Derived classes fill in ExtractPointCollection and UpdateElementPoints,
 * which are empty here.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Shapes;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls
{
  /// <summary>
  /// An abstract base class that uses thumbs to edit points of a shape defined by a collection of points.
  /// </summary>
  internal abstract class LineShapeEditPointsAdornerBase : BasicShapeEditPointsAdornerBase
  {
    #region [[ Models ]]

    #region [ Fields ]

    /// <summary>
    /// The preview canvas lives only for the length of a drag: it is added to parentPanel on drag
    /// start and removed on completion.
    /// </summary>
    protected Canvas tentativeCanvas;
    protected Polyline tentativeSegment;
    protected int tentativePointIndex;

    /// <summary>
    /// The vertex position, in shape coordinates, when the drag began. Every delta is measured from
    /// this point, not from the previous delta.
    /// </summary>
    protected Point startDragPoint;
    private Point transformedStartDragPoint;

    #endregion

    #endregion
    #region [[ Methods ]]

    #region [ Constructors ]

    /// <summary>
    /// Sizes the preview canvas to the designer's root canvas, so the preview segment can be drawn
    /// anywhere on it.
    /// </summary>
    public LineShapeEditPointsAdornerBase(UIElement element)
      : base(element)
    {
      tentativeSegment = new Polyline();
      tentativeSegment.Points = new PointCollection();
      tentativeSegment.StrokeThickness = Constants.BasicShapeTentativeSegmentStrokeThickness;
      tentativeSegment.StrokeDashArray = Constants.BasicShapeTentativeSegmentDashArray;
      tentativeSegment.Opacity = Constants.BasicShapeTentativeSegmentOpacity;
      Canvas.SetLeft(tentativeSegment, this.leftMostPosition);
      Canvas.SetTop(tentativeSegment, this.topMostPosition);
      Canvas designerCanvas = DesignerManager.Instance.GetDesigner(element).RootCanvas;

      tentativeCanvas = new Canvas();
      tentativeCanvas.Tag = ComponentConstants.TentativeCanvasTagValue;
      tentativeCanvas.Width = designerCanvas.Width;
      tentativeCanvas.Height = designerCanvas.Height;
      tentativeCanvas.Children.Add(this.tentativeSegment);
    }
    #endregion
    #region [ Event Handlers ]

    /// <summary>
    /// Empty hooks. Derived classes fill elementPointCollection from the shape
    /// (ExtractPointCollection) and write it back (UpdateElementPoints).
    /// </summary>
    protected override void ExtractPointCollection()
    {
    }

    /// <summary>
    /// Overloaded to not generate Tentative Element for Polyline Control
    /// </summary>
    protected override void GenerateTentativeElement()
    {
      return;
    }

    protected override void UpdateElementPoints()
    {
    }

    // Handler to handle the drag started event (i.e. when the mouse is depressed over a thumb)
    protected override void EditPointDragStarted(object sender, DragStartedEventArgs e)
    {
      UIElement InitialThumb = sender as UIElement;

      // Reduce thumb opacity when the mouse is depressed
      InitialThumb.Opacity = Constants.BasicShapeThumbDraggedOpacity;

      // Calculate the index where the dragging point manipulates
      int idxThumb = visualCollection.IndexOf(InitialThumb) - Constants.BasicShapeThumbStartingIndex;
      // Highest thumb index, assuming thumbs fill visualCollection from
      // BasicShapeThumbStartingIndex onward. Example: starting index 2 with four thumbs gives
      // Count 6, so pointCount is 3.
      int pointCount = visualCollection.Count - Constants.BasicShapeThumbStartingIndex - 1;

      // Update the tentativeSegment points
      if (idxThumb == 0)
      {
        // The first vertex is put second, after its only neighbour. That way the dragged point
        // sits at index 1 in every case.
        tentativeSegment.Points.Add(elementPointCollection[1]);
        tentativeSegment.Points.Add(elementPointCollection[0]);
      }
      else
      {
        // For a middle vertex the preview holds previous, dragged and next points. The last vertex
        // has no next point, so only two points are added.
        tentativeSegment.Points.Add(elementPointCollection[idxThumb - 1]);
        tentativeSegment.Points.Add(elementPointCollection[idxThumb]);
        if (idxThumb != pointCount)
          tentativeSegment.Points.Add(elementPointCollection[idxThumb + 1]);
      }

      tentativePointIndex = 1;
      startDragPoint = new Point(tentativeSegment.Points[tentativePointIndex].X,
                                  tentativeSegment.Points[tentativePointIndex].Y);

      // Shows the preview only for the length of this drag.
      parentPanel.Children.Add(tentativeCanvas);

      // With an identity or missing matrix, transformedStartDragPoint is left as it was.
      // EditPointDragDelta reads it only in the non-identity case.
      MatrixTransform matrixTransform = elementAdorned.RenderTransform as MatrixTransform;
      if (matrixTransform != null)
      {
        if (matrixTransform.Matrix != Matrix.Identity)
        {
          matrixTransform.TryTransform(startDragPoint, out transformedStartDragPoint);
        }
      }
    }

    // Event Handler to handle the drag event (i.e. when the mouse is over a thumb and also pressed)
    protected override void EditPointDragDelta(object sender, DragDeltaEventArgs e)
    {
      // The drag offset is added to the start point and the result is snapped to the grid, which
      // covers shapes with no transform.
      Point updatedPoint = new Point();
      updatedPoint.X = startDragPoint.X + e.HorizontalChange;
      updatedPoint.Y = startDragPoint.Y + e.VerticalChange;
      updatedPoint = GetSnappedPoint(updatedPoint);

      MatrixTransform matrixTransform = elementAdorned.RenderTransform as MatrixTransform;

      if (matrixTransform != null)
      {
        if (matrixTransform.Matrix != Matrix.Identity)
        {
          Point tempPoint;
          // Under a transform, the raw offset is mapped into canvas space as a vector, which
          // ignores translation. It is added to the transformed start point and snapped there, so
          // snapping follows what the user sees.
          Vector tempVector = matrixTransform.Matrix.Transform(new Vector(e.HorizontalChange, e.VerticalChange));
          tempPoint = new Point(tempVector.X, tempVector.Y);
            
          Point tempCanvasPointAfterTranlationTransform = new Point();
          tempCanvasPointAfterTranlationTransform.X = transformedStartDragPoint.X + tempPoint.X;
          tempCanvasPointAfterTranlationTransform.Y = transformedStartDragPoint.Y + tempPoint.Y;
          tempCanvasPointAfterTranlationTransform = GetSnappedPoint(tempCanvasPointAfterTranlationTransform);
          tempPoint.X = tempCanvasPointAfterTranlationTransform.X - transformedStartDragPoint.X;
          tempPoint.Y = tempCanvasPointAfterTranlationTransform.Y - transformedStartDragPoint.Y;

          // The snapped canvas offset is mapped back through the inverse matrix into shape
          // coordinates before it is added to the start point.
          MatrixTransform inverseTransform = matrixTransform.Inverse as MatrixTransform;
          tempVector = inverseTransform.Matrix.Transform(new Vector(tempPoint.X, tempPoint.Y));
          tempPoint = new Point(tempVector.X, tempVector.Y);
          updatedPoint.X = startDragPoint.X + tempPoint.X;
          updatedPoint.Y = startDragPoint.Y + tempPoint.Y;
        }
      }

      // Only the preview moves during the drag. The shape itself changes when the drag completes.
      tentativeSegment.Points[tentativePointIndex] = updatedPoint;
    }


    // Event Handler to handle the DragCompleted event (i.e. when the mouse is released over a thumb)
    protected override void EditPointDragCompleted(object sender, DragCompletedEventArgs e)
    {
      UIElement InitialThumb = sender as UIElement;

      // Reset the thumb opacity when the mouse is released
      InitialThumb.Opacity = Constants.BasicShapeThumbDefaultOpacity;

      // Calculate the index where the dragging point manipulates
      int idxThumb = visualCollection.IndexOf(InitialThumb) - Constants.BasicShapeThumbStartingIndex;

      // Update the points of the Adorned Visual
      Point PointToBeAdded = new Point();
      PointToBeAdded.X = tentativeSegment.Points[tentativePointIndex].X;
      PointToBeAdded.Y = tentativeSegment.Points[tentativePointIndex].Y;
      // The preview's middle point always holds the dragged vertex, and it replaces the point at
      // the same thumb index.
      elementPointCollection[idxThumb] = PointToBeAdded;

      // An exception thrown while the points are pushed back to the shape is shown in a message
      // box, so the cleanup below still runs.
      try
      {
        UpdateElementPoints();
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, Common.Properties.Resources.ErrorMessageTitle);
      }

      parentPanel.Children.Remove(tentativeCanvas);

      // Cleared so the next drag starts with an empty preview.
      tentativeSegment.Points.Clear();

      // Reload the adorner
      this.InvalidateArrange();
    }
    #endregion

    #region [ Overriden Methods ]
    protected override Size ArrangeOverride(Size finalSize)
    {
      // Each arrange pass rebuilds the point list from the shape, which drops any edits that were
      // not written back.
      elementPointCollection.Clear();
      ExtractPointCollection();

      this.ReInitializeAdorner();

      this.GenerateTentativeElement();
      // Add the tentative element to the index where tentative element placeholder is present
      visualCollection.RemoveAt(Constants.BasicShapeTentativeElementIndex);
      visualCollection.Insert(Constants.BasicShapeTentativeElementIndex, tentativeElement);
      Size finalRenderSize = base.ArrangeOverride(finalSize);
      Canvas.SetLeft(tentativeSegment, leftMostPosition);
      Canvas.SetTop(tentativeSegment, topMostPosition);
      tentativeSegment.Stroke = ColorHelper.GetComponentEditingColor(parentPanel.Background);
      // The preview canvas copies the shape's matrix, so the dashed segment is drawn with the same
      // rotation or scale as the shape.
      MatrixTransform matrixTransform = this.elementAdorned.RenderTransform as MatrixTransform;
      if (matrixTransform != null)
      {
        this.tentativeCanvas.RenderTransform = matrixTransform.Clone();
        // RenderTransformOrigin takes relative coordinates, so the element's Canvas position is
        // divided by the canvas size. Example: Left 200 on an 800-wide canvas gives 0.25, putting
        // the transform origin at the element's top-left.
        this.tentativeCanvas.RenderTransformOrigin = new Point(Canvas.GetLeft(this.elementAdorned) / this.tentativeCanvas.Width,
                                                                    Canvas.GetTop(this.elementAdorned) / this.tentativeCanvas.Height);
      }

      return finalRenderSize;
    }

    #endregion
    #endregion
  }
}
