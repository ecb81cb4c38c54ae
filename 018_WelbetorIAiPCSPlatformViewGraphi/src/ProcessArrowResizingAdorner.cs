/*
 * Shows two square drag handles at the ends of a ProcessDataArrow on a designer surface and lets
 * the user drag either end to change the arrow's length along its growth direction. During a drag,
 * a preview line follows the snapped pointer. It is drawn on a separate canvas that is added to
 * the designer's root canvas only while the drag lasts. When the drag ends, the preview line's
 * geometry is written back to the arrow's Length, X1 and Y1 inside one designer transaction, and
 * the adorner is re-arranged. ArrangeOverride rebuilds the handle positions and the preview line
 * from the arrow on every layout pass. GetDesiredTransform rescales the handle size and line
 * thickness against the current zoom.
 */
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Design.Adorners;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls
{
    public class ProcessArrowResizingAdorner : Adorner
    {
        /// <summary>
        /// Handle edge length at zoom 1. GetDesiredTransform divides it by the current zoom so
        /// handles keep the same on-screen size; at zoom 2 it becomes 5.0 units.
        /// </summary>
        private const double defaultAdornerSize = 10.0;
        private double adornerSize = defaultAdornerSize;
        private static Cursor adornerCursorVertical = Cursors.SizeNS;
        private static Cursor adornerCursorHorizontal = Cursors.SizeWE;
        /// <summary>
        /// Handle 0 sits at the arrow's start (X1, Y1) and handle 1 at the start plus Length; the
        /// code addresses them as thumbStartingIndex and thumbStartingIndex + 1.
        /// </summary>
        private const int thumbStartingIndex = 0;
        private const int numOfThumb = 2;
        private static readonly double defaultTentativeLineStrokeThickness = 2;

        private UIElement elementAdorned;
        private Line tentativeLine;
        /// <summary>
        /// Like adornerSize, this is overwritten with a zoom-scaled value in GetDesiredTransform
        /// and applied to the preview line in ArrangeOverride.
        /// </summary>
        private double tentativeLineStrokeThickness = defaultTentativeLineStrokeThickness;
        /// <summary>
        /// Holds the preview line; it is a child of parentPanel only between DragStarted and
        /// DragCompleted.
        /// </summary>
        private Canvas tentativeCanvas;
        private VisualCollection visualCollection;
        /// <summary>
        /// Cached copy of the arrow's growth direction; ArrangeOverride compares it with the
        /// arrow's current value to know when handle cursors need refreshing.
        /// </summary>
        private Direction elementGrowthDirection;
        private Panel parentPanel;
        private IDesignerSurface designerSurface;
        private ISnappingService snappingService;
        /// <summary>
        /// Root-canvas position of the dragged end when the drag began; every DragDelta offset is
        /// measured from it.
        /// </summary>
        private Point startDragPoint;

        /// <summary>
        /// The element must be a ProcessDataArrow registered with a designer, since its
        /// GrowthDirection and designer services are read right away.
        /// </summary>
        public ProcessArrowResizingAdorner(UIElement element) : base(element)
        {
            this.elementAdorned = element;
            ProcessDataArrow arrow = this.elementAdorned as ProcessDataArrow;
            this.designerSurface = DesignerManager.Instance.GetDesigner(this.elementAdorned);
            this.elementGrowthDirection = arrow.GrowthDirection;
            this.parentPanel = this.designerSurface.RootCanvas;
            this.snappingService = this.designerSurface.ServiceManager.LookUpService<ISnappingService>();
            this.visualCollection = new VisualCollection(this);
            // Runs after elementGrowthDirection is set, because the handle cursors are chosen from
            // it.
            InitializeAdorner();
            tentativeLine = new Line();
            tentativeLine.StrokeThickness = tentativeLineStrokeThickness;
            Canvas.SetLeft(tentativeLine, 0);
            Canvas.SetTop(tentativeLine, 0);

            Canvas parentCanvas = DesignerManager.Instance.GetDesigner(element).RootCanvas;
            this.tentativeCanvas = new Canvas();
            this.tentativeCanvas.Tag = ComponentConstants.TentativeCanvasTagValue;
            // The preview canvas matches the root canvas size and sits at its origin, so the
            // preview line can use the arrow's X1/Y1 as root-canvas coordinates.
            this.tentativeCanvas.Width = parentCanvas.Width;
            this.tentativeCanvas.Height = parentCanvas.Height;
            this.tentativeCanvas.Children.Add(tentativeLine);
            // Keeps the preview line above every other component while it is shown.
            Panel.SetZIndex(tentativeCanvas, ZIndexDefinitions.MaxZIndex);
        }

        /// <summary>
        /// Creates the two handles, wires all three drag events to the shared handlers, and picks a
        /// horizontal or vertical resize cursor from the growth direction.
        /// </summary>
        private void InitializeAdorner()
        {
            for (int i = thumbStartingIndex; i < numOfThumb; ++i)
            {
                Thumb thumb = CreateThumbs();
                thumb.DragStarted += ThumbDragStarted;
                thumb.DragDelta += ThumbDragDelta;
                thumb.DragCompleted += ThumbDragCompleted;

                if (elementGrowthDirection == Direction.Right || elementGrowthDirection == Direction.Left)
                {
                    thumb.Cursor = adornerCursorHorizontal;
                }
                else
                {
                    thumb.Cursor = adornerCursorVertical;
                }

                this.visualCollection.Add(thumb);
            }
        }

        private Thumb CreateThumbs()
        {
            Thumb thumb = new ResizingThumb(System.Windows.Input.Cursors.Arrow);
            thumb.Opacity = 1;
            return thumb;
        }

        /// <summary>
        /// Sets the property through its TypeDescriptor descriptor, found by exact, case-sensitive
        /// name, instead of assigning it directly.
        /// </summary>
        private void UpdateElementAdornedProperty(string propertyName, object value)
        {
            TypeDescriptor.GetProperties(this.elementAdorned).Find(propertyName, false).SetValue(elementAdorned, value);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            // Handle and preview colours are recomputed on each arrange from the panel background,
            // so they follow background changes.
            Brush backgroundBrush = ColorHelper.GetAdornerThumbColor(parentPanel.Background);
            tentativeLine.Stroke = ColorHelper.GetComponentEditingColor(parentPanel.Background);
            (visualCollection[thumbStartingIndex] as Thumb).Background = backgroundBrush;
            (visualCollection[thumbStartingIndex + 1] as Thumb).Background = backgroundBrush;

            Point location = new Point();
            double halfOfAdornerSize = adornerSize / 2;

            ProcessDataArrow arrow = this.elementAdorned as ProcessDataArrow;

            // Handles are arranged in the adorned element's own coordinates, so the arrow's start
            // is shifted by its canvas position; X1 = 150 with Left = 100 gives x = 50.
            double xCoordinate = arrow.X1 - Canvas.GetLeft(this.elementAdorned);
            double yCoordinate = arrow.Y1 - Canvas.GetTop(this.elementAdorned);

            // The arrow's direction may have changed since the last layout; only then are the
            // cursors reassigned.
            if (elementGrowthDirection != arrow.GrowthDirection)
            {
                elementGrowthDirection = arrow.GrowthDirection;

                for (int i = thumbStartingIndex; i < numOfThumb; ++i)
                {
                    Thumb thumb = visualCollection[i] as Thumb;
                    if (elementGrowthDirection == Direction.Right || elementGrowthDirection == Direction.Left)
                    {
                        thumb.Cursor = ThumbCursorTransformHelper.ReassignHorizontalThumbCursor(this.elementAdorned);
                    }
                    else
                    {
                        thumb.Cursor = ThumbCursorTransformHelper.ReassignVerticalThumbCursor(this.elementAdorned);
                    }
                }
            }

            // Moves the anchor by half the border thickness across the arrow's axis so handles sit
            // on the centre of the stroke; a border of 4 adds 2.
            if (elementGrowthDirection == Direction.Left || elementGrowthDirection == Direction.Right)
            {
                yCoordinate += arrow.BorderThickness.Top / 2;
            }
            else
            {
                xCoordinate += arrow.BorderThickness.Top / 2;
            }

            // Subtracting half the handle size centres the square on the anchor point.
            location.X = xCoordinate - halfOfAdornerSize;
            location.Y = yCoordinate - halfOfAdornerSize;

            (visualCollection[thumbStartingIndex] as Thumb).Height =
                (visualCollection[thumbStartingIndex] as Thumb).Width = adornerSize;

            (visualCollection[thumbStartingIndex] as Thumb).Arrange(
                new Rect(location.X, location.Y, adornerSize, adornerSize));

            // The second handle is the first one moved along the growth axis by Length.
            if (elementGrowthDirection == Direction.Left || elementGrowthDirection == Direction.Right)
            {
                location.X = xCoordinate + arrow.Length - halfOfAdornerSize;
            }
            else
            {
                location.Y = yCoordinate + arrow.Length - halfOfAdornerSize;
            }

            (visualCollection[thumbStartingIndex + 1] as Thumb).Height =
                (visualCollection[thumbStartingIndex + 1] as Thumb).Width = adornerSize;

            (visualCollection[thumbStartingIndex + 1] as Thumb).Arrange(
                new Rect(location.X, location.Y, adornerSize, adornerSize));

            // Unlike the handles, the preview line uses root-canvas coordinates, because it lives
            // on the preview canvas rather than in the adorner.
            this.tentativeLine.X1 = arrow.X1;
            this.tentativeLine.Y1 = arrow.Y1;
            if (elementGrowthDirection == Direction.Left || elementGrowthDirection == Direction.Right)
            {
                this.tentativeLine.X2 = this.tentativeLine.X1 + arrow.Length;
                this.tentativeLine.Y1 += arrow.BorderThickness.Top / 2;
                this.tentativeLine.Y2 = this.tentativeLine.Y1;
            }
            else
            {
                this.tentativeLine.X1 += arrow.BorderThickness.Top / 2;
                this.tentativeLine.X2 = this.tentativeLine.X1;
                this.tentativeLine.Y2 = this.tentativeLine.Y1 + arrow.Length;
            }
            this.tentativeLine.StrokeThickness = tentativeLineStrokeThickness;
            // The preview canvas gets a copy of the arrow's matrix. The origin is set as a
            // fraction of the canvas size at the arrow's position so the transform pivots there;
            // Left = 200 on a width of 1000 gives 0.2.
            MatrixTransform matrixTransform = this.elementAdorned.RenderTransform as MatrixTransform;
            if (matrixTransform != null)
            {
                this.tentativeCanvas.RenderTransform = matrixTransform.Clone();
                double left = Canvas.GetLeft(elementAdorned);
                double top = Canvas.GetTop(elementAdorned);
                this.tentativeCanvas.RenderTransformOrigin = new Point(left / tentativeCanvas.Width, top / tentativeCanvas.Height);
            }

            return base.ArrangeOverride(finalSize);
        }

        protected override int VisualChildrenCount
        {
            get { return visualCollection.Count; }
        }

        protected override Visual GetVisualChild(int index)
        {
            return visualCollection[index];
        }

        /// <summary>
        /// Used as a per-render hook: scales handle size and line thickness by 1/zoom and refreshes
        /// cursors, and returns the transform unchanged.
        /// </summary>
        public override GeneralTransform GetDesiredTransform(GeneralTransform transform)
        {
            IZoomCanvasSevice zoomCanvasService = this.designerSurface.ServiceManager.LookUpService<IZoomCanvasSevice>();
            adornerSize = defaultAdornerSize / zoomCanvasService.Current;
            tentativeLineStrokeThickness = defaultTentativeLineStrokeThickness / zoomCanvasService.Current;

            Cursor cursorType = null;
            if (this.elementGrowthDirection == Direction.Right || this.elementGrowthDirection == Direction.Left)
            {
                cursorType = ThumbCursorTransformHelper.ReassignHorizontalThumbCursor(this.elementAdorned);
            }
            else
            {
                cursorType = ThumbCursorTransformHelper.ReassignVerticalThumbCursor(this.elementAdorned);
            }

            (visualCollection[thumbStartingIndex] as Thumb).Cursor = cursorType;
            (visualCollection[thumbStartingIndex + 1] as Thumb).Cursor = cursorType;

            return transform;
        }

        /// <summary>
        /// Records which end is being dragged, taking its position from the preview line that
        /// ArrangeOverride last set, then shows the preview canvas.
        /// </summary>
        private void ThumbDragStarted(object sender, DragStartedEventArgs e)
        {
            Thumb thumb = sender as Thumb;
            if (visualCollection.IndexOf(thumb) == 0)
            {
                this.startDragPoint = new Point(this.tentativeLine.X1, this.tentativeLine.Y1);
            }
            else
            {
                this.startDragPoint = new Point(this.tentativeLine.X2, this.tentativeLine.Y2);
            }
            parentPanel.Children.Add(this.tentativeCanvas);
        }

        /// <summary>
        /// Only one delta is filled: horizontal growth uses deltaFromOriginalPoint and vertical
        /// growth uses deltaFromHigherComponent. Each length formula can therefore add both, since
        /// the other is zero.
        /// </summary>
        private void ThumbDragDelta(object sender, DragDeltaEventArgs e)
        {
            ProcessDataArrow arrow = this.elementAdorned as ProcessDataArrow;
            this.elementGrowthDirection = arrow.GrowthDirection;
            double deltaFromOriginalPoint = 0;
            double deltaFromHigherComponent = 0;
            double result = 0;

            Point currentPoint;
            if (elementGrowthDirection == Direction.Left || elementGrowthDirection == Direction.Right)
            {
                currentPoint = new Point(this.startDragPoint.X + e.HorizontalChange,
                        this.startDragPoint.Y);

                // The moved end is projected onto the arrow's axis and then snapped, so the delta
                // is the snapped distance from the starting end.
                deltaFromOriginalPoint =
                    this.snappingService.GetSnappingPoint(currentPoint).X - this.startDragPoint.X;
            }
            else
            {
                currentPoint = new Point(this.startDragPoint.X,
                    this.startDragPoint.Y + e.VerticalChange);

                deltaFromHigherComponent =
                    this.snappingService.GetSnappingPoint(currentPoint).Y - this.startDragPoint.Y;
            }

            Thumb thumb = sender as Thumb;
            // Moving the start handle forward shortens the arrow; with Length 100, a delta of +20
            // gives 80, while the end handle would give 120. Results outside MinSize..MaxSize
            // leave the preview line where it was.
            if (visualCollection.IndexOf(thumb) == thumbStartingIndex)
            {
                result = arrow.Length - deltaFromOriginalPoint - deltaFromHigherComponent;
                if (result >= Constants.MinSize && result <= Constants.MaxSize)
                {
                    this.tentativeLine.X1 = this.startDragPoint.X + deltaFromOriginalPoint;
                    this.tentativeLine.Y1 = this.startDragPoint.Y + deltaFromHigherComponent;

                }
            }
            else
            {
                result = arrow.Length + deltaFromOriginalPoint + deltaFromHigherComponent;
                if (result >= Constants.MinSize && result <= Constants.MaxSize)
                {
                    this.tentativeLine.X2 = this.startDragPoint.X + deltaFromOriginalPoint;
                    this.tentativeLine.Y2 = this.startDragPoint.Y + deltaFromHigherComponent;
                }
            }
        }

        private void ThumbDragCompleted(object sender, DragCompletedEventArgs e)
        {
            ProcessDataArrow arrow = this.elementAdorned as ProcessDataArrow;
            // Offset of the new start from the arrow's start. The half-border added in
            // ArrangeOverride is removed here; preview X1 130 against arrow X1 100 gives 30.
            Point newAbsoluteCoordinates = new Point(
                        this.tentativeLine.X1 - arrow.X1,
                        this.tentativeLine.Y1 - arrow.Y1);
            if (elementGrowthDirection == Direction.Left || elementGrowthDirection == Direction.Right)
            {
                newAbsoluteCoordinates.Y -= arrow.BorderThickness.Top / 2;
            }
            else
            {
                newAbsoluteCoordinates.X -= arrow.BorderThickness.Top / 2;
            }
            // With a non-identity matrix, the offset is mapped through the arrow's matrix before
            // it is added to X1 and Y1.
            MatrixTransform matrixTransform = arrow.RenderTransform as MatrixTransform;
            if (matrixTransform != null)
            {
                if (matrixTransform.Matrix != System.Windows.Media.Matrix.Identity)
                {
                    matrixTransform.TryTransform(newAbsoluteCoordinates, out newAbsoluteCoordinates);
                }
            }

            // Groups the three property updates so they commit or cancel together.
            ITransaction arrowResizingTransaction = this.designerSurface.TransactionManager.CreateTransaction("@ProcessArrowResizingAdorner transaction");

            try
            {
                // The preview line is axis-aligned, so one difference is zero; horizontal X1 130
                // and X2 230 give Length 100.
                this.UpdateElementAdornedProperty(ProcessDataArrow.LengthProperty.Name, this.tentativeLine.X2 - this.tentativeLine.X1 + this.tentativeLine.Y2 - this.tentativeLine.Y1);
                this.UpdateElementAdornedProperty(ProcessDataArrow.X1Property.Name, arrow.X1 + newAbsoluteCoordinates.X);
                this.UpdateElementAdornedProperty(ProcessDataArrow.Y1Property.Name, arrow.Y1 + newAbsoluteCoordinates.Y);

                arrowResizingTransaction.Commit();
            }
            catch (ArgumentOutOfRangeException)
            {
                arrowResizingTransaction.Cancel();
            }
            catch
            {
                arrowResizingTransaction.Cancel();
                throw;
            }
            finally
            {
                arrowResizingTransaction = null;
                // Runs on every exit path, so the preview canvas never stays on the root canvas
                // after a drag.
                parentPanel.Children.Remove(this.tentativeCanvas);
            }
            // Re-arranging rebuilds the handles and preview line from the arrow's updated
            // properties.
            this.InvalidateArrange();
        }
    }
}
