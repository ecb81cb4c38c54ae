/*
 * Draws draggable handles over a connector on a designer canvas: two end-point thumbs at the first
 * and last points, and control-point thumbs placed by a ConnectorManipulationController. While
 * loaded, the adorner mirrors the connector's Points and its two connection-point Guids through
 * one-way bindings. A change to Points rebuilds the thumb set when the control-point count
 * differs, then forces layout, where ArrangeOverride places each thumb and colors each end point
 * by whether its Guid is non-empty. Dragging a thumb calls start, continue, then end or cancel on
 * the controller, shows a dashed preview path (plus a pointer marker for end points) on the
 * connector's parent canvas, and blocks component deletion until the drag completes.
 * GetDesiredTransform divides thumb sizes by the current zoom so the handles keep a constant
 * on-screen size.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component.Connector;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.Connector
{
    /// <summary>
    /// Adorner for <see cref="Connector"/>.
    /// </summary>
    public class ConnectorAdorner : Adorner
    {
        #region Constants

        /// <summary>
        /// Half size (width, height) of end point in pixel.
        /// </summary>
        private const double EndPointHalfSize = 4.0;

        /// <summary>
        /// Half size (width, height) of control point in pixel.
        /// </summary>
        private const double ControlPointHalfSize = 2.5;

        #endregion

        #region Dependency properties

        /// <summary>
        /// Synchronize points from connector target to this adorner.
        /// </summary>
        private static readonly DependencyProperty PointsProperty =
            DependencyProperty.Register(
                "Points",
                typeof(PointCollection),
                typeof(ConnectorAdorner),
                new FrameworkPropertyMetadata(
                    null,
                    FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender,
                    PointsChangedHandler));

        /// <summary>
        /// Synchronize first connection point guid from connector target to this adorner.
        /// </summary>
        private static readonly DependencyProperty FirstConnectionPointGuidProperty =
            DependencyProperty.Register(
                "FirstConnectionPointGuid",
                typeof(Guid),
                typeof(ConnectorAdorner),
                new FrameworkPropertyMetadata(
                    Guid.Empty,
                    FrameworkPropertyMetadataOptions.AffectsRender,
                    GuidChangedHandler));

        /// <summary>
        /// Synchronize second connection point guid from connector target to this adorner.
        /// </summary>
        private static readonly DependencyProperty SecondConnectionPointGuidProperty =
            DependencyProperty.Register(
                "SecondConnectionPointGuid",
                typeof(Guid),
                typeof(ConnectorAdorner),
                new FrameworkPropertyMetadata(
                    Guid.Empty,
                    FrameworkPropertyMetadataOptions.AffectsRender,
                    GuidChangedHandler));

        #endregion

        #region Fields

        /// <summary>
        /// Designer that owns the connector; supplies the services and the CanDeleteComponent flag
        /// that drags switch off and on.
        /// </summary>
        private readonly IDesignerSurface designerSurface;

        /// <summary>
        /// Mouse positions are read in this canvas's coordinates, and the preview path and pointer
        /// marker are added to it during drags.
        /// </summary>
        private readonly Canvas parentCanvas;

        private readonly Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.Connector.Connector connector;

        private readonly ISnappingService snappingService;

        private readonly IZoomCanvasSevice zoomService;

        /// <summary>
        /// Hit-tests the canvas for a connection point under the mouse while an end point is
        /// dragged.
        /// </summary>
        private readonly IConnectingService connectingService;

        /// <summary>
        /// Holds the thumbs in the order first end point, control points, second end point; empty
        /// when the connector has fewer than two points.
        /// </summary>
        private VisualCollection visualChildren;

        /// <summary>
        /// A thumb's position in this list is the control-point index passed to the controller.
        /// </summary>
        private List<Thumb> controlPoints;

        private Thumb firstEndPointThumb;

        private Thumb secondEndPointThumb;

        private Path previewPath;

        /// <summary>
        /// Created lazily on the first end-point drag and reused afterwards.
        /// </summary>
        private ConnectorPointer connectorPointer;

        /// <summary>
        /// Connection point currently highlighted under the dragged end point; if it is non-null
        /// when the drag completes, the end point is plugged into it.
        /// </summary>
        private IConnectionPoint currentConnectionPoint;

        /// <summary>
        /// Receives the start, continue and end-or-cancel calls of every drag in that order, and
        /// supplies the control-point count, positions, directions and enabled state.
        /// </summary>
        private ConnectorManipulationController controller;

        /// <summary>
        /// Handlers are kept as fields so the exact delegate instances added to thumbs can be
        /// removed again, which EnsureCorrectControlPointsCount does for discarded control-point
        /// thumbs.
        /// </summary>
        private DragStartedEventHandler endPointDragStartHandler;

        private DragDeltaEventHandler endPointDragDeltaHandler;

        private DragCompletedEventHandler endPointDragCompleteHandler;

        private DragStartedEventHandler controlPointDragStartHandler;

        private DragDeltaEventHandler controlPointDragDeltaHandler;

        private DragCompletedEventHandler controlPointDragCompleteHandler;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectorAdorner"/> class.
        /// </summary>
        /// <param name="component">Adorned element.</param>
        public ConnectorAdorner(FrameworkElement component)
            : base(component)
        {
            // The component is expected to be a Connector whose parent is a Canvas; the next lines
            // and the drag handlers dereference both.
            this.connector = component as Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.Connector.Connector;
            this.designerSurface = DesignerManager.Instance.GetDesigner(component);
            this.parentCanvas = this.connector.Parent as Canvas;

            // Services are looked up once here and reused for every drag.
            this.snappingService = this.designerSurface.ServiceManager.LookUpService<ISnappingService>();
            this.zoomService = this.designerSurface.ServiceManager.LookUpService<IZoomCanvasSevice>();
            this.connectingService = this.designerSurface.ServiceManager.LookUpService<IConnectingService>();

            // Must exist before CreateVisualElements, because building the control-point thumbs
            // reads ControlPointCount from it.
            this.controller = new ConnectorManipulationController(this.connector, this.designerSurface);

            // Assigned before CreateVisualElements, since CreateEndPointThumb subscribes these
            // fields; subscribing while they are still null would add nothing and leave the
            // end-point thumbs inert.
            this.endPointDragStartHandler = this.EndPointDragStarted;
            this.endPointDragDeltaHandler = this.EndPointDragDelta;
            this.endPointDragCompleteHandler = this.EndPointDragCompleted;
            this.controlPointDragStartHandler = this.ControlPointDragStarted;
            this.controlPointDragDeltaHandler = this.ControlPointDragDelta;
            this.controlPointDragCompleteHandler = this.ControlPointDragCompleted;

            this.CreateVisualElements();

            // Bindings exist only while loaded, so an unloaded adorner stops following the
            // connector.
            this.Loaded += this.LoadedEventHandler;
            this.Unloaded += this.UnloadedEventHandler;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Overrides <see cref="FrameworkElement.VisualChildrenCount"/>.
        /// </summary>
        protected override int VisualChildrenCount
        {
            get
            {
                // Zero while the connector has fewer than two points, otherwise two end points
                // plus the control-point count.
                return this.visualChildren.Count;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Overrides <see cref="FrameworkElement.GetVisualChild"/>.
        /// </summary>
        /// <param name="index">The zero-based index of the requested child element in the collection.</param>
        /// <returns>The requested child element. This should not return null; if the provided index is out of range, an exception is thrown.</returns>
        protected override Visual GetVisualChild(int index)
        {
            return this.visualChildren[index];
        }

        /// <summary>
        /// Overrides <see cref="FrameworkElement.ArrangeOverride"/>.
        /// </summary>
        /// <param name="finalSize">The final area within the parent that this element should use to arrange itself and its children.</param>
        /// <returns>The actual size that is used after the element is arranged in layout.</returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            // With fewer than two points nothing is arranged, matching the empty visual
            // collection.
            if (this.connector.Points != null && this.connector.Points.Count >= 2)
            {
                this.ArrangeEndPointThumb(this.firstEndPointThumb, ConnectorEndPointId.FirstEndPoint);
                // An end point is drawn as connected exactly when its Guid is non-empty.
                UpdateEndPointThumbState(this.firstEndPointThumb, this.connector.FirstConnectionPointGuid != Guid.Empty);

                this.ArrangeEndPointThumb(this.secondEndPointThumb, ConnectorEndPointId.SecondEndPoint);
                UpdateEndPointThumbState(this.secondEndPointThumb, this.connector.SecondConnectionPointGuid != Guid.Empty);

                // Min guards against the controller's count changing before the thumb list is
                // resized; e.g. 3 thumbs and a controller count of 2 arranges only indices 0 and
                // 1.
                var controlPointsLength = Math.Min(this.controlPoints.Count, this.controller.ControlPointCount);
                for (var i = 0; i < controlPointsLength; i++)
                {
                    var controlPoint = this.controlPoints[i];

                    this.ArrangeControlPointThumb(controlPoint, i);
                    this.UpdateControlPointThumbState(controlPoint, i);
                }
            }

            // The adorner keeps the size it is given; only the child thumbs are placed.
            return finalSize;
        }

        /// <summary>
        /// Overrides <see cref="UIElement.GetDesiredTransform"/>.
        /// </summary>
        /// <param name="transform">Transform to be applied.</param>
        /// <returns>Transform.</returns>
        public override GeneralTransform GetDesiredTransform(GeneralTransform transform)
        {
            // Example at zoom 2: 4 * 2 / 2 = 4 units, which the zoom renders as 8 pixels again.
            // The zoom factor must be non-zero.
            var endPointSize = EndPointHalfSize * 2 / this.zoomService.Current;
            var endPointThickness = new Thickness(ConnectorCommon.EndPointBorderThickness.Left / this.zoomService.Current);

            var controlPointSize = ControlPointHalfSize * 2 / this.zoomService.Current;
            // Border thickness is scaled by the same factor, using the left value for all sides.
            var controlPointThickness = new Thickness(ConnectorCommon.ControlPointBorderThickness.Left / this.zoomService.Current);

            this.firstEndPointThumb.Width = endPointSize;
            this.firstEndPointThumb.Height = endPointSize;
            this.firstEndPointThumb.BorderThickness = endPointThickness;

            this.secondEndPointThumb.Width = endPointSize;
            this.secondEndPointThumb.Height = endPointSize;
            this.secondEndPointThumb.BorderThickness = endPointThickness;

            foreach (var controlPoint in this.controlPoints)
            {
                controlPoint.Width = controlPointSize;
                controlPoint.Height = controlPointSize;
                controlPoint.BorderThickness = controlPointThickness;
            }

            // The transform is returned unchanged; the override is used for its side effect of
            // resizing the thumbs whenever layout asks for it.
            return transform;
        }

        /// <summary>
        /// Each binding uses the name of the connector's matching dependency property as its path,
        /// with the connector as source; OneWay so the adorner never writes back.
        /// </summary>
        private void LoadedEventHandler(object sender, RoutedEventArgs e)
        {
            // sync points
            Binding pointsBinding = new Binding(Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.Connector.Connector.PointsProperty.Name);
            pointsBinding.Source = this.connector;
            pointsBinding.Mode = BindingMode.OneWay;
            // Setting this binding fires PointsChangedHandler if the connector already has points,
            // so the thumbs are built for them.
            BindingOperations.SetBinding(this, PointsProperty, pointsBinding);

            // sync first guid
            Binding firstGuidBinding = new Binding(Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.Connector.Connector.FirstConnectionPointGuidProperty.Name);
            firstGuidBinding.Source = this.connector;
            firstGuidBinding.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(this, FirstConnectionPointGuidProperty, firstGuidBinding);

            // sync second guid
            Binding secondGuidBinding = new Binding(Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.Connector.Connector.SecondConnectionPointGuidProperty.Name);
            secondGuidBinding.Source = this.connector;
            secondGuidBinding.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(this, SecondConnectionPointGuidProperty, secondGuidBinding);
        }

        private void UnloadedEventHandler(object sender, RoutedEventArgs e)
        {
            // Clearing returns each property to its default (null or Guid.Empty), which raises the
            // change callbacks once more.
            BindingOperations.ClearBinding(this, SecondConnectionPointGuidProperty);
            BindingOperations.ClearBinding(this, FirstConnectionPointGuidProperty);
            BindingOperations.ClearBinding(this, PointsProperty);
        }

        private static void PointsChangedHandler(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The properties are private to this class, so the object here is the adorner itself.
            ConnectorAdorner adorner = d as ConnectorAdorner;
            // A rebuild is needed only when the number of control points differs; moving existing
            // points only needs a new arrange.
            if (adorner.IsVisualElementsUpdateNeeded())
            {
                adorner.UpdateVisualElements();
            }

            // Synchronous layout so the thumbs move at once instead of on a later layout pass.
            adorner.UpdateLayout();
        }

        private static void GuidChangedHandler(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ConnectorAdorner adorner = d as ConnectorAdorner;
            adorner.UpdateLayout();
        }

        private void EndPointDragStarted(object sender, DragStartedEventArgs e)
        {
            // Read relative to the parent canvas, the same space in which the preview path and
            // pointer are placed.
            Point mousePosition = Mouse.GetPosition(this.parentCanvas);

            // Apply point snapping during drag and drop
            mousePosition = this.snappingService.GetSnappingPoint(mousePosition);

            // Any sender other than the first thumb is treated as the second end point.
            ConnectorEndPointId endPointId = (sender == this.firstEndPointThumb) ? ConnectorEndPointId.FirstEndPoint : ConnectorEndPointId.SecondEndPoint;
            this.controller.StartEndPointMovement(endPointId);

            this.InitializePreviewPath();
            this.InitializeConnectorPointer(mousePosition);

            // Deletion stays blocked for the whole drag and is re-enabled first thing in
            // EndPointDragCompleted.
            this.designerSurface.CanDeleteComponent = false;
        }

        private void EndPointDragDelta(object sender, DragDeltaEventArgs e)
        {
            PathGeometry geometry;

            Point mousePosition = Mouse.GetPosition(this.parentCanvas);

            // remove glow effect
            if (this.currentConnectionPoint != null)
            {
                this.currentConnectionPoint.IsPluggingOngoing = false;
                this.currentConnectionPoint = null;
                ConnectorCommon.UpdateConnectorPointerStroke(this.connectorPointer, this.designerSurface.RootCanvas.Background, false);
            }

            // When a connection point is hit, the end point jumps to its center and the controller
            // also receives its Guid and render direction; otherwise the snapping service adjusts
            // the raw position.
            IConnectionPoint connectionPoint = this.connectingService.GetConnectionPoint(this.parentCanvas, mousePosition);
            if (connectionPoint != null)
            {
                // Apply point adjustment and set it while dragging.
                mousePosition = connectionPoint.GetCenterPosition(this.parentCanvas);

                // add glow effect
                connectionPoint.IsPluggingOngoing = true;
                ConnectorCommon.UpdateConnectorPointerStroke(this.connectorPointer, this.designerSurface.RootCanvas.Background, true);
                this.currentConnectionPoint = connectionPoint;

                geometry = this.controller.ContinueEndPointMovement(mousePosition, connectionPoint.Guid, connectionPoint.GetRenderDirection(this.parentCanvas));
            }
            else
            {
                // Apply point snapping during drag and drop
                mousePosition = this.snappingService.GetSnappingPoint(mousePosition);

                geometry = this.controller.ContinueEndPointMovement(mousePosition);
            }

            // The geometry is shown only in the dashed preview; the pointer follows the adjusted
            // position rather than the raw mouse.
            this.UpdatePreviewPath(geometry);
            this.UpdateConnectorPointer(mousePosition);
        }

        [SuppressMessage("Microsoft.Performance", "CA1031:DoNotCatchGeneralExceptionTypesURL", MessageId = "System.Exception", Justification = "Intended because of external API.")]
        private void EndPointDragCompleted(object sender, DragCompletedEventArgs e)
        {
            // The preview and pointer are removed before the movement is committed or cancelled.
            this.designerSurface.CanDeleteComponent = true;

            this.CleanupConnectorPointer();
            this.CleanupPreviewPath();

            // A drag commits when it was not cancelled and either moved or ended over a connection
            // point; e.g. a click with zero horizontal and vertical change over empty canvas
            // cancels.
            if (!e.Canceled
                && (e.HorizontalChange != 0 || e.VerticalChange != 0 || this.currentConnectionPoint != null))
            {
                if (this.currentConnectionPoint != null)
                {
                    // Plugging passes the target Guid and direction, then the highlight is
                    // removed.
                    this.controller.EndEndPointMovement(this.currentConnectionPoint.Guid, this.currentConnectionPoint.GetRenderDirection(this.parentCanvas));
                    this.currentConnectionPoint.IsPluggingOngoing = false;
                    this.currentConnectionPoint = null;
                    ConnectorCommon.UpdateConnectorPointerStroke(this.connectorPointer, this.designerSurface.RootCanvas.Background, false);
                }
                else
                {
                    // Any exception from the unplugged commit is shown in a message box with the
                    // resource error title and not rethrown out of the drag event.
                    try
                    {
                        this.controller.EndEndPointMovement();
                    }
                    catch (Exception exception)
                    {
                        MessageBox.Show(exception.Message, Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties.Resources.ErrorMessageTitle);
                    }
                }
            }
            else
            {
                // Cancelled or zero-movement drags revert through the controller and drop any
                // highlight left from the last move.
                this.controller.CancelEndPointMovement();

                // remove glow effect
                if (this.currentConnectionPoint != null)
                {
                    this.currentConnectionPoint.IsPluggingOngoing = false;
                    this.currentConnectionPoint = null;
                    ConnectorCommon.UpdateConnectorPointerStroke(this.connectorPointer, this.designerSurface.RootCanvas.Background, false);
                }
            }
        }

        private void ControlPointDragStarted(object sender, DragStartedEventArgs e)
        {
            var thumb = sender as Thumb;
            // The thumb's list position identifies which control point the controller moves.
            int index = this.controlPoints.IndexOf(thumb);

            this.controller.StartControlPointMovement(index);

            this.InitializePreviewPath();

            this.designerSurface.CanDeleteComponent = false;
        }

        private void ControlPointDragDelta(object sender, DragDeltaEventArgs e)
        {
            Point mousePosition = Mouse.GetPosition(this.parentCanvas);

            // Apply point snapping during drag and drop
            mousePosition = this.snappingService.GetSnappingPoint(mousePosition);

            // The snapped position goes to the controller, and the geometry it returns feeds the
            // dashed preview.
            var geometry = this.controller.ContinueControlPointMovement(mousePosition);

            this.UpdatePreviewPath(geometry);
        }

        private void ControlPointDragCompleted(object sender, DragCompletedEventArgs e)
        {
            this.designerSurface.CanDeleteComponent = true;

            this.CleanupPreviewPath();

            // Unlike end points, a control point commits only if it actually moved; a plain click
            // cancels.
            if (!e.Canceled
                && (e.HorizontalChange != 0 || e.VerticalChange != 0))
            {
                this.controller.EndControlPointMovement();
            }
            else
            {
                this.controller.CancelControlPointMovement();
            }
        }

        private void CreateVisualElements()
        {
            // The collection is parented to this adorner, so thumbs added to it become its visual
            // children.
            this.visualChildren = new VisualCollection(this);
            this.controlPoints = new List<Thumb>();

            // End-point thumbs are created once and reused across rebuilds; only control-point
            // thumbs are added or removed.
            this.firstEndPointThumb = this.CreateEndPointThumb();
            this.secondEndPointThumb = this.CreateEndPointThumb();

            // Initial fill; with no points yet the collection stays empty until the Points binding
            // delivers them.
            this.UpdateVisualElements();
        }

        private bool IsVisualElementsUpdateNeeded()
        {
            // Only the count is compared; positions are handled by ArrangeOverride.
            return this.controlPoints.Count != this.controller.ControlPointCount;
        }

        private void UpdateVisualElements()
        {
            // Cleared and refilled so the order always runs first end point, control points in
            // list order, second end point.
            this.visualChildren.Clear();

            // Have to be right assignment order. Use List instead of VisualCollection because original Thumb order changed when connect link is deleted.
            if (this.connector.Points != null && this.connector.Points.Count >= 2)
            {
                this.visualChildren.Add(this.firstEndPointThumb);

                this.EnsureCorrectControlPointsCount();
                for (Int32 i = 0; i < this.controlPoints.Count; i++)
                {
                    this.visualChildren.Add(this.controlPoints[i]);
                }

                this.visualChildren.Add(this.secondEndPointThumb);
            }
        }

        private Thumb CreateEndPointThumb()
        {
            // End-point handlers are attached here, once per thumb, for the lifetime of the
            // adorner.
            var thumb = new EndPointThumb();

            thumb.Background = ConnectorCommon.DisconnectedEndPointBackground;
            thumb.BorderBrush = ConnectorCommon.EndPointBorderBrush;
            thumb.BorderThickness = ConnectorCommon.EndPointBorderThickness;
            thumb.Height = EndPointHalfSize * 2;
            thumb.Width = EndPointHalfSize * 2;

            thumb.DragStarted += this.endPointDragStartHandler;
            thumb.DragDelta += this.endPointDragDeltaHandler;
            thumb.DragCompleted += this.endPointDragCompleteHandler;

            return thumb;
        }

        private void ArrangeEndPointThumb(Thumb endPointThumb, ConnectorEndPointId endPointId)
        {
            // Both ends are centered on their point: e.g. point (100, 50) with an 8 by 8 thumb is
            // arranged at (96, 46).
            Point centerPosition = new Point();
            switch (endPointId)
            {
                case ConnectorEndPointId.FirstEndPoint:
                    centerPosition = this.connector.Points[0];
                    break;

                case ConnectorEndPointId.SecondEndPoint:
                    centerPosition = this.connector.Points[this.connector.Points.Count - 1];
                    break;
            }

            Size renderSize = new Size(endPointThumb.Width, endPointThumb.Height);
            centerPosition.X -= renderSize.Width / 2.0;
            centerPosition.Y -= renderSize.Height / 2.0;

            endPointThumb.Arrange(new Rect(centerPosition, renderSize));
        }

        /// <summary>
        /// Shared by both end points; the background alone shows whether the end is plugged.
        /// </summary>
        private static void UpdateEndPointThumbState(Thumb endPointThumb, Boolean isConnected)
        {
            if (isConnected)
            {
                endPointThumb.Background = ConnectorCommon.ConnectedEndPointBackground;
            }
            else
            {
                endPointThumb.Background = ConnectorCommon.DisconnectedEndPointBackground;
            }
        }

        private Thumb CreateControlPointThumb()
        {
            // Drag handlers are not attached here; EnsureCorrectControlPointsCount adds them so it
            // can remove them symmetrically.
            var thumb = new ControlPointThumb();

            thumb.Background = ConnectorCommon.ControlPointBackground;
            thumb.BorderBrush = ConnectorCommon.ControlPointBorderBrush;
            thumb.BorderThickness = ConnectorCommon.ControlPointBorderThickness;
            thumb.Height = ControlPointHalfSize * 2;
            thumb.Width = ControlPointHalfSize * 2;

            return thumb;
        }

        private void ArrangeControlPointThumb(Thumb controlPointThumb, int index)
        {
            // Positions come from the controller, not from connector.Points, and are centered the
            // same way as end points.
            var centerPosition = this.controller.GetContolPointPosition(index);

            var renderSize = new Size(controlPointThumb.Width, controlPointThumb.Height);
            centerPosition.X -= renderSize.Width / 2.0;
            centerPosition.Y -= renderSize.Height / 2.0;

            controlPointThumb.Arrange(new Rect(centerPosition, renderSize));
        }

        private void EnsureCorrectControlPointsCount()
        {
            // Surplus thumbs are removed from the front; e.g. 5 thumbs and a count of 3 removes
            // two, and the rest shift to indices 0 to 2 for the next arrange. Missing thumbs are
            // appended at the end.
            while (this.controller.ControlPointCount < this.controlPoints.Count)
            {
                var thumb = this.controlPoints[0];
                thumb.DragStarted -= this.controlPointDragStartHandler;
                thumb.DragDelta -= this.controlPointDragDeltaHandler;
                thumb.DragCompleted -= this.controlPointDragCompleteHandler;

                this.controlPoints.RemoveAt(0);
            }

            while (this.controlPoints.Count < this.controller.ControlPointCount)
            {
                var thumb = this.CreateControlPointThumb();
                thumb.DragStarted += this.controlPointDragStartHandler;
                thumb.DragDelta += this.controlPointDragDeltaHandler;
                thumb.DragCompleted += this.controlPointDragCompleteHandler;

                this.controlPoints.Add(thumb);
            }
        }

        private void UpdateControlPointThumbState(Thumb controlPointThumb, int index)
        {
            // A disabled control point is collapsed but keeps its list slot; an enabled one gets a
            // cursor showing its allowed drag direction.
            if (this.controller.IsControlPointEnabled(index))
            {
                ManipulationDirection direction = this.controller.GetControlPointDirection(index);
                switch (direction)
                {
                    case ManipulationDirection.Horizontal:
                        controlPointThumb.Cursor = Cursors.SizeWE;
                        break;
                    case ManipulationDirection.Vertical:
                        controlPointThumb.Cursor = Cursors.SizeNS;
                        break;
                    default:
                        controlPointThumb.Cursor = Cursors.SizeAll;
                        break;
                }

                controlPointThumb.Visibility = Visibility.Visible;
            }
            else
            {
                controlPointThumb.Visibility = Visibility.Collapsed;
            }
        }

        private void InitializePreviewPath()
        {
            // Created once with a 5-unit dash and 5-unit gap and reused; the stroke is recomputed
            // from the canvas background on every drag.
            if (this.previewPath == null)
            {
                this.previewPath = ConnectorCommon.CreatePreviewPath();

                DoubleCollection list = new DoubleCollection();
                list.Add(5.0); // dash
                list.Add(5.0); // space
                this.previewPath.StrokeDashArray = list;
            }

            // Tagging marks the path as a tentative element on the canvas.
            this.previewPath.Tag = ComponentConstants.TentativeCanvasTagValue;
            this.previewPath.Stroke = ColorHelper.GetComponentEditingColor(this.designerSurface.RootCanvas.Background);
            // Start and completion must pair, since the path is added here and removed only in
            // CleanupPreviewPath.
            this.parentCanvas.Children.Add(this.previewPath);
            Panel.SetZIndex(this.previewPath, ConnectorCommon.PreviewPathZIndex);
        }

        private void CleanupPreviewPath()
        {
            this.parentCanvas.Children.Remove(this.previewPath);
            // Data is cleared so the next drag does not briefly show the old geometry.
            this.previewPath.Data = null;
        }

        private void UpdatePreviewPath(PathGeometry pathData)
        {
            this.previewPath.Data = pathData;
        }

        private void InitializeConnectorPointer(Point position)
        {
            // Define position for the 1st view showing.
            if (this.connectorPointer == null)
            {
                this.connectorPointer = ConnectorCommon.CreateConnectorPointer();
            }

            // The stroke is picked from the current canvas background on each drag, then the
            // marker is placed at the snapped start position.
            this.connectorPointer.BrushStroke = ColorHelper.GetMousePointerColor(this.designerSurface.RootCanvas.Background);
            this.parentCanvas.Children.Add(this.connectorPointer);
            Panel.SetZIndex(this.connectorPointer, ConnectorCommon.ConnectorPointerZIndex);

            this.UpdateConnectorPointerPosition(position);
        }

        private void CleanupConnectorPointer()
        {
            this.parentCanvas.Children.Remove(this.connectorPointer);
        }

        private void UpdateConnectorPointer(Point newPosition)
        {
            this.UpdateConnectorPointerPosition(newPosition);
        }

        private void UpdateConnectorPointerPosition(Point position)
        {
            // The offset is subtracted on both axes so the marker sits around the position instead
            // of starting at it.
            Canvas.SetLeft(this.connectorPointer, position.X - ConnectorCommon.ConnectorPointerPositionOffset);
            Canvas.SetTop(this.connectorPointer, position.Y - ConnectorCommon.ConnectorPointerPositionOffset);
        }

        #endregion
    }
}
