using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Properties;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component.Connector
{
    /// <summary>
    /// This class to generate the connector adorner to display connector.
    /// </summary>
    public class ConnectionPointAdorner : Adorner
    {
        /// <summary>
        /// Visual Collections generates to display connectors.
        /// </summary>
        private VisualCollection visualChildren;

        /// <summary>
        /// IZoomCanvasService to support zooming feature.
        /// </summary>
        private IZoomCanvasSevice zoomService;
     
        /// <summary>
        /// Initialize ConnectionPointAdorner class by FrameworkElement.
        /// </summary>
        /// <param name="element">A UIElement.</param>
        public ConnectionPointAdorner(FrameworkElement element)
            : base(element)
        {
            // The designer and its zoom service are looked up once, at construction. The adorned
            // element must therefore already be registered with a designer, or this throws.
            IDesignerSurface designer = DesignerManager.Instance.GetDesigner(element);
            this.zoomService = designer.ServiceManager.LookUpService<IZoomCanvasSevice>();
            // The visual collection has to exist before the IsVisibleChanged handler is attached,
            // because that handler enumerates it.
            InitializeVisualElements();

            // The handler is removed again only in ClearReferences. Until that is called, the
            // element keeps a reference to this adorner.
            element.IsVisibleChanged += new DependencyPropertyChangedEventHandler(element_IsVisibleChanged);
        }

        /// <summary>
        /// Change VisibilityProperty according to the context of UIElement.
        /// </summary>
        static ConnectionPointAdorner()
        {
            // Overriding the metadata routes every Visibility change on this adorner through the
            // coerce callback.
            UIElement.VisibilityProperty.OverrideMetadata(typeof(ConnectionPointAdorner),
                new FrameworkPropertyMetadata(Visibility.Visible,
                    new PropertyChangedCallback(VisibilityChangedCallback),
                    new CoerceValueCallback(CoerceVisibilityCallback)));
        }

        /// <summary>
        /// Determines the update visibility of connection point.
        /// </summary>
        /// <param name="obj">A dependency object.</param>
        /// <param name="args">Dependency properties.</param>
        public static void VisibilityChangedCallback(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            ConnectionPointAdorner adorner = obj as ConnectionPointAdorner;
            // Re-coercing makes a Visibility set from outside still collapse while the element
            // sits inside a container.
            if (adorner != null && adorner.IsInitialized)
            {
                obj.CoerceValue(UIElement.VisibilityProperty);
            }
        }

        /// <summary>
        /// Coerce the visibility of connection point base
        /// </summary>
        /// <param name="obj">Dependency object.</param>
        /// <param name="value">Value corece the visibility connection point. </param>
        /// <returns>Value to coerce.</returns>
        public static object CoerceVisibilityCallback(DependencyObject obj, object value)
        {
            ConnectionPointAdorner adorner = obj as ConnectionPointAdorner;
            // An element inside a container never shows its connection points, whatever Visibility
            // value was requested.
            if (adorner != null && DesignerHelper.IsInsideContainer(adorner.AdornedElement))
            {
                return Visibility.Collapsed;
            }
            return value;
        }

        /// <summary>
        /// Clear reference of the visual elements and remove the element event for IsVisibleChanged.
        /// </summary>
        public void ClearReferences()
        {
            AdornedElement.IsVisibleChanged -= new DependencyPropertyChangedEventHandler(element_IsVisibleChanged);
            // Afterwards the adorner has no children, so GetConnectionPoint returns null and the
            // GetConnectionPointCenter overloads throw.
            visualChildren.Clear();
        }

        /// <summary>
        /// Clear zoom canvas service.
        /// </summary>
        public void ClearZoomCanvasSevice()
        {
            zoomService = null;
        }

        /// <summary>
        /// Get the connection point by guid.
        /// </summary>
        /// <param name="guid">Guid of connection point to get.</param>
        /// <returns>connection point which it has guid.</returns>
        public ConnectionPoint GetConnectionPoint(Guid guid)
        {
            foreach (Visual child in visualChildren)
            {
                // Every child is assumed to be a ConnectionPoint, because UpdateVisualElements
                // adds nothing else.
                ConnectionPoint connectionPoint = child as ConnectionPoint;
                if (connectionPoint.Guid == guid)
                {
                    return connectionPoint;
                }
            }
            // Null means no point has this guid. The public callers turn that into an
            // ArgumentException.
            return null;
        }

        /// <summary>
        /// Get the connected point on the UIElement by geometric information.
        /// </summary>
        /// <param name="guid">Guid of connection point to get.</param>
        /// <returns>The connected point on the UIElement.</returns>
        public Point GetConnectionPointCenter(Guid guid)
        {
            ConnectionPoint connectionPoint = GetConnectionPoint(guid);
            if (connectionPoint == null)
            {
                throw new ArgumentException(Properties.Resources.InvalidParameterFormat("Guid", guid));
            }
            return connectionPoint.GetCenterPosition();
        }

        /// <summary>
        /// Get the connected point on the panel by the base panels as an input.
        /// </summary>
        /// <param name="guid">Guid of connection point to get.</param>
        /// <param name="referencePanel">Panel to reference.</param>
        /// <returns>The connected point on the panel.</returns>
        public Point GetConnectionPointCenter(Guid guid, Panel referencePanel)
        {
            ConnectionPoint connectionPoint = GetConnectionPoint(guid);
            if (connectionPoint == null)
            {
                throw new ArgumentException(Properties.Resources.InvalidParameterFormat("Guid", guid));
            }
            return connectionPoint.GetCenterPosition(referencePanel);
        }

        /// <summary>
        /// Get the direction of connection point.
        /// </summary>
        /// <param name="guid">Guid of connection point to get.</param>
        /// <param name="referencePanel">Panel to reference</param>
        /// <returns>Direction of the connection point.</returns>
        public Directions GetConnectionPointDirection(Guid guid, Panel referencePanel)
        {
            ConnectionPoint connectionPoint = GetConnectionPoint(guid);
            if (connectionPoint == null)
            {
                throw new ArgumentException(Properties.Resources.InvalidParameterFormat("Guid", guid));
            }
            return connectionPoint.GetRenderDirection(referencePanel);
        }

        /// <summary>
        /// Refresh the connection point.
        /// </summary>
        public void Refresh()
        {
            // The points are rebuilt from the ConnectorProperties collection, so edits to that
            // collection only appear after Refresh.
            UpdateVisualElements();
            this.InvalidateVisual();
        }
        
        /// <summary>
        /// Update the connection point according to zoom.
        /// </summary>
        /// <param name="transform">GeneralTransform</param>
        /// <returns>GeneralTransform</returns>
        public override GeneralTransform GetDesiredTransform(GeneralTransform transform)
        {
            double width, height, strokeThickness;
            // Above 100% zoom the point shrinks toward 5 units, so it stays about the same size on
            // screen. For example, at zoom 2 the width is 5+5/2 = 7.5, which shows as 15 pixels,
            // and the stroke is 0.5. At or below 100% the size is a fixed 10.
            if (this.zoomService.Current > 1)
            {
                double fixedSize = 5;
                // This formula must match CreateConnectionPoint, or points change size when the
                // zoom is next applied.
                width = fixedSize+(fixedSize/this.zoomService.Current);
                height = width;
                strokeThickness = 1.0 / this.zoomService.Current;
            }
            else
            {
                width = ConnectionPoint.ConnectionPointSize;
                height = width;
                strokeThickness = ConnectionPoint.ConnectionPointStrokeThickness;
            }

            foreach (Visual child in visualChildren)
            {
                ConnectionPoint connectionPoint = child as ConnectionPoint;
                if (connectionPoint != null)
                {
                    connectionPoint.Width = width;
                    connectionPoint.Height = height;
                    connectionPoint.StrokeThickness = strokeThickness;
                }
            }
            // The transform is returned unchanged. This override is used only as a hook to resize
            // the points on every layout pass.
            return transform;
        }
        #region Layout
        /// <summary>
        /// ArrangeOverride method.
        /// </summary>
        /// <param name="finalSize">final size to arrange.</param>
        /// <returns>final size of arrangement. </returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            FrameworkElement adornedElement = AdornedElement as FrameworkElement;
            double width, height;
            // Shapes report their own geometric bounds. Other elements use Width and fall back to
            // ActualWidth when Width is NaN, that is, when it was never set explicitly.
            if (adornedElement is IShapeBounds)
            {
                IShapeBounds shapeBounds = adornedElement as IShapeBounds;
                width = shapeBounds.ShapeWidth;
                height = shapeBounds.ShapeHeight;
            }
            else
            {
                width = double.IsNaN(adornedElement.Width) ? adornedElement.ActualWidth : adornedElement.Width;
                height = double.IsNaN(adornedElement.Height) ? adornedElement.ActualHeight : adornedElement.Height;
            }
            foreach (Visual child in visualChildren)
            {                
                ArrangeConnectionPoint(child as ConnectionPoint, width, height);
            }
            return finalSize;
        }
        #endregion Layout
        #region Visual Tree
        /// <summary>
        /// Visual Child Count.
        /// </summary>
        protected override int VisualChildrenCount
        {
            get { return visualChildren.Count; }
        }

        /// <summary>
        /// Get visual child by index.
        /// </summary>
        /// <param name="index">Index of visual to get.</param>
        protected override Visual GetVisualChild(int index)
        {
            // The adorner must expose its children through this override, or the points are never
            // rendered or hit-tested.
            return visualChildren[index];
        }
        #endregion Visual Tree
        #region Private methods
        /// <summary>
        /// Initialize visual elements.
        /// </summary>
        private void InitializeVisualElements()
        {
            visualChildren = new VisualCollection(this);
            UpdateVisualElements();
        }

        /// <summary>
        /// Update the visual element.
        /// </summary>
        private void UpdateVisualElements()
        {
            ConnectionPointCollection connectionPoints = ConnectorProperties.GetConnectionPoints(AdornedElement);
            // The collection is cleared and fully rebuilt, so a null connection-point collection
            // leaves the adorner with no points.
            visualChildren.Clear();            
            if (connectionPoints != null)
            {
                foreach (ConnectionPointInformation connectionPointInformation in connectionPoints)
                {
                    ConnectionPoint connectionPoint = CreateConnectionPoint();
                    connectionPoint.Guid = connectionPointInformation.Guid;
                    connectionPoint.Direction = connectionPointInformation.Direction;
                    connectionPoint.Location = connectionPointInformation.Location;
                    visualChildren.Add(connectionPoint);
                }
            }
        }

        /// <summary>
        /// Create a connection point.
        /// </summary>
        /// <returns>Connection point.</returns>
        private ConnectionPoint CreateConnectionPoint()
        {
            ConnectionPoint connectionPoint = new ConnectionPoint(AdornedElement as FrameworkElement);
            connectionPoint.BorderThickness = ConnectionPoint.ConnectionPointBorderThickness;
            connectionPoint.PluggingBorderBrush = ConnectionPoint.ConnectionPointPluggingBorderBrush;
            connectionPoint.BrushStroke = ConnectionPoint.ConnectionPointBrushStroke;
            // A new point starts with the element's current Visibility. Later changes reach it
            // only through the IsVisibleChanged handler.
            connectionPoint.Visibility = AdornedElement.Visibility;
            if (this.zoomService.Current > 1)
            {               
               double fixedSize = 5.0;
               connectionPoint.Width = fixedSize+(fixedSize/this.zoomService.Current);
               connectionPoint.Height = connectionPoint.Width;
               connectionPoint.StrokeThickness = 1.0 / this.zoomService.Current;
            }
            else
            {
                connectionPoint.Width = ConnectionPoint.ConnectionPointSize;
                connectionPoint.Height = connectionPoint.Width;
                connectionPoint.StrokeThickness = ConnectionPoint.ConnectionPointStrokeThickness;
            }
            return connectionPoint;
        }

        /// <summary>
        /// Arrange the connection points.
        /// </summary>
        /// <param name="connectionPoint">connection point.</param>
        /// <param name="componentWidth">width to arrange.</param>
        /// <param name="componentHeight">height to arrange.</param>
        private void ArrangeConnectionPoint(ConnectionPoint connectionPoint, double componentWidth, double componentHeight)
        {
            Rect rect;
            double componentSize = connectionPoint.Width;
            double connectionPointHeight = connectionPoint.Height;
            // Location is a fraction along an edge, so each point is centred on that edge. For
            // example, on a North edge with Location 0.5, width 100 and size 10, the rect starts
            // at x=45, y=-5.
            double halfComponentSize = componentSize / 2.0;
            switch (connectionPoint.Direction)
            {
                case Directions.North:
                    rect = new Rect((connectionPoint.Location * componentWidth) - halfComponentSize, -1 * halfComponentSize, componentSize, connectionPointHeight);
                    break;
                case Directions.South:
                    rect = new Rect((connectionPoint.Location * componentWidth) - halfComponentSize, componentHeight - halfComponentSize, componentSize, connectionPointHeight);
                    break;
                case Directions.West:
                    rect = new Rect(-1 * halfComponentSize, (connectionPoint.Location * componentHeight) - halfComponentSize, componentSize, connectionPointHeight);
                    break;
                // Any direction other than North, South or West is placed on the east edge.
                default:
                    rect = new Rect(componentWidth - halfComponentSize, (connectionPoint.Location * componentHeight) - halfComponentSize, componentSize, connectionPointHeight);
                    break;
            }
            connectionPoint.Arrange(rect);
        }
        
        /// <summary>
        /// Update the visible property of connection point when its visible property is changed.
        /// </summary>
        /// <param name="sender">Sender of event.</param>
        /// <param name="e">Dependency property changed event args.</param>
        private void element_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            Visibility visibility;
            // IsVisible has no Hidden state, so the points either show or collapse.
            if ((bool)e.NewValue == true)
            {
                visibility = global::System.Windows.Visibility.Visible;
            }
            else
            {
                visibility = global::System.Windows.Visibility.Collapsed;
            }

            foreach (Visual child in visualChildren)
            {
                ConnectionPoint connectionPoint = child as ConnectionPoint;
                if (connectionPoint != null)
                {
                    connectionPoint.Visibility = visibility;
                }
            }
        }
        #endregion Private methods
    }
}
