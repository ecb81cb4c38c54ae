/*
 * Draws an eight-thumb resize frame around a designer element and resizes the element uniformly.
 * Slot 0 of the visual collection holds the selection rectangle, and slots 1 to 8 hold the thumbs
 * clockwise from top-left, which ArrangeOverride places just outside the element's outline.
 * Dragging a thumb snaps the pointer through the snapping service and scales a dashed preview
 * rectangle on a temporary canvas added to the root canvas. On release, the preview's size and
 * offset are written back to the element in one designer transaction. DragStarted must run before
 * DragDelta and DragCompleted, because it records the center, starting offsets and canvas position
 * they read.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Design.Adorners {
    using System.Windows.Media;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Windows.Shapes;
    using System.ComponentModel;
    using System.Windows;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Common;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
    using System;
    
    public class ResizeSnapPointAdorner : Adorner {
        private const double defaultAdornerSize = 10;
        private const double thumbDefaultOpacity = 1;
        private const double defaultBoundaryStrokeThickness = 2;
        /// <summary>
        /// The thumbs start at slot 1 because slot 0 of visualCollection is the boundary rectangle
        /// added first in InitializeAdorner.
        /// </summary>
        private const int thumbStartingIndex = 1;

        private const int numOfThumb = 8;

        private static readonly Brush adornerBackground = Brushes.WhiteSmoke;
        private static readonly Brush boundaryStroke = Brushes.LightBlue;
        /// <summary>
        /// Dash pattern for the preview rectangle: 5 drawn, 5 gap, in multiples of the stroke
        /// thickness as WPF dash arrays are.
        /// </summary>
        private static readonly DoubleCollection boundaryStrokeDashArray = new DoubleCollection(new double[] { 5, 5 });

        private UIElement elementAdorned;
        private IDesignerSurface designerSurface;
        private ISnappingService snappingService;

        /// <summary>
        /// Element-local anchor of the dragged thumb when the drag began; DragDelta adds the drag
        /// change to it.
        /// </summary>
        private Point startDragPoint = new Point();

        private Panel parentPanel;
        /// <summary>
        /// These sizes start at their defaults and are rescaled by GetDesiredTransform to follow
        /// the zoom level.
        /// </summary>
        private double adornerSize = defaultAdornerSize;
        private double boundaryStrokeThickness = defaultBoundaryStrokeThickness;
        private Rectangle tentativeBoundary;
        private double tentativeBoundaryStrokeThickness = defaultBoundaryStrokeThickness;
        /// <summary>
        /// Overlay canvas the size of the root canvas that holds the preview rectangle; it is a
        /// child of parentPanel only between DragStarted and DragCompleted.
        /// </summary>
        private Canvas tentativeCanvas;
        private VisualCollection visualCollection;
        /// <summary>
        /// The following values are captured in DragStarted: the element-local center, the thumb's
        /// offset from it, half the width as the starting size, and the element's Canvas.Left and
        /// Canvas.Top.
        /// </summary>
        private double centerX;
        private double centerY;
        private double initialDistanceX;
        private double initialDistanceY;
        private double initialSize;
        private double initialCanvasLeft;
        private double initialCanvasTop;

        public ResizeSnapPointAdorner(UIElement element)
            : base(element) {
            this.elementAdorned = element;
            // The element must already belong to a designer, whose surface supplies the snapping
            // service and the root canvas.
            this.designerSurface = DesignerManager.Instance.GetDesigner(this.elementAdorned);
            this.snappingService = designerSurface.ServiceManager.LookUpService<ISnappingService>();
            this.parentPanel = designerSurface.RootCanvas;

            this.InitializeAdorner();

            this.tentativeBoundary = new Rectangle();
            this.tentativeBoundary.StrokeThickness = this.tentativeBoundaryStrokeThickness;
            this.tentativeBoundary.StrokeDashArray = boundaryStrokeDashArray;

            // The overlay matches the root canvas size, so the preview can be placed with the
            // element's own Canvas.Left and Canvas.Top.
            Canvas designerCanvas = DesignerManager.Instance.GetDesigner(element).RootCanvas;
            this.tentativeCanvas = new Canvas();
            this.tentativeCanvas.Tag = ComponentConstants.TentativeCanvasTagValue;
            this.tentativeCanvas.Width = designerCanvas.Width;
            this.tentativeCanvas.Height = designerCanvas.Height;
            this.tentativeCanvas.Children.Add(tentativeBoundary);
        }

        private void InitializeAdorner() {
            // Insertion order fixes the slot layout that GetThumbPosition, ArrangeOverride and the
            // cursor helper rely on: the boundary first, then eight thumbs.
            this.visualCollection = new VisualCollection(this);

            Rectangle boundary = new Rectangle();
            boundary.StrokeThickness = this.boundaryStrokeThickness;
            this.visualCollection.Add(boundary);

            for (int i = 0; i < numOfThumb; i++) {
                Thumb thumb = this.CreateEditPointThumb();
                thumb.DragStarted += new DragStartedEventHandler(this.ResizeSnapPointDragStarted);
                thumb.DragDelta += new DragDeltaEventHandler(this.ResizeSnapPointDragDelta);
                thumb.DragCompleted += new DragCompletedEventHandler(this.ResizeSnapPointDragCompleted);
                // Cursor i of the helper's sequence matches thumb position i clockwise from
                // top-left; ArrangeOverride later replaces these to suit the element's transform.
                thumb.Cursor = ThumbCursorTransformHelper.CursorSequence[i];
                this.visualCollection.Add(thumb);
            }
        }

        private Thumb CreateEditPointThumb() {
            Thumb thumb = new ResizingThumb(Cursors.Arrow);
            thumb.Background = adornerBackground;
            thumb.Opacity = thumbDefaultOpacity;
            return thumb;
        }

        /// <summary>
        /// Writes through the descriptor found by exact name; the property must exist, as the
        /// result of Find is used without a null check.
        /// </summary>
        protected void UpdateElementAdornedProperty(string propertyName, object value) {
            PropertyDescriptor pd = TypeDescriptor.GetProperties(this.elementAdorned).Find(propertyName, false);
            pd.SetValue(this.elementAdorned, value);
        }

        /// <summary>
        /// Returns the thumb's anchor on the element's outline in element-local coordinates, with
        /// (0,0) at the top-left.
        /// </summary>
        private Point GetThumbPosition(Thumb thumb) {
            int index = this.visualCollection.IndexOf(thumb);
            // Subtracting one turns the visual slot into a position from 0 to 7, since slot 0 is
            // the boundary; any other index leaves the point at (0,0).
            index--;
            double left = 0;
            double top = 0;

            double rightSide;
            double bottomSide;
            // Elements implementing IShapeBounds report their drawn size through ShapeWidth and
            // ShapeHeight; others use their rendered size. ArrangeOverride and DragStarted repeat
            // the same lookup.
            if (this.elementAdorned is IShapeBounds) {
                PropertyDescriptor pd = TypeDescriptor.GetProperties(this.elementAdorned).Find("ShapeWidth", false);
                rightSide = (double)pd.GetValue(this.elementAdorned);
                pd = TypeDescriptor.GetProperties(this.elementAdorned).Find("ShapeHeight", false);
                bottomSide = (double)pd.GetValue(this.elementAdorned);
            } else {
                rightSide = this.elementAdorned.RenderSize.Width;
                bottomSide = this.elementAdorned.RenderSize.Height;
            }

            // Side midpoints; with left and top at 0, these are half the width and half the
            // height.
            var widthInLeftRight = left + (rightSide - left) / 2;
            var heightInTopBottom = top + (bottomSide - top) / 2;

            Point p = new Point();
            switch (index) {
                case 0: //top-left
                    p.X = left;
                    p.Y = top;
                    break;

                case 1: //top-center
                    p.X = widthInLeftRight;
                    p.Y = top;
                    break;

                case 2: //top-right
                    p.X = rightSide;
                    p.Y = top;
                    break;

                case 3: //middle-right
                    p.X = rightSide;
                    p.Y = heightInTopBottom;
                    break;

                case 4: //bottom-right
                    p.X = rightSide;
                    p.Y = bottomSide;
                    break;

                case 5: //bottom-center
                    p.X = widthInLeftRight;
                    p.Y = bottomSide;
                    break;

                case 6: //bottom-left
                    p.X = left;
                    p.Y = bottomSide;
                    break;

                case 7: //middle-left
                    p.X = left;
                    p.Y = heightInTopBottom;
                    break;
            }

            return p;
        }

        /// <summary>
        /// Converts an element-local point to root-canvas coordinates by adding Canvas.Left and
        /// Canvas.Top, snaps it, then subtracts the same offsets. With the element at (40, 30),
        /// local (12, 7) becomes (52, 37); if that snaps to (50, 40), the result is (10, 10).
        /// </summary>
        private Point GetSnappedPoint(UIElement elementInCanvas, Point positionInElement) {
            double canvasLeft = Canvas.GetLeft(elementInCanvas);
            double canvasTop = Canvas.GetTop(elementInCanvas);

            Point positionInCanvas = new Point(positionInElement.X + canvasLeft, positionInElement.Y + canvasTop);
            Point positionInCanvasSnapping = snappingService.GetSnappingPoint(positionInCanvas);

            Point adornerPosition = new Point(positionInCanvasSnapping.X - canvasLeft, positionInCanvasSnapping.Y - canvasTop);

            return adornerPosition;
        }

        protected override Size ArrangeOverride(Size finalSize) {
            double desiredX = 0;
            double desiredY = 0;

            double rightSide;
            double bottomSide;
            if (this.elementAdorned is IShapeBounds) {
                PropertyDescriptor pd = TypeDescriptor.GetProperties(this.elementAdorned).Find("ShapeWidth", false);
                rightSide = (double)pd.GetValue(this.elementAdorned);
                pd = TypeDescriptor.GetProperties(this.elementAdorned).Find("ShapeHeight", false);
                bottomSide = (double)pd.GetValue(this.elementAdorned);
            } else {
                rightSide = this.elementAdorned.RenderSize.Width;
                bottomSide = this.elementAdorned.RenderSize.Height;
            }

            // Each thumb is offset to sit outside the outline: corner thumbs shift by a full thumb
            // size, and side thumbs are centered on their midpoint by half a thumb.
            double halfOfAdornerSize = adornerSize / 2;
            // Thumb and stroke colors are chosen from the root canvas background, so they contrast
            // with it.
            Brush thumbFillColor = ColorHelper.GetAdornerThumbColor(this.parentPanel.Background);
            
            int thumbIndex = thumbStartingIndex;
            Thumb thumbPosition = this.visualCollection[thumbIndex++] as Thumb;
            Point thumbArrangePoint = this.GetThumbPosition(thumbPosition);
            thumbPosition.Height = thumbPosition.Width = this.adornerSize;
            thumbPosition.Background = thumbFillColor;
            thumbPosition.Arrange(new Rect(thumbArrangePoint.X - adornerSize, thumbArrangePoint.Y - adornerSize, this.adornerSize, this.adornerSize));

            thumbPosition = this.visualCollection[thumbIndex++] as Thumb;
            thumbArrangePoint = this.GetThumbPosition(thumbPosition);
            thumbPosition.Height = thumbPosition.Width = this.adornerSize;
            thumbPosition.Background = thumbFillColor;
            thumbPosition.Arrange(new Rect(thumbArrangePoint.X - halfOfAdornerSize, thumbArrangePoint.Y - adornerSize, this.adornerSize, this.adornerSize));

            thumbPosition = this.visualCollection[thumbIndex++] as Thumb;
            thumbArrangePoint = this.GetThumbPosition(thumbPosition);
            thumbPosition.Height = thumbPosition.Width = this.adornerSize;
            thumbPosition.Background = thumbFillColor;
            thumbPosition.Arrange(new Rect(thumbArrangePoint.X, thumbArrangePoint.Y - adornerSize, this.adornerSize, this.adornerSize));

            thumbPosition = this.visualCollection[thumbIndex++] as Thumb;
            thumbArrangePoint = this.GetThumbPosition(thumbPosition);
            thumbPosition.Height = thumbPosition.Width = this.adornerSize;
            thumbPosition.Background = thumbFillColor;
            thumbPosition.Arrange(new Rect(thumbArrangePoint.X, thumbArrangePoint.Y - halfOfAdornerSize, this.adornerSize, this.adornerSize));

            thumbPosition = this.visualCollection[thumbIndex++] as Thumb;
            thumbArrangePoint = this.GetThumbPosition(thumbPosition);
            thumbPosition.Height = thumbPosition.Width = this.adornerSize;
            thumbPosition.Background = thumbFillColor;
            thumbPosition.Arrange(new Rect(thumbArrangePoint.X, thumbArrangePoint.Y, this.adornerSize, this.adornerSize));

            thumbPosition = this.visualCollection[thumbIndex++] as Thumb;
            thumbArrangePoint = this.GetThumbPosition(thumbPosition);
            thumbPosition.Height = thumbPosition.Width = this.adornerSize;
            thumbPosition.Background = thumbFillColor;
            thumbPosition.Arrange(new Rect(thumbArrangePoint.X - halfOfAdornerSize, thumbArrangePoint.Y, this.adornerSize, this.adornerSize));

            thumbPosition = this.visualCollection[thumbIndex++] as Thumb;
            thumbArrangePoint = this.GetThumbPosition(thumbPosition);
            thumbPosition.Height = thumbPosition.Width = this.adornerSize;
            thumbPosition.Background = thumbFillColor;
            thumbPosition.Arrange(new Rect(thumbArrangePoint.X - adornerSize, thumbArrangePoint.Y, this.adornerSize, this.adornerSize));

            thumbPosition = this.visualCollection[thumbIndex++] as Thumb;
            thumbArrangePoint = this.GetThumbPosition(thumbPosition);
            thumbPosition.Height = thumbPosition.Width = this.adornerSize;
            thumbPosition.Background = thumbFillColor;
            thumbPosition.Arrange(new Rect(thumbArrangePoint.X - adornerSize, thumbArrangePoint.Y - halfOfAdornerSize, this.adornerSize, this.adornerSize));

            ((UIElement)this.visualCollection[0]).Arrange(new Rect(
                desiredX,
                desiredY,
                rightSide,
                bottomSide));

            ((Rectangle)this.visualCollection[0]).Stroke = ColorHelper.GetComponentSelectionColor(this.parentPanel.Background);
            ((Rectangle)this.visualCollection[0]).StrokeThickness = this.boundaryStrokeThickness;
            // The preview stroke is refreshed on every arrange, so thickness changes from
            // GetDesiredTransform and background changes take effect.
            this.tentativeBoundary.StrokeThickness = this.tentativeBoundaryStrokeThickness;
            this.tentativeBoundary.Stroke = ColorHelper.GetComponentEditingColor(this.parentPanel.Background);

            // A MatrixTransform on the element is copied to the overlay so the preview is drawn
            // transformed like the element. RenderTransformOrigin is relative, so the element's
            // canvas position is divided by the overlay size to put the origin at the element's
            // top-left.
            MatrixTransform transform = this.elementAdorned.RenderTransform as MatrixTransform;
            if (transform != null) {
                this.tentativeCanvas.RenderTransform = transform.Clone();
                this.tentativeCanvas.RenderTransformOrigin = new Point(Canvas.GetLeft(this.elementAdorned) / this.tentativeCanvas.Width, Canvas.GetTop(this.elementAdorned) / this.tentativeCanvas.Height);
            }
            
            // Runs after layout so each thumb's cursor follows where that thumb lies on screen
            // under the element's transform.
            ThumbCursorTransformHelper.ReassignThumbCursors(ref this.visualCollection, thumbStartingIndex, this.elementAdorned);

            return base.ArrangeOverride(finalSize);
        }

        /// <summary>
        /// Exposing the collection lets WPF render and hit-test the boundary and all eight thumbs,
        /// nine children in total.
        /// </summary>
        protected override Visual GetVisualChild(int index) {
            return visualCollection[index];
        }

        protected override int VisualChildrenCount {
            get { return this.visualCollection.Count; }
        }

        /// <summary>
        /// The adorner layer calls this when positioning the adorner. Here it rescales sizes
        /// inversely to the zoom, so thumbs stay about 10 screen units wide. At zoom 2, the thumb
        /// becomes 5 and the preview stroke 1; at zoom 0.5, the thumb is 20 and the preview stroke
        /// 4. The boundary stroke thins only when zoomed in and keeps 2 when zoomed out. The
        /// transform is returned unchanged.
        /// </summary>
        public override GeneralTransform GetDesiredTransform(GeneralTransform transform) {
            IZoomCanvasSevice zoomCanvasService = designerSurface.ServiceManager.LookUpService<IZoomCanvasSevice>();
            this.adornerSize = ResizeSnapPointAdorner.defaultAdornerSize / zoomCanvasService.Current;
            this.tentativeBoundaryStrokeThickness = ResizeSnapPointAdorner.defaultBoundaryStrokeThickness / zoomCanvasService.Current;
            if (zoomCanvasService.Current > 1) {
                this.boundaryStrokeThickness = ResizeSnapPointAdorner.defaultBoundaryStrokeThickness / zoomCanvasService.Current;
            } else {
                this.boundaryStrokeThickness = ResizeSnapPointAdorner.defaultBoundaryStrokeThickness;
            }

            return transform;
        }

        /// <summary>
        /// Captures the starting geometry and shows the overlay; DragDelta and DragCompleted read
        /// every value set here.
        /// </summary>
        private void ResizeSnapPointDragStarted(object sender, DragStartedEventArgs e) {
            Thumb thumb = sender as Thumb;
            this.startDragPoint = this.GetThumbPosition(thumb);

            double rightSide;
            double bottomSide;
            if (this.elementAdorned is IShapeBounds) {
                PropertyDescriptor pd = TypeDescriptor.GetProperties(this.elementAdorned).Find("ShapeWidth", false);
                rightSide = (double)pd.GetValue(this.elementAdorned);
                pd = TypeDescriptor.GetProperties(this.elementAdorned).Find("ShapeHeight", false);
                bottomSide = (double)pd.GetValue(this.elementAdorned);
            } else {
                rightSide = this.elementAdorned.RenderSize.Width;
                bottomSide = this.elementAdorned.RenderSize.Height;
            }
            this.centerX = rightSide / 2;
            this.centerY = bottomSide / 2;

            this.initialDistanceX = this.startDragPoint.X - this.centerX;
            this.initialDistanceY = this.startDragPoint.Y - this.centerY;

            this.initialCanvasLeft = Canvas.GetLeft(this.elementAdorned);
            this.initialCanvasTop = Canvas.GetTop(this.elementAdorned);

            // Half the width is the starting size, so the height plays no part in the scale.
            this.initialSize = rightSide / 2;
            this.tentativeBoundary.Width = rightSide;
            this.tentativeBoundary.Height = bottomSide;
            Canvas.SetLeft(this.tentativeBoundary, initialCanvasLeft);
            Canvas.SetTop(this.tentativeBoundary, initialCanvasTop);

            // The overlay is stacked one level above the element so the preview draws over it.
            Panel.SetZIndex(this.tentativeCanvas, Panel.GetZIndex(this.elementAdorned) + 1);
            this.parentPanel.Children.Add(this.tentativeCanvas);
        }

        /// <summary>
        /// Scales the preview by the ratio of the snapped pointer's offset from the center to the
        /// thumb's starting offset.
        /// </summary>
        private void ResizeSnapPointDragDelta(object sender, DragDeltaEventArgs e) {
            // The drag change is treated as an offset from the thumb's starting anchor.
            Point mouseDragPoint = new Point(this.startDragPoint.X + e.HorizontalChange, this.startDragPoint.Y + e.VerticalChange);
            Point snappingPoint = this.GetSnappedPoint(this.elementAdorned, mouseDragPoint);

            double newDistanceX = snappingPoint.X - this.centerX;
            double newDistanceY = snappingPoint.Y - this.centerY;
            // Comparing signs tells, per axis, whether the pointer is still on the thumb's side of
            // the center.
            int initialSignX = Math.Sign(this.initialDistanceX);
            int initialSignY = Math.Sign(this.initialDistanceY);
            int newSignX = Math.Sign(newDistanceX);
            int newSignY = Math.Sign(newDistanceY);

            double ratio;
            // If the pointer is at the center, or has crossed to the opposite side on both axes,
            // the original size is kept.
            if ((newSignX == 0 && newSignY == 0) || newSignY != initialSignY && newSignX != initialSignX) {
                ratio = 1;
            } else if (newSignY == 0 || newSignY != initialSignY) {
                ratio = Math.Abs(newDistanceX / this.initialDistanceX);
            } else if (newSignX == 0 || newSignX != initialSignX) {
                ratio = Math.Abs(newDistanceY / this.initialDistanceY);         
            } else {
                // Corner thumbs still on their side on both axes take the larger ratio. For
                // example, with width 100, the bottom-right thumb at (100,100), center (50,50) and
                // offsets (50,50), a snapped point (125,110) gives ratios 1.5 and 1.2, so 1.5.
                double ratioX = Math.Abs(newDistanceX / this.initialDistanceX);
                double ratioY = Math.Abs(newDistanceY / this.initialDistanceY);
                ratio = Math.Max(ratioX, ratioY);
            }

            // A zero starting offset on the chosen axis, or a zero size, yields NaN or infinity;
            // the preview then keeps its last size.
            if (Double.IsNaN(ratio) || Double.IsInfinity(ratio) || Double.IsNegativeInfinity(ratio) || Double.IsPositiveInfinity(ratio)) {
                return;
            }

            // Continuing the example, size 50 becomes 75 with a difference of 25. The preview
            // becomes 150 wide, shifted 25 left and up, keeping its horizontal center.
            double newSize = this.initialSize * ratio;
            double sizeDifference = newSize - this.initialSize;

            this.tentativeBoundary.Width = (this.initialSize + sizeDifference) * 2;
            // Height is forced to equal width, so the preview is always square.
            this.tentativeBoundary.Height = this.tentativeBoundary.Width;
            Canvas.SetLeft(this.tentativeBoundary, this.initialCanvasLeft - sizeDifference);
            Canvas.SetTop(this.tentativeBoundary, this.initialCanvasTop - sizeDifference);
        }

        /// <summary>
        /// Commits the preview; the offset is read back from the preview's position, so it matches
        /// what was last shown even when DragDelta returned early.
        /// </summary>
        private void ResizeSnapPointDragCompleted(object sender, DragCompletedEventArgs e) {
            double sizeDifference = Canvas.GetLeft(this.tentativeBoundary) - this.initialCanvasLeft;
            // In the example, the preview left is the initial left minus 25, so the change is
            // (−25, −25).
            Point positionChange = new Point(sizeDifference, sizeDifference);
            MatrixTransform transform = this.elementAdorned.RenderTransform as MatrixTransform;
            // For a non-identity matrix, the offset is mapped through the element's matrix before
            // being added to its canvas position.
            if (transform != null && transform.Matrix != Matrix.Identity) {
                transform.TryTransform(positionChange, out positionChange);
            }

            // All four property writes share one transaction and are committed or cancelled
            // together.
            ITransaction transaction = designerSurface.TransactionManager.CreateTransaction("@ResizeSnapPointAdorner transaction");
            try {
                if (this.elementAdorned is IShapeBounds) {
                    this.UpdateElementAdornedProperty("ShapeWidth", this.tentativeBoundary.Width);
                    this.UpdateElementAdornedProperty("ShapeHeight", this.tentativeBoundary.Height);
                } else {
                    this.UpdateElementAdornedProperty("Width", this.tentativeBoundary.Width);
                    this.UpdateElementAdornedProperty("Height", this.tentativeBoundary.Height);
                }

                this.UpdateElementAdornedProperty("Canvas.Left", Canvas.GetLeft(this.elementAdorned) + positionChange.X);
                this.UpdateElementAdornedProperty("Canvas.Top", Canvas.GetTop(this.elementAdorned) + positionChange.Y);

                transaction.Commit();
            } catch (System.ArgumentOutOfRangeException) {
                transaction.Cancel();
            } catch {
                transaction.Cancel();
                throw;
            }

            // The overlay is removed and arrange invalidated, so the thumbs and boundary are laid
            // out for the new size.
            this.parentPanel.Children.Remove(this.tentativeCanvas);
            this.InvalidateArrange();
        }
    }
}
