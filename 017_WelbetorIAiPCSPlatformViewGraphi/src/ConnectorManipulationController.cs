using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component.Connector;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.Connector.Properties;
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.Connector
{
    /// <summary>
    /// Drives drag edits of a single connector through an Idle / MovingEndPoint /
    /// MovingControlPoint state machine. Every Start, Continue, End and Cancel call checks the
    /// state first and throws when it does not match, so calls must come in that order and only one
    /// manipulation can be active at a time.
    /// </summary>
    public class ConnectorManipulationController
    {
        /// <summary>
        /// The object this class is helping with the manipulation functionality.
        /// </summary>
        private Connector connector;

        /// <summary>
        /// The designer surface owning this connector.
        /// </summary>
        private IDesignerSurface designerSurface;

        /// <summary>
        /// A list of property descriptors for the connector.
        /// </summary>
        private PropertyDescriptorCollection propertyDescriptors;

        /// <summary>
        /// The current state of the connector.
        /// </summary>
        private State currentState;

        /// <summary>
        /// The collection of points the connector uses while being manipulated.
        /// </summary>
        private PointCollection currentPoints;

        /// <summary>
        /// The actual position of the dragged control point.
        /// </summary>
        private Point controlPointPosition;

        /// <summary>
        /// Holds the a preview version of the connector type while manipulation
        /// operations are ongoing.
        /// </summary>
        private IConnectorType connectorType;

        /// <summary>
        /// Holds the end point id of the end point being manipulated.
        /// </summary>
        private ConnectorEndPointId currentEndPointId;

        /// <summary>
        /// Holds an ConnectorEdgeMover object. This is used to move control points on
        /// right angle connectors.
        /// </summary>
        private ConnectorEdgeMover edgeMover;

        /// <summary>
        /// Creates an instance of the ConnectorManipulationController class.
        /// </summary>
        /// <param name="connector">The connector to perform manipulation operations on.</param>
        /// <param name="designerSurface">The designer surface owning the connector.</param>
        public ConnectorManipulationController(Connector connector, IDesignerSurface designerSurface)
        {
            // Descriptors are fetched once, here. Later property writes go through them so that
            // the designer can observe the changes.
            this.propertyDescriptors = TypeDescriptor.GetProperties(connector);
            this.connector = connector;
            this.designerSurface = designerSurface;
            this.currentState = State.Idle;
        }

        /// <summary>
        /// The number of control points the connector currently has.
        /// </summary>
        public int ControlPointCount
        {
            get
            {
                if (this.IsLineConnector())
                {
                    // A control point sits on each segment, so N points give N - 1 control points.
                    // A connector that is neither straight nor right-angle has none.
                    return this.connector.Points.Count - 1;
                }
                return 0;
            }
        }

        /// <summary>
        /// Provides access to the position of the control points.
        /// </summary>
        /// <param name="index">The index of the control point.</param>
        /// <returns>The position of the control point with index 'index'.</returns>
        public Point GetContolPointPosition(int index)
        {
            Point returnPoint = new Point();
            // Indices run from 0 to ControlPointCount - 1. Anything outside that range throws,
            // including any index when ControlPointCount is 0.
            if (index >= 0 && index < this.ControlPointCount)
            {
                if (this.IsLineConnector())
                {
                    Point point1 = this.connector.Points[index];
                    Point point2 = this.connector.Points[index + 1];
                    // The control point is the midpoint of its segment. For example, points (0, 0)
                    // and (40, 20) give (20, 10).
                    returnPoint.X = (point2.X + point1.X) / 2.0;
                    returnPoint.Y = (point2.Y + point1.Y) / 2.0;
                }
            }
            else
            {
                throw new ArgumentException(Resources.InvalidIndexFormat(index));
            }
            return returnPoint;
        }

        /// <summary>
        /// Gets the direction control point 'index' can move in.
        /// </summary>
        /// <param name="index">The index of the control point.</param>
        /// <returns>Returns the manipulation direction of the control point.</returns>
        public ManipulationDirection GetControlPointDirection(int index)
        {
            ManipulationDirection direction = ManipulationDirection.Horizontal | ManipulationDirection.Vertical;
            if (index >= 0 && index < this.ControlPointCount)
            {
                if (this.IsLineConnector())
                {
                    Point point1 = this.connector.Points[index];
                    Point point2 = this.connector.Points[index + 1];
                    // A vertical segment, where both X values are equal, can only be moved
                    // sideways, and a horizontal one only up or down. A diagonal segment allows
                    // both. A zero-length segment matches the first test and is reported as
                    // Horizontal.
                    if (point1.X == point2.X)
                    {
                        direction = ManipulationDirection.Horizontal;
                    }
                    else if (point1.Y == point2.Y)
                    {
                        direction = ManipulationDirection.Vertical;
                    }
                    else
                    {
                        direction = ManipulationDirection.Horizontal | ManipulationDirection.Vertical;
                    }
                }
            }
            else
            {
                throw new ArgumentException(Resources.InvalidIndexFormat(index));
            }
            return direction;
        }

        /// <summary>
        /// Determines if a control point can be manipulated based on available connector length. This is used
        /// to always expose a manipulatable control point.
        /// </summary>
        /// <param name="index">The index of the control point to test.</param>
        /// <returns>Returns true if the control point can be manipulated, false otherwise.</returns>
        public bool IsControlPointEnabled(int index)
        {
            bool enabled = false;
            if (index >= 0 && index < this.ControlPointCount)
            {
                if (this.IsLineConnector())
                {
                    Point point1 = this.connector.Points[index];
                    Point point2 = this.connector.Points[index + 1];

                    double segmentLength = ConnectorCommon.ComputeSegmentLength(point1, point2);

                    // Segments must be longer than 20 units, which keeps handles off very short
                    // segments. ComputeSegmentLength is used for the measurement.
                    if (segmentLength > 20.0)
                    {
                        enabled = true;
                    }
                }
            }
            else
            {
                throw new ArgumentException(Resources.InvalidIndexFormat(index));
            }
            return enabled;
        }

        /// <summary>
        /// Starts the manipulation of the connector.
        /// </summary>
        /// <param name="endPoint">The endpoint being manipulated.</param>
        public void StartEndPointMovement(ConnectorEndPointId endPoint)
        {
            if (this.currentState != State.Idle)
            {
                throw new ArgumentException(Resources.InvalidOperation);
            }
            this.InitializePreviewPoints();

            // The type is cloned so that changing its directions during the preview leaves the
            // live connector untouched until the drag ends.
            this.connectorType = this.connector.ConnectorType.Clone() as IConnectorType;
            this.currentEndPointId = endPoint;
            this.currentState = State.MovingEndPoint;
        }

        /// <summary>
        /// Repositions the endpoint being manipulated. Updates the path geometry for the connector
        /// and returns this to the caller.
        /// </summary>
        /// <param name="position">The new position of the manipulated endpoint.</param>
        /// <returns>The path geometry representing the connector.</returns>
        public PathGeometry ContinueEndPointMovement(Point position)
        {
            if (this.currentState != State.MovingEndPoint)
            {
                throw new ArgumentException(Resources.InvalidOperation);
            }
            this.ReroutePreviewPoints(position, RoutingDirection.All);

            double length = 0;
            return this.connectorType.CreatePathGeometry(this.currentPoints, out length);
        }

        /// <summary>
        /// Repositions the endpoint being manipulated. Updates the path geometry for the connector
        /// and returns this to the caller.
        /// </summary>
        /// <param name="position">The new position of the manipulated endpoint.</param>
        /// <param name="connPointGuid">The Guid of the connection point.</param>
        /// <param name="connPointDirection">The connection point direction.</param>
        /// <returns>The path geometry representing the connector.</returns>
        public PathGeometry ContinueEndPointMovement(Point position, Guid connPointGuid, Directions connPointDirection)
        {
            if (this.currentState != State.MovingEndPoint)
            {
                throw new ArgumentException(Resources.InvalidOperation);
            }
            this.ReroutePreviewPoints(position, ConnectorCommon.GetRoutingDirection(connPointDirection));

            double length = 0;
            return this.connectorType.CreatePathGeometry(this.currentPoints, out length);
        }


        /// <summary>
        /// Finalizes the manipulation of an endpoint by reflecting the new geometry onto
        /// the connector.
        /// </summary>
        public void EndEndPointMovement()
        {
            if (this.currentState != State.MovingEndPoint)
            {
                throw new ArgumentException(Resources.InvalidOperation);
            }
            this.currentState = State.Idle;
            // The state returns to Idle before the changes are reflected, so the controller is
            // Idle even if ReflectEndPointMovement throws. The overload without a connection point
            // detaches the end point, using Guid.Empty, and leaves its direction unconstrained.
            this.ReflectEndPointMovement(this.currentEndPointId, Guid.Empty, RoutingDirection.All);
        }

        /// <summary>
        /// Finalizes the manipulation of an endpoint by reflecting the new geometry onto
        /// the connector.
        /// </summary>
        public void EndEndPointMovement(Guid connPointGuid, Directions connPointDirection)
        {
            if (this.currentState != State.MovingEndPoint)
            {
                throw new ArgumentException(Resources.InvalidOperation);
            }
            this.currentState = State.Idle;
            this.ReflectEndPointMovement(this.currentEndPointId, connPointGuid, ConnectorCommon.GetRoutingDirection(connPointDirection));
        }

        /// <summary>
        /// Cancels an ongoing manipulation of an endpoint.
        /// </summary>
        public void CancelEndPointMovement()
        {
            if (this.currentState != State.MovingEndPoint)
            {
                throw new ArgumentException(Resources.InvalidOperation);
            }
            // Cancelling only resets the state. The connector was never modified during the drag,
            // so the preview points are simply discarded.
            this.currentState = State.Idle;
        }

        /// <summary>
        /// Starts the manipulation of a control point.
        /// </summary>
        /// <param name="index">The index of the control point to move.</param>
        public void StartControlPointMovement(int index)
        {
            int controlPointIndex = index;
            if (this.currentState != State.Idle)
            {
                throw new ArgumentException(Resources.InvalidOperation);
            }
            // This rejects both out-of-range indices and segments of 20 units or less, because
            // IsControlPointEnabled returns false for short segments.
            if (this.IsControlPointEnabled(index) == false)
            {
                throw new ArgumentException(Resources.InvalidIndexFormat(index));
            }
            this.InitializePreviewPoints();

            this.controlPointPosition = this.GetContolPointPosition(index);
            // The midpoint is relative to the connector, so it is shifted by the canvas offset to
            // match the canvas-space preview points that InitializePreviewPoints produces.
            this.controlPointPosition.X += Canvas.GetLeft(connector);
            this.controlPointPosition.Y += Canvas.GetTop(connector);

            // A straight connector is previewed as a right-angle connector so that each segment
            // can carry a control point. An edge mover is created only for an axis-aligned
            // segment. For a diagonal segment edgeMover is set to null, and the drag falls back to
            // rerouting through the pointer.
            if (this.connector.ConnectorType is StraightConnector)
            {
                // Switch the connector type to one that can have control points on each segment.
                ManipulationDirection direction = this.GetControlPointDirection(index);

                this.connectorType = new RightAngleConnector();
                this.connectorType.StartDirection = this.connector.ConnectorType.StartDirection;
                this.connectorType.EndDirection = this.connector.ConnectorType.EndDirection;

                if (direction == ManipulationDirection.Horizontal || direction == ManipulationDirection.Vertical)
                {
                    this.edgeMover = ConnectorCommon.CreateRightAngleConnectorEdgeMover();
                    this.edgeMover.StartDirection = this.connector.ConnectorType.StartDirection;
                    this.edgeMover.EndDirection = this.connector.ConnectorType.EndDirection;
                }
                else
                {
                    this.edgeMover = null;
                }
            }
            else if (this.connector.ConnectorType is RightAngleConnector)
            {
                // When the connector type is neither straight nor right-angle, connectorType and
                // edgeMover are not reassigned here and keep whatever values they had before.
                this.edgeMover = ConnectorCommon.CreateRightAngleConnectorEdgeMover();
                this.edgeMover.StartDirection = this.connector.ConnectorType.StartDirection;
                this.edgeMover.EndDirection = this.connector.ConnectorType.EndDirection;

                this.connectorType = this.connector.ConnectorType.Clone() as IConnectorType;
            }

            if (this.edgeMover != null)
            {
                this.edgeMover.StartMovement(controlPointIndex, this.currentPoints);
            }

            this.currentState = State.MovingControlPoint;
        }

        /// <summary>
        /// Repositions the control point being manipulated. Updates the path geometry for the connector
        /// and returns this to the caller.
        /// </summary>
        /// <param name="position">The new position of the manipulated control point.</param>
        /// <returns>The path geometry representing the connector.</returns>
        public PathGeometry ContinueControlPointMovement(Point position)
        {
            if (this.currentState != State.MovingControlPoint)
            {
                throw new ArgumentException(Resources.InvalidOperation);
            }
            double length;

            if (this.edgeMover != null)
            {
                // The offsets are measured from controlPointPosition, which is in canvas
                // coordinates: the midpoint of the segment plus the connector's Canvas Left and
                // Top. A position is expected in that same space. For example, with the midpoint
                // at (30, 10) and Left/Top at (100, 50), the stored point is (130, 60), and a drag
                // to (140, 60) gives an offset of (10, 0).
                double offsetX = position.X - this.controlPointPosition.X;
                double offsetY = position.Y - this.controlPointPosition.Y;

                this.currentPoints = this.edgeMover.MoveEdge(offsetX, offsetY);
            }
            else
            {
                // This branch is taken when there is no edge mover, which happens for a straight
                // connector whose segment is diagonal. The ends are read before Clear, because
                // after Clear currentPoints is empty and indexing it would throw.
                Point startPoint = this.currentPoints[0];
                Point endPoint = this.currentPoints[this.currentPoints.Count - 1];
                this.currentPoints.Clear();

                // Re-route the connection.
                this.connectorType.StartDirection = this.connector.ConnectorType.StartDirection;
                // The first leg keeps the connector's start direction and leaves the dragged point
                // unconstrained. The two legs are routed into the same collection, so the first
                // leg's points must be added before the second leg's.
                this.connectorType.EndDirection = RoutingDirection.All;
                this.connectorType.Router.RoutePoints(startPoint, position, this.currentPoints);

                // The second leg starts free at the dragged position and ends with the connector's
                // own end direction, so the route bends through the dragged point while both real
                // end points keep their routing directions.
                this.connectorType.StartDirection = RoutingDirection.All;
                this.connectorType.EndDirection = this.connector.ConnectorType.EndDirection;
                this.connectorType.Router.RoutePoints(position, endPoint, this.currentPoints);
            }
            // Storing the position here is harmless for the edge mover, because this method
            // computes offsets from controlPointPosition before it is updated.
            this.controlPointPosition = position;
            return this.connectorType.CreatePathGeometry(this.currentPoints, out length);
        }

        /// <summary>
        /// Finalizes the manipulation of a control point by reflecting the new geometry onto
        /// the connector.
        /// </summary>
        public void EndControlPointMovement()
        {
            if (this.currentState != State.MovingControlPoint)
            {
                throw new ArgumentException(Resources.InvalidOperation);
            }
            if (this.edgeMover != null)
            {
                // The edge mover supplies the final point list, which replaces the last preview
                // before it is written to the connector.
                this.currentPoints = this.edgeMover.EndMovement();
            }
            this.ReflectControlPointMovement();
            // In contrast to the end point case, the state is reset only after the changes are
            // reflected. If ReflectControlPointMovement throws, the state stays
            // MovingControlPoint.
            this.currentState = State.Idle;
        }

        /// <summary>
        /// Cancels an ongoing manipulation of a control point.
        /// </summary>
        public void CancelControlPointMovement()
        {
            if (this.currentState != State.MovingControlPoint)
            {
                throw new ArgumentException(Resources.InvalidOperation);
            }
            // As with end point cancellation, only the state is reset. The edge mover is left as
            // it is, and the next StartControlPointMovement reassigns it for straight and
            // right-angle connectors.
            this.currentState = State.Idle;
        }

        /// <summary>
        /// Determines if the connector type is a line type connector.
        /// </summary>
        /// <returns>Returns true if this is a line connector, false otherwise.</returns>
        private bool IsLineConnector()
        {
            if (this.connector.ConnectorType is StraightConnector)
            {
                return true;
            }
            else if (this.connector.ConnectorType is RightAngleConnector)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Initializes the preview points by copying the current points from the connection.
        /// </summary>
        private void InitializePreviewPoints()
        {
            this.currentPoints = ConnectorCommon.PointsToCanvas(this.connector, this.connector.Points);
        }

        /// <summary>
        /// Re-routes the preview points (currentPoints) based on a new position.
        /// </summary>
        /// <param name="position">THe new endpoint position.</param>
        /// <param name="direction">The direction for the enpoint.</param>
        private void ReroutePreviewPoints(Point position, RoutingDirection direction)
        {
            Point startPoint, endPoint;
            // The end being dragged takes the new position and the routing direction. The other
            // end keeps the last point of the current preview. The preview is cleared and fully
            // rerouted on every move.
            if (this.currentEndPointId == ConnectorEndPointId.FirstEndPoint)
            {
                startPoint = position;
                endPoint = this.currentPoints[this.currentPoints.Count - 1];

                this.connectorType.StartDirection = direction;
            }
            else
            {
                startPoint = this.currentPoints[0];
                endPoint = position;

                this.connectorType.EndDirection = direction;
            }
            this.currentPoints.Clear();

            this.connectorType.Router.RoutePoints(startPoint, endPoint, this.currentPoints);
        }

        /// <summary>
        /// Updates the dimension properties of the connector.
        /// </summary>
        private void UpdateDimensionProperties(PointCollection connectorPoints)
        {
            ConnectorCommon.UpdateConnectorProperties(this.connector, connectorPoints);
        }

        /// <summary>
        /// Updates the properties of the connector end point that changes as a result
        /// of the endpoint being manipulated.
        /// </summary>
        /// <param name="endPoint">The manipulated endpoint.</param>
        /// <param name="guid">The Guid of the connection point the endpoint is attached to.</param>
        /// <param name="direction">The routing direction for the endpoint.</param>
        private void UpdateEndPointProperties(ConnectorEndPointId endPoint, Guid guid, RoutingDirection direction)
        {
            PropertyDescriptor descriptor;
            switch (endPoint)
            {
                case ConnectorEndPointId.FirstEndPoint:
                    descriptor = this.propertyDescriptors.Find(Connector.FirstConnectionPointGuidProperty.Name, true);
                    descriptor.SetValue(this.connector, guid);
                    
                    // A command is issued only when the direction actually changes, so an
                    // unchanged direction adds no extra entry to the command history.
                    if (direction != this.connector.ConnectorType.StartDirection)
                    {
                        DirectionSettingCommand command = new DirectionSettingCommand(this.connector.ConnectorType, 
                                                                                      ConnectorEndPointId.FirstEndPoint, 
                                                                                      this.connector.ConnectorType.StartDirection, 
                                                                                      direction);
                        this.designerSurface.CommandInvoker.Invoke(command);
                    }
                    break;
                
                case ConnectorEndPointId.SecondEndPoint:
                    descriptor = this.propertyDescriptors.Find(Connector.SecondConnectionPointGuidProperty.Name, true);
                    descriptor.SetValue(this.connector, guid);

                    if (direction != this.connector.ConnectorType.EndDirection)
                    {
                        DirectionSettingCommand command = new DirectionSettingCommand(this.connector.ConnectorType, 
                                                                                      ConnectorEndPointId.SecondEndPoint, 
                                                                                      this.connector.ConnectorType.EndDirection, 
                                                                                      direction);

                        this.designerSurface.CommandInvoker.Invoke(command);
                    }
                    break;
            }
        }

        /// <summary>
        /// Updates the type of the connector.
        /// </summary>
        /// <param name="newType">The new type of the connector.</param>
        private void UpdateConnectorType(IConnectorType newType)
        {
            ConnectorTypeSettingCommand command = new ConnectorTypeSettingCommand(this.connector,
                                                                                  this.connector.ConnectorType,
                                                                                  newType);
            designerSurface.CommandInvoker.Invoke(command);
        }

        /// <summary>
        /// Updates the auto-routing property of the connector.
        /// </summary>
        /// <param name="newValue">The new value of the auto-routing property of the connector.</param>
        private void UpdateAutoRoutingProperty(bool newValue)
        {
            PropertyDescriptor descriptor = this.propertyDescriptors.Find(Connector.IsAutoRoutingEnabledProperty.Name, true);
            descriptor.SetValue(this.connector, newValue);
        }

        /// <summary>
        /// Handles the reflecting of a new endpoint geometry onto the connection artifact.
        /// </summary>
        private void ReflectEndPointMovement(ConnectorEndPointId endPoint, Guid guid, RoutingDirection direction)
        {
            ITransaction transaction = null;
            try
            {
                // All property changes for one drag go into a single transaction. Commit clears
                // the local, so the finally block cancels only when an exception is thrown before
                // Commit and a transaction is still open.
                transaction = this.designerSurface.TransactionManager.CreateTransaction("EndPoint Movement Updates");
                // Setting the connection point Guid is done through the property descriptor, and
                // the direction change is issued as a DirectionSettingCommand, so both are
                // recorded on the designer surface.
                this.UpdateEndPointProperties(endPoint, guid, direction);

                // Auto-routing is switched back on after an end point moves. Control point moves
                // switch it off instead, so that auto-routing does not replace the hand-placed
                // route.
                this.UpdateAutoRoutingProperty(true);
                this.UpdateDimensionProperties(this.currentPoints);

                transaction.Commit();
                transaction = null;
            }
            finally
            {
                if (transaction != null && designerSurface.TransactionManager.InTransaction)
                {
                    transaction.Cancel();
                }
            }
            return;
        }

        /// <summary>
        /// Handles the reflecting of a new control point geometry onto the connection artifact.
        /// </summary>
        private void ReflectControlPointMovement()
        {
            ITransaction transaction = null;
            try
            {
                transaction = this.designerSurface.TransactionManager.CreateTransaction("ControlPoint Movement Updates");

                // Disable auto routing of the connector so doesn't override our endpoint positioning.
                this.UpdateAutoRoutingProperty(false);
                this.UpdateDimensionProperties(this.currentPoints);

                // The type changes only when a straight connector was dragged by a control point.
                // In that case the preview became a RightAngleConnector, and it is recorded here
                // with the directions the connector already has.
                if (this.connectorType.GetType() != this.connector.ConnectorType.GetType())
                {
                    // The preview type's directions were overwritten during rerouting, for example
                    // to All, so they are restored from the live connector before the type is
                    // handed over as the new connector type.
                    this.connectorType.StartDirection = this.connector.ConnectorType.StartDirection;
                    this.connectorType.EndDirection = this.connector.ConnectorType.EndDirection;

                    this.UpdateConnectorType(this.connectorType);
                }

                transaction.Commit();
                transaction = null;
            }
            finally
            {
                if (transaction != null && designerSurface.TransactionManager.InTransaction)
                {
                    transaction.Cancel();
                }
            }
            return;
        }

        /// <summary>
        /// This enum is used to track the manipulation state of the connector.
        /// </summary>
        private enum State
        {
            /// <summary>
            /// The connector is in its normal state.
            /// </summary>
            Idle,
            /// <summary>
            /// The connector is moving an endpoint.
            /// </summary>
            MovingEndPoint,
            /// <summary>
            /// The connector is moving a control point.
            /// </summary>
            MovingControlPoint
        };
    }
}
