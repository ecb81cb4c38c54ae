using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Design.Adorners;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls
{
    /// <summary>
    /// The base adoner that used for editing Graph control.
    /// </summary>
    internal abstract class GraphControlEditAdornerBase : Adorner
    {
        #region Constants, fields and enumerations

        /// <summary>
        /// Declare cursor to be shown when mouse is over control.
        /// </summary>
        protected static readonly Cursor DefaultCursor = Cursors.Arrow;

        /// <summary>
        /// Declare cursor to be shown when mouse is over adorner.
        /// </summary>
        protected static readonly Cursor AdornerCursor = DefaultCursor;

        /// <summary>
        /// Declares default move cursor for control areas.
        /// </summary>
        protected static readonly Cursor DefaultMovingCursor = Cursors.SizeAll;

        /// <summary>
        /// Declares default move cursor for thumbs.
        /// </summary>
        protected static readonly Cursor ThumbMovingCursor = Cursors.Hand;

        /// <summary>
        /// The drawing area moving cursor.
        /// </summary>
        protected static readonly Cursor DrawingAreaMovingCursor = DefaultMovingCursor;

        /// <summary>
        /// The title moving cursor.
        /// </summary>
        protected static readonly Cursor TitleAreaMovingCursor = DefaultMovingCursor;

        /// <summary>
        /// The legend moving cursor.
        /// </summary>
        protected static readonly Cursor LegendAreaMovingCursor = DefaultMovingCursor;

        /// <summary>
        /// Declare brush of Adorner background.
        /// </summary>
        protected static readonly Brush AdornerBackground = Brushes.WhiteSmoke;

        /// <summary>
        /// Declare fixed brush of Adorner background.
        /// </summary>
        protected static readonly Brush FixedAdornerBackground = Brushes.Black;

        /// <summary>
        /// Declares the stroke of drawing area's rectangle.
        /// </summary>
        protected static readonly Brush DrawingAreaStroke = Brushes.Transparent;

        /// <summary>
        /// Declares the background of drawing area's rectangle.
        /// </summary>
        protected static readonly Brush DrawingAreaBackground = AdornerBackground;

        /// <summary>
        /// Declares the stroke of the tentative area's rectangle.
        /// </summary>
        protected static readonly Brush TentativeAreaStroke = Brushes.LightBlue;

        /// <summary>
        /// Declares the stroke dash array of the tentative segment.
        /// </summary>
        protected static readonly DoubleCollection TentativeSegmentStrokeDashArray = new DoubleCollection { 5, 5 };

        /// <summary>
        /// Tentative element thickness in pixel.
        /// </summary>
        private const double TentativeAreaStrokeThickness = 1;

        /// <summary>
        /// Declares the thumb default opacity.
        /// </summary>
        protected const double ThumbDefaultOpacity = 1.0;

        /// <summary>
        /// Declares the thumb dragged opacity.
        /// </summary>
        protected const double ThumbDraggedOpacity = 0;

        /// <summary>
        /// Declares the default adorner size in pixel at normal zoom.
        /// </summary>
        protected const double DefaultAdornerSize = 8.0;

        /// <summary>
        /// Declares the adorner size in pixel.
        /// </summary>
        protected double AdornerSize = 8.0;

        /// <summary>
        /// The half adorner size.
        /// </summary>
        protected double HalfAdornerSize = 4.0;

        /// <summary>
        /// Declares the opacity of the drawing area.
        /// </summary>
        protected const double DrawingAreaOpacity = 0.5;

        /// <summary>
        /// Declares the opacity of the control area.
        /// </summary>
        protected const double ControlAreaOpacity = 0.1;

        /// <summary>
        /// Declares the tentative element index of visual collection.
        /// </summary>
        protected const int TentativeElementIndex = 0;

        /// <summary>
        /// Declares element's default start index of visual collection.
        /// </summary>
        protected const int DefaultStartIndex = 0;

        /// <summary>
        /// Declares element's editable start index of visual collection.
        /// </summary>
        protected const int EditableElementStartIndex = 1;

        /// <summary>
        /// The area step length.
        /// </summary>
        protected const int AreaStepLength = 9;

        /// <summary>
        /// Declares the default zero value.
        /// </summary>
        protected const double DefaultZeroValue = 0;

        /// <summary>
        /// Declares the same point tolerance.
        /// </summary>
        protected const double SamePointTolerance = 2.0;

        /// <summary>
        /// The border thickness.
        /// </summary>
        protected double borderThickness;

        /// <summary>
        /// The title area.
        /// </summary>
        protected Rectangle titleArea;

        /// <summary>
        /// The legend area.
        /// </summary>
        protected Rectangle legendArea;

        /// <summary>
        /// The drawing area.
        /// </summary>
        protected Rectangle drawingArea;

        /// <summary>
        /// Declares the control background area
        /// </summary>
        protected Rectangle controlArea;

        /// <summary>
        /// Declare collection of point of adorner.
        /// </summary>
        protected PointCollection thumbPointCollection;

        /// <summary>
        /// Declare collection of visual elements.
        /// </summary>
        protected VisualCollection visualCollection;

        /// <summary>
        /// Declares the designer surface.
        /// </summary>
        protected IDesignerSurface designerSurface;

        /// <summary>
        /// Declare graph control that being edit.
        /// </summary>
        protected GraphControlBase elementAdorned;

        /// <summary>
        /// Declares the parent panel.
        /// </summary>
        protected Panel parentPanel;

        /// <summary>
        /// Declares the operation status
        /// </summary>
        protected OperationType operationStatus;

        /// <summary>
        /// The current drag area.
        /// </summary>
        protected Rectangle currentDragArea;

        /// <summary>
        /// Declares the tentative resizing rectangle.
        /// </summary>
        protected Rectangle tentativeResizingArea;

        /// <summary>
        /// The tentative canvas.
        /// </summary>
        protected Canvas tentativeCanvas;

        /// <summary>
        /// Declare drag started event handler.
        /// </summary>
        private DragStartedEventHandler thumbDragStartedEventHandler;

        /// <summary>
        /// Declare drag completed event handler.
        /// </summary>
        private DragCompletedEventHandler thumbDragCompletedEventHandler;

        /// <summary>
        /// The thumb left top drag delta event handler.
        /// </summary>
        private DragDeltaEventHandler thumbLeftTopDragDeltaEventHandler;

        /// <summary>
        /// The thumb middle top drag delta event handler.
        /// </summary>
        private DragDeltaEventHandler thumbMiddleTopDragDeltaEventHandler;

        /// <summary>
        /// The thumb right top drag delta event handler.
        /// </summary>
        private DragDeltaEventHandler thumbRightTopDragDeltaEventHandler;

        /// <summary>
        /// The thumb right middle drag delta event handler.
        /// </summary>
        private DragDeltaEventHandler thumbRightMiddleDragDeltaEventHandler;

        /// <summary>
        /// The thumb right bottom drag delta event handler.
        /// </summary>
        private DragDeltaEventHandler thumbRightBottomDragDeltaEventHandler;

        /// <summary>
        /// The thumb middle bottom drag delta event handler.
        /// </summary>
        private DragDeltaEventHandler thumbMiddleBottomDragDeltaEventHandler;

        /// <summary>
        /// The thumb left bottom drag delta event handler.
        /// </summary>
        private DragDeltaEventHandler thumbLeftBottomDragDeltaEventHandler;

        /// <summary>
        /// The thumb left middle drag delta event handler.
        /// </summary>
        private DragDeltaEventHandler thumbLeftMiddleDragDeltaEventHandler;

        /// <summary>
        /// The thumb on editing start position
        /// </summary>
        private Point thumbStartDragPoint = new Point(Double.NaN, Double.NaN);

        /// <summary>
        /// Declare beginning position of areas,
        /// Including title, legend, drawing and control areas, 
        /// while mouse dragging in coordinate of Canvas().
        /// </summary>
        protected Point areaStartDragPoint = new Point(double.NaN, double.NaN);

        /// <summary>
        /// The current control left position.
        /// </summary>
        protected double controlLeft = Double.PositiveInfinity;

        /// <summary>
        /// The current control top position.
        /// </summary>
        protected double controlTop = Double.PositiveInfinity;

        /// <summary>
        /// The current control width.
        /// </summary>
        protected double controlWidth = Double.PositiveInfinity;

        /// <summary>
        /// The current control height.
        /// </summary>
        protected double controlHeight = Double.PositiveInfinity;

        /// <summary>
        /// The current left most position.
        /// </summary>
        protected double leftMostPosition = Double.PositiveInfinity;

        /// <summary>
        /// The current top most position.
        /// </summary>
        protected double topMostPosition = Double.PositiveInfinity;

        /// <summary>
        /// The current drawing area height.
        /// </summary>
        protected double drawingAreaHeight = Double.PositiveInfinity;

        /// <summary>
        /// The current drawing area width.
        /// </summary>
        protected double drawingAreaWidth = Double.PositiveInfinity;

        /// <summary>
        /// The current title left position.
        /// </summary>
        protected double titleLeft = Double.PositiveInfinity;

        /// <summary>
        /// The current title top position.
        /// </summary>
        protected double titleTop = Double.PositiveInfinity;

        /// <summary>
        /// The current title width.
        /// </summary>
        protected double titleWidth = Double.PositiveInfinity;

        /// <summary>
        /// The current title height.
        /// </summary>
        protected double titleHeight = Double.PositiveInfinity;

        /// <summary>
        /// The current legend left position.
        /// </summary>
        protected double legendLeft = Double.PositiveInfinity;

        /// <summary>
        /// The current legend top position.
        /// </summary>
        protected double legendTop = Double.PositiveInfinity;

        /// <summary>
        /// The current legend height.
        /// </summary>
        protected double legendHeight = Double.PositiveInfinity;

        /// <summary>
        /// The current legend width.
        /// </summary>
        protected double legendWidth = Double.PositiveInfinity;

        /// <summary>
        /// Declares available operation types in this adorner.
        /// </summary>
        protected enum OperationType
        {
            /// <summary>
            /// None of the available operations is in progress.
            /// </summary>
            None,

            /// <summary>
            /// Add axis in progress.
            /// </summary>
            AddAxis,

            /// <summary>
            /// Move axis in progress.
            /// </summary>
            MoveAxis,

            /// <summary>
            /// Move axis thumb in progress.
            /// </summary>
            MoveAxisThumb,

            /// <summary>
            /// Move title in progress.
            /// </summary>
            MoveTitle,

            /// <summary>
            /// Move legend in progress.
            /// </summary>
            MoveLegend,

            /// <summary>
            /// Move drawing in progress.
            /// </summary>
            MoveDrawing,
        }

        #endregion Constants, fields and enumerations

        #region Properties
        /// <summary>
        /// Gets the number of children that this adorner being added on.
        /// </summary>
        protected override int VisualChildrenCount
        {
            get
            {
                return this.visualCollection.Count;
            }
        }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Constructor of editable area adorner.
        /// </summary>
        /// <param name="element">The element that wanted editing of area.</param>
        public GraphControlEditAdornerBase(UIElement element)
            : base(element)
        {
            // thumbPointCollection runs parallel to visualCollection: entry i is the top-left
            // arrange position of visual i. Every Add or Insert on one collection must be matched
            // on the other, or ArrangeOverride places thumbs at the wrong points.
            this.thumbPointCollection = new PointCollection();
            this.visualCollection = new VisualCollection(this);

            // The adorned element is expected to be a GraphControlBase; the next line dereferences
            // it without a check.
            this.elementAdorned = (element as GraphControlBase);

            // When only the graph area is shown there is no border, so all area offsets below are
            // taken from the control's outer edge.
            this.borderThickness = this.elementAdorned.ShowGraphAreaOnly ? 0.0 : this.elementAdorned.BorderThickness.Left;

            // With no usable inner size the adorner stays empty: no designer surface, parent
            // panel, areas or tentative canvas are set up. Later handlers assume these exist.
            if (this.elementAdorned.Width - (2 * this.borderThickness) <= 0 ||
                this.elementAdorned.Height - (2 * this.borderThickness) <= 0)
            {
                return;
            }

            // The designer surface supplies the transaction manager and the zoom service used by
            // GetDesiredTransform.
            this.designerSurface = DesignerManager.Instance.GetDesigner(this.elementAdorned);
            this.parentPanel = this.elementAdorned.Parent as Panel;

            // Unloading removes the tentative canvas and any drag preview from the parent panel,
            // so the preview never outlives the adorner.
            this.Unloaded += this.GraphControlEditAdornerUnloaded;

            // Extract the data from element adorned
            this.ExtractElementPositionSizeInfo();

            // Initialize area edit
            this.InitializeResizingThumbsEventHandler();

            // Control area
            this.GenerateControlArea();

            // Background area
            this.GenerateDrawingArea();

            // Graph component specific concat point collection.
            this.ExtractPointCollection();

            // Legend and title rectangle areas
            this.GenerateLegendArea();
            // The order fixes the visual indices: control area at 0, drawing area at 1 with its
            // eight thumbs at 2 to 9, then whatever ExtractPointCollection adds, then the legend
            // and title, each followed by eight thumbs. GetCurrentDrawingIndex, the abstract index
            // getters and the range checks in the drag handlers all depend on this order.
            this.GenerateTitleArea();

            // Drag previews are drawn on a separate canvas inside the parent panel, not inside the
            // adorner, so they use the parent panel's coordinates (control left and top added in).
            this.tentativeCanvas = new Canvas();
            // The tag marks this canvas as a tentative one for other code that scans the parent's
            // children.
            this.tentativeCanvas.Tag = ComponentConstants.TentativeCanvasTagValue;
            this.tentativeCanvas.Width = elementAdorned.ActualWidth;
            this.tentativeCanvas.Height = elementAdorned.ActualHeight;
            // Requires the adorned element's parent to be a Panel; a null parentPanel fails here.
            this.parentPanel.Children.Add(this.tentativeCanvas);
        }
        #endregion Constructor

        #region Function
        /// <summary>
        /// Extract current element position, size and line's information.
        /// </summary>
        protected void ExtractElementPositionSizeInfo()
        {
            // Element position and size info
            this.controlLeft = Canvas.GetLeft(this.elementAdorned);
            this.controlTop = Canvas.GetTop(this.elementAdorned);
            this.controlWidth = this.elementAdorned.Width;
            this.controlHeight = this.elementAdorned.Height;

            // Area parts
            if (this.elementAdorned.ShowGraphAreaOnly)
            {
                // In graph-only mode the drawing area fills the whole control, and title and
                // legend are marked absent with PositiveInfinity, which makes their Generate
                // methods create nothing.
                this.leftMostPosition = 0.0;
                this.topMostPosition = 0.0;
                this.drawingAreaHeight = this.controlHeight;
                this.drawingAreaWidth = this.controlWidth;
                this.titleLeft = Double.PositiveInfinity;
                this.titleTop = Double.PositiveInfinity;
                this.titleWidth = Double.PositiveInfinity;
                this.titleHeight = Double.PositiveInfinity;
                this.legendLeft = Double.PositiveInfinity;
                this.legendTop = Double.PositiveInfinity;
                this.legendHeight = Double.PositiveInfinity;
                this.legendWidth = Double.PositiveInfinity;
            }
            else
            {
                this.leftMostPosition = this.elementAdorned.GraphAreaLocationX;
                this.topMostPosition = this.elementAdorned.GraphAreaLocationY;
                this.drawingAreaHeight = this.elementAdorned.GraphAreaHeight;
                this.drawingAreaWidth = this.elementAdorned.GraphAreaWidth;
                this.titleLeft = this.elementAdorned.TextLocationX;
                this.titleTop = this.elementAdorned.TextLocationY;
                this.titleWidth = this.elementAdorned.TextActualWidth;
                this.titleHeight = this.elementAdorned.TextActualHeight;
                this.legendLeft = this.elementAdorned.LegendLocationX;
                this.legendTop = this.elementAdorned.LegendLocationY;
                this.legendHeight = this.elementAdorned.LegendHeight;
                this.legendWidth = this.elementAdorned.LegendWidth;
            }
        }

        /// <summary>
        /// Initialize event handler of Area Edit.
        /// </summary>
        private void InitializeResizingThumbsEventHandler()
        {
            // Thumbs (Adorners for rectangular graphic area element)
            this.thumbDragStartedEventHandler = new DragStartedEventHandler(this.AreaEditPointDragStarted);
            this.thumbDragCompletedEventHandler = new DragCompletedEventHandler(this.AreaEditPointDragCompleted);
            this.thumbLeftTopDragDeltaEventHandler = new DragDeltaEventHandler(this.AreaLeftTopEditPointDragDelta);
            this.thumbMiddleTopDragDeltaEventHandler = new DragDeltaEventHandler(this.AreaMiddleTopEditPointDragDelta);
            this.thumbRightTopDragDeltaEventHandler = new DragDeltaEventHandler(this.AreaRightTopEditPointDragDelta);
            this.thumbRightMiddleDragDeltaEventHandler = new DragDeltaEventHandler(this.AreaRightMiddleEditPointDragDelta);
            this.thumbRightBottomDragDeltaEventHandler = new DragDeltaEventHandler(this.AreaRightBottomEditPointDragDelta);
            this.thumbMiddleBottomDragDeltaEventHandler = new DragDeltaEventHandler(this.AreaMiddleBottomEditPointDragDelta);
            this.thumbLeftBottomDragDeltaEventHandler = new DragDeltaEventHandler(this.AreaLeftBottomEditPointDragDelta);
            this.thumbLeftMiddleDragDeltaEventHandler = new DragDeltaEventHandler(this.AreaLeftMiddleEditPointDragDelta);
        }

        /// <summary>
        /// Generates control area.
        /// </summary>
        private void GenerateControlArea()
        {
            // PositiveInfinity is the "not extracted" marker set by the field initializers; an
            // area is only created once real coordinates exist.
            if (Double.IsPositiveInfinity(this.controlLeft) || Double.IsPositiveInfinity(this.controlTop))
            {
                this.controlArea = null;
                return;
            }

            // The control area is inset by the border on every side. Example: a 200 x 100 control
            // with border 2 gives a 196 x 96 rectangle at (2, 2).
            this.controlArea = this.CreateAreaElement(DefaultZeroValue + this.borderThickness, DefaultZeroValue + this.borderThickness, this.controlWidth - (2 * this.borderThickness), this.controlHeight - (2 * this.borderThickness), DefaultZeroValue, DefaultZeroValue, DefaultCursor, DrawingAreaStroke, ControlAreaOpacity, AdornerBackground);
            this.controlArea.MouseLeftButtonDown += this.ControlArea_MouseLeftButtonDown;
            this.controlArea.MouseMove += this.ControlArea_MouseMove;
            this.controlArea.MouseLeave += this.ControlArea_MouseLeave;

            // Add the first element for control border area.
            this.thumbPointCollection.Add(new Point(this.controlArea.Margin.Left, this.controlArea.Margin.Top));
            this.visualCollection.Add(this.controlArea);
        }

        /// <summary>
        /// Generates drawing area.
        /// </summary>
        private void GenerateDrawingArea()
        {
            if (Double.IsPositiveInfinity(this.leftMostPosition) || Double.IsPositiveInfinity(this.topMostPosition))
            {
                this.drawingArea = null;
                return;
            }

            // Area margins are relative to the control, so the border is added to the graph-area
            // location, which is measured inside the border.
            this.drawingArea = this.CreateAreaElement(this.elementAdorned.GraphAreaLocationX + this.borderThickness, this.elementAdorned.GraphAreaLocationY + this.borderThickness, this.drawingAreaWidth, this.drawingAreaHeight, DefaultZeroValue, DefaultZeroValue, DrawingAreaMovingCursor, DrawingAreaStroke, DrawingAreaOpacity, AdornerBackground);
            this.drawingArea.MouseLeave += this.DrawingArea_MouseLeave;

            // Drawing and legend thumbs are live only when the full chart is shown; in graph-only
            // mode they are created collapsed and have no drag handlers.
            this.AddAreaElementToVisualCollection(this.drawingArea, !this.elementAdorned.ShowGraphAreaOnly);
        }

        /// <summary>
        /// Generates legend area.
        /// </summary>
        private void GenerateLegendArea()
        {
            if (Double.IsPositiveInfinity(this.legendLeft) || Double.IsPositiveInfinity(this.legendTop))
            {
                this.legendArea = null;
                return;
            }

            // In graph-only mode CreateAreaElement places the legend using its width and height as
            // the margin, so the two size arguments are passed again for that case.
            this.legendArea = this.CreateAreaElement(this.legendLeft + this.borderThickness, this.legendTop + this.borderThickness, this.legendWidth, this.legendHeight, this.legendWidth, this.legendHeight, LegendAreaMovingCursor, DrawingAreaStroke, DrawingAreaOpacity, AdornerBackground);
            this.legendArea.MouseLeftButtonDown += this.LegendArea_MouseLeftButtonDown;
            this.legendArea.MouseMove += this.LegendArea_MouseMove;
            this.legendArea.MouseLeave += this.LegendArea_MouseLeave;
            this.AddAreaElementToVisualCollection(this.legendArea, !this.elementAdorned.ShowGraphAreaOnly);
        }

        /// <summary>
        /// Generates title area.
        /// </summary>
        private void GenerateTitleArea()
        {
            if (Double.IsPositiveInfinity(this.titleLeft) || Double.IsPositiveInfinity(this.titleTop))
            {
                this.titleArea = null;
                return;
            }

            this.titleArea = this.CreateAreaElement(this.titleLeft + this.borderThickness, this.titleTop + this.borderThickness, this.titleWidth, this.titleHeight, this.titleWidth, this.titleHeight, TitleAreaMovingCursor, DrawingAreaStroke, DrawingAreaOpacity, AdornerBackground);
            this.titleArea.MouseLeftButtonDown += this.TitleArea_MouseLeftButtonDown;
            this.titleArea.MouseMove += this.TitleArea_MouseMove;
            this.titleArea.MouseLeave += this.TitleArea_MouseLeave;

            // Title thumbs are never resizable: they are created collapsed and without drag
            // handlers, but still take eight slots so the index layout stays the same.
            this.AddAreaElementToVisualCollection(this.titleArea, false);
        }

        /// <summary>
        /// Create area element.
        /// </summary>
        /// <param name="left">The left position.</param>
        /// <param name="top">The top position.</param>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        /// <param name="showGraphOnlyWidth">The show graph only width.</param>
        /// <param name="showGraphOnlyHeight">The show graph only height.</param>
        /// <param name="cursor">The cursor.</param>
        /// <param name="stroke">The stroke.</param>
        /// <param name="opacity">The opacity.</param>
        /// <param name="fill">The fill color.</param>
        /// <returns>
        /// new rectangle area element
        /// </returns>
        private Rectangle CreateAreaElement(double left, double top, double width, double height, double showGraphOnlyWidth, double showGraphOnlyHeight, Cursor cursor, Brush stroke, double opacity, Brush fill)
        {
            // Margin, not Canvas.Left and Canvas.Top, carries the position, since the adorner
            // arranges each area over its full size and the margin sets the offset. Left and top
            // alignment keep the margin from being centred.
            return new Rectangle()
            {
                Cursor = cursor,
                Stroke = stroke,
                Opacity = opacity,
                Fill = fill,
                Height = height,
                Width = width,
                HorizontalAlignment = HorizontalAlignment.Left,
                VerticalAlignment = VerticalAlignment.Top,
                Margin = this.elementAdorned.ShowGraphAreaOnly ? new Thickness(showGraphOnlyWidth, showGraphOnlyHeight, 0, 0) : new Thickness(left, top, 0, 0)
            };
        }

        /// <summary>
        /// Add area element to visual collection.
        /// </summary>
        /// <param name="rectangle">The rectangle.</param>
        /// <param name="isResizable">if set to <c>true</c> [is resizable].</param>
        private void AddAreaElementToVisualCollection(Rectangle rectangle, bool isResizable)
        {
            // Each area is followed by exactly eight thumbs in this order: left-top, middle-top,
            // right-top, right-middle, right-bottom, middle-bottom, left-bottom, left-middle. That
            // is nine slots per area, matching AreaStepLength, and the fixed offsets +1 to +8 used
            // when points are rewritten.
            this.thumbPointCollection.Add(new Point(rectangle.Margin.Left, rectangle.Margin.Top));
            this.visualCollection.Add(rectangle);

            // Corner thumbs sit fully outside the rectangle, hence the offset of a whole
            // AdornerSize; middle thumbs are centred on the edge, hence HalfAdornerSize.
            // CursorSequence index k goes with thumb position k.
            Thumb leftTopThumb = this.CreateEditPointThumbWithEventHandler(this.AdornerSize, ThumbCursorTransformHelper.CursorSequence[0], isResizable, this.thumbDragStartedEventHandler, this.thumbLeftTopDragDeltaEventHandler, this.thumbDragCompletedEventHandler);
            this.thumbPointCollection.Add(new Point(rectangle.Margin.Left - this.AdornerSize, rectangle.Margin.Top - this.AdornerSize));
            this.visualCollection.Add(leftTopThumb);

            Thumb middleTopThumb = this.CreateEditPointThumbWithEventHandler(this.AdornerSize, ThumbCursorTransformHelper.CursorSequence[1], isResizable, this.thumbDragStartedEventHandler, this.thumbMiddleTopDragDeltaEventHandler, this.thumbDragCompletedEventHandler);
            this.thumbPointCollection.Add(new Point(rectangle.Margin.Left + (rectangle.Width / 2) - this.HalfAdornerSize, rectangle.Margin.Top - this.AdornerSize));
            this.visualCollection.Add(middleTopThumb);

            Thumb rightTopThumb = this.CreateEditPointThumbWithEventHandler(this.AdornerSize, ThumbCursorTransformHelper.CursorSequence[2], isResizable, this.thumbDragStartedEventHandler, this.thumbRightTopDragDeltaEventHandler, this.thumbDragCompletedEventHandler);
            this.thumbPointCollection.Add(new Point(rectangle.Margin.Left + rectangle.Width, rectangle.Margin.Top - this.AdornerSize));
            this.visualCollection.Add(rightTopThumb);

            Thumb rightMiddleThumb = this.CreateEditPointThumbWithEventHandler(this.AdornerSize, ThumbCursorTransformHelper.CursorSequence[3], isResizable, this.thumbDragStartedEventHandler, this.thumbRightMiddleDragDeltaEventHandler, this.thumbDragCompletedEventHandler);
            this.thumbPointCollection.Add(new Point(rectangle.Margin.Left + rectangle.Width, rectangle.Margin.Top + (rectangle.Height / 2) - this.HalfAdornerSize));
            this.visualCollection.Add(rightMiddleThumb);

            Thumb rightBottomThumb = this.CreateEditPointThumbWithEventHandler(this.AdornerSize, ThumbCursorTransformHelper.CursorSequence[4], isResizable, this.thumbDragStartedEventHandler, this.thumbRightBottomDragDeltaEventHandler, this.thumbDragCompletedEventHandler);
            this.thumbPointCollection.Add(new Point(rectangle.Margin.Left + rectangle.Width, rectangle.Margin.Top + rectangle.Height));
            this.visualCollection.Add(rightBottomThumb);

            Thumb middleBottomThumb = this.CreateEditPointThumbWithEventHandler(this.AdornerSize, ThumbCursorTransformHelper.CursorSequence[5], isResizable, this.thumbDragStartedEventHandler, this.thumbMiddleBottomDragDeltaEventHandler, this.thumbDragCompletedEventHandler);
            this.thumbPointCollection.Add(new Point(rectangle.Margin.Left + (rectangle.Width / 2) - this.HalfAdornerSize, rectangle.Margin.Top + rectangle.Height));
            this.visualCollection.Add(middleBottomThumb);

            Thumb leftBottomThumb = this.CreateEditPointThumbWithEventHandler(this.AdornerSize, ThumbCursorTransformHelper.CursorSequence[6], isResizable, this.thumbDragStartedEventHandler, this.thumbLeftBottomDragDeltaEventHandler, this.thumbDragCompletedEventHandler);
            this.thumbPointCollection.Add(new Point(rectangle.Margin.Left - this.AdornerSize, rectangle.Margin.Top + rectangle.Height));
            this.visualCollection.Add(leftBottomThumb);

            Thumb leftMiddleThumb = this.CreateEditPointThumbWithEventHandler(this.AdornerSize, ThumbCursorTransformHelper.CursorSequence[7], isResizable, this.thumbDragStartedEventHandler, this.thumbLeftMiddleDragDeltaEventHandler, this.thumbDragCompletedEventHandler);
            this.thumbPointCollection.Add(new Point(rectangle.Margin.Left - this.AdornerSize, rectangle.Margin.Top + (rectangle.Height / 2) - this.HalfAdornerSize));
            this.visualCollection.Add(leftMiddleThumb);
        }

        /// <summary>
        /// Actions when the drag capability is disables.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The routed event args.</param>
        protected void GraphControlEditAdornerUnloaded(object sender, RoutedEventArgs e)
        {
            // The drag preview is removed before the canvas itself, so no orphaned rectangle
            // remains if the adorner unloads during an area move.
            if (this.tentativeCanvas != null && this.tentativeCanvas.Children.Contains(this.currentDragArea))
            {
                this.tentativeCanvas.Children.Remove(this.currentDragArea);
            }

            this.currentDragArea = null;

            // parentPanel is null when the constructor returned early, and this line then throws.
            if (this.parentPanel.Children.Contains(this.tentativeCanvas))
            {
                this.parentPanel.Children.Remove(this.tentativeCanvas);
            }
        }

        /// <summary>
        /// Controls the area_ mouse left button down.
        /// </summary>
        /// <param name="sender">Current sender of event.</param>
        /// <param name="e">Mouse event args.</param>
        private void ControlArea_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A double click clears the surface's event handler; the event is always marked
            // handled, whatever the click count.
            if (e.ClickCount >= 2)
            {
                this.designerSurface.EventHandler = null;
                e.Handled = true;
            }

            // Mark event as handled so it won't bubble up to the visual elements.
            // This action is to avoid the case where you drag control that's inside another control.
            e.Handled = true;
        }

        /// <summary>
        /// Controls the area_ mouse move.
        /// </summary>
        /// <param name="sender">Current sender of event.</param>
        /// <param name="e">Mouse event args.</param>
        private void ControlArea_MouseMove(object sender, MouseEventArgs e)
        {
            // Line editing is in progress
            if (this.elementAdorned.EditMode == BasicShapeEditMode.MoveControl)
            {
                // The pointer can leave a small area's rectangle while it is dragged; moves over
                // the control area keep the preview following it.
                switch (this.operationStatus)
                {
                    case OperationType.MoveTitle:
                    case OperationType.MoveLegend:
                    case OperationType.MoveDrawing:
                        if (this.currentDragArea != null)
                        {
                            this.DragAreaMovingUpdate(e.GetPosition(this.tentativeCanvas));
                        }

                        break;
                }
            }

            // Mark event as handled so it won't bubble up to the visual elements.
            // This action is to avoid the case where you drag control that's inside another control.
            e.Handled = true;
        }

        /// <summary>
        /// Actions when the cursor leave the area area.
        /// </summary>
        /// <param name="sender">Current sender of event.</param>
        /// <param name="e">Mouse event args.</param>
        private void ControlArea_MouseLeave(object sender, MouseEventArgs e)
        {
            // There is no common behavior for area move point.
        }

        /// <summary>
        /// Actions when the left mouse button released on control area.
        /// </summary>
        /// <param name="sender">Current sender of event.</param>
        /// <param name="e">Mouse event args.</param>
        protected void ControlArea_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Editing in progress
            this.AreaMouseLeftButtonUp(e);
        }

        /// <summary>
        /// Actions when the left mouse button pressed on one of the control areas.
        /// </summary>
        /// <param name="sender">Current sender of event.</param>
        /// <param name="e">Mouse event args.</param>
        protected void DrawingArea_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A double click on the drawing area clears the surface's event handler and does not
            // start a move.
            if (e.ClickCount >= 2)
            {
                this.designerSurface.EventHandler = null;
                e.Handled = true;
                return;
            }

            this.AreaMouseLeftButtonDown(sender, e, OperationType.MoveDrawing);
        }

        /// <summary>
        /// Actions when the mouse moves on the drawing area.
        /// </summary>
        /// <param name="sender">Current sender of event.</param>
        /// <param name="e">Mouse event args.</param>
        protected void DrawingArea_MouseMove(object sender, MouseEventArgs e)
        {
            this.AreaMouseMove(e);
        }

        /// <summary>
        /// Drawings the area_ mouse leave.
        /// </summary>
        /// <param name="sender">Current sender of event.</param>
        /// <param name="e">Mouse event args.</param>
        private void DrawingArea_MouseLeave(object sender, MouseEventArgs e)
        {
            // There is no common behavior for area move point.
        }

        /// <summary>
        /// Actions when the left mouse button released on drawing area.
        /// </summary>
        /// <param name="sender">Current sender of event.</param>
        /// <param name="e">Mouse event args.</param>
        protected void DrawingArea_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Editing in progress
            this.AreaMouseLeftButtonUp(e);
        }

        /// <summary>
        /// Actions when the left mouse button pressed on one of the title areas.
        /// </summary>
        /// <param name="sender">Current sender of event.</param>
        /// <param name="e">Mouse event args.</param>
        private void TitleArea_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A double click on the title clears the surface's event handler and does not start a
            // move.
            if (e.ClickCount >= 2)
            {
                this.designerSurface.EventHandler = null;
                e.Handled = true;
                return;
            }
            this.AreaMouseLeftButtonDown(sender, e, OperationType.MoveTitle);
        }

        /// <summary>
        /// Actions when the mouse moves on the title area.
        /// </summary>
        /// <param name="sender">Current sender of event.</param>
        /// <param name="e">Mouse event args.</param>
        private void TitleArea_MouseMove(object sender, MouseEventArgs e)
        {
            this.AreaMouseMove(e);
        }

        /// <summary>
        /// Titles the area_ mouse leave.
        /// </summary>
        /// <param name="sender">Current sender of event.</param>
        /// <param name="e">Mouse event args.</param>
        private void TitleArea_MouseLeave(object sender, MouseEventArgs e)
        {
            // There is no common behavior for area move point.
        }

        /// <summary>
        /// Actions when the left mouse button released on title area.
        /// </summary>
        /// <param name="sender">Current sender of event.</param>
        /// <param name="e">Mouse event args.</param>
        protected void TitleArea_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Editing in progress
            if (this.currentDragArea != null)
            {
                // Ending an area move only runs when a preview exists, so a stray button-up does
                // not commit a transaction.
                this.AreaMouseLeftButtonUp(e);
            }
        }

        /// <summary>
        /// Actions when the left mouse button pressed on one of the legend areas.
        /// </summary>
        /// <param name="sender">Current sender of event.</param>
        /// <param name="e">Mouse event args.</param>
        private void LegendArea_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A double click on the legend clears the surface's event handler and does not start a
            // move.
            if (e.ClickCount >= 2)
            {
                this.designerSurface.EventHandler = null;
                e.Handled = true;
                return;
            }
            this.AreaMouseLeftButtonDown(sender, e, OperationType.MoveLegend);
        }

        /// <summary>
        /// Actions when the mouse moves on the legend area.
        /// </summary>
        /// <param name="sender">Current sender of event.</param>
        /// <param name="e">Mouse event args.</param>
        private void LegendArea_MouseMove(object sender, MouseEventArgs e)
        {
            this.AreaMouseMove(e);
        }

        /// <summary>
        /// Legends the area_ mouse leave.
        /// </summary>
        /// <param name="sender">Current sender of event.</param>
        /// <param name="e">Mouse event args.</param>
        private void LegendArea_MouseLeave(object sender, MouseEventArgs e)
        {
            // There is no common behavior for area move point.
        }

        /// <summary>
        /// Actions when the left mouse button released on legend area.
        /// </summary>
        /// <param name="sender">Current sender of event.</param>
        /// <param name="e">Mouse event args.</param>
        protected void LegendArea_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Editing in progress
            if (this.currentDragArea != null)
            {
                // Ending an area move only runs when a preview exists, so a stray button-up does
                // not commit a transaction.
                this.AreaMouseLeftButtonUp(e);
            }
        }

        /// <summary>
        /// Actions when edit point is left clicked to be dragged.
        /// Raised to start dragging and preparing a clone of adorner for editing.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Drag started event arguments.</param>
        private void AreaEditPointDragStarted(object sender, DragStartedEventArgs e)
        {
            // Line editing is in progress
            if (this.elementAdorned.EditMode == BasicShapeEditMode.MoveControl && !this.elementAdorned.ShowGraphAreaOnly)
            {
                // This returns early without setting thumbStartDragPoint when the edit mode is not
                // MoveControl or only the graph area is shown. The NaN point then makes every
                // delta and completion handler ignore the drag.
                Thumb startThumb = sender as Thumb;
                if (startThumb == null)
                {
                    return;
                }

                // The thumb's visual index tells which area it belongs to. Anything below the
                // legend index counts as the drawing area, including visuals added by
                // ExtractPointCollection.
                int visualIndex = this.visualCollection.IndexOf(startThumb);
                Rectangle currentArea = null;

                // Find current area.
                if (visualIndex < this.GetCurrentLegendIndex())
                {
                    currentArea = this.visualCollection[this.GetCurrentDrawingIndex()] as Rectangle;
                }
                else if (visualIndex < this.GetCurrentTitleIndex())
                {
                    currentArea = this.visualCollection[this.GetCurrentLegendIndex()] as Rectangle;
                }
                else
                {
                    currentArea = this.visualCollection[this.GetCurrentTitleIndex()] as Rectangle;
                }

                if (currentArea == null)
                {
                    return;
                }

                // Set position
                this.tentativeResizingArea = new Rectangle();
                this.tentativeResizingArea.Opacity = 1.0;
                // The outline colour is picked against the parent panel's background so the dashed
                // preview stays visible.
                this.tentativeResizingArea.Stroke = ColorHelper.GetComponentEditingColor(this.parentPanel.Background);
                this.tentativeResizingArea.StrokeDashArray = TentativeSegmentStrokeDashArray;
                this.tentativeResizingArea.StrokeThickness = TentativeAreaStrokeThickness;
                // The preview lives on the tentative canvas, so the control's canvas position is
                // added to the area's control-relative margin.
                Canvas.SetLeft(this.tentativeResizingArea, Canvas.GetLeft(this.elementAdorned) + currentArea.Margin.Left);
                Canvas.SetTop(this.tentativeResizingArea, Canvas.GetTop(this.elementAdorned) + currentArea.Margin.Top);
                Panel.SetZIndex(this.tentativeResizingArea, ZIndexDefinitions.MaxZIndex);

                this.tentativeResizingArea.Height = currentArea.Height;
                this.tentativeResizingArea.Width = currentArea.Width;

                this.tentativeCanvas.Children.Add(this.tentativeResizingArea);
                // The start point is the thumb's own arrange position, not the mouse position. The
                // resize math adds DragDelta's cumulative change to it.
                this.thumbStartDragPoint = this.thumbPointCollection[visualIndex];
            }
        }

        /// <summary>
        /// Actions when edit point is being started from left top.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Object specified with mouse change.</param>
        private void AreaLeftTopEditPointDragDelta(object sender, DragDeltaEventArgs e)
        {
            // A NaN start point means DragStarted did not begin a resize; a corner thumb updates
            // both of its edges.
            if (Double.IsNaN(this.thumbStartDragPoint.X) || Double.IsNaN(this.thumbStartDragPoint.Y))
            {
                return;
            }

            this.UpdateTentativeResizingAreaLeftPosition(e);
            this.UpdateTentativeResizingAreaTopPosition(e);
        }

        /// <summary>
        /// Actions when edit point is being started from middle top.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Object specified with mouse change.</param>
        private void AreaMiddleTopEditPointDragDelta(object sender, DragDeltaEventArgs e)
        {
            if (Double.IsNaN(this.thumbStartDragPoint.X) || Double.IsNaN(this.thumbStartDragPoint.Y))
            {
                return;
            }

            this.UpdateTentativeResizingAreaTopPosition(e);
        }

        /// <summary>
        /// Actions when edit point is being started from right top.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Object specified with mouse change.</param>
        private void AreaRightTopEditPointDragDelta(object sender, DragDeltaEventArgs e)
        {
            if (Double.IsNaN(this.thumbStartDragPoint.X) || Double.IsNaN(this.thumbStartDragPoint.Y))
            {
                return;
            }

            this.UpdateTentativeResizingAreaRightPosition(e);
            this.UpdateTentativeResizingAreaTopPosition(e);
        }

        /// <summary>
        /// Actions when edit point is being started from right middle.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Object specified with mouse change.</param>
        private void AreaRightMiddleEditPointDragDelta(object sender, DragDeltaEventArgs e)
        {
            if (Double.IsNaN(this.thumbStartDragPoint.X) || Double.IsNaN(this.thumbStartDragPoint.Y))
            {
                return;
            }

            this.UpdateTentativeResizingAreaRightPosition(e);
        }

        /// <summary>
        /// Actions when edit point is being started from right bottom.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Object specified with mouse change.</param>
        private void AreaRightBottomEditPointDragDelta(object sender, DragDeltaEventArgs e)
        {
            if (Double.IsNaN(this.thumbStartDragPoint.X) || Double.IsNaN(this.thumbStartDragPoint.Y))
            {
                return;
            }

            this.UpdateTentativeResizingAreaRightPosition(e);
            this.UpdateTentativeResizingAreaBottomPosition(e);
        }

        /// <summary>
        /// Actions when edit point is being started from middle bottom.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Object specified with mouse change.</param>
        private void AreaMiddleBottomEditPointDragDelta(object sender, DragDeltaEventArgs e)
        {
            if (Double.IsNaN(this.thumbStartDragPoint.X) || Double.IsNaN(this.thumbStartDragPoint.Y))
            {
                return;
            }

            this.UpdateTentativeResizingAreaBottomPosition(e);
        }

        /// <summary>
        /// Actions when edit point is being started from left bottom.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Object specified with mouse change.</param>
        private void AreaLeftBottomEditPointDragDelta(object sender, DragDeltaEventArgs e)
        {
            if (Double.IsNaN(this.thumbStartDragPoint.X) || Double.IsNaN(this.thumbStartDragPoint.Y))
            {
                return;
            }

            this.UpdateTentativeResizingAreaLeftPosition(e);
            this.UpdateTentativeResizingAreaBottomPosition(e);
        }

        /// <summary>
        /// Actions when edit point is being started from left middle.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Object specified with mouse change.</param>
        private void AreaLeftMiddleEditPointDragDelta(object sender, DragDeltaEventArgs e)
        {
            if (Double.IsNaN(this.thumbStartDragPoint.X) || Double.IsNaN(this.thumbStartDragPoint.Y))
            {
                return;
            }

            this.UpdateTentativeResizingAreaLeftPosition(e);
        }

        /// <summary>
        /// Raised when the dragging of edit point is completed.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Contains state information and event data associated with a drag completed event.</param>
        private void AreaEditPointDragCompleted(object sender, DragCompletedEventArgs e)
        {
            // Without a started resize, tentativeResizingArea is null, and reading it below would
            // fail.
            if (Double.IsNaN(this.thumbStartDragPoint.X) || Double.IsNaN(this.thumbStartDragPoint.Y))
            {
                return;
            }

            Thumb startThumb = sender as Thumb;
            if (startThumb == null)
            {
                return;
            }

            int visualIndex = this.visualCollection.IndexOf(startThumb);
            int currentEditAreaVisualIndex = 0;
            Point currentPosition;

            // Find current area.
            if (visualIndex < this.GetCurrentLegendIndex())
            {
                // Canvas coordinates are turned back into graph-control coordinates by removing
                // the control position and the border. Example: preview left 130, control left
                // 100, border 2 gives 28.
                this.leftMostPosition = Canvas.GetLeft(this.tentativeResizingArea) - Canvas.GetLeft(this.elementAdorned) - this.borderThickness;
                this.topMostPosition = Canvas.GetTop(this.tentativeResizingArea) - Canvas.GetTop(this.elementAdorned) - this.borderThickness;
                this.drawingAreaHeight = this.tentativeResizingArea.Height;
                this.drawingAreaWidth = this.tentativeResizingArea.Width;
                // The model is updated before the visuals; a rejected size is cancelled inside
                // UpdateDrawingAreaSize, but the visuals below still take the preview's bounds.
                this.UpdateDrawingAreaSize();

                currentEditAreaVisualIndex = this.GetCurrentDrawingIndex();
            }
            else if (visualIndex < this.GetCurrentTitleIndex())
            {
                this.legendLeft = Canvas.GetLeft(this.tentativeResizingArea) - Canvas.GetLeft(this.elementAdorned) - this.borderThickness;
                this.legendTop = Canvas.GetTop(this.tentativeResizingArea) - Canvas.GetTop(this.elementAdorned) - this.borderThickness;
                this.legendHeight = this.tentativeResizingArea.Height;
                this.legendWidth = this.tentativeResizingArea.Width;
                this.UpdateLegendSize();

                currentEditAreaVisualIndex = this.GetCurrentLegendIndex();
            }
            else
            {
                // The title branch changes no model values, because title thumbs are never
                // resizable.
                this.UpdateTitleSize();
                currentEditAreaVisualIndex = this.GetCurrentTitleIndex();
            }

            // currentPosition keeps the border, as area margins do, unlike the model values above.
            currentPosition = new Point(Canvas.GetLeft(this.tentativeResizingArea) - Canvas.GetLeft(this.elementAdorned), Canvas.GetTop(this.tentativeResizingArea) - Canvas.GetTop(this.elementAdorned));

            // Set position
            ((Rectangle)this.visualCollection[currentEditAreaVisualIndex]).Height = this.tentativeResizingArea.Height;
            ((Rectangle)this.visualCollection[currentEditAreaVisualIndex]).Width = this.tentativeResizingArea.Width;
            ((Rectangle)this.visualCollection[currentEditAreaVisualIndex]).Margin = new Thickness(currentPosition.X, currentPosition.Y, 0, 0);

            // Update thumb position 
            this.thumbPointCollection.RemoveAt(currentEditAreaVisualIndex);
            // The area's point and its eight thumb points are rewritten in the fixed order used by
            // AddAreaElementToVisualCollection. The offsets +1 to +8 assume that layout.
            this.thumbPointCollection.Insert(currentEditAreaVisualIndex, currentPosition);
            this.thumbPointCollection.RemoveAt(currentEditAreaVisualIndex + 1);
            this.thumbPointCollection.Insert(currentEditAreaVisualIndex + 1, new Point(currentPosition.X - this.AdornerSize, currentPosition.Y - this.AdornerSize));
            this.thumbPointCollection.RemoveAt(currentEditAreaVisualIndex + 2);
            this.thumbPointCollection.Insert(currentEditAreaVisualIndex + 2, new Point(currentPosition.X + (this.tentativeResizingArea.Width / 2) - this.HalfAdornerSize, currentPosition.Y - this.AdornerSize));
            this.thumbPointCollection.RemoveAt(currentEditAreaVisualIndex + 3);
            this.thumbPointCollection.Insert(currentEditAreaVisualIndex + 3, new Point(currentPosition.X + this.tentativeResizingArea.Width, currentPosition.Y - this.AdornerSize));
            this.thumbPointCollection.RemoveAt(currentEditAreaVisualIndex + 4);
            this.thumbPointCollection.Insert(currentEditAreaVisualIndex + 4, new Point(currentPosition.X + this.tentativeResizingArea.Width, currentPosition.Y + (this.tentativeResizingArea.Height / 2) - this.HalfAdornerSize));
            this.thumbPointCollection.RemoveAt(currentEditAreaVisualIndex + 5);
            this.thumbPointCollection.Insert(currentEditAreaVisualIndex + 5, new Point(currentPosition.X + this.tentativeResizingArea.Width, currentPosition.Y + this.tentativeResizingArea.Height));
            this.thumbPointCollection.RemoveAt(currentEditAreaVisualIndex + 6);
            this.thumbPointCollection.Insert(currentEditAreaVisualIndex + 6, new Point(currentPosition.X + (this.tentativeResizingArea.Width / 2) - this.HalfAdornerSize, currentPosition.Y + this.tentativeResizingArea.Height));
            this.thumbPointCollection.RemoveAt(currentEditAreaVisualIndex + 7);
            this.thumbPointCollection.Insert(currentEditAreaVisualIndex + 7, new Point(currentPosition.X - this.AdornerSize, currentPosition.Y + this.tentativeResizingArea.Height));
            this.thumbPointCollection.RemoveAt(currentEditAreaVisualIndex + 8);
            this.thumbPointCollection.Insert(currentEditAreaVisualIndex + 8, new Point(currentPosition.X - this.AdornerSize, currentPosition.Y + (this.tentativeResizingArea.Height / 2) - this.HalfAdornerSize));

            // Remove the tentative area
            if (this.tentativeCanvas.Children.Contains(this.tentativeResizingArea))
            {
                // The start point is reset after this, so a late delta event cannot act on a null
                // preview.
                this.tentativeCanvas.Children.Remove(this.tentativeResizingArea);
            }

            // Reset the position info
            this.thumbStartDragPoint = new Point(Double.NaN, Double.NaN);

            // Clear the area temp
            this.tentativeResizingArea = null;

            // Invalidate area
            this.InvalidateArrange();
        }
        #endregion

        #region Common event actions
        /// <summary>
        /// Actions when the left mouse button pressed on one of the control areas.
        /// </summary>
        /// <param name="sender">Current sender of event.</param>
        /// <param name="e">Mouse button event args.</param>
        /// <param name="operation">The current operation.</param>
        protected void AreaMouseLeftButtonDown(object sender, MouseButtonEventArgs e, OperationType operation)
        {
            // Line editing is in progress
            if (this.elementAdorned.EditMode == BasicShapeEditMode.MoveControl && this.operationStatus == OperationType.None && this.currentDragArea == null && !this.elementAdorned.ShowGraphAreaOnly)
            {
                // Get data
                this.areaStartDragPoint = e.GetPosition(this.tentativeCanvas);

                // Only one area move runs at a time: the guard above needs no current operation
                // and no preview. The sender replaces the stored area reference.
                switch (operation)
                {
                    case OperationType.MoveTitle:
                        this.titleArea = sender as Rectangle;
                        this.CreateCurrentDragArea(this.titleArea, TitleAreaMovingCursor);
                        this.operationStatus = OperationType.MoveTitle;
                        break;
                    case OperationType.MoveLegend:
                        this.legendArea = sender as Rectangle;
                        this.CreateCurrentDragArea(this.legendArea, LegendAreaMovingCursor);
                        this.operationStatus = OperationType.MoveLegend;
                        break;
                    case OperationType.MoveDrawing:
                        this.drawingArea = sender as Rectangle;
                        this.CreateCurrentDragArea(this.drawingArea, DrawingAreaMovingCursor);
                        this.operationStatus = OperationType.MoveDrawing;
                        break;
                }

                // Mark event as handled so it won't bubble up to the visual elements.
                // This action is to avoid the case where you drag control that's inside another control.
                e.Handled = true;
            }
        }


        /// <summary>
        /// Actions when the mouse move on one of the areas.
        /// </summary>
        /// <param name="e">Mouse event args.</param>
        protected void AreaMouseMove(MouseEventArgs e)
        {
            // Line editing is in progress
            if (this.elementAdorned.EditMode == BasicShapeEditMode.MoveControl)
            {
                // The preview is moved, not the real area; the real area is only repositioned on
                // button-up.
                if (this.currentDragArea != null)
                {
                    switch (this.operationStatus)
                    {
                        case OperationType.MoveTitle:
                        case OperationType.MoveLegend:
                        case OperationType.MoveDrawing:
                            this.DragAreaMovingUpdate(e.GetPosition(this.tentativeCanvas));
                            break;
                    }

                    // Mark event as handled so it won't bubble up to the visual elements.
                    // This action is to avoid the case where you drag control that's inside another control.
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Actions when the left mouse button released on one of the areas.
        /// </summary>
        /// <param name="e">The e.</param>
        protected void AreaMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            // Line editing is in progress
            if (this.elementAdorned.EditMode == BasicShapeEditMode.MoveControl)
            {
                // Button-up first writes the final visuals and thumb points, and then
                // UpdateAreaPosition reads the area's new thumb point to commit it. Swapping these
                // two calls would commit the old position.
                switch (this.operationStatus)
                {
                    case OperationType.MoveTitle:
                    case OperationType.MoveLegend:
                    case OperationType.MoveDrawing:
                        if (this.currentDragArea != null)
                        {
                            this.AreaVisualElementUpdate(this.currentDragArea);
                            this.UpdateAreaPosition();
                        }

                        // Reset
                        this.operationStatus = OperationType.None;
                        this.currentDragArea = null;
                        this.areaStartDragPoint = new Point(Double.NaN, Double.NaN);

                        // Mark event as handled so it won't bubble up to the visual elements.
                        // This action is to avoid the case where you drag control that's inside another control.
                        e.Handled = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Drag to update the area moving.
        /// </summary>
        /// <param name="point">Point of mouse location.</param>
        private void DragAreaMovingUpdate(Point point)
        {
            // Horizontal
            double offsetX = point.X - this.areaStartDragPoint.X;

            // Vertical
            double offsetY = point.Y - this.areaStartDragPoint.Y;

            // Each axis is clamped on its own: a step that would let the preview touch or cross
            // the inner border on that axis is dropped whole, not cut short, while the other axis
            // may still move.
            if (this.currentDragArea.Margin.Left + offsetX > Canvas.GetLeft(this.elementAdorned) + this.borderThickness)
            {
                if (this.currentDragArea.Margin.Left + this.currentDragArea.Width + offsetX < Canvas.GetLeft(this.elementAdorned) + this.elementAdorned.Width - this.borderThickness)
                {
                    this.currentDragArea.Margin = new Thickness(this.currentDragArea.Margin.Left + offsetX, this.currentDragArea.Margin.Top, 0, 0);
                }
            }

            if (this.currentDragArea.Margin.Top + offsetY > Canvas.GetTop(this.elementAdorned) + this.borderThickness)
            {
                if (this.currentDragArea.Margin.Top + this.currentDragArea.Height + offsetY < Canvas.GetTop(this.elementAdorned) + this.elementAdorned.Height - this.borderThickness)
                {
                    this.currentDragArea.Margin = new Thickness(this.currentDragArea.Margin.Left, this.currentDragArea.Margin.Top + offsetY, 0, 0);
                }
            }

            // Update position
            this.areaStartDragPoint = point;
        }

        /// <summary>
        /// Updates the area shape.
        /// </summary>
        /// <param name="area">The area shape.</param>
        private void AreaVisualElementUpdate(Rectangle area)
        {
            // Count + 1 is an out-of-range sentinel that stays in place when no move operation is
            // active.
            int visualElementIndex = this.visualCollection.Count + 1;

            switch (this.operationStatus)
            {
                case OperationType.MoveTitle:
                    visualElementIndex = this.GetCurrentTitleIndex();
                    break;
                case OperationType.MoveLegend:
                    visualElementIndex = this.GetCurrentLegendIndex();
                    break;
                case OperationType.MoveDrawing:
                    visualElementIndex = this.GetCurrentDrawingIndex();
                    break;
            }

            if (visualElementIndex <= this.visualCollection.Count && this.visualCollection[visualElementIndex] is Rectangle)
            {
                // Get area position
                Point newPoint = new Point(area.Margin.Left - Canvas.GetLeft(this.elementAdorned), area.Margin.Top - Canvas.GetTop(this.elementAdorned));

                switch (this.operationStatus)
                {
                    case OperationType.MoveTitle:
                        // Model values exclude the border, while the visual margin and thumb point
                        // include it.
                        this.titleLeft = newPoint.X - this.borderThickness;
                        this.titleTop = newPoint.Y - this.borderThickness;
                        break;
                    case OperationType.MoveLegend:
                        this.legendLeft = newPoint.X - this.borderThickness;
                        this.legendTop = newPoint.Y - this.borderThickness;
                        break;
                    case OperationType.MoveDrawing:
                        this.leftMostPosition = newPoint.X - this.borderThickness;
                        this.topMostPosition = newPoint.Y - this.borderThickness;
                        break;
                }

                // The area point and its eight thumbs are rewritten in place, keeping both
                // collections the same length.
                this.thumbPointCollection.RemoveAt(visualElementIndex);
                this.thumbPointCollection.Insert(visualElementIndex, newPoint);

                ((Rectangle)this.visualCollection[visualElementIndex]).Margin = new Thickness(newPoint.X, newPoint.Y, 0, 0);

                this.thumbPointCollection.RemoveAt(visualElementIndex + 1);
                this.thumbPointCollection.Insert(visualElementIndex + 1, new Point(newPoint.X - this.AdornerSize, newPoint.Y - this.AdornerSize));

                this.thumbPointCollection.RemoveAt(visualElementIndex + 2);
                this.thumbPointCollection.Insert(visualElementIndex + 2, new Point(newPoint.X + (area.Width / 2) - this.HalfAdornerSize, newPoint.Y - this.AdornerSize));

                this.thumbPointCollection.RemoveAt(visualElementIndex + 3);
                this.thumbPointCollection.Insert(visualElementIndex + 3, new Point(newPoint.X + area.Width, newPoint.Y - this.AdornerSize));

                this.thumbPointCollection.RemoveAt(visualElementIndex + 4);
                this.thumbPointCollection.Insert(visualElementIndex + 4, new Point(newPoint.X + area.Width, newPoint.Y + (area.Height / 2) - this.HalfAdornerSize));

                this.thumbPointCollection.RemoveAt(visualElementIndex + 5);
                this.thumbPointCollection.Insert(visualElementIndex + 5, new Point(newPoint.X + area.Width, newPoint.Y + area.Height));

                this.thumbPointCollection.RemoveAt(visualElementIndex + 6);
                this.thumbPointCollection.Insert(visualElementIndex + 6, new Point(newPoint.X + (area.Width / 2) - this.HalfAdornerSize, newPoint.Y + area.Height));

                this.thumbPointCollection.RemoveAt(visualElementIndex + 7);
                this.thumbPointCollection.Insert(visualElementIndex + 7, new Point(newPoint.X - this.AdornerSize, newPoint.Y + area.Height));

                this.thumbPointCollection.RemoveAt(visualElementIndex + 8);
                this.thumbPointCollection.Insert(visualElementIndex + 8, new Point(newPoint.X - this.AdornerSize, newPoint.Y + (area.Height / 2) - this.HalfAdornerSize));

                // Remove tentative
                this.tentativeCanvas.Children.Remove(this.currentDragArea);

                // Invalidate arrange.
                this.InvalidateArrange();
            }
        }

        /// <summary>
        /// Update area position.
        /// </summary>
        private void UpdateAreaPosition()
        {
            switch (this.operationStatus)
            {
                case OperationType.MoveTitle:
                    this.UpdateTitlePosition(this.GetCurrentTitleIndex(), "@GraphEditMoveTitle transaction");
                    break;
                case OperationType.MoveLegend:
                    this.UpdateLegendPosition(this.GetCurrentLegendIndex(), "@GraphEditMoveLegend transaction");
                    break;
                case OperationType.MoveDrawing:
                    this.UpdateDrawingPosition(this.GetCurrentDrawingIndex(), "@GraphEditMoveDrawing transaction");
                    break;
            }
        }

        /// <summary>
        /// Update the title position.
        /// </summary>
        /// <param name="areaIndex">The current area index.</param>
        /// <param name="transactionLegend">The transaction legend.</param>
        private void UpdateTitlePosition(int areaIndex, string transactionLegend)
        {
            var designerTransaction = this.CreateDesignerTransaction(transactionLegend);
            try
            {
                // The area's thumb point includes the border, so the border is subtracted to give
                // the chart's own coordinate. Setting through the property descriptor inside a
                // transaction makes the change undoable.
                TypeDescriptor.GetProperties(this.elementAdorned).Find(GraphControlBase.TextLocationXProperty.Name, false).SetValue(this.elementAdorned, this.thumbPointCollection[areaIndex].X - borderThickness);
                TypeDescriptor.GetProperties(this.elementAdorned).Find(GraphControlBase.TextLocationYProperty.Name, false).SetValue(this.elementAdorned, this.thumbPointCollection[areaIndex].Y - borderThickness);

                designerTransaction.Commit();
            }
            catch
            {
                designerTransaction.Cancel();
                // Any failure cancels the transaction and is rethrown, so a partial move is not
                // recorded.
                throw;
            }
            finally
            {
                designerTransaction = null;
            }
        }
        /// <summary>
        /// Update the legend position.
        /// </summary>
        /// <param name="areaIndex">The current area index.</param>
        /// <param name="transactionLegend">The transaction legend.</param>
        private void UpdateLegendPosition(int areaIndex, string transactionLegend)
        {
            var designerTransaction = this.CreateDesignerTransaction(transactionLegend);
            try
            {
                TypeDescriptor.GetProperties(this.elementAdorned).Find(GraphControlBase.LegendLocationXProperty.Name, false).SetValue(this.elementAdorned, this.thumbPointCollection[areaIndex].X - borderThickness);
                TypeDescriptor.GetProperties(this.elementAdorned).Find(GraphControlBase.LegendLocationYProperty.Name, false).SetValue(this.elementAdorned, this.thumbPointCollection[areaIndex].Y - borderThickness);

                designerTransaction.Commit();
            }
            catch
            {
                designerTransaction.Cancel();
                throw;
            }
            finally
            {
                designerTransaction = null;
            }
        }

        /// <summary>
        /// Update the drawing position.
        /// </summary>
        /// <param name="areaIndex">The current area index.</param>
        /// <param name="transactionLegend">The transaction legend.</param>
        private void UpdateDrawingPosition(int areaIndex, string transactionLegend)
        {
            var designerTransaction = this.CreateDesignerTransaction(transactionLegend);
            try
            {
                TypeDescriptor.GetProperties(this.elementAdorned).Find(GraphControlBase.GraphAreaLocationXProperty.Name, false).SetValue(this.elementAdorned, this.thumbPointCollection[areaIndex].X - borderThickness);
                TypeDescriptor.GetProperties(this.elementAdorned).Find(GraphControlBase.GraphAreaLocationYProperty.Name, false).SetValue(this.elementAdorned, this.thumbPointCollection[areaIndex].Y - borderThickness);

                designerTransaction.Commit();
            }
            catch
            {
                designerTransaction.Cancel();
                throw;
            }
            finally
            {
                designerTransaction = null;
            }
        }

        /// <summary>
        /// Updates the title position/size.
        /// </summary>
        private void UpdateTitleSize()
        {
        }

        /// <summary>
        /// Updates the legend position/size.
        /// </summary>
        private void UpdateLegendSize()
        {
            // Initialize transaction related variables
            var designerTransaction = this.CreateDesignerTransaction("@UserDefinedLineSegmentGraphEditLegendSize transaction");
            // When a property write fails, the transaction is cancelled so none of the four values
            // is kept.
            try
            {
                // Width & height need to be set by maximum value to avoid the crash.
                if (this.legendWidth > this.elementAdorned.LegendWidth)
                {
                    TypeDescriptor.GetProperties(this.elementAdorned).Find(GraphControlBase.LegendLocationXProperty.Name, false).SetValue(this.elementAdorned, this.legendLeft);
                    TypeDescriptor.GetProperties(this.elementAdorned).Find(GraphControlBase.LegendWidthProperty.Name, false).SetValue(this.elementAdorned, this.legendWidth);
                }
                else
                {
                    TypeDescriptor.GetProperties(this.elementAdorned).Find(GraphControlBase.LegendWidthProperty.Name, false).SetValue(this.elementAdorned, this.legendWidth);
                    TypeDescriptor.GetProperties(this.elementAdorned).Find(GraphControlBase.LegendLocationXProperty.Name, false).SetValue(this.elementAdorned, this.legendLeft);
                }

                if (this.legendHeight > this.elementAdorned.LegendHeight)
                {
                    TypeDescriptor.GetProperties(this.elementAdorned).Find(GraphControlBase.LegendLocationYProperty.Name, false).SetValue(this.elementAdorned, this.legendTop);
                    TypeDescriptor.GetProperties(this.elementAdorned).Find(GraphControlBase.LegendHeightProperty.Name, false).SetValue(this.elementAdorned, this.legendHeight);
                }
                else
                {
                    TypeDescriptor.GetProperties(this.elementAdorned).Find(GraphControlBase.LegendHeightProperty.Name, false).SetValue(this.elementAdorned, this.legendHeight);
                    TypeDescriptor.GetProperties(this.elementAdorned).Find(GraphControlBase.LegendLocationYProperty.Name, false).SetValue(this.elementAdorned, this.legendTop);
                }

                designerTransaction.Commit();
            }
            catch (ArgumentOutOfRangeException)
            {
                designerTransaction.Cancel();
            }
            catch
            {
                designerTransaction.Cancel();
                throw;
            }
            finally
            {
                designerTransaction = null;
            }
        }

        /// <summary>
        /// Updates the drawing position/size.
        /// </summary>
        protected virtual void UpdateDrawingAreaSize()
        {
            // Initialize transaction related variables
            var designerTransaction = this.CreateDesignerTransaction("@UserDefinedLineSegmentGraphEditDrawingSize transaction");
            try
            {
                // Width & height need to be set by maximum value to avoid the crash.
                if (this.drawingAreaWidth > this.elementAdorned.GraphAreaWidth)
                {
                    TypeDescriptor.GetProperties(this.elementAdorned).Find(GraphControlBase.GraphAreaLocationXProperty.Name, false).SetValue(this.elementAdorned, this.leftMostPosition);
                    TypeDescriptor.GetProperties(this.elementAdorned).Find(GraphControlBase.GraphAreaWidthProperty.Name, false).SetValue(this.elementAdorned, this.drawingAreaWidth);
                }
                else
                {
                    TypeDescriptor.GetProperties(this.elementAdorned).Find(GraphControlBase.GraphAreaWidthProperty.Name, false).SetValue(this.elementAdorned, this.drawingAreaWidth);
                    TypeDescriptor.GetProperties(this.elementAdorned).Find(GraphControlBase.GraphAreaLocationXProperty.Name, false).SetValue(this.elementAdorned, this.leftMostPosition);
                }

                if (this.drawingAreaHeight > this.elementAdorned.GraphAreaHeight)
                {
                    TypeDescriptor.GetProperties(this.elementAdorned).Find(GraphControlBase.GraphAreaLocationYProperty.Name, false).SetValue(this.elementAdorned, this.topMostPosition);
                    TypeDescriptor.GetProperties(this.elementAdorned).Find(GraphControlBase.GraphAreaHeightProperty.Name, false).SetValue(this.elementAdorned, this.drawingAreaHeight);
                }
                else
                {
                    TypeDescriptor.GetProperties(this.elementAdorned).Find(GraphControlBase.GraphAreaHeightProperty.Name, false).SetValue(this.elementAdorned, this.drawingAreaHeight);
                    TypeDescriptor.GetProperties(this.elementAdorned).Find(GraphControlBase.GraphAreaLocationYProperty.Name, false).SetValue(this.elementAdorned, this.topMostPosition);
                }

                designerTransaction.Commit();
            }
            catch (ArgumentOutOfRangeException)
            {
                designerTransaction.Cancel();
            }
            catch
            {
                designerTransaction.Cancel();
                throw;
            }
            finally
            {
                designerTransaction = null;
            }
        }

        /// <summary>
        /// Update left position.
        /// </summary>
        /// <param name="e">The drag change event args.</param>
        private void UpdateTentativeResizingAreaLeftPosition(DragDeltaEventArgs e)
        {
            double leftPosition = Canvas.GetLeft(this.elementAdorned);
            double startingPointBasedOnAreaPosition = Canvas.GetLeft(this.tentativeResizingArea);
            // The thumb point lies AdornerSize left of the edge, so AdornerSize is added back.
            // Example: control left 100, thumb X 20, change 10, size 8 gives a new left of 138. If
            // the preview left was 128, its width shrinks by 10.
            double startingDragPoint = leftPosition + this.thumbStartDragPoint.X;
            // The left edge stops AdornerSize short of the right edge, so the width never drops
            // below one thumb size. It also cannot pass the control's inner border.
            double maximumX = startingPointBasedOnAreaPosition + this.tentativeResizingArea.ActualWidth - this.AdornerSize;
            double baseLinePoint = leftPosition + this.borderThickness;
            // HorizontalChange is cumulative from the drag start, so each delta is measured from
            // the fixed start point, not from the last position.
            double percievedLeftPoint = Math.Min(Math.Max(startingDragPoint + e.HorizontalChange + this.AdornerSize, baseLinePoint), maximumX);
            this.tentativeResizingArea.Width += startingPointBasedOnAreaPosition - percievedLeftPoint;
            Canvas.SetLeft(this.tentativeResizingArea, percievedLeftPoint);
        }

        /// <summary>
        /// Update top position.
        /// </summary>
        /// <param name="e">The drag change event args.</param>
        private void UpdateTentativeResizingAreaTopPosition(DragDeltaEventArgs e)
        {
            double topPosition = Canvas.GetTop(this.elementAdorned);
            double startingPointBasedOnAreaPosition = Canvas.GetTop(this.tentativeResizingArea);
            // Same rule as the left edge: the top stays between the inner border and AdornerSize
            // above the bottom edge.
            double startingDragPoint = topPosition + this.thumbStartDragPoint.Y;
            double maximumY = startingPointBasedOnAreaPosition + this.tentativeResizingArea.ActualHeight - this.AdornerSize;
            double baseLinePoint = topPosition + this.borderThickness;
            double percievedTopPoint = Math.Min(Math.Max(startingDragPoint + e.VerticalChange + this.AdornerSize, baseLinePoint), maximumY);
            this.tentativeResizingArea.Height += startingPointBasedOnAreaPosition - percievedTopPoint;
            Canvas.SetTop(this.tentativeResizingArea, percievedTopPoint);
        }

        /// <summary>
        /// Update right position.
        /// </summary>
        /// <param name="e">The drag change event args.</param>
        private void UpdateTentativeResizingAreaRightPosition(DragDeltaEventArgs e)
        {
            double leftPosition = Canvas.GetLeft(this.elementAdorned);
            double startingPointBasedOnAreaPosition = Canvas.GetLeft(this.tentativeResizingArea);
            double startingDragPoint = leftPosition + this.thumbStartDragPoint.X;
            // The right edge is clamped to the control's inner right border and to at least
            // AdornerSize past the left edge. No AdornerSize is added here, because the right
            // thumb's point is already at the edge.
            double maximumX = leftPosition + this.elementAdorned.ActualWidth - this.borderThickness;
            double baseLinePoint = startingPointBasedOnAreaPosition + this.AdornerSize;
            double percievedRightPoint = Math.Min(Math.Max(startingDragPoint + e.HorizontalChange, baseLinePoint), maximumX);
            // The width is recomputed from the left edge, so a left and right update in the same
            // delta stay consistent.
            this.tentativeResizingArea.Width = percievedRightPoint - startingPointBasedOnAreaPosition;
        }

        /// <summary>
        /// Update bottom position.
        /// </summary>
        /// <param name="e">The drag change event args.</param>
        private void UpdateTentativeResizingAreaBottomPosition(DragDeltaEventArgs e)
        {
            double topPosition = Canvas.GetTop(this.elementAdorned);
            double startingPointBasedOnAreaPosition = Canvas.GetTop(this.tentativeResizingArea);
            double startingDragPoint = topPosition + this.thumbStartDragPoint.Y;
            // Bottom is clamped to the inner bottom border and to at least AdornerSize below the
            // top.
            double maximumY = topPosition + this.elementAdorned.ActualHeight - this.borderThickness;
            double baseLinePoint = startingPointBasedOnAreaPosition + this.AdornerSize;
            double percievedBottomPoint = Math.Min(Math.Max(startingDragPoint + e.VerticalChange, baseLinePoint), maximumY);
            this.tentativeResizingArea.Height = percievedBottomPoint - startingPointBasedOnAreaPosition;
        }

        /// <summary>
        /// Create simple editing point element with thumb.
        /// </summary>
        /// <param name="size">Size of the editing point element.</param>
        /// <param name="background">Color of the back ground.</param>
        /// <param name="cursor">Cursor type.</param>
        /// <returns>Editing point element.</returns>
        protected Thumb CreateEditPointThumb(double size, System.Windows.Media.Brush background, Cursor cursor)
        {
            // The size argument is not used here; ArrangeOverride sets the thumb size from
            // AdornerSize on every pass.
            return new ResizingThumb(Cursors.Arrow)
            {
                Cursor = cursor,
                Background = background,
                Opacity = ThumbDefaultOpacity
            };
        }

        /// <summary>
        /// Create simple editing point element with event handler.
        /// </summary>
        /// <param name="size">Size of the editing point element.</param>
        /// <param name="thumbDragStartedEventHandler">drag started event handler.</param>
        /// <param name="thumbDragDeltaEventHandler">drag delta event handler.</param>
        /// <param name="thumbDragCompletedEventHandler">drag completed event handler.</param>
        /// <returns>Editing point element.</returns>
        protected Thumb CreateEditPointThumbWithEventHandler(double size, DragStartedEventHandler thumbDragStartedEventHandler, DragDeltaEventHandler thumbDragDeltaEventHandler, DragCompletedEventHandler thumbDragCompletedEventHandler)
        {
            return this.CreateEditPointThumbWithEventHandler(size, ThumbMovingCursor, true, thumbDragStartedEventHandler, thumbDragDeltaEventHandler, thumbDragCompletedEventHandler);
        }

        /// <summary>
        /// Create simple editing point element with event handler.
        /// </summary>
        /// <param name="size">Size of the editing point element.</param>
        /// <param name="cursor">Cursor type.</param>
        /// <param name="isResizable">Area is resizable status.</param>
        /// <param name="thumbDragStartedEventHandler">drag started event handler.</param>
        /// <param name="thumbDragDeltaEventHandler">drag delta event handler.</param>
        /// <param name="thumbDragCompletedEventHandler">drag completed event handler.</param>
        /// <returns>Editing point element.</returns>
        private Thumb CreateEditPointThumbWithEventHandler(double size, Cursor cursor, bool isResizable, DragStartedEventHandler thumbDragStartedEventHandler, DragDeltaEventHandler thumbDragDeltaEventHandler, DragCompletedEventHandler thumbDragCompletedEventHandler)
        {
            Thumb returnThumb = null;
            if (isResizable)
            {
                returnThumb = this.CreateEditPointThumb(size, AdornerBackground, cursor);
                returnThumb.DragStarted += thumbDragStartedEventHandler;
                returnThumb.DragDelta += thumbDragDeltaEventHandler;
                returnThumb.DragCompleted += thumbDragCompletedEventHandler;
            }
            else
            {
                // Fixed thumbs are plain, collapsed and have no handlers. They exist only to fill
                // their slots in the index layout.
                returnThumb = new Thumb();
                returnThumb.Background = FixedAdornerBackground;
                returnThumb.Opacity = ThumbDefaultOpacity;
                returnThumb.Visibility = Visibility.Collapsed;
            }

            return returnThumb;
        }

        /// <summary>
        /// Creates the current drag area.
        /// </summary>
        /// <param name="area">The mouse down on area.</param>
        /// <param name="cursor">The currently set cursor for the area.</param>
        protected void CreateCurrentDragArea(Rectangle area, Cursor cursor)
        {
            Brush tempColor = ColorHelper.GetComponentEditingColor(this.parentPanel.Background);

            // The preview is built in parent-panel coordinates by adding the control's canvas
            // position to the area margin, and it uses the area's current size.
            this.currentDragArea = this.CreateAreaElement(area.Margin.Left + Canvas.GetLeft(this.elementAdorned), area.Margin.Top + Canvas.GetTop(this.elementAdorned), area.Width, area.Height, area.Width, area.Height, cursor, tempColor, DrawingAreaOpacity, tempColor);
            Panel.SetZIndex(this.currentDragArea, ZIndexDefinitions.MaxZIndex);
            this.tentativeCanvas.Children.Add(this.currentDragArea);
        }

        /// <summary>
        /// Function to make an interaction with designer.
        /// </summary>
        /// <param name="description">Description of operation.</param>
        /// <returns>Designer transaction instance.</returns>
        protected ITransaction CreateDesignerTransaction(string description)
        {
            return this.designerSurface.TransactionManager.CreateTransaction(description);
        }

        /// <summary>
        /// Gets the current drawing index.
        /// </summary>
        /// <returns>
        /// Current drawing index.
        /// </returns>
        protected int GetCurrentDrawingIndex()
        {
            // The drawing area always follows the control area, which is at index 0.
            return 1;
        }

        /// <summary>
        /// Updates thumb point collection.
        /// </summary>
        /// <param name="rectangleArea">The rectangle area.</param>
        /// <param name="thumbStartingIndex">The thumb starting index.</param>
        protected void UpdateAreaThumbPointCollection(Rectangle rectangleArea, int thumbStartingIndex)
        {
            // thumbStartingIndex is the first thumb slot, one past the area itself. Eight
            // consecutive points are replaced, so the range must exist already.
            int visualElementIndex = thumbStartingIndex;

            this.thumbPointCollection.RemoveAt(visualElementIndex);
            this.thumbPointCollection.Insert(visualElementIndex++, new Point(rectangleArea.Margin.Left - this.AdornerSize, rectangleArea.Margin.Top - this.AdornerSize));

            this.thumbPointCollection.RemoveAt(visualElementIndex);
            this.thumbPointCollection.Insert(visualElementIndex++, new Point(rectangleArea.Margin.Left + (rectangleArea.Width / 2) - this.HalfAdornerSize, rectangleArea.Margin.Top - this.AdornerSize));

            this.thumbPointCollection.RemoveAt(visualElementIndex);
            this.thumbPointCollection.Insert(visualElementIndex++, new Point(rectangleArea.Margin.Left + rectangleArea.Width, rectangleArea.Margin.Top - this.AdornerSize));

            this.thumbPointCollection.RemoveAt(visualElementIndex);
            this.thumbPointCollection.Insert(visualElementIndex++, new Point(rectangleArea.Margin.Left + rectangleArea.Width, rectangleArea.Margin.Top + (rectangleArea.Height / 2) - this.HalfAdornerSize));

            this.thumbPointCollection.RemoveAt(visualElementIndex);
            this.thumbPointCollection.Insert(visualElementIndex++, new Point(rectangleArea.Margin.Left + rectangleArea.Width, rectangleArea.Margin.Top + rectangleArea.Height));

            this.thumbPointCollection.RemoveAt(visualElementIndex);
            this.thumbPointCollection.Insert(visualElementIndex++, new Point(rectangleArea.Margin.Left + (rectangleArea.Width / 2) - this.HalfAdornerSize, rectangleArea.Margin.Top + rectangleArea.Height));

            this.thumbPointCollection.RemoveAt(visualElementIndex);
            this.thumbPointCollection.Insert(visualElementIndex++, new Point(rectangleArea.Margin.Left - this.AdornerSize, rectangleArea.Margin.Top + rectangleArea.Height));

            this.thumbPointCollection.RemoveAt(visualElementIndex);
            this.thumbPointCollection.Insert(visualElementIndex++, new Point(rectangleArea.Margin.Left - this.AdornerSize, rectangleArea.Margin.Top + (rectangleArea.Height / 2) - this.HalfAdornerSize));
        }

        /// <summary>
        /// Implementation of ArrangeOverride
        /// </summary>
        /// <param name="finalSize">The final size.</param>
        /// <returns>
        /// Returns the actual size used by the derived class.
        /// </returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            // AdornerSize scales with zoom in GetDesiredTransform, so thumbs keep the same size on
            // screen.
            double adornerSize = this.AdornerSize;

            if (this.parentPanel == null || this.tentativeCanvas == null)
            {
                return base.ArrangeOverride(finalSize);
            }

            // The thumb colour is chosen per arrange against the parent's background, so it
            // follows background changes.
            Brush thumbBackgroundColor = ColorHelper.GetAdornerThumbColor(this.parentPanel.Background);

            // Arrange thumbs
            for (int index = 0; index < this.visualCollection.Count; index++)
            {
                // Thumbs are arranged at their points at AdornerSize; areas are arranged over the
                // full adorner and placed by their margins.
                if (this.visualCollection[index] is Thumb)
                {
                    ((Thumb)this.visualCollection[index]).Height = ((Thumb)this.visualCollection[index]).Width = adornerSize;
                    ((Thumb)this.visualCollection[index]).Background = thumbBackgroundColor;

                    (this.visualCollection[index] as UIElement).Arrange(new Rect(this.thumbPointCollection[index].X, this.thumbPointCollection[index].Y, adornerSize, adornerSize));
                }
                else
                {
                    ((UIElement)this.visualCollection[index]).Arrange(new Rect(finalSize));
                }
            }

            // First element is tentative line segment element if successfully added and not need to be arranged.
            if (this.visualCollection.Count > 0)
            {
                ((UIElement)this.visualCollection[TentativeElementIndex]).Arrange(new Rect(finalSize));
            }

            // Fill of area.
            if (this.controlArea != null)
            {
                this.controlArea.Fill = thumbBackgroundColor;
            }

            if (this.drawingArea != null)
            {
                this.drawingArea.Fill = thumbBackgroundColor;
                // Index 2 is the first drawing-area thumb. Cursors are reassigned from the
                // control, so the resize cursors keep matching the thumb directions.
                ThumbCursorTransformHelper.ReassignThumbCursors(ref this.visualCollection, 2, this.elementAdorned);
            }

            if (this.legendArea != null)
            {
                this.legendArea.Fill = thumbBackgroundColor;
                // The legend's thumbs start one past the legend area.
                ThumbCursorTransformHelper.ReassignThumbCursors(ref this.visualCollection, GetCurrentLegendIndex() + 1, this.elementAdorned);
            }

            if (this.titleArea != null)
            {
                this.titleArea.Fill = thumbBackgroundColor;
            }

            // Get the transformation matrix from the Adorned element
            var tm = this.elementAdorned.RenderTransform as MatrixTransform;
            if (tm != null)
            {
                // As the data context has not yet been set, we need to override it manually
                this.tentativeCanvas.RenderTransform = tm.Clone();

                // If the RenderTransform property is set after the initial call to InitializeComponent, the RenderTransformOrigin must also be specified manually
                // Doing this will mean that scaling and rotating the GraphControl will now work correctly when the Adorner is displayed. 
                this.tentativeCanvas.RenderTransformOrigin = new Point(
                    Canvas.GetLeft(this.elementAdorned) / this.tentativeCanvas.Width,
                    Canvas.GetTop(this.elementAdorned) / this.tentativeCanvas.Height);
            }

            return base.ArrangeOverride(finalSize);
        }

        /// <summary>
        /// This function is called by WPF Framework to get the desired transform.
        /// </summary>
        /// <param name="transform">The transformation object.</param>
        /// <returns>GeneralTransform of the adorner.</returns>
        public override GeneralTransform GetDesiredTransform(GeneralTransform transform)
        {
            // The zoom service is assumed to be registered on the surface; this is also where
            // thumb points are rebuilt for the new size.
            if (this.designerSurface == null)
            {
                return transform;
            }

            IZoomCanvasSevice zoomCanvasService = this.designerSurface.ServiceManager.LookUpService<IZoomCanvasSevice>();

            // Example: default 8 at zoom 2 gives AdornerSize 4 and HalfAdornerSize 2, which stay 8
            // and 4 pixels on screen.
            this.AdornerSize = DefaultAdornerSize / zoomCanvasService.Current;
            this.HalfAdornerSize = this.AdornerSize / 2;

            this.UpdateThumbPointCollection();

            return transform;
        }

        /// <summary>
        /// Returns a specified child from the visual collection.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>
        /// The visual collection
        /// </returns>
        protected override Visual GetVisualChild(int index)
        {
            return this.visualCollection[index];
        }
        #endregion

        #region Abstract method
        /// <summary>
        /// Extract point collection from graph axes.
        /// </summary>
        protected abstract void ExtractPointCollection();

        /// <summary>
        /// Gets the index for the title area.
        /// </summary>
        /// <returns>Availabe current title index.</returns>
        protected abstract int GetCurrentTitleIndex();
        /// <summary>
        /// Gets the index for the legend area.
        /// </summary>
        /// <returns>Available current legend index.</returns>
        protected abstract int GetCurrentLegendIndex();

        /// <summary>
        /// Update thumb point collection.
        /// </summary>
        protected abstract void UpdateThumbPointCollection();
        #endregion

    }
}
