using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Properties;


namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component.Connector
{
    /// <summary>
    /// A small cross attached to an owning component. Its place on the component is stored as a
    /// side (Direction) and a fraction along that side (Location).
    /// </summary>
    [MouseEventStrategy(typeof(ConnectionPointMouseEventStrategy))]
    public class ConnectionPoint : FrameworkElement, IConnectionPoint, IConnectionPointInformation
    {
        #region Static and Const data

        public const double ConnectionPointStrokeThickness = 1.0;
        public const double ConnectionPointSize = 10.0;
        public const double DiagonalLinePositionOffset = 2.0;
        public static readonly double ConnectionPointBorderThickness = 2.0;
		public static readonly Brush ConnectionPointPluggingBorderBrush = Brushes.Red;
        public static readonly Brush ConnectionPointBrushStroke = Brushes.AliceBlue;

        /// <summary>
        /// Marked AffectsRender, so toggling it redraws the border.
        /// </summary>
        public static readonly DependencyProperty IsPluggingOngoingProperty =
            DependencyProperty.Register("IsPluggingOngoing", typeof(bool), typeof(ConnectionPoint),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty PluggingBorderBrushProperty =
            DependencyProperty.Register("PluggingBorderBrush", typeof(Brush), typeof(ConnectionPoint),
            new FrameworkPropertyMetadata(Brushes.Red, 
            FrameworkPropertyMetadataOptions.AffectsRender, 
            PluggingBorderBrushChangedHandler));

        public static readonly DependencyProperty BorderThicknessProperty =
            DependencyProperty.Register("BorderThickness", typeof(double), typeof(ConnectionPoint),
            new FrameworkPropertyMetadata(ConnectionPointStrokeThickness,
            FrameworkPropertyMetadataOptions.AffectsRender,
            BorderThicknessChangedHandler));
 
        public static readonly DependencyProperty BrushStrokeProperty =
            DependencyProperty.Register("BrushStroke", typeof(Brush), typeof(ConnectionPoint),
            new FrameworkPropertyMetadata(Brushes.AliceBlue,
            FrameworkPropertyMetadataOptions.AffectsRender,
            BrushStrokeChangedHandler));
        public static readonly DependencyProperty StrokeThicknessProperty =
            DependencyProperty.Register("StrokeThickness", typeof(double), typeof(ConnectionPoint),
            new FrameworkPropertyMetadata(ConnectionPointStrokeThickness,
            FrameworkPropertyMetadataOptions.AffectsRender,
            StrokeThicknessChangedHandler));

        #endregion

        #region Member variables

        private Guid guid;
        private Directions direction;
        private double location;
        private FrameworkElement owningComponent;
        private Pen linePen;
        private Pen pluggingBorderPen;
        
        #endregion

        #region Static functions

        /// <summary>
        /// Two diagonals inset by DiagonalLinePositionOffset from each edge. Example: 10x10 gives
        /// (2,2)-(8,8) and (2,8)-(8,2).
        /// </summary>
        public static Geometry CreateGeometry(double width, double height)
        {
            GeometryGroup geometry = new GeometryGroup();

            Point a = new Point(DiagonalLinePositionOffset, DiagonalLinePositionOffset);
            Point b = new Point(width - DiagonalLinePositionOffset, height - DiagonalLinePositionOffset);
            LineGeometry diagonalLeftToRight = new LineGeometry(a, b);
            geometry.Children.Add(diagonalLeftToRight);

            a = new Point(DiagonalLinePositionOffset, height - DiagonalLinePositionOffset);
            b = new Point(width - DiagonalLinePositionOffset, DiagonalLinePositionOffset);
            LineGeometry diagonalRightToLeft = new LineGeometry(a, b);
            geometry.Children.Add(diagonalRightToLeft);

            return geometry;
        }
        #endregion

        #region Constructors

        public ConnectionPoint(FrameworkElement component)
        {
			if (component == null)
            {
                throw new ArgumentException(Properties.Resources.InvalidObjectReferenceFormat("FrameworkElement"));
            }

            // The change handlers do not run for default values, so both pens are built here.
            // Otherwise they would stay null until a property changed.
            CreateLinePen();
            CreatePluggingBorderPen();

            owningComponent = component;
        }

        /// <summary>
        /// Creats a connection point with the given owner and direction.
        /// </summary>
        /// <param name="component"></param>
        /// <param name="direction"></param>
        public ConnectionPoint(FrameworkElement component, Directions direction) : this(component)
        {
            Direction = direction;
        }

        #endregion

        #region Public functions

        /// <summary>
        /// First takes the owner-relative centre, then maps it into referencePanel's space. The
        /// first step must come first, because ComputePosition adds the owner's Canvas offset
        /// itself.
        /// </summary>
        public Point GetCenterPosition(Panel referencePanel)
        {
            // position relative to owning component
            Point position = GetCenterPosition();
            
            // position relative to reference panel
            position = ComputePosition(position, referencePanel);

            return position;
        }

        /// <summary>
        /// Returns the centre in the owner's own space after the owner's RenderTransform. The
        /// owner's Canvas.Left/Top is not included.
        /// </summary>
        public Point GetCenterPosition()
        {
            // position relative to owning component
            Point position = ComputePosition();

            // relative to FrameworkElement panel or current canvas, whichever the owner is in
            return GetTransform(owningComponent, position);
        }

        /// <summary>
        /// Maps the owner's corners (0,0) and (width,height) exactly like the centre, so all three
        /// are in referencePanel space. Only these two corners are used. Rect(Point, Point)
        /// normalises them, so the order after a transform does not matter.
        /// </summary>
        public Directions GetRenderDirection(Panel referencePanel)
        {
            // Size measured in owning component's coordinate space
            Size ownerSize = GetComponentSize(owningComponent);

            // Position relative to referencePanel
            // it is in referencePanel's coordinate space now
            Point position = GetCenterPosition(referencePanel);

            // Origin of owning component relative to root canvas
            Point origin = new Point(0, 0);

            // The corner goes through the owner's RenderTransform so it is in the same space as
            // the centre.
            origin = GetTransform(owningComponent, origin);

            // get lefttop point relative to referencePanel
            origin = ComputePosition(origin, referencePanel);

            // Get bottomright point
            Point endPoint = new Point(ownerSize.Width, ownerSize.Height);

            endPoint = GetTransform(owningComponent, endPoint);

            endPoint = ComputePosition(endPoint, referencePanel);

            // compute nearest side relative to owning component
            var renderDirection = ComputeNearestSide(position, new Rect(origin, endPoint));

            return renderDirection;
        }

        #endregion

        #region Properties

        public Directions Direction
        {
            get { return direction; }
            set { direction = value; }
        }

        /// <summary>
        /// Fraction along the side given by Direction, where 0 is the left or top end and 1 is the
        /// right or bottom end. It is not clamped here.
        /// </summary>
        public double Location
        {
            get { return location; }
            set { location = value; }
        }

        public Guid Guid
        {
            get { return guid; }
            set { guid = value; }
        }

        public bool IsPluggingOngoing
        {
            get { return (bool)GetValue(IsPluggingOngoingProperty); }
            set { SetValue(IsPluggingOngoingProperty, value); }
        }

        public FrameworkElement OwningComponent
        {
            get { return owningComponent; }
        }

        public Brush PluggingBorderBrush
        {
            get { return (Brush)GetValue(PluggingBorderBrushProperty); }
            set { SetValue(PluggingBorderBrushProperty, value); }
        }

        public double BorderThickness
        {
            get { return (double)GetValue(BorderThicknessProperty); }
            set { SetValue(BorderThicknessProperty, value); }
        }

        public Brush BrushStroke
        {
            get { return (Brush)GetValue(BrushStrokeProperty); }
            set { SetValue(BrushStrokeProperty, value); }
        }

        public double StrokeThickness
        {
            get { return (double)GetValue(StrokeThicknessProperty); }
            set { SetValue(StrokeThicknessProperty, value); }
        }
        #endregion

        #region Overidden function

        /// <summary>
        /// Draws from the explicit Width and Height, so these need to be set for the cross and
        /// border to have a size.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);

            drawingContext.DrawGeometry(null, linePen, CreateGeometry(Width, Height));

            // The border is drawn after the cross, so it lies on top of it.
            if (IsPluggingOngoing)
            {
                Rect border = new Rect(new Size(Width, Height));
                drawingContext.DrawRectangle(null, pluggingBorderPen, border);
            }
        }
        #endregion

        #region Private functions

        /// <summary>
        /// Occurs when PluggingBorderBrushProperty's value is changed.
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void PluggingBorderBrushChangedHandler(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // OnRender draws with the cached pen, so without this rebuild a new brush would not
            // show even though AffectsRender triggers a redraw.
            ConnectionPoint connectionPoint = d as ConnectionPoint;
            connectionPoint.CreatePluggingBorderPen();
        }

        private static void BorderThicknessChangedHandler(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ConnectionPoint connectionPoint = d as ConnectionPoint;
            connectionPoint.CreatePluggingBorderPen();
        }

        private static void StrokeThicknessChangedHandler(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ConnectionPoint connectionPoint = d as ConnectionPoint;
            connectionPoint.CreateLinePen();
        }

        private static void BrushStrokeChangedHandler(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ConnectionPoint connectionPoint = d as ConnectionPoint;
            connectionPoint.CreateLinePen();
        }

        private void CreateLinePen()
        {
            // The pen is frozen for rendering, so it is replaced, not mutated, whenever the brush
            // or thickness changes. A brush that cannot be frozen leaves the pen unfrozen.
            linePen = new Pen(BrushStroke, StrokeThickness);
            if (linePen.CanFreeze)
            {
                linePen.Freeze();
            }
        }

        private void CreatePluggingBorderPen()
        {
			pluggingBorderPen = new Pen(PluggingBorderBrush, BorderThickness);
            if (pluggingBorderPen.CanFreeze)
            {
                pluggingBorderPen.Freeze();
            }
        }

        /// <summary>
        /// Checks if owning component is in the given panel or in any one 
        /// of its children panel.
        /// </summary>
        /// <param name="panel"></param>
        /// <returns></returns>
        private bool IsAncestor(Panel panel)
        {
            // Every panel is treated as containing the root, so a root reference panel always
            // matches. The walk starts at the owner's parent, so that parent itself counts as an
            // ancestor.
            if (DesignerHelper.IsRoot(panel))
                return true;

            Panel parentPanel = owningComponent.Parent as Panel;
            while (!DesignerHelper.IsRoot(parentPanel))
            {
                if (parentPanel == panel)
                    return true;

                parentPanel = parentPanel.Parent as Panel;
            }
            return false;
        }

        /// <summary>
        /// Checks if owning component's parent is present in the panel's
        /// parent hierarchy
        /// </summary>
        /// <param name="panel"></param>
        /// <returns></returns>
        private bool IsDescendant(Panel panel)
        {
            // Compares after stepping up, so it is true only when the owner's parent is a strict
            // ancestor of the panel.
            Panel parentPanel = panel;
            while (!DesignerHelper.IsRoot(parentPanel))
            {
                parentPanel = parentPanel.Parent as Panel;
                if (parentPanel == owningComponent.Parent)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Checks if the panel is present in the same panel as owning component
        /// </summary>
        /// <param name="panel"></param>
        /// <returns></returns>
        private bool IsSibling(Panel panel)
        {
            if (panel.Parent == owningComponent.Parent)
                return true;
            return false;
        }

        /// <summary>
        /// Returns the position of the connection point relative to 
        /// owning component.
        /// </summary>
        /// <returns></returns>
        private Point ComputePosition()
        {
            // Direction picks the edge and Location is the fraction along it. Example: South,
            // Location 0.25, on a 200x80 owner gives (50,80). Any direction other than North,
            // South or West is treated as East.
            Size size = GetComponentSize(owningComponent);
            Point center = new Point();

            switch (Direction)
            {
                case Directions.North:
                    center.X = Location * size.Width;
                    center.Y = 0;
                    break;

                case Directions.South:
                    center.X = Location * size.Width;
                    center.Y = size.Height;
                    break;

                case Directions.West:
                    center.X = 0;
                    center.Y = Location * size.Height;
                    break;

                default:
                    center.X = size.Width;
                    center.Y = Location * size.Height;
                    break;
            }

            return center;
        }

        /// <summary>
        /// Returns the position of owning component relative to the 
        /// given panel.
        /// </summary>
        /// <param name="position"></param>
        /// <param name="referencePanel"></param>
        /// <returns></returns>
        private Point ComputePosition(Point position, Panel referencePanel)
        {
            // The order of the checks matters. A root reference panel always passes IsAncestor, so
            // it never reaches the root-canvas branch, and IsSibling must run before IsDescendant
            // so that GetDirectDescendant always has at least one level to walk.
            Point point;

            // if the owning component is in the reference panel, simply find its position wrt the reference panel
            if (IsSibling(referencePanel))
            {
                // Both panels share the owner's parent, so their Canvas.Left/Top are in the same
                // space. The owner's offset is added, the reference panel's offset and its
                // transformed origin are removed, and its RenderTransform is undone. An unset
                // Canvas.Left/Top is NaN and makes the result NaN.
                var referencePanelPosForTranslation = GetTransform(referencePanel, new Point(0, 0));
                point = new Point(position.X + Canvas.GetLeft(owningComponent), position.Y + Canvas.GetTop(owningComponent));
                point.X -= Canvas.GetLeft(referencePanel) + referencePanelPosForTranslation.X;
                point.Y -= Canvas.GetTop(referencePanel) + referencePanelPosForTranslation.Y;
                point = referencePanel.RenderTransform.Inverse.Transform(point);
            }
                // if the component exists in referencePanel's parent, or referencePanel's parent's parent, ...
            else if (IsAncestor(referencePanel))
            {
                point = ComputePanelPosition(owningComponent, position, referencePanel);
            }
                // get connectionpoint's position wrt to referencePanel (if referencePanel is commpletely within parents of connection point),
            else if (IsDescendant(referencePanel))
            {
                // Maps the point into the child of the owner's parent that contains
                // referencePanel, using the same steps as the sibling case, then lets WPF
                // translate it down to referencePanel.
                Panel directDescendant = GetDirectDescendant(owningComponent.Parent as Panel, referencePanel);
                Point directDescendantPosForTranslation = GetTransform(directDescendant, new Point(0, 0));
                point = new Point(position.X + Canvas.GetLeft(owningComponent), position.Y + Canvas.GetTop(owningComponent));
                point.X -= Canvas.GetLeft(directDescendant) + directDescendantPosForTranslation.X;
                point.Y -= Canvas.GetTop(directDescendant) + directDescendantPosForTranslation.Y;
                point = directDescendant.RenderTransform.Inverse.Transform(point);
                point = directDescendant.TranslatePoint(point, referencePanel);
            }
            else
            {
                // With no direct relation, the point goes up to the root canvas and then back down
                // to referencePanel.
                Canvas rootCanvas = GetRootCanvas(owningComponent);
                point = ComputePanelPosition(owningComponent, position, rootCanvas);
                point = TranslateToPanelPosition(referencePanel, point);
            }

            return point;
        }

        /// <summary>
        /// Get the actual or defined width and actual or defined height
        /// </summary>
        /// <param name="component">A FrameworkElement</param>
        /// <returns></returns>
        private static Size GetComponentSize(FrameworkElement component)
        {
            double width, height;
            
            // Custom shapes supply their own bounds. Other elements use the explicit Width/Height
            // when set, otherwise ActualWidth/ActualHeight, which is 0 before layout.
            if (component is IShapeBounds)  // custom shape only have shapewidth, shapeheight properties
            {
                IShapeBounds shapeComponent = component as IShapeBounds;
                width = shapeComponent.ShapeWidth;
                height = shapeComponent.ShapeHeight;
            }
            else // default components -- Panel, Rectangle etc
            {
                width = (double.IsNaN(component.Width)) ? component.ActualWidth : component.Width;
                height = (double.IsNaN(component.Height)) ? component.ActualHeight : component.Height;
            }

            return new Size(width, height);
        }

        /// <summary>
        /// Returns the direction of the nearest side of the reference rectangle from 
        /// the given position
        /// </summary>
        /// <param name="position"></param>
        /// <param name="rect"></param>
        /// <returns></returns>
        private static Directions ComputeNearestSide(Point position, Rect rect)
        {
            // On ties, top beats bottom, and left or right replace the pick only when strictly
            // closer, so the priority is North, South, West, then East. Example: a point on the
            // top-left corner gives North.
            Directions nearestSideDirection;

            double deltaTop = Math.Abs(position.Y - rect.Top);
            double deltaBottom = Math.Abs(position.Y - rect.Bottom);
            double deltaLeft = Math.Abs(position.X - rect.Left);
            double deltaRight = Math.Abs(position.X - rect.Right);

            double nearestDistance;
            if (deltaTop <= deltaBottom)
            {
                nearestDistance = deltaTop;
                nearestSideDirection = Directions.North;
            }
            else
            {
                nearestDistance = deltaBottom;
                nearestSideDirection = Directions.South;
            }

            if (nearestDistance > deltaLeft)
            {
                nearestDistance = deltaLeft;
                nearestSideDirection = Directions.West;
            }

            if (nearestDistance > deltaRight)
            {
                nearestSideDirection = Directions.East;
            }

            return nearestSideDirection;
            
        }

        /// <summary>
        /// Transforms the position relative to the element
        /// </summary>
        /// <param name="element">A FrameworkElement</param>
        /// <param name="position">a Point</param>
        /// <returns></returns>
        private static Point GetTransform(FrameworkElement element, Point position)
        {
            // Applies the element's RenderTransform, then corrects for RenderTransformOrigin.
            // RenderTransform is never null here because WPF defaults it to an identity transform,
            // and the identity case returns the point unchanged.
            Transform transform = element.RenderTransform;

            // if transform not present, return the position
            if (transform.Value.IsIdentity)
            {
                return position;
            }

            // apply the renderTransform
            var newPosition = transform.Transform(position);

            // look for offset caused by renderTransformOrigin
            if (element.RenderTransformOrigin.X != 0 ||
                element.RenderTransformOrigin.Y != 0)
            {
                // Adding originPoint minus its transformed image turns the transform about (0,0)
                // into one about RenderTransformOrigin. Example: a 100x100 element scaled by 2
                // with origin (0.5,0.5) gives originPoint (50,50), transformed (100,100), offset
                // (-50,-50), so (100,100) maps to (200,200)+(-50,-50) = (150,150).
                var offset = ComputeTransformOffset(element);

                // add the offset to new position
                newPosition.X += offset.X;
                newPosition.Y += offset.Y;
            }

            return newPosition;
        }

        /// <summary>
        /// Counterpart of GetTransform for mapping from an outer space into the element: the
        /// same origin offset is subtracted first, then the inverse transform is applied.
        /// </summary>
        private static Point GetInverseTransform(FrameworkElement element, Point position)
        {
            Transform transform = element.RenderTransform;

            // if transform not present, return the position
            if (transform.Value.IsIdentity)
            {
                return position;
            }

            var newPosition = position;

            // look for offset caused by renderTransformOrigin
            if (element.RenderTransformOrigin.X != 0 ||
                element.RenderTransformOrigin.Y != 0)
            {
                var offset = ComputeTransformOffset(element);

                // add the offset to new position
                newPosition.X -= offset.X;
                newPosition.Y -= offset.Y;
            }

            // apply the renderTransform
            newPosition = transform.Inverse.Transform(newPosition);

            return newPosition;
        }

        // calculates offset caused by RenderTransformOrigin
        private static Point ComputeTransformOffset(FrameworkElement element)
        {
            // get the Size of the element
            Size elementSize = GetComponentSize(element);

            // calculate RenderTransformOrigin point after applying RenderTransform BUT before applying RenderTransformOrigin
            Point originPoint, originPointAfterTranform;

            // get origin values as percentages of width and height
            Point origin = element.RenderTransformOrigin;

            // compute actual position of origin point
            originPoint = new Point(origin.X * elementSize.Width, element.RenderTransformOrigin.Y * elementSize.Height);

            // get the position after transforming origin point
            originPointAfterTranform = element.RenderTransform.Transform(originPoint);

            // calcutate the offset created by RenderTransformOrigin
            return new Point(originPoint.X - originPointAfterTranform.X, originPoint.Y - originPointAfterTranform.Y);
        }

        /// <summary>
        /// Get the position of the FrameworkElement relative to the given panel.
        /// </summary>
        /// <param name="element"></param>
        /// <param name="position"></param>
        /// <param name="ancestorPanel"></param>
        /// <returns></returns>
        private static Point ComputePanelPosition(FrameworkElement element, Point position, Panel ancestorPanel)
        {
            // no checks needed to see if element is FrameworkElement since
            // we will always be using this api with owning component and 
            // its panel hierarchy
            Panel parentPanel = element.Parent as Panel;

            // The point starts in the parent's space. Each step applies that panel's
            // RenderTransform, then its Canvas offset, moving up one level. ancestorPanel must be
            // on the element's parent chain, or the walk runs past the root.
            Point point = new Point(Canvas.GetLeft(element) + position.X, Canvas.GetTop(element) + position.Y);

            while (parentPanel != ancestorPanel)
            {
                point = GetTransform(parentPanel, point);

                point.X += Canvas.GetLeft(parentPanel);
                point.Y += Canvas.GetTop(parentPanel);
                parentPanel = parentPanel.Parent as Panel;
            }

            return point;
        }

        private static Point TranslateToPanelPosition(Panel referencePanel, Point rootPosition)
        {
            // we get the position of the element relative to its outermost canvas -- the root canvas
            var point = new Point(rootPosition.X, rootPosition.Y);

            if (!DesignerHelper.IsRoot(referencePanel))
            {
                // A null result means referencePanel sits directly in the root canvas and is
                // handled by the else branch.
                var panelToTranslateFrom = GetNonRootAncestor(referencePanel);

                // if the reference panel's immediate parent is not the root canvas
                if (panelToTranslateFrom != null)
                {
                    // we translate the element's position relative to the root canvas to reference panel's parent (null if its the root)
                    point.X -= Canvas.GetLeft(panelToTranslateFrom);
                    point.Y -= Canvas.GetTop(panelToTranslateFrom);

                    // negate any transforms (only render transforms)
                    point = GetInverseTransform(panelToTranslateFrom, point);

                    // now translate it relative to any of its parents in the panel hierarchy
                    point = TranslateToPanelPosition(panelToTranslateFrom, point, referencePanel);
                }
                    // if reference panel is in the root canvas, translate it directly
                else
                {
                    point.X -= Canvas.GetLeft(referencePanel);
                    point.Y -= Canvas.GetTop(referencePanel);
                    point = GetInverseTransform(referencePanel, point);
                }
           
            }
            return point;
        }

        private static Point TranslateToPanelPosition(Panel sourcePanel, Point sourcePosition, Panel destinationPanel)
        {
            // destinationPanel must be a visual descendant of sourcePanel, or
            // TransformToDescendant throws.
            var generalTransform = sourcePanel.TransformToDescendant(destinationPanel);
            Point translatedPoint = generalTransform.Transform(sourcePosition);

            return translatedPoint;
        }

        /// <summary>
        /// Returns the child of ancestorPanel that contains descendantElement. When
        /// descendantElement's parent is ancestorPanel itself, the result is null. From
        /// ComputePosition this cannot happen, because a sibling is handled first.
        /// </summary>
        private static Panel GetDirectDescendant(Panel ancestorPanel, FrameworkElement descendantElement)
        {
            FrameworkElement currentElementParent = descendantElement;
            Panel lastElementParent = null;
            while (currentElementParent.Parent != ancestorPanel)
            {
                lastElementParent = currentElementParent.Parent as Panel;
                currentElementParent = lastElementParent;
            }
            return lastElementParent;
        }

        /// <summary>
        /// Returns the panel directly under the root that contains the element, or null when the
        /// element's parent is the root.
        /// </summary>
        private static Panel GetNonRootAncestor(FrameworkElement element)
        {
            FrameworkElement currentElementParent = element;
            Panel lastElementParent = null;
            while (!DesignerHelper.IsRoot(currentElementParent.Parent)) 
            {
                lastElementParent = currentElementParent.Parent as Panel;
                currentElementParent = lastElementParent;
            }
            return lastElementParent;
        }

        private static Canvas GetRootCanvas(FrameworkElement element)
        {
            // The as-cast returns null if the root is not a Canvas.
            var elementParent = element.Parent as Panel;  // we already know owning element has non-root parent
            while (!DesignerHelper.IsRoot(elementParent))
            {
                elementParent = elementParent.Parent as Panel;
            }
            return elementParent as Canvas;
        }
        #endregion
    }
}
