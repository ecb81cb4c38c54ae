/*
 * Edits the connection points of one current component, stored in its ConnectionPoints attached
 * property. Positions arrive in root-canvas coordinates and are transformed into the component's
 * local space. There they are projected onto the nearest edge and stored as a direction plus a
 * fraction along that edge. Add, move and delete each clone the stored collection, change the
 * clone and write it back through the property descriptor inside a designer transaction. Each of
 * these does nothing without a current component.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.ComponentModel;
using System.Collections.Generic;
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component.Connector
{
    public class ConnectionPointsEditor
    {
        /// <summary>
        /// Property name that TypeDescriptor is searched for in UpdateConnectionPoints.
        /// </summary>
        private static readonly string ConnectionPointsProperty =
                                "ConnectorProperties.ConnectionPoints";
        /// <summary>
        /// Margin, in component-local units, around the component within which a position counts as
        /// in range.
        /// </summary>
        private const double ComponentAreaOffset = 20.0;

        private IDesignerSurface designerSurface;
        private FrameworkElement currentComponent;

        public ConnectionPointsEditor(IDesignerSurface designer)
        {
            this.designerSurface = designer;
        }

        public FrameworkElement CurrentComponent
        {
            get
            {
                return this.currentComponent;
            }
            set
            {
                this.currentComponent = value;
            }
        }

        /// <summary>
        /// Components implementing IShapeBounds report their own shape size. Others use Width, or
        /// ActualWidth when Width is NaN because it was never set.
        /// </summary>
        private double CurrentComponentWidth
        {
            get
            {
                double width;
                if (this.currentComponent is IShapeBounds)
                {
                    IShapeBounds shapeBoundsComponent = this.currentComponent as IShapeBounds;
                    width = shapeBoundsComponent.ShapeWidth;
                }
                else
                {
                    width = Double.IsNaN(this.currentComponent.Width) ? this.currentComponent.ActualWidth 
                                                                      : this.currentComponent.Width;
                }
                return width;
            }
        }

        private double CurrentComponentHeight
        {
            get
            {
                double height;
                if (this.currentComponent is IShapeBounds)
                {
                    IShapeBounds shapeBoundsComponent = this.currentComponent as IShapeBounds;
                    height = shapeBoundsComponent.ShapeHeight;
                }
                else
                {
                    height = Double.IsNaN(this.currentComponent.Height) ? this.currentComponent.ActualHeight
                                                                        : this.currentComponent.Height;
                }
                return height;
            }
        }

        public void AddConnectionPoint(Guid guid, Point position)
        {
            if (this.currentComponent != null)
            {
                ConnectionPointInformation point = this.CreateConnectionPointInfo(guid, position);
                // The change is made on a clone of the stored collection, and the clone is then
                // set as the property value.
                ConnectionPointCollection points = 
                                    ConnectorProperties.GetConnectionPoints(this.currentComponent);
                points = points.Clone() as ConnectionPointCollection;
                points.Add(point);
                this.UpdateConnectionPoints(points);
            }
        }

        public void DeleteConnectionPoint(Guid guid)
        {
            if (this.currentComponent != null)
            {
                ConnectionPointInformation toBeDeletedPoint;
                ConnectionPointCollection points = 
                                  ConnectorProperties.GetConnectionPoints(this.currentComponent);
                points = points.Clone() as ConnectionPointCollection;
                // A Guid that is not in the collection leaves it unchanged, and no transaction is
                // started.
                toBeDeletedPoint = this.FindConnectionPointInfo(guid, points);
                if (toBeDeletedPoint != null)
                {
                    points.Remove(toBeDeletedPoint);
                    this.UpdateConnectionPoints(points);
                }
            }
        }

        public void MoveConnectionPoint(Guid guid, Point position)
        {
            if (this.currentComponent != null)
            {
                ConnectionPointInformation toBeMovedPoint;
                ConnectionPointCollection points = 
                                   ConnectorProperties.GetConnectionPoints(this.currentComponent);
                points = points.Clone() as ConnectionPointCollection;

                toBeMovedPoint = this.FindConnectionPointInfo(guid, points);
                if (toBeMovedPoint != null)
                {
                    // The new location and direction are computed as for a new point and copied
                    // onto the existing entry, which keeps its Guid.
                    ConnectionPointInformation newMovedPoint = this.CreateConnectionPointInfo(guid, position);

                    toBeMovedPoint.Location = newMovedPoint.Location;
                    toBeMovedPoint.Direction = newMovedPoint.Direction;

                    this.UpdateConnectionPoints(points);
                }
            }
        }

        public bool IsPositionInRange(Point position)
        {
            if (this.currentComponent != null)
            {
                // The root-canvas point is mapped into component-local coordinates before it is
                // compared with the component's size. For example, a 100x50 component accepts
                // local points from (-20, -20) to (120, 70), bounds included.
                GeneralTransform transform = this.designerSurface.RootCanvas.TransformToDescendant(this.currentComponent);
                Point translatedPoint = transform.Transform(position);

                double left = -ComponentAreaOffset;
                double right = this.CurrentComponentWidth + ComponentAreaOffset;
                double top = -ComponentAreaOffset;
                double bottom = this.CurrentComponentHeight + ComponentAreaOffset;
                if (translatedPoint.X >= left && translatedPoint.X <= right &&
                    translatedPoint.Y >= top && translatedPoint.Y <= bottom)
                {
                    return true;
                }
                return false;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// A current component must be set; the mouse strategy calls this only after
        /// IsPositionInRange returns true. The result is the nearest point on the component's edge,
        /// mapped back to root-canvas coordinates.
        /// </summary>
        public Point ComputePosition(Point position)
        {
            GeneralTransform transform = this.designerSurface.RootCanvas.TransformToDescendant(this.currentComponent);
            Point translatedPosition = transform.Transform(position);

            //compute the nearest side of the position
            Directions side = this.ComputeNearestSide(translatedPosition);
            //compute the height or width of the side
            translatedPosition = this.ComputeSidePosition(translatedPosition, side);

            transform = this.currentComponent.TransformToAncestor(this.designerSurface.RootCanvas);
            return transform.Transform(translatedPosition);
        }

        private ConnectionPointInformation FindConnectionPointInfo(
                                                   Guid guid, ConnectionPointCollection points)
        {
            ConnectionPointInformation point = null;
            // Returns the first entry with a matching Guid, or null when there is none.
            foreach (ConnectionPointInformation info in points)
            {
                if (guid == info.Guid)
                {
                    point = info;
                    break;
                }
            }
            return point;
        }

        private ConnectionPointInformation CreateConnectionPointInfo(Guid guid, Point position)
        {
            ConnectionPointInformation info = new ConnectionPointInformation();
            GeneralTransform transform = this.designerSurface.RootCanvas.TransformToDescendant(this.currentComponent);
            Point translatedPosition = transform.Transform(position);

            Directions side = this.ComputeNearestSide(translatedPosition);

            translatedPosition = this.ComputeSidePosition(translatedPosition, side);

            info.Guid = guid;
            info.Direction = side;
            // Location is the fraction along the chosen edge: along the width for North and South,
            // along the height for East and West. For example, on a 100x50 component, the local
            // point (30, 4) is nearest the top (distance 4), so it is projected to (30, 0) and
            // Location is 30/100 = 0.3.
            if (side == Directions.North || side == Directions.South)
            {
                info.Location = translatedPosition.X / this.CurrentComponentWidth;
            }
            else
            {
                info.Location = translatedPosition.Y / this.CurrentComponentHeight;
            }

            return info;
        }

        private void UpdateConnectionPoints(ConnectionPointCollection newPoints)
        {
            ITransaction transaction = null;
            try
            {
                // The property is set inside a transaction so the change commits as one unit. On
                // any failure, the transaction is cancelled only if the manager still reports one
                // in progress, and the exception is rethrown.
                transaction = this.designerSurface.TransactionManager.CreateTransaction("ConnectionPoints Updates");

                PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(this.currentComponent);
                // The value is set through the component's property descriptor, found by name with
                // case ignored.
                PropertyDescriptor connPointsProperty = properties.Find(ConnectionPointsProperty, true);
                connPointsProperty.SetValue(this.currentComponent, newPoints);

                transaction.Commit();
            }
            catch
            {
                if (transaction != null && this.designerSurface.TransactionManager.InTransaction == true)
                {
                    transaction.Cancel();
                }

                throw;
            }
        }

        /// <summary>
        /// Measures the distance to each edge in local coordinates. Ties go to North over South,
        /// and West or East win only when strictly closer than the best so far. For example, on a
        /// 100x50 component, (95, 25) has top 25, bottom 25, left 95 and right 5, so North is
        /// picked first and East then wins.
        /// </summary>
        private Directions ComputeNearestSide(Point position)
        {
            double topDistance = Math.Abs(position.Y);
            double bottomDistance = Math.Abs(position.Y - this.CurrentComponentHeight);
            double leftDistance = Math.Abs(position.X);
            double rightDistance = Math.Abs(position.X - this.CurrentComponentWidth);

            Directions nearestSide = Directions.North;
            double minDistance;
            if (topDistance <= bottomDistance)
            {
                minDistance = topDistance;
                nearestSide = Directions.North;
            }
            else
            {
                minDistance = bottomDistance;
                nearestSide = Directions.South;
            }

            if (minDistance > leftDistance)
            {
                minDistance = leftDistance;
                nearestSide = Directions.West;
            }
            if (minDistance > rightDistance)
            {
                nearestSide = Directions.East;
            }
            return nearestSide;
        }

        /// <summary>
        /// Moves the point onto the chosen edge: the coordinate along the edge is clamped to
        /// 0..width or 0..height, and the other coordinate is fixed at that edge. West falls to the
        /// default case. For example, West with local (-5, 60) on a 100x50 component gives (0, 50).
        /// </summary>
        private Point ComputeSidePosition(Point position, Directions direction)
        {
            Point point = new Point();
            switch (direction)
            {
                case Directions.North:
                    point.X = Math.Max(0.0, position.X);
                    point.X = Math.Min(point.X, this.CurrentComponentWidth);
                    point.Y = 0.0;
                    break;

                case Directions.South:
                    point.X = Math.Max(0.0, position.X);
                    point.X = Math.Min(point.X, this.CurrentComponentWidth);
                    point.Y = this.CurrentComponentHeight;
                    break;

                case Directions.East:
                    point.X = this.CurrentComponentWidth;
                    point.Y = Math.Max(0.0, position.Y);
                    point.Y = Math.Min(point.Y, this.CurrentComponentHeight);
                    break;

                default:
                    point.X = 0.0;
                    point.Y = Math.Max(0.0, position.Y);
                    point.Y = Math.Min(point.Y, this.CurrentComponentHeight);
                    break;
            }
            return point;
        }
    }
}
