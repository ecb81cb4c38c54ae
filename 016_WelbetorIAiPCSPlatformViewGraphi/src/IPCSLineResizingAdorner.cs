using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls
{
    /// <summary>
    /// Control for resizing basic shape line using dragging. Inherited from <i>IPCSLineEditPointsAdorner</i>.</summary>
    /// <example>
    /// <code> <local:IPCSLine x:Name="X3" Height="41.9999873" Canvas.Left="38.0000127" Canvas.Top="50.0000127" Stretch="Fill" StrokeThickness="2" Width="209.000019"  PathData="M607 345L652 410" /></code>
    /// </example>
    internal class IPCSLineResizingAdorner : IPCSLineEditPointsAdorner
    {
        #region " === Private Fields === "

        // adorned element type
        private IPCSLine actualLine;

        // adorner size
        private double adornerSize = Constants.BasicShapeAdornerSize;

        private double tentativeSegmentThickness = Constants.BasicShapeTentativeSegmentStrokeThickness;
        #endregion

        #region " === Public Constructor === "

        /// <summary>
        /// Constructor for element line. Assigns adorning element and resets the size of the first two thumb visual elements.</summary>
        /// <param name="element">The element to be adorned by the resizing adorner thumb.</param>
        public IPCSLineResizingAdorner(UIElement element) : base(element)
        {
            // The preview canvas is drawn just above the adorned line.
            Panel.SetZIndex(tentativeCanvas, Panel.GetZIndex(elementAdorned) + 1);
            // The preview element is hidden until a drag makes it visible.
            tentativeElement.Opacity = 0;
            this.actualLine = elementAdorned as IPCSLine;
            (visualCollection[Constants.BasicShapeThumbStartingIndex] as Thumb).Height = Constants.DoubleUnsetValue;
            (visualCollection[Constants.BasicShapeThumbStartingIndex] as Thumb).Width = Constants.DoubleUnsetValue;
            (visualCollection[Constants.BasicShapeThumbStartingIndex + 1] as Thumb).Height = Constants.DoubleUnsetValue;
            (visualCollection[Constants.BasicShapeThumbStartingIndex + 1] as Thumb).Width = Constants.DoubleUnsetValue;
        }
        #endregion

        #region " === Protected Methods === "

        /// <summary>
        /// Adds dragging delegates to the thumb elements in the visual collection.</summary>
        protected override void InitializeAdorner()
        {
            // All thumbs share these three handlers.
            DragStartedEventHandler OnEditPointDragStarted = new DragStartedEventHandler(EditPointDragStarted);
            DragDeltaEventHandler OnEditPointDragDelta = new DragDeltaEventHandler(EditPointDragDelta);
            DragCompletedEventHandler OnEditPointDragCompleted = new DragCompletedEventHandler(EditPointDragCompleted);

            // One thumb is made for each edit point present at this moment, and ArrangeOverride
            // expects the same count.
            for (int i = 0; i < this.elementPointCollection.Count; i++)
            {
                Thumb thumb = new ResizingThumb(Constants.BasicShapeAdornerCursor);
                thumb.DragStarted += OnEditPointDragStarted;
                thumb.DragDelta += OnEditPointDragDelta;
                thumb.DragCompleted += OnEditPointDragCompleted;
                this.visualCollection.Add(thumb);
            }
        }
        /// <summary>
        /// Arranges the line's thumb adorners on its edit point segments.</summary>
        /// <param name="finalSize">Last known size passed by the excecuting WPF rendering cycle (render, measure, arrange).</param>
        /// <returns>The size of the adorned element.</returns>
        protected override Size ArrangeOverride(System.Windows.Size finalSize)
        {
            base.ArrangeOverride(finalSize);

            int index = Constants.BasicShapeThumbStartingIndex;
            // This is half the handle size, so each handle is centred on its end point. A size of
            // 8 puts the handle's corner 4 units left of and above the point.
            double actualStrokeThickness = adornerSize / 2;
            double x;
            double y;

            // The list must be cleared before it is refilled. Otherwise points would pile up on
            // every arrange pass and the index would run past the thumbs.
            elementPointCollection.Clear();
            ExtractPointCollection();

            // The colour is worked out again on every pass, so handles stay visible if the canvas
            // background changes.
            Brush thumbcolor = ColorHelper.GetAdornerThumbColor(parentPanel.Background);

            // Point i goes to the thumb at the starting index plus i. This relies on
            // InitializeAdorner having added one thumb for each point, in the same order.
            foreach (Point point in elementPointCollection)
            {
                x = point.X - actualStrokeThickness;
                y = point.Y - actualStrokeThickness;
                (visualCollection[index] as Thumb).Height = (visualCollection[index] as Thumb).Width = adornerSize;
                (visualCollection[index] as Thumb).Background = thumbcolor;
                (visualCollection[index] as UIElement).Arrange(new Rect(x, y, adornerSize, adornerSize));
                index++;
            }
            Rect bounds = ((IPCSLine)elementAdorned).PathData.Bounds;

            // A horizontal or vertical line has zero width or height. The stroke thickness is used
            // instead, so the adorner does not collapse to nothing along that axis.
            if (finalSize.Width == 0)
            {
                finalSize.Width = ((IPCSLine)elementAdorned).StrokeThickness;
            }
            if (finalSize.Height == 0)
            {

                finalSize.Height = ((IPCSLine)elementAdorned).StrokeThickness;
            }
            // This is set on every arrange, so the preview stroke follows the latest zoom value.
            tentativeSegment.StrokeThickness = tentativeSegmentThickness;
            return finalSize;
        }
        #endregion

        #region " === Public Methods === "
        
        public override System.Windows.Media.GeneralTransform GetDesiredTransform(System.Windows.Media.GeneralTransform transform)
        {
            IDesignerSurface designer = DesignerManager.Instance.GetDesigner(this.elementAdorned);
            IZoomCanvasSevice zoomService = designer.ServiceManager.LookUpService<IZoomCanvasSevice>();

            // Dividing by the zoom factor keeps handles and preview stroke the same size on
            // screen. A size of 8 at zoom 2 gives 4 canvas units, which the zoom scales back to 8
            // pixels. ArrangeOverride reads these fields, so they take effect on the next arrange
            // pass.
            this.adornerSize = Constants.BasicShapeAdornerSize / zoomService.Current;
            this.tentativeSegmentThickness = Constants.BasicShapeTentativeSegmentStrokeThickness / zoomService.Current;
            return transform;
        }
        #endregion
    }
}
