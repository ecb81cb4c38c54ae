/*
 * Lets a designer draw, move, reshape and delete the straight axis segments of a
 * UserDefinedLineSegmentGraph with the mouse. Each axis appears in visualCollection as a Line
 * followed by a start-point thumb and an end-point thumb, starting at index 10, and
 * thumbPointCollection holds a position at the same index for each visual. The element's edit mode
 * (ManualEdit, DragEdit or SelectEditPoint) together with operationStatus decides what each mouse
 * handler does. During a gesture a dashed preview line on tentativeCanvas follows the mouse. On
 * release the preview is written back into the visual triple, and then into the element's
 * AxisInformationCollection through UpdateAxisInformation, AddAxisInformation or
 * DeleteAxisInformation. A designer ComponentChanged notification for that collection rebuilds all
 * axis triples from the element's data.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Elements;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls
{
    internal class UserDefinedLineSegmentGraphEditAxisAdorner : GraphControlEditAdornerBase
    {
        #region Field

        private static readonly Cursor AxisMovingCursor;
        private static readonly Cursor AddAxisCursor;
        private static readonly Cursor DeleteAxisCursor;

        #region Axis constants.

        /// <summary>
        /// Thumb edge length at 100% zoom; GetDesiredTransform divides it by the zoom factor, so
        /// thumbs keep the same on-screen size.
        /// </summary>
        private const double DefaultAxisAdornerSize = 8.0;

        private const double TentativeElementStrokeThickness = 1.0;
        private static readonly Brush TentativeElementStroke;

        private const double TentativeSegmentStrokeThickness = 1.0;
        private static readonly Brush TentativeSegmentStroke;

        /// <summary>
        /// visualCollection index of the first axis Line; every axis takes AxisStepLength slots in
        /// the order Line, start thumb, end thumb.
        /// </summary>
        private const int AxisStartingIndex = 10;
        private const int AxisStepLength = 3;
        private const int StartPointIndexOffset = 1;
        private const int EndPointIndexOffset = 2;

        #endregion

        /// <summary>
        /// Bound one-way to the adorned element's EditMode; its change callback swaps the cursors
        /// of the areas, axes and axis thumbs.
        /// </summary>
        public static readonly DependencyProperty CurrentEditModeProperty;

        /// <summary>
        /// Zoom-adjusted thumb size and half size. Thumb slots in thumbPointCollection store the
        /// top-left corner, which is the endpoint minus HalfAxisAdornerSize.
        /// </summary>
        private double AxisAdornerSize = DefaultAxisAdornerSize;
        private double HalfAxisAdornerSize = DefaultAxisAdornerSize / 2;

        /// <summary>
        /// NaN marks that no new axis is being drawn; otherwise it is the ManualEdit press point in
        /// tentativeCanvas coordinates.
        /// </summary>
        private Point axisStartDrawingPoint = new Point(double.NaN, double.NaN);
        /// <summary>
        /// Press point on an axis Line in tentativeCanvas coordinates. AxisMovingUpdate measures
        /// the drag delta from it, and SelectEditPoint uses it to tell a click from a drag.
        /// </summary>
        private Point axisStartDragPoint = new Point(double.NaN, double.NaN);
        private Point axisThumbStartDragPoint = new Point(double.NaN, double.NaN);

        /// <summary>
        /// Dashed preview on tentativeCanvas, in canvas coordinates, which are adorner coordinates
        /// plus the element's Canvas.Left/Top. It is non-null only while a draw, move or thumb drag
        /// is in progress.
        /// </summary>
        private Line tentativeAxis;
        /// <summary>
        /// currentDragAxis is the committed Line being moved as a whole; currentEditAxis is the
        /// Line whose endpoint thumb is being dragged, and isMovingStartThumb says which endpoint.
        /// </summary>
        private Line currentDragAxis;
        private Line currentEditAxis;
        private bool isMovingStartThumb = true;

        #endregion

        #region Constructor

        /// <summary>
        /// A zero or negative inner size makes the constructor return before any handler, binding
        /// or designer subscription is attached, so such an adorner stays passive.
        /// </summary>
        public UserDefinedLineSegmentGraphEditAxisAdorner(UIElement element)
            : base(element)
        {
            {
                bool illegalDrawing = (elementAdorned.Width - 2 * borderThickness <= 0) || (elementAdorned.Height - 2 * borderThickness <= 0);
                if (illegalDrawing)
                {
                    return;
                }
            }

            // The Unloaded handler removes the preview line and detaches ComponentChanged, pairing
            // with the subscription made at the end of this constructor.
            Unloaded += new RoutedEventHandler(UserDefinedLineSegmentGraphEditAxisUnloaded);
            SetupEditModeBindings();

            // Each area handler runs the axis-specific work first and then falls through to the
            // matching base handler.
            if (controlArea != null)
            {
                controlArea.MouseLeftButtonUp += new MouseButtonEventHandler(UDLSControlArea_MouseLeftButtonUp);
            }
            if (drawingArea != null)
            {
                drawingArea.MouseLeftButtonDown += new MouseButtonEventHandler(UDLSDrawingArea_MouseLeftButtonDown);
                drawingArea.MouseMove += new MouseEventHandler(UDLSDrawingArea_MouseMove);
                drawingArea.MouseLeftButtonUp += new MouseButtonEventHandler(UDLSDrawingArea_MouseLeftButtonUp);
            }
            if (legendArea != null)
            {
                legendArea.MouseLeftButtonUp += new MouseButtonEventHandler(UDLSLegendArea_MouseLeftButtonUp);
            }
            if (titleArea != null)
            {
                titleArea.MouseLeftButtonUp += new MouseButtonEventHandler(UDLSTitleArea_MouseLeftButtonUp);
            }

            designerSurface.ComponentChanged += new ComponentChangedEventHandler(this.DesignerSurface_ComponentChanged);
        }

        /// <summary>
        /// Registers CurrentEditMode with DragEdit as its default and a callback that refreshes
        /// cursors whenever the bound edit mode changes.
        /// </summary>
        static UserDefinedLineSegmentGraphEditAxisAdorner()
        {
            AxisMovingCursor = Cursors.Hand;
            AddAxisCursor = Cursors.Cross;
            DeleteAxisCursor = Cursors.Hand;

            TentativeElementStroke = Brushes.Black;
            TentativeSegmentStroke = Brushes.Blue;

            FrameworkPropertyMetadata currentEditModeProperty = new FrameworkPropertyMetadata
                (BasicShapeEditMode.DragEdit,
                FrameworkPropertyMetadataOptions.AffectsRender,
                new PropertyChangedCallback(CurrentEditModePropertyChangedCallback));

            CurrentEditModeProperty = DependencyProperty.Register
                ("CurrentEditMode", typeof(BasicShapeEditMode), typeof(UserDefinedLineSegmentGraphEditAxisAdorner), currentEditModeProperty);
        }

        #endregion

        #region Public methods

        public BasicShapeEditMode CurrentEditMode
        {
            get { return (BasicShapeEditMode)GetValue(CurrentEditModeProperty); }
            set { SetValue(CurrentEditModeProperty, value); }
        }

        /// <summary>
        /// Always returns false, so CurrentEditMode is reported as not needing serialization; its
        /// value comes from the binding anyway.
        /// </summary>
        public bool ShouldSerializeCurrentEditMode(DependencyObject obj)
        {
            return false;
        }
        #endregion

        #region Private methods.

        private static void CurrentEditModePropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ChangeVisualElementsCursor(d as UserDefinedLineSegmentGraphEditAxisAdorner);
        }

        /// <summary>
        /// Binding by the dependency property's name keeps CurrentEditMode in step with the
        /// element's EditMode, which is what triggers ChangeVisualElementsCursor.
        /// </summary>
        private void SetupEditModeBindings()
        {
            Binding binding = new Binding(GraphControlBase.EditModeProperty.Name);
            binding.Source = elementAdorned;
            binding.Mode = BindingMode.OneWay;
            SetBinding(UserDefinedLineSegmentGraphEditAxisAdorner.CurrentEditModeProperty, binding);
        }

        /// <summary>
        /// Builds one visual triple per stored axis, turning element-relative coordinates into
        /// adorner coordinates by adding the left/top offset and the border. For example, X1 = 50
        /// with leftMostPosition 10 and borderThickness 2 gives 62.
        /// </summary>
        protected override void ExtractPointCollection()
        {
            UserDefinedLineSegmentGraph element = elementAdorned as UserDefinedLineSegmentGraph;
            for (int index = 0; index < element.AxisInformationCollection.Count; index++)
            {
                Point start = new Point(leftMostPosition + borderThickness + element.AxisInformationCollection[index].X1, topMostPosition + borderThickness + element.AxisInformationCollection[index].Y1);
                Point end = new Point(leftMostPosition + borderThickness + element.AxisInformationCollection[index].X2, topMostPosition + borderThickness + element.AxisInformationCollection[index].Y2);
                AddAxisToVisualCollection
                    (CreateLineSegment(start, end, TentativeElementStroke, TentativeElementStrokeThickness, AxisMovingCursor), true);
            }
        }

        /// <summary>
        /// Wires the Line's mouse handlers and creates its two endpoint thumbs. It then adds line,
        /// start thumb and end thumb to visualCollection and thumbPointCollection at matching
        /// indices, so the two collections stay parallel.
        /// </summary>
        private void AddAxisToVisualCollection(Line newAxisLine, bool isInitialization)
        {
            Point startPoint = new Point(newAxisLine.X1, newAxisLine.Y1);
            Point endPoint = new Point(newAxisLine.X2, newAxisLine.Y2);

            DragStartedEventHandler thumbDragStartedEventHandler = new DragStartedEventHandler(EditPointDragStarted);
            DragDeltaEventHandler thumbDragDeltaEventHandler = new DragDeltaEventHandler(EditPointDragDelta);
            DragCompletedEventHandler thumbDragCompletedEventHandler = new DragCompletedEventHandler(EditPointDragCompleted);

            newAxisLine.MouseLeftButtonDown += new MouseButtonEventHandler(Axis_MouseLeftButtonDown);
            newAxisLine.MouseMove += new MouseEventHandler(Axis_MouseMove);
            newAxisLine.MouseLeave += new MouseEventHandler(Axis_MouseLeave);
            newAxisLine.MouseLeftButtonUp += new MouseButtonEventHandler(Axis_MouseLeftButtonUp);

            var startPointThumb = CreateAxisEditPointThumbWithEventHandler(AxisAdornerSize, thumbDragStartedEventHandler, thumbDragDeltaEventHandler, thumbDragCompletedEventHandler);
            var endPointThumb = CreateAxisEditPointThumbWithEventHandler(AxisAdornerSize, thumbDragStartedEventHandler, thumbDragDeltaEventHandler, thumbDragCompletedEventHandler);

            // The legend index is 10 + 3 × (stored axis count). When a new axis is drawn, the
            // element's count has not been raised yet, so this is the slot just after the last
            // existing triple.
            int indexToInsert = GetCurrentLegendIndex();
            // At initialization, or when the legend index equals Count, the triple is appended. If
            // the index lies beyond Count, neither branch runs and nothing is added.
            if (isInitialization || (indexToInsert == visualCollection.Count))
            {
                // The Line's own slot holds the exact start point. GetAxisPoints reads the start
                // from here and the end from the end thumb's corner.
                this.thumbPointCollection.Add(startPoint);
                this.visualCollection.Add(newAxisLine);

                this.thumbPointCollection.Add(new Point(startPoint.X - HalfAxisAdornerSize, startPoint.Y - HalfAxisAdornerSize));
                this.visualCollection.Add(startPointThumb);

                this.thumbPointCollection.Add(new Point(endPoint.X - HalfAxisAdornerSize, endPoint.Y - HalfAxisAdornerSize));
                this.visualCollection.Add(endPointThumb);
            }
            else if (indexToInsert < visualCollection.Count)
            {
                // Inserting in the order line, start thumb, end thumb at index, index+1, index+2
                // shifts the legend and title visuals three places back.
                this.thumbPointCollection.Insert(indexToInsert, startPoint);
                this.visualCollection.Insert(indexToInsert, newAxisLine);

                this.thumbPointCollection.Insert(indexToInsert + StartPointIndexOffset, new Point(startPoint.X - HalfAxisAdornerSize, startPoint.Y - HalfAxisAdornerSize));
                this.visualCollection.Insert(indexToInsert + StartPointIndexOffset, startPointThumb);

                this.thumbPointCollection.Insert(indexToInsert + EndPointIndexOffset, new Point(endPoint.X - HalfAxisAdornerSize, endPoint.Y - HalfAxisAdornerSize));
                this.visualCollection.Insert(indexToInsert + EndPointIndexOffset, endPointThumb);
            }
        }

        /// <summary>
        /// A null cursor leaves the Line's default cursor in place; the dashed preview relies on
        /// this.
        /// </summary>
        private Line CreateLineSegment(Point startPoint, Point endPoint, Brush stroke, double strokeThickness, Cursor cursor)
        {
            Line axis = new Line();
            axis.X1 = startPoint.X;
            axis.Y1 = startPoint.Y;
            axis.X2 = endPoint.X;
            axis.Y2 = endPoint.Y;
            axis.Stroke = stroke;
            axis.StrokeThickness = strokeThickness;
            if (cursor != null)
            {
                axis.Cursor = cursor;
            }

            return axis;
        }

        /// <summary>
        /// Removes a preview that may be left on tentativeCanvas if the adorner unloads
        /// mid-gesture.
        /// </summary>
        private void UserDefinedLineSegmentGraphEditAxisUnloaded(object sender, RoutedEventArgs e)
        {
            if (tentativeCanvas != null && tentativeCanvas.Children.Contains(tentativeAxis))
            {
                tentativeCanvas.Children.Remove(tentativeAxis);
            }
            tentativeAxis = null;

            // A new delegate on the same instance and method compares equal, so this removes the
            // handler added in the constructor.
            designerSurface.ComponentChanged -= new ComponentChangedEventHandler(this.DesignerSurface_ComponentChanged);
        }

        #region UserDefinedLineSegmentGraph Implementation

        /// <summary>
        /// When the drawing area was being dragged, the axes must move with it before the base
        /// handler commits the move. If there is no drag area or the axis triples are not in the
        /// expected layout, the move is abandoned and the base handler is skipped.
        /// </summary>
        private void UDLSControlArea_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (elementAdorned.EditMode == BasicShapeEditMode.DragEdit)
            {
                if (operationStatus == OperationType.MoveDrawing)
                {
                    if (currentDragArea == null || !UpdateAxisVisualCollectionByDrawingMove())
                    {
                        operationStatus = OperationType.None;
                        currentDragArea = null;
                        areaStartDragPoint = new Point(double.NaN, double.NaN);
                        e.Handled = true;
                        return;
                    }
                }
            }

            ControlArea_MouseLeftButtonUp(sender, e);
        }

        /// <summary>
        /// Acts only when no other operation is in progress. In ManualEdit it starts a new axis; in
        /// other modes it defers to the base drawing-area handler.
        /// </summary>
        private void UDLSDrawingArea_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (operationStatus == OperationType.None)
            {
                if (elementAdorned.EditMode == BasicShapeEditMode.ManualEdit)
                {
                    // A double click ends drawing by clearing the designer surface's EventHandler
                    // instead of starting an axis.
                    if (e.ClickCount >= 2)
                    {
                        designerSurface.EventHandler = null;
                        e.Handled = true;
                        return;
                    }

                    DataCollection<AxisInformation> axisInformationCollection = GetAxisInformationCollectionProperty();
                    // Once the collection holds MaximumCount axes, presses in ManualEdit are
                    // consumed and no axis is started.
                    if (axisInformationCollection.Count >= axisInformationCollection.MaximumCount)
                    {
                        e.Handled = true;
                        return;
                    }

                    axisStartDrawingPoint = e.GetPosition(tentativeCanvas);
                    // Starts a zero-length preview at the press point. Mouse moves then stretch
                    // its end until release.
                    AddNewTentativeAxis(axisStartDrawingPoint, axisStartDrawingPoint);

                    operationStatus = OperationType.AddAxis;
                    e.Handled = true;
                    return;
                }

                DrawingArea_MouseLeftButtonDown(sender, e);
            }
        }

        /// <summary>
        /// Updates the preview while a gesture is active. Thumb drags (MoveAxisThumb) are not
        /// handled here because the thumbs' DragDelta handler covers them.
        /// </summary>
        private void UDLSDrawingArea_MouseMove(object sender, MouseEventArgs e)
        {
            Point position = e.GetPosition(tentativeCanvas);

            switch (elementAdorned.EditMode)
            {
                case BasicShapeEditMode.ManualEdit:
                    #region ManualEdit
                    
                    // The NaN check ignores moves that arrive without a preceding press in
                    // ManualEdit.
                    if ((operationStatus == OperationType.AddAxis) && !double.IsNaN(axisStartDrawingPoint.X) && !double.IsNaN(axisStartDrawingPoint.Y))
                    {
                        tentativeAxis.X2 = position.X;
                        tentativeAxis.Y2 = position.Y;
                    }

                    #endregion
                    break;
                case BasicShapeEditMode.DragEdit:
                    #region DragEdit

                    switch (operationStatus)
                    {
                        case OperationType.None:
                            // Do nothing.
                            break;

                        case OperationType.AddAxis:
                            // Do nothing.
                            break;

                        case OperationType.MoveAxis:
                            if (tentativeAxis != null)
                            {
                                AxisMovingUpdate(position);
                            }
                            break;

                        // Title, legend and drawing moves belong to the base handler, which
                        // decides Handled itself, so this returns before the final line.
                        case OperationType.MoveTitle:
                        case OperationType.MoveLegend:
                        case OperationType.MoveDrawing:
                            DrawingArea_MouseMove(sender, e);
                            return;
                    }

                    #endregion
                    break;

                case BasicShapeEditMode.SelectEditPoint:
                    #region SelectEditPoint


                    #endregion     
                    break;
            }

            e.Handled = true;
        }

        /// <summary>
        /// Completes the gesture that the press started. In ManualEdit that means committing a
        /// drawn axis; in DragEdit it means forwarding or finishing a move.
        /// </summary>
        private void UDLSDrawingArea_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var editMode = elementAdorned.EditMode;
            switch (editMode)
            {
                case BasicShapeEditMode.ManualEdit:
                    #region  ManualEdit
                    if ((operationStatus == OperationType.AddAxis) && !double.IsNaN(axisStartDrawingPoint.X) && !double.IsNaN(axisStartDrawingPoint.Y))
                    {
                        Point endPoint = e.GetPosition(tentativeCanvas);
                        // A release within 2.0 units of the press counts as a click, not a drag,
                        // so no axis is created. The state is still reset below.
                        bool isSamePosition = PathGeometryHelper.IsSamePointsByRange(axisStartDrawingPoint, endPoint, 2.0);
                        if (!isSamePosition)
                        {
                            // Converts tentativeCanvas coordinates to adorner coordinates by
                            // subtracting the element's canvas position. For example, a press at
                            // (160, 90) with the element at (100, 50) gives (60, 40).
                            Point startElementPoint = new Point(axisStartDrawingPoint.X - Canvas.GetLeft(elementAdorned), axisStartDrawingPoint.Y - Canvas.GetTop(elementAdorned));
                            Point endElementPoint = new Point(endPoint.X - Canvas.GetLeft(elementAdorned), endPoint.Y - Canvas.GetTop(elementAdorned));
                            // The visual triple must be inserted before AddElementAxis runs.
                            // AddElementAxis reads the new points from the slot at the current
                            // legend index, which is still the old count's index until the element
                            // stores the axis.
                            AddAxisToVisualCollection(CreateLineSegment(startElementPoint, endElementPoint, TentativeElementStroke, TentativeElementStrokeThickness, AxisMovingCursor), false);
                            AddElementAxis();
                            tentativeCanvas.Children.Remove(tentativeAxis);
                            InvalidateArrange();
                        }

                        operationStatus = OperationType.None;
                        tentativeAxis = null;
                        axisStartDrawingPoint = new Point(double.NaN, double.NaN);
                        e.Handled = true;
                        return;
                    }

                    #endregion
                    break;

                case BasicShapeEditMode.DragEdit:
                    #region DragEdit

                    switch (operationStatus)
                    {
                        case OperationType.None:
                            break;

                        case OperationType.AddAxis:
                            break;

                        // Releasing over the drawing area rather than over the line still ends an
                        // axis move, so it is routed to the axis release handler.
                        case OperationType.MoveAxis:
                            Axis_MouseLeftButtonUp(sender, e);
                            return;

                        case OperationType.MoveAxisThumb:
                            break;

                        case OperationType.MoveTitle:
                        case OperationType.MoveLegend:
                            DrawingArea_MouseLeftButtonUp(sender, e);
                            return;

                        // Same as the control-area case: shift the axes with the dragged drawing
                        // area first, or cancel the move if they cannot be shifted.
                        case OperationType.MoveDrawing:
                            if (currentDragArea == null || !UpdateAxisVisualCollectionByDrawingMove())
                            {
                                operationStatus = OperationType.None;
                                currentDragArea = null;
                                areaStartDragPoint = new Point(double.NaN, double.NaN);
                                e.Handled = true;
                                return;
                            }
                            DrawingArea_MouseLeftButtonUp(sender, e);
                            return;
                    }

                    #endregion
                    break;

                case BasicShapeEditMode.SelectEditPoint:
                    #region SelectEditPoint


                    #endregion
                    break;

                default:
                    return;
            }
        }

        /// <summary>
        /// Mirrors the control-area release, but a missing drag area here falls through to the base
        /// title handler instead of cancelling.
        /// </summary>
        private void UDLSTitleArea_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (elementAdorned.EditMode == BasicShapeEditMode.DragEdit)
            {
                if (currentDragArea != null && operationStatus == OperationType.MoveDrawing)
                {
                    if (!UpdateAxisVisualCollectionByDrawingMove())
                    {
                        e.Handled = true;
                        operationStatus = OperationType.None;
                        currentDragArea = null;
                        areaStartDragPoint = new Point(double.NaN, double.NaN);
                        return;
                    }
                }
            }

            TitleArea_MouseLeftButtonUp(sender, e);
        }

        /// <summary>
        /// Mirrors the title-area release for the legend area.
        /// </summary>
        private void UDLSLegendArea_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (elementAdorned.EditMode == BasicShapeEditMode.DragEdit)
            {
                if (currentDragArea != null && operationStatus == OperationType.MoveDrawing)
                {
                    if (!UpdateAxisVisualCollectionByDrawingMove())
                    {
                        e.Handled = true;
                        operationStatus = OperationType.None;
                        currentDragArea = null;
                        areaStartDragPoint = new Point(double.NaN, double.NaN);
                        return;
                    }
                }
            }

            LegendArea_MouseLeftButtonUp(sender, e);
        }

        #endregion

        #region Axis sub-event handlers.

        /// <summary>
        /// Remembers the pressed Line and press point for every mode, because SelectEditPoint
        /// deletion on release needs both.
        /// </summary>
        private void Axis_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            currentDragAxis = sender as Line;
            axisStartDragPoint = e.GetPosition(tentativeCanvas);
            if (elementAdorned.EditMode == BasicShapeEditMode.DragEdit)
            {
                if (operationStatus == OperationType.None)
                {
                    // The preview copies the pressed Line, shifted by the element's canvas
                    // position into tentativeCanvas coordinates.
                    AddNewTentativeAxis(new Point(currentDragAxis.X1 + Canvas.GetLeft(elementAdorned), currentDragAxis.Y1 + Canvas.GetTop(elementAdorned)), new Point(currentDragAxis.X2 + Canvas.GetLeft(elementAdorned), currentDragAxis.Y2 + Canvas.GetTop(elementAdorned)));

                    e.Handled = true;
                    operationStatus = OperationType.MoveAxis;
                    return;
                }
            }
            else if (elementAdorned.EditMode == BasicShapeEditMode.ManualEdit)
            {
                // In ManualEdit, pressing on an existing axis starts a new one, exactly as a press
                // on the empty drawing area would.
                e.Handled = false;
                UDLSDrawingArea_MouseLeftButtonDown(sender, e);
            }
        }

        /// <summary>
        /// The line can capture moves before the drawing area sees them, so it drives the same move
        /// preview.
        /// </summary>
        private void Axis_MouseMove(object sender, MouseEventArgs e)
        {
            if (elementAdorned.EditMode == BasicShapeEditMode.DragEdit)
            {
                if ((tentativeAxis != null) && (operationStatus == OperationType.MoveAxis))
                {
                    e.Handled = true;
                    AxisMovingUpdate(e.GetPosition(tentativeCanvas));
                }
            }
        }

        private void Axis_MouseLeave(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// In DragEdit this commits a whole-axis move to both endpoints and to the element. In
        /// SelectEditPoint a release within 2.0 units of the press deletes the axis.
        /// </summary>
        private void Axis_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (currentDragAxis == null)
            {
                return;
            }

            // IndexOf gives the Line's slot, which is the base index of its triple.
            // UpdateElementAxis and DeleteElementAxis turn it into a collection index with (index
            // − 10) / 3.
            int currentAxisIndex = visualCollection.IndexOf(currentDragAxis);
            if (elementAdorned.EditMode == BasicShapeEditMode.DragEdit)
            {
                if ((tentativeAxis != null) && (operationStatus == OperationType.MoveAxis))
                {
                    AxisMovedUpdate(currentAxisIndex, true, true);
                    UpdateElementAxis(currentAxisIndex);

                    operationStatus = OperationType.None;
                    tentativeAxis = null;
                    currentDragAxis = null;
                }
            }

            Point currentPoint = e.GetPosition(tentativeCanvas);
            if (elementAdorned.EditMode == BasicShapeEditMode.SelectEditPoint)
            {
                if (PathGeometryHelper.GetLengthBetweenTwoPoint(axisStartDragPoint, currentPoint) < 2.0)
                {
                    DeleteVisualElement(currentAxisIndex);
                    DeleteElementAxis(currentAxisIndex);
                    currentDragAxis = null;
                }
            }

            e.Handled = true;
            axisStartDragPoint = new Point(double.NaN, double.NaN);
        }

        #endregion

        #region Edit point sub-event handlers.

        /// <summary>
        /// All axis thumbs share this handler, so the role of a thumb is worked out from its
        /// position. Relative to index 10, a remainder of 1 modulo 3 is a start thumb and 2 is an
        /// end thumb. Remainder 0 is a Line, and IndexOf's −1 also falls below 10; both are
        /// ignored.
        /// </summary>
        private void EditPointDragStarted(object sender, DragStartedEventArgs e)
        {
            Thumb currentDragThumb = sender as Thumb;
            int currentDragThumbIndex = visualCollection.IndexOf(currentDragThumb);

            if ((currentDragThumbIndex < AxisStartingIndex) || (currentDragThumbIndex > visualCollection.Count) || ((currentDragThumbIndex - AxisStartingIndex) % AxisStepLength == 0))
            {
                return;
            }

            if ((currentDragThumbIndex - AxisStartingIndex) % AxisStepLength == StartPointIndexOffset)
            {
                // A start thumb must sit between its Line and the end thumb, otherwise the layout
                // is not a valid triple and the drag is ignored.
                if (currentDragThumbIndex + 1 > visualCollection.Count || 
                    !(visualCollection[currentDragThumbIndex - 1] is Line) || 
                    !(visualCollection[currentDragThumbIndex + 1] is Thumb))
                {
                    return;
                }

                isMovingStartThumb = true;
                currentEditAxis = visualCollection[currentDragThumbIndex - 1] as Line;
            }
            else
            {
                // An end thumb must follow its Line and start thumb; its Line is two slots back.
                if (!(visualCollection[currentDragThumbIndex - 2] is Line) ||
                    !(visualCollection[currentDragThumbIndex - 1] is Thumb))
                {
                    return;
                }

                isMovingStartThumb = false;
                currentEditAxis = visualCollection[currentDragThumbIndex - 2] as Line;
            }

            if (elementAdorned.EditMode == BasicShapeEditMode.DragEdit)
            {
                if (operationStatus == OperationType.None)
                {
                    // The dragged thumb is made invisible while the dashed preview shows the new
                    // position. Opacity is set back to 1 when the drag completes.
                    currentDragThumb.Opacity = 0.0;
                    operationStatus = OperationType.MoveAxisThumb;
                    AddNewTentativeAxis(new Point(currentEditAxis.X1 + Canvas.GetLeft(elementAdorned), currentEditAxis.Y1 + Canvas.GetTop(elementAdorned)), new Point(currentEditAxis.X2 + Canvas.GetLeft(elementAdorned), currentEditAxis.Y2 + Canvas.GetTop(elementAdorned)));
                    return;
                }
            }
        }

        /// <summary>
        /// Moves one endpoint of the preview. The reported change is added to the committed
        /// endpoint of currentEditAxis, which stays unchanged until completion.
        /// </summary>
        private void EditPointDragDelta(object sender, DragDeltaEventArgs e)
        {
            if ((elementAdorned.EditMode == BasicShapeEditMode.DragEdit) && (tentativeAxis != null))
            {
                if ((currentEditAxis != null) && (operationStatus == OperationType.MoveAxisThumb))
                {
                    // Drawing-area bounds in adorner coordinates. For example, leftMostPosition
                    // 10, border 2 and width 200 give the range 12 to 212 on x.
                    double containerLeftEnd = leftMostPosition + borderThickness;
                    double containerRightEnd = containerLeftEnd + drawingAreaWidth;
                    double containerTopEnd = topMostPosition + borderThickness;
                    double containerBottomEnd = containerTopEnd + drawingAreaHeight;

                    if (isMovingStartThumb)
                    {
                        // X and Y are checked separately. A coordinate that would leave the bounds
                        // keeps its previous preview value, so the point slides along the edge:
                        // with X1 = 100 and a change of +150, 250 exceeds 212 and x stays put.
                        if (currentEditAxis.X1 + e.HorizontalChange >= containerLeftEnd && currentEditAxis.X1 + e.HorizontalChange <= containerRightEnd)
                        {
                            tentativeAxis.X1 = currentEditAxis.X1 + Canvas.GetLeft(elementAdorned) + e.HorizontalChange;
                        }

                        if (currentEditAxis.Y1 + e.VerticalChange >= containerTopEnd && currentEditAxis.Y1 + e.VerticalChange <= containerBottomEnd)
                        {
                            tentativeAxis.Y1 = currentEditAxis.Y1 + Canvas.GetTop(elementAdorned) + e.VerticalChange;
                        }
                    }
                    else
                    {
                        if (currentEditAxis.X2 + e.HorizontalChange >= containerLeftEnd && currentEditAxis.X2 + e.HorizontalChange <= containerRightEnd)
                        {
                            tentativeAxis.X2 = currentEditAxis.X2 + Canvas.GetLeft(elementAdorned) + e.HorizontalChange;
                        }

                        if (currentEditAxis.Y2 + e.VerticalChange >= containerTopEnd && currentEditAxis.Y2 + e.VerticalChange <= containerBottomEnd)
                        {
                            tentativeAxis.Y2 = currentEditAxis.Y2 + Canvas.GetTop(elementAdorned) + e.VerticalChange;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Commits the moved endpoint in DragEdit. In SelectEditPoint, finishing any drag on a
        /// thumb deletes the whole axis.
        /// </summary>
        private void EditPointDragCompleted(object sender, DragCompletedEventArgs e)
        {
            if (currentEditAxis == null)
            {
                return;
            }

            int currentAxisIndex = visualCollection.IndexOf(currentEditAxis);
            (sender as UIElement).Opacity = 1.0;
            if (elementAdorned.EditMode == BasicShapeEditMode.DragEdit)
            {
                if ((tentativeAxis != null) && (currentEditAxis != null) && (operationStatus == OperationType.MoveAxisThumb))
                {
                    if (currentAxisIndex >= 0 && visualCollection[currentAxisIndex] is Line)
                    {
                        // Only the dragged endpoint is written back; the other endpoint and its
                        // thumb slot are left as they were.
                        AxisMovedUpdate(currentAxisIndex, isMovingStartThumb, !isMovingStartThumb);
                        UpdateElementAxis(currentAxisIndex);
                    }

                    tentativeAxis = null;
                    operationStatus = OperationType.None;
                }
            }
            else if (elementAdorned.EditMode == BasicShapeEditMode.SelectEditPoint)
            {
                if (currentEditAxis != null && currentAxisIndex >= 0 && visualCollection[currentAxisIndex] is Line)
                {
                    DeleteVisualElement(currentAxisIndex);
                    DeleteElementAxis(currentAxisIndex);
                }
            }

            // Clearing the edit axis and drag point lets the next thumb drag start from a clean
            // state whatever the mode was.
            currentEditAxis = null;
            axisThumbStartDragPoint = new Point(double.NaN, double.NaN);
        }

        #endregion

        /// <summary>
        /// Rebuilds all axis triples whenever the designer reports a change to this element's
        /// AxisInformationCollection.
        /// </summary>
        private void DesignerSurface_ComponentChanged(object sender, System.ComponentModel.Design.ComponentChangedEventArgs args)
        {
            // Check if the property changed.
            if (args.Component != null && args.Component == elementAdorned && args.Member.Name == UserDefinedLineSegmentGraph.AxisInformationCollectionProperty.Name)
            {
                RefreshAxis();
            }
        }

        /// <summary>
        /// Chooses the cursor for each part per mode. ManualEdit shows the add cursor on the
        /// drawing area only. DragEdit shows moving cursors on areas and axes. SelectEditPoint
        /// shows the hand on axes and thumbs. Other modes leave cursors unchanged.
        /// </summary>
        private static void ChangeVisualElementsCursor(UserDefinedLineSegmentGraphEditAxisAdorner control)
        {
            switch (control.CurrentEditMode)
            {
                case BasicShapeEditMode.ManualEdit:
                    SetVisualElementsCursor(control, AddAxisCursor, DefaultCursor, DefaultCursor, DefaultCursor, false, DefaultCursor);
                    break;

                case BasicShapeEditMode.DragEdit:
                    SetVisualElementsCursor(control, DefaultMovingCursor, DefaultMovingCursor, DefaultMovingCursor, AxisMovingCursor, false, AxisMovingCursor);
                    break;

                case BasicShapeEditMode.SelectEditPoint:
                    SetVisualElementsCursor(control, DefaultCursor, DefaultCursor, DefaultCursor, AxisMovingCursor, false, AxisMovingCursor);
                    break;
            }
        }

        private static void SetVisualElementsCursor(UserDefinedLineSegmentGraphEditAxisAdorner control, Cursor drawingAreaCursor, Cursor titleAreaCursor, Cursor legendAreaCursor, Cursor axisCursor, bool isAreaThumbCursor, Cursor axisThumbCursor)
        {
            int drawingIndex = control.GetCurrentDrawingIndex();
            int legendIndex = control.GetCurrentLegendIndex();
            int titleIndex = control.GetCurrentTitleIndex();
            int legendEndIndex = control.GetCurrentLegendIndex();

            // Each area gets its cursor only if its slot is inside the collection and actually
            // holds a Rectangle.
            if (drawingIndex < control.visualCollection.Count && control.visualCollection[drawingIndex] is Rectangle)
            {
                ((Rectangle)control.visualCollection[drawingIndex]).Cursor = drawingAreaCursor;
            }

            // A legend index above 10 means at least one axis exists. A first pass checks that
            // every triple is Line, Thumb, Thumb; if any is not, no axis cursor is changed.
            if (legendIndex > AxisStartingIndex)
            {
                bool isAxis = true;
                for (int count = AxisStartingIndex; count < legendIndex; count += AxisStepLength)
                {
                    if (!(control.visualCollection[count] is Line) || !(control.visualCollection[count + StartPointIndexOffset] is Thumb) || !(control.visualCollection[count + EndPointIndexOffset] is Thumb))
                    {
                        isAxis = false;
                    }
                }

                if (isAxis)
                {
                    for (int count = AxisStartingIndex; count < legendIndex; count += AxisStepLength)
                    {
                        // Set the cursor for axis.
                        ((Line)control.visualCollection[count]).Cursor = axisCursor;

                        // Set the cursor for edit points.
                        ((Thumb)control.visualCollection[count + StartPointIndexOffset]).Cursor = axisThumbCursor;
                        ((Thumb)control.visualCollection[count + EndPointIndexOffset]).Cursor = axisThumbCursor;
                    }
                }
            }

            if (titleIndex < control.visualCollection.Count && control.visualCollection[titleIndex] is Rectangle)
            {
                ((Rectangle)control.visualCollection[titleIndex]).Cursor = titleAreaCursor;
            }

            if (legendEndIndex < control.visualCollection.Count && control.visualCollection[legendEndIndex] is Rectangle)
            {
                ((Rectangle)control.visualCollection[legendEndIndex]).Cursor = legendAreaCursor;
            }
        }

        #region Axis edit helper methods.

        /// <summary>
        /// The stroke comes from the parent panel's background so the preview stays visible against
        /// it. The Z-index places it just below the top of tentativeCanvas.
        /// </summary>
        private void AddNewTentativeAxis(Point startPoint, Point endPoint)
        {
            Brush tentativeSegmentStroke = ColorHelper.GetComponentEditingColor(parentPanel.Background);
            tentativeAxis = CreateLineSegment(startPoint, endPoint, tentativeSegmentStroke, TentativeSegmentStrokeThickness, null);

            tentativeAxis.StrokeDashArray = TentativeSegmentStrokeDashArray;
            Panel.SetZIndex(tentativeAxis, ZIndexDefinitions.MaxZIndex - 3);
            tentativeCanvas.Children.Add(tentativeAxis);
        }

        /// <summary>
        /// Translates the whole preview by the mouse travel since the press. Both endpoints must
        /// stay inside the bounds on an axis for that axis to move, which keeps the line's length
        /// and angle. For example, at the right edge x stops while y can still follow.
        /// </summary>
        private void AxisMovingUpdate(Point point)
        {
            double deltaX = point.X - axisStartDragPoint.X;
            double deltaY = point.Y - axisStartDragPoint.Y;

            double containerLeftEnd = leftMostPosition + borderThickness;
            double containerRightEnd = containerLeftEnd + drawingAreaWidth;
            double containerTopEnd = topMostPosition + borderThickness;
            double containerBottomEnd = containerTopEnd + drawingAreaHeight;

            if (currentDragAxis.X1 + deltaX >= containerLeftEnd && currentDragAxis.X1 + deltaX <= containerRightEnd && currentDragAxis.X2 + deltaX >= containerLeftEnd && currentDragAxis.X2 + deltaX <= containerRightEnd)
            {
                tentativeAxis.X1 = currentDragAxis.X1 + Canvas.GetLeft(elementAdorned) + deltaX;
                tentativeAxis.X2 = currentDragAxis.X2 + Canvas.GetLeft(elementAdorned) + deltaX;
            }

            if (currentDragAxis.Y1 + deltaY >= containerTopEnd && currentDragAxis.Y1 + deltaY <= containerBottomEnd && currentDragAxis.Y2 + deltaY >= containerTopEnd && currentDragAxis.Y2 + deltaY <= containerBottomEnd)
            {
                tentativeAxis.Y1 = currentDragAxis.Y1 + Canvas.GetTop(elementAdorned) + deltaY;
                tentativeAxis.Y2 = currentDragAxis.Y2 + Canvas.GetTop(elementAdorned) + deltaY;
            }
        }

        /// <summary>
        /// Copies the preview's chosen endpoints back into the committed Line, converting from
        /// tentativeCanvas coordinates to adorner coordinates. It refreshes the matching
        /// thumbPointCollection slots and then removes the preview.
        /// </summary>
        private void AxisMovedUpdate(int currentAxisIndex, bool updateStartPoint, bool updateEndPoint)
        {
            if (currentAxisIndex >= 0 && visualCollection[currentAxisIndex] is Line)
            {
                if (updateStartPoint)
                {
                    Point startPoint = new Point(tentativeAxis.X1 - Canvas.GetLeft(elementAdorned), tentativeAxis.Y1 - Canvas.GetTop(elementAdorned));
                    ((Line)visualCollection[currentAxisIndex]).X1 = startPoint.X;
                    ((Line)visualCollection[currentAxisIndex]).Y1 = startPoint.Y;
                    // Slot currentAxisIndex holds the exact start point and the next slot holds
                    // the start thumb's corner; both depend on the start point.
                    this.thumbPointCollection.RemoveAt(currentAxisIndex);
                    this.thumbPointCollection.Insert(currentAxisIndex, startPoint);

                    this.thumbPointCollection.RemoveAt(currentAxisIndex + StartPointIndexOffset);
                    this.thumbPointCollection.Insert(currentAxisIndex + StartPointIndexOffset, new Point(startPoint.X - HalfAxisAdornerSize, startPoint.Y - HalfAxisAdornerSize));
                }

                if (updateEndPoint)
                {
                    Point endPoint = new Point(tentativeAxis.X2 - Canvas.GetLeft(elementAdorned), tentativeAxis.Y2 - Canvas.GetTop(elementAdorned));
                    ((Line)visualCollection[currentAxisIndex]).X2 = endPoint.X;
                    ((Line)visualCollection[currentAxisIndex]).Y2 = endPoint.Y;
                    this.thumbPointCollection.RemoveAt(currentAxisIndex + EndPointIndexOffset);
                    this.thumbPointCollection.Insert(currentAxisIndex + EndPointIndexOffset, new Point(endPoint.X - HalfAxisAdornerSize, endPoint.Y - HalfAxisAdornerSize));
                }

                // The preview is removed only when the index names a Line. The callers clear
                // tentativeAxis afterwards in every case.
                tentativeCanvas.Children.Remove(tentativeAxis);
                InvalidateArrange();
            }
        }

        /// <summary>
        /// Shifts every axis by the distance the dragged drawing area moved. It returns false when
        /// there is nothing to measure against or when the axis slots are not proper triples, and
        /// the callers then cancel the area move.
        /// </summary>
        private bool UpdateAxisVisualCollectionByDrawingMove()
        {
            if (currentDragArea == null || drawingArea == null)
            {
                return false;
            }

            if (GetCurrentLegendIndex() > AxisStartingIndex)
            {
                // The drag area's margin is in tentativeCanvas coordinates, so the drawing area's
                // margin is shifted by the element's canvas position before subtracting. For
                // example, 135 − (20 + 100) = 15.
                double deltaX = currentDragArea.Margin.Left - (drawingArea.Margin.Left + Canvas.GetLeft(elementAdorned));
                double deltaY = currentDragArea.Margin.Top - (drawingArea.Margin.Top + Canvas.GetTop(elementAdorned));

                for (int count = AxisStartingIndex; count < GetCurrentLegendIndex(); count += AxisStepLength)
                {
                    if (!(visualCollection[count] is Line) || !(visualCollection[count + StartPointIndexOffset] is Thumb) || !(visualCollection[count + EndPointIndexOffset] is Thumb))
                    {
                        return false;
                    }
                }

                // Every slot from index 10 up to the legend index is shifted, covering the Line's
                // start point and both thumb corners of each triple.
                for (int index = AxisStartingIndex; index < GetCurrentLegendIndex(); index++)
                {
                    Point updatedThumbPoint = new Point(thumbPointCollection[index].X + deltaX, thumbPointCollection[index].Y + deltaY);
                    this.thumbPointCollection.RemoveAt(index);
                    this.thumbPointCollection.Insert(index, updatedThumbPoint);
                }

                for (int index = AxisStartingIndex; index < GetCurrentLegendIndex(); index += AxisStepLength)
                {
                    ((Line)visualCollection[index]).X1 = ((Line)visualCollection[index]).X1 + deltaX;
                    ((Line)visualCollection[index]).Y1 = ((Line)visualCollection[index]).Y1 + deltaY;
                    ((Line)visualCollection[index]).X2 = ((Line)visualCollection[index]).X2 + deltaX;
                    ((Line)visualCollection[index]).Y2 = ((Line)visualCollection[index]).Y2 + deltaY;
                }
            }

            return true;
        }

        /// <summary>
        /// Scales the axes about the drawing area's top-left so they keep their relative position
        /// when the area is resized. It does nothing when no resize preview exists.
        /// </summary>
        public void UpdateAxisVisualCollectionByDrawingResize() 
        {
            if (tentativeResizingArea == null)
            {
                return;
            }

            // Area before resize.
            Rectangle previousArea = (Rectangle)visualCollection[GetCurrentDrawingIndex()];
            Rectangle newArea = tentativeResizingArea;
            Point previousPoint = thumbPointCollection[GetCurrentDrawingIndex()];
            // The resize preview sits on the canvas, so the element's canvas position is
            // subtracted to compare it with the stored area position.
            Point newPoint = new Point(Canvas.GetLeft(newArea) - Canvas.GetLeft(elementAdorned), Canvas.GetTop(newArea) - Canvas.GetTop(elementAdorned));
            // Ratio of new to old size per direction. For example, widths 300 and 200 give hRatio
            // 1.5, so with the area at x = 12 an X1 of 112 becomes 12 + 100 × 1.5 = 162.
            double vRatio = newArea.ActualHeight / previousArea.ActualHeight;
            double hRatio = newArea.ActualWidth / previousArea.ActualWidth;

            for (int count = AxisStartingIndex; count < GetCurrentLegendIndex(); count += AxisStepLength)
            {
                // X1, Y1
                ((Line)visualCollection[count]).X1 = newPoint.X + (((Line)visualCollection[count]).X1 - previousPoint.X) * hRatio;
                ((Line)visualCollection[count]).Y1 = newPoint.Y + (((Line)visualCollection[count]).Y1 - previousPoint.Y) * vRatio;
                // The Line's own slot in thumbPointCollection gets the exact start point, and
                // the thumb slots get their corner points.
                this.thumbPointCollection.RemoveAt(count);
                this.thumbPointCollection.Insert(count, new Point(((Line)visualCollection[count]).X1, ((Line)visualCollection[count]).Y1));
                Point updatedStartThumbPoint = new Point(((Line)visualCollection[count]).X1 - HalfAxisAdornerSize, ((Line)visualCollection[count]).Y1 - HalfAxisAdornerSize);
                this.thumbPointCollection.RemoveAt(count + StartPointIndexOffset);
                this.thumbPointCollection.Insert(count + StartPointIndexOffset, updatedStartThumbPoint);

                // X2, Y2
                ((Line)visualCollection[count]).X2 = newPoint.X + (((Line)visualCollection[count]).X2 - previousPoint.X) * hRatio;
                ((Line)visualCollection[count]).Y2 = newPoint.Y + (((Line)visualCollection[count]).Y2 - previousPoint.Y) * vRatio;
                Point updatedEndThumbPoint = new Point(((Line)visualCollection[count]).X2 - HalfAxisAdornerSize, ((Line)visualCollection[count]).Y2 - HalfAxisAdornerSize);
                this.thumbPointCollection.RemoveAt(count + EndPointIndexOffset);
                this.thumbPointCollection.Insert(count + EndPointIndexOffset, updatedEndThumbPoint);
            }
        }

        /// <summary>
        /// Removes a triple from the highest index down, so the lower indices still name the same
        /// items while removing. thumbPointCollection is trimmed the same way to stay parallel.
        /// </summary>
        private void DeleteVisualElement(int currentAxisIndex)
        {
            visualCollection.RemoveAt(currentAxisIndex + EndPointIndexOffset);
            visualCollection.RemoveAt(currentAxisIndex + StartPointIndexOffset);
            visualCollection.RemoveAt(currentAxisIndex);
            this.thumbPointCollection.RemoveAt(currentAxisIndex + EndPointIndexOffset);
            this.thumbPointCollection.RemoveAt(currentAxisIndex + StartPointIndexOffset);
            this.thumbPointCollection.RemoveAt(currentAxisIndex);
        }

        /// <summary>
        /// Base resizes the drawing area first; the axes are then rescaled from the resize preview.
        /// </summary>
        protected override void UpdateDrawingAreaSize()
        {
            base.UpdateDrawingAreaSize();

            // Update the axis after resizing the drawing area.
            UpdateAxisVisualCollectionByDrawingResize();
        }

        /// <summary>
        /// Maps a Line's visual index to its position in the collection and stores its current
        /// endpoints. For example, index 16 gives (16 − 10) / 3 = 2. Indices below 10, including
        /// −1, are ignored.
        /// </summary>
        private void UpdateElementAxis(int updatedIndex)
        {
            if (updatedIndex < AxisStartingIndex)
            {
                return;
            }

            int axisIndex = (updatedIndex - AxisStartingIndex) / AxisStepLength;
            PointCollection updatedPoints = GetAxisPoints(updatedIndex);
            UserDefinedLineSegmentGraph element = elementAdorned as UserDefinedLineSegmentGraph;
            element.UpdateAxisInformation(axisIndex, updatedPoints);
        }

        /// <summary>
        /// Reads the new triple's points from the current legend index. This works only while the
        /// element still holds the old count, which is why it runs after the visual insert and
        /// before AddAxisInformation changes the count.
        /// </summary>
        private void AddElementAxis()
        {
            int insertLocation = GetCurrentLegendIndex();
            PointCollection updatedPoints = GetAxisPoints(insertLocation);
            UserDefinedLineSegmentGraph element = elementAdorned as UserDefinedLineSegmentGraph;
            AxisInformation axis = new AxisInformation();
            axis.X1 = updatedPoints[0].X;
            axis.Y1 = updatedPoints[0].Y;
            axis.X2 = updatedPoints[1].X;
            axis.Y2 = updatedPoints[1].Y;
            element.AddAxisInformation(axis);
        }

        /// <summary>
        /// Uses the same index mapping as UpdateElementAxis. The visual triple is removed
        /// separately through DeleteVisualElement.
        /// </summary>
        private void DeleteElementAxis(int deletedIndex)
        {
            int axisIndex = (deletedIndex - AxisStartingIndex) / AxisStepLength;
            UserDefinedLineSegmentGraph element = elementAdorned as UserDefinedLineSegmentGraph;
            element.DeleteAxisInformation(axisIndex);
        }

        /// <summary>
        /// Reads the collection through its property descriptor, looked up by the dependency
        /// property's name.
        /// </summary>
        protected DataCollection<AxisInformation> GetAxisInformationCollectionProperty()
        {
            PropertyDescriptor axisInformationCollectionPropertyDescriptor = TypeDescriptor.GetProperties(elementAdorned).Find(UserDefinedLineSegmentGraph.AxisInformationCollectionProperty.Name, false);
            axisInformationCollectionPropertyDescriptor.GetValue(elementAdorned);
            return (DataCollection<AxisInformation>)axisInformationCollectionPropertyDescriptor.GetValue(elementAdorned);
        }

        /// <summary>
        /// Refreshes the thumb positions of the drawing area, of the legend and title areas when
        /// they are shown, and of the axes. Each area rectangle's thumbs start in the slot right
        /// after it.
        /// </summary>
        protected override void UpdateThumbPointCollection()
        {
            Rectangle element = visualCollection[1] as Rectangle;
            if (element != null)
            {
                UpdateAreaThumbPointCollection(element, 2);
            }

            if (!elementAdorned.ShowGraphAreaOnly)
            {
                element = visualCollection[GetCurrentLegendIndex()] as Rectangle;
                if (element != null)
                {
                    UpdateAreaThumbPointCollection(element, GetCurrentLegendIndex() + 1);
                }

                element = visualCollection[GetCurrentTitleIndex()] as Rectangle;
                if (element != null)
                {
                    UpdateAreaThumbPointCollection(element, GetCurrentTitleIndex() + 1);
                }
            }

            if (((UserDefinedLineSegmentGraph)elementAdorned).AxisInformationCollection != null)
            {
                int axisCount = ((UserDefinedLineSegmentGraph)elementAdorned).AxisInformationCollection.Count;
                int currentAxisIndex = AxisStartingIndex;
                // For each axis the Line is read at one index and its two thumb corners are
                // rewritten in the next two slots. The Line's own slot is left as it is. For
                // example, the first pass reads 10 and writes 11 and 12, and the next Line is at
                // 13.
                for (int count = 0; count < axisCount; count++)
                {
                    Line axis = visualCollection[currentAxisIndex++] as Line;
                    this.thumbPointCollection.RemoveAt(currentAxisIndex);
                    this.thumbPointCollection.Insert(currentAxisIndex++, new Point(axis.X1 - HalfAxisAdornerSize, axis.Y1 - HalfAxisAdornerSize));
                    this.thumbPointCollection.RemoveAt(currentAxisIndex);
                    this.thumbPointCollection.Insert(currentAxisIndex++, new Point(axis.X2 - HalfAxisAdornerSize, axis.Y2 - HalfAxisAdornerSize));
                }
            }
        }

        private Thumb CreateAxisEditPointThumbWithEventHandler
            (double size, DragStartedEventHandler thumbDragStartedEventHandler, DragDeltaEventHandler thumbDragDeltaEventHandler, DragCompletedEventHandler thumbDragCompletedEventHandler)
        {
            // Every axis thumb gets the same three drag handlers; EditPointDragStarted tells start
            // thumbs from end thumbs by index.
            Thumb thumb = new EditPointThumb(Cursors.Arrow) { Opacity = 1.0 };
            thumb.DragStarted += thumbDragStartedEventHandler;
            thumb.DragDelta += thumbDragDeltaEventHandler;
            thumb.DragCompleted += thumbDragCompletedEventHandler;

            return thumb;
        }

        /// <summary>
        /// Returns element-relative start and end points for the triple whose Line is at the given
        /// index. The start comes from the Line's slot; the end comes from the end thumb's corner
        /// plus the half size. For example, a corner of (108, 76) with half size 4, left offset 10
        /// and border 2 gives (100, 68).
        /// </summary>
        private PointCollection GetAxisPoints(int axisIndex)
        {
            PointCollection axisPoints = new PointCollection();
            axisPoints.Add(new Point(thumbPointCollection[axisIndex].X - leftMostPosition - borderThickness, thumbPointCollection[axisIndex].Y - topMostPosition - borderThickness));
            axisPoints.Add(new Point(thumbPointCollection[axisIndex + EndPointIndexOffset].X + HalfAxisAdornerSize - leftMostPosition - borderThickness, thumbPointCollection[axisIndex + EndPointIndexOffset].Y + HalfAxisAdornerSize - topMostPosition - borderThickness));

            return axisPoints;
        }

        /// <summary>
        /// The title Rectangle follows nine slots after the legend; with 2 axes it sits at 18 + 6 +
        /// 1 = 25.
        /// </summary>
        protected override int GetCurrentTitleIndex()
        {
            return (18 + (((UserDefinedLineSegmentGraph)elementAdorned).AxisInformationCollection.Count * AxisStepLength)) + 1;
        }

        /// <summary>
        /// The legend Rectangle comes straight after the last axis triple: 10 + 3 × count, for
        /// example 16 with 2 axes.
        /// </summary>
        protected override int GetCurrentLegendIndex()
        {
            return (9 + (((UserDefinedLineSegmentGraph)elementAdorned).AxisInformationCollection.Count * AxisStepLength)) + 1;
        }

        /// <summary>
        /// Clears all axis triples and rebuilds them from the element's data. Each one is inserted
        /// at index 10 in reverse order, so the final order matches the collection: inserting C,
        /// then B, then A leaves A at 10, B at 13 and C at 16.
        /// </summary>
        private void RefreshAxis()
        {
            DataCollection<AxisInformation> axisInformationCollection = GetAxisInformationCollectionProperty();
            int axisCount = axisInformationCollection == null ? 0 : axisInformationCollection.Count;
            CleanUpAxisVisualCollection();

            for (int count = axisCount - 1; count >= 0; count--)
            {
                Point start = new Point(leftMostPosition + borderThickness + axisInformationCollection[count].X1, topMostPosition + borderThickness + axisInformationCollection[count].Y1);
                Point end = new Point(leftMostPosition + borderThickness + axisInformationCollection[count].X2, topMostPosition + borderThickness + axisInformationCollection[count].Y2);
                AddAxisToVisualCollection
                    (CreateLineSegment(start, end, TentativeElementStroke, TentativeElementStrokeThickness, AxisMovingCursor), AxisStartingIndex);
            }
        }

        /// <summary>
        /// The number of non-axis visuals depends on whether only the graph area is shown: 10 when
        /// it is, 28 otherwise. The rest, divided by three, is the number of triples to remove from
        /// index 10.
        /// </summary>
        private void CleanUpAxisVisualCollection()
        {
            int defaultCount;

            if (elementAdorned.ShowGraphAreaOnly)
            {
                defaultCount = AxisStartingIndex;
            }
            else
            {
                defaultCount = 28;
            }

            int currentAxisCount = (visualCollection.Count - defaultCount) / AxisStepLength;
            for (int count = 0; count < currentAxisCount; count++)
            {
                DeleteVisualElement(AxisStartingIndex);
            }
        }

        /// <summary>
        /// Same wiring as the other overload, but always inserts the triple at the given index.
        /// RefreshAxis uses it to rebuild from index 10.
        /// </summary>
        private void AddAxisToVisualCollection(Line newAxisLine, int newAxisIndex)
        {
            Point startPoint = new Point(newAxisLine.X1, newAxisLine.Y1);
            Point endPoint = new Point(newAxisLine.X2, newAxisLine.Y2);

            DragStartedEventHandler thumbDragStartedEventHandler = new DragStartedEventHandler(EditPointDragStarted);
            DragDeltaEventHandler thumbDragDeltaEventHandler = new DragDeltaEventHandler(EditPointDragDelta);
            DragCompletedEventHandler thumbDragCompletedEventHandler = new DragCompletedEventHandler(EditPointDragCompleted);

            newAxisLine.MouseLeftButtonDown += new MouseButtonEventHandler(Axis_MouseLeftButtonDown);
            newAxisLine.MouseMove += new MouseEventHandler(Axis_MouseMove);
            newAxisLine.MouseLeave += new MouseEventHandler(Axis_MouseLeave);
            newAxisLine.MouseLeftButtonUp += new MouseButtonEventHandler(Axis_MouseLeftButtonUp);

            var startPointThumb = CreateAxisEditPointThumbWithEventHandler(AxisAdornerSize, thumbDragStartedEventHandler, thumbDragDeltaEventHandler, thumbDragCompletedEventHandler);
            var endPointThumb = CreateAxisEditPointThumbWithEventHandler(AxisAdornerSize, thumbDragStartedEventHandler, thumbDragDeltaEventHandler, thumbDragCompletedEventHandler);

            thumbPointCollection.Insert(newAxisIndex, startPoint);
            visualCollection.Insert(newAxisIndex, newAxisLine);

            thumbPointCollection.Insert(newAxisIndex + StartPointIndexOffset, new Point(startPoint.X - HalfAxisAdornerSize, startPoint.Y - HalfAxisAdornerSize));
            visualCollection.Insert(newAxisIndex + StartPointIndexOffset, startPointThumb);

            thumbPointCollection.Insert(newAxisIndex + EndPointIndexOffset, new Point(endPoint.X - HalfAxisAdornerSize, endPoint.Y - HalfAxisAdornerSize));
            visualCollection.Insert(newAxisIndex + EndPointIndexOffset, endPointThumb);
        }

        public override GeneralTransform GetDesiredTransform(GeneralTransform transform)
        {
            // An adorner built without a usable drawing area has no designer surface.
            if (designerSurface == null)
            {
                return base.GetDesiredTransform(transform);
            }

            // Resizes axis thumbs against zoom so they look the same size on screen. For example,
            // a zoom of 2 gives size 4 and half size 2, and a zoom of 0.5 gives 16 and 8.
            IZoomCanvasSevice zoomInservice = designerSurface.ServiceManager.LookUpService<IZoomCanvasSevice>();
            AxisAdornerSize = DefaultAxisAdornerSize/zoomInservice.Current;
            HalfAxisAdornerSize = AxisAdornerSize / 2;
            return base.GetDesiredTransform(transform);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            // An adorner built without a usable drawing area has no parent panel and no axes.
            if (parentPanel == null)
            {
                return base.ArrangeOverride(finalSize);
            }

            // Before the base arranges the visuals, each axis is recoloured to suit the panel
            // background. Endpoint thumbs are collapsed in ManualEdit, so they neither show nor
            // take input while new axes are drawn, and shown in the other modes.
            int axisCount = GetAxisInformationCollectionProperty().Count;
            int currentIndex = AxisStartingIndex;
            Brush stroke = ColorHelper.GetComponentEditingColor(parentPanel.Background);
            Brush thumbForeground = ColorHelper.GetAdornerThumbColor(parentPanel.Background);
            for (int count = 0; count < axisCount; count++)
            {
                Line axis = visualCollection[currentIndex++] as Line;
                axis.Stroke = stroke;
                Thumb startPointThumb = visualCollection[currentIndex++] as Thumb;
                startPointThumb.Visibility = elementAdorned.EditMode == BasicShapeEditMode.ManualEdit ? Visibility.Collapsed : Visibility.Visible;
                startPointThumb.Foreground = thumbForeground;
                Thumb endPointThumb = visualCollection[currentIndex++] as Thumb;
                endPointThumb.Visibility = elementAdorned.EditMode == BasicShapeEditMode.ManualEdit ? Visibility.Collapsed : Visibility.Visible;
                endPointThumb.Foreground = thumbForeground;
            }

            return base.ArrangeOverride(finalSize);
        }
        #endregion
        #endregion
    }
}
