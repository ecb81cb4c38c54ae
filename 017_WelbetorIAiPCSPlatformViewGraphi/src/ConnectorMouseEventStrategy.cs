using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Commands;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component.Connector;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls;
using DesignerCommand = Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.ICommand;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.Connector
{
    /// <summary>
    /// Tool that draws a connector of <see cref="ConnectorType"/>: press at the start (on a
    /// connection point it plugs in there), drag, and release at the end. The route is previewed
    /// while dragging with the type's router; a connection point under the mouse glows and the end
    /// snaps to its centre. The new connector is added in one undoable transaction. A double click
    /// or Esc leaves the tool.
    /// </summary>
    public class ConnectorMouseEventStrategy : Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.MouseEventStrategy
    {
        private IDesignerSurface designerSurface;

        private Canvas parentCanvas;

        private IConnectingService connectingService;

        private ISnappingService snappingService;

        private IConnectorType connectorType;

        private readonly CommandBinding escCommand;

        private FrameworkElement commandTarget;

        private Path previewPath;

        private ConnectorPointer connectorPointer;

        private IConnectionPoint currentConnectionPoint;

        private bool isDrawing;

        private Point startPosition;

        private Guid startGuid;

        private RoutingDirection startDirection;

        public ConnectorMouseEventStrategy()
        {
            this.escCommand = new CommandBinding(ApplicationCommands.Stop);
            this.escCommand.CanExecute += (sender, e) => { e.CanExecute = true; e.ContinueRouting = false; };
            this.escCommand.Executed += (sender, e) => this.EscCommandExecuted();
        }

        /// <summary>The type (straight, right-angle) of the connectors this tool draws.</summary>
        public IConnectorType ConnectorType
        {
            get { return this.connectorType; }
            set { this.connectorType = value; }
        }

        public override void Initialize(IDesignerSurface designer)
        {
            base.Initialize(designer);

            this.designerSurface = designer;
            this.parentCanvas = designer.RootCanvas;
            this.connectingService = designer.ServiceManager.LookUpService<IConnectingService>();
            this.snappingService = designer.ServiceManager.LookUpService<ISnappingService>();

            // The connection points stay shown while a connector is drawn.
            this.connectingService.CanHideConnectionPoints = false;

            ISelectionService selectionService = designer.ServiceManager.LookUpService<ISelectionService>();
            selectionService.SetSelectedComponent(selectionService.GetSelectedComponent(), SelectionModes.REMOVE);

            this.commandTarget = designer.Surface.Parent as FrameworkElement;
            if (this.commandTarget != null)
            {
                this.commandTarget.CommandBindings.Add(this.escCommand);
            }

            this.connectorPointer = ConnectorCommon.CreateConnectorPointer();
            ConnectorCommon.UpdateConnectorPointerStroke(this.connectorPointer, this.parentCanvas.Background, false);
        }

        public override void CleanUp()
        {
            if (this.commandTarget != null)
            {
                this.commandTarget.CommandBindings.Remove(this.escCommand);
                this.commandTarget = null;
            }

            this.CancelDrawing();
            this.RemoveFromCanvas(this.connectorPointer);
            this.connectingService.CanHideConnectionPoints = true;
            this.designerSurface.Surface.Cursor = null;

            base.CleanUp();
        }

        public override void MouseEnter(object sender, MouseEventArgsWrapper args)
        {
            base.MouseEnter(sender, args);
            this.designerSurface.Surface.Cursor = new Cursor(BasicShapeBase.GetCursorStream("IPCSLine"));
        }

        public override void MouseLeave(object sender, MouseEventArgsWrapper args)
        {
            base.MouseLeave(sender, args);
            this.RemoveFromCanvas(this.connectorPointer);
        }

        public override void MouseLeftButtonDown(object sender, MouseButtonEventArgsWrapper args)
        {
            base.MouseLeftButtonDown(sender, args);
            args.Handled = true;

            if (args.ClickCount >= 2)
            {
                this.designerSurface.EventHandler = null;
                return;
            }

            Point position = this.GetEndPosition(args.GetPosition(this.parentCanvas));
            this.startPosition = position;
            this.startGuid = this.currentConnectionPoint != null ? this.currentConnectionPoint.Guid : Guid.Empty;
            this.startDirection = this.GetCurrentDirection();

            this.previewPath = ConnectorCommon.CreatePreviewPath();
            this.parentCanvas.Children.Add(this.previewPath);
            this.designerSurface.Surface.CaptureMouse();
            this.isDrawing = true;
        }

        public override void MouseMove(object sender, MouseEventArgsWrapper args)
        {
            base.MouseMove(sender, args);
            args.SourceEvent.Handled = true;

            Point position = this.GetEndPosition(args.GetPosition(this.parentCanvas));
            this.UpdateConnectorPointer(position);

            if (this.isDrawing)
            {
                double pathLength;
                PointCollection points = this.RoutePoints(position);
                this.previewPath.Data = this.connectorType.CreatePathGeometry(points, out pathLength);
            }
        }

        public override void MouseLeftButtonUp(object sender, MouseButtonEventArgsWrapper args)
        {
            base.MouseLeftButtonUp(sender, args);
            args.Handled = true;

            if (!this.isDrawing)
            {
                return;
            }

            Point position = this.GetEndPosition(args.GetPosition(this.parentCanvas));
            Guid endGuid = this.currentConnectionPoint != null ? this.currentConnectionPoint.Guid : Guid.Empty;
            RoutingDirection endDirection = this.GetCurrentDirection();
            PointCollection points = this.RoutePoints(position);
            this.CancelDrawing();

            if (position != this.startPosition)
            {
                this.AddConnector(points, endGuid, endDirection);
            }
        }

        public override void MouseRightButtonDown(object sender, MouseButtonEventArgsWrapper args)
        {
            base.MouseRightButtonDown(sender, args);
            args.Handled = true;
        }

        public override void MouseRightButtonUp(object sender, MouseButtonEventArgsWrapper args)
        {
            base.MouseRightButtonUp(sender, args);
            args.Handled = true;
        }

        public override void DragOver(object sender, DragEventArgsWrapper args)
        {
            base.DragOver(sender, args);
            args.Effects = DragDropEffects.None;
            args.Handled = true;
        }

        public override void Drop(object sender, DragEventArgsWrapper args)
        {
            base.Drop(sender, args);
            args.Handled = true;
        }

        /// <summary>
        /// The end position for a mouse position: the centre of the connection point under it
        /// (which then glows), else the snapped position.
        /// </summary>
        private Point GetEndPosition(Point mousePosition)
        {
            if (this.currentConnectionPoint != null)
            {
                this.currentConnectionPoint.IsPluggingOngoing = false;
                this.currentConnectionPoint = null;
            }

            IConnectionPoint connectionPoint = this.connectingService.GetConnectionPoint(this.parentCanvas, mousePosition);
            ConnectorCommon.UpdateConnectorPointerStroke(this.connectorPointer, this.parentCanvas.Background, connectionPoint != null);
            if (connectionPoint == null)
            {
                return this.snappingService.GetSnappingPoint(mousePosition);
            }

            connectionPoint.IsPluggingOngoing = true;
            this.currentConnectionPoint = connectionPoint;
            return connectionPoint.GetCenterPosition(this.parentCanvas);
        }

        private RoutingDirection GetCurrentDirection()
        {
            return this.currentConnectionPoint != null
                ? ConnectorCommon.GetRoutingDirection(this.currentConnectionPoint.GetRenderDirection(this.parentCanvas))
                : RoutingDirection.All;
        }

        /// <summary>The route from the start to the position, with the ends' directions.</summary>
        private PointCollection RoutePoints(Point position)
        {
            this.connectorType.StartDirection = this.startDirection;
            this.connectorType.EndDirection = this.GetCurrentDirection();

            PointCollection points = new PointCollection();
            this.connectorType.Router.RoutePoints(this.startPosition, position, points);
            return points;
        }

        /// <summary>
        /// Builds the connector on the routed points (kept relative to its corner, which becomes
        /// its canvas position), plugs its ends and adds it in one transaction.
        /// </summary>
        private void AddConnector(PointCollection points, Guid endGuid, RoutingDirection endDirection)
        {
            Connector connector = new Connector();
            IConnectorType newType = this.connectorType.Clone() as IConnectorType;
            newType.StartDirection = this.startDirection;
            newType.EndDirection = endDirection;

            Point upperLeftCorner;
            Point lowerRightCorner;
            ConnectorCommon.GetCornerPoints(points, out upperLeftCorner, out lowerRightCorner);
            ConnectorCommon.TranslateToRelativePosition(upperLeftCorner, points);
            Canvas.SetLeft(connector, upperLeftCorner.X);
            Canvas.SetTop(connector, upperLeftCorner.Y);
            connector.Points = points;
            connector.ConnectorType = newType;
            connector.FirstConnectionPointGuid = this.startGuid;
            connector.SecondConnectionPointGuid = endGuid;

            ITransaction transaction = null;
            try
            {
                transaction = this.designerSurface.TransactionManager.CreateTransaction("ConnectorMouseEventStrategy Creation Transaction.");

                DesignerCommand command = new CreateComponentCommand(this.designerSurface, this.parentCanvas, connector);
                this.designerSurface.CommandInvoker.Invoke(command);

                transaction.Commit();
            }
            catch (AbortedProcedureException abortedException)
            {
                MessageBox.Show(abortedException.Message);
            }
            finally
            {
                if (transaction != null && this.designerSurface.TransactionManager.InTransaction)
                {
                    transaction.Cancel();
                }
            }
        }

        private void UpdateConnectorPointer(Point position)
        {
            if (!this.parentCanvas.Children.Contains(this.connectorPointer))
            {
                this.parentCanvas.Children.Add(this.connectorPointer);
            }

            Canvas.SetLeft(this.connectorPointer, position.X - (this.connectorPointer.Width / 2));
            Canvas.SetTop(this.connectorPointer, position.Y - (this.connectorPointer.Height / 2));
        }

        private void CancelDrawing()
        {
            this.RemoveFromCanvas(this.previewPath);
            this.previewPath = null;

            if (this.currentConnectionPoint != null)
            {
                this.currentConnectionPoint.IsPluggingOngoing = false;
                this.currentConnectionPoint = null;
            }

            if (this.isDrawing && Mouse.Captured == this.designerSurface.Surface)
            {
                this.designerSurface.Surface.ReleaseMouseCapture();
            }

            this.isDrawing = false;
        }

        private void RemoveFromCanvas(UIElement element)
        {
            if (element != null && this.parentCanvas != null && this.parentCanvas.Children.Contains(element))
            {
                this.parentCanvas.Children.Remove(element);
            }
        }

        private void EscCommandExecuted()
        {
            if (this.isDrawing)
            {
                this.CancelDrawing();
                return;
            }

            this.designerSurface.EventHandler = null;
        }
    }
}
