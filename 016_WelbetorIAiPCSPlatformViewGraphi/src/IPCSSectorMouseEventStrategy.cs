using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls
{
    #region Class IPCSSectorEditPointsAdorner

    /// <summary>
    /// IPCSSectorEditPointsAdorner extends ArcShapeEditPointsAdornerBase.
    /// It is responsible for drawing necessary things in IPCSSector edit mode.
    /// Extracts the element points and generates tentative element.
    /// </summary>
    internal class IPCSSectorEditPointsAdorner : ArcShapeEditPointsAdornerBase
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the IPCSSectorEditPointsAdorner class.
        /// </summary>
        /// <param name="element">It represents the adorned element.</param>
        public IPCSSectorEditPointsAdorner(UIElement element)
            : base(element)
        {
            // Cast the UIElement to IPCSSector object.
            IPCSSector sector = elementAdorned as IPCSSector;

            // The tentative arc is seeded from the sector so that the edit outline starts out
            // matching it.
            tentativeArcSegment.Size = sector.Size;
            tentativeArcSegment.RotationAngle = sector.RotationAngle;
            tentativeArcSegment.IsLargeArc = sector.IsLargeArc;
            tentativeArcSegment.SweepDirection = sector.SweepDirection;
            PathGeometry geometry = tentativeSegmentPath.Data as PathGeometry;

            // The base path holds only the arc. A line to the center plus IsClosed draws the two
            // radii of the wedge, so the center line must stay at index 1, where ArrangeOverride
            // updates it.
            geometry.Figures[0].Segments.Add(new
                          LineSegment(arcCenterPoint, true));

            geometry.Figures[0].IsClosed = true;
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// This method gets the points of the element control which is adorned.
        /// </summary>
        protected override void ExtractPointCollection()
        {
            // Cast the UIElement to IPCSSector object.
            IPCSSector sector = elementAdorned as IPCSSector;

            // Get the start point.
            elementPointCollection.Add(sector.StartPoint);
            // Get the end point.
            elementPointCollection.Add(sector.EndPoint);
            // Get the start/end circle radiusX.
            radiusX = sector.Size.Width;
            // Get the start/end circle radiusY.
            radiusY = sector.Size.Height;
            // Get the rotation angle.
            rotationAngle = sector.RotationAngle;
            // Calculate the center location.
            arcCenterPoint = GetArcCenterPoint(sector.StartPoint,
                                               sector.EndPoint,
                                               rotationAngle,
                                               sector.IsLargeArc,
                                               sector.SweepDirection,
                                               sector.Size);
        }

        /// <summary>
        /// This method generates a tentative element.
        /// </summary>
        protected override void GenerateTentativeElement()
        {
            // Cast the UIElement to IPCSSector object.
            IPCSSector sector = elementAdorned as IPCSSector;

            Path path;
            PathGeometry pathGeometry;
            PathFigure pathFigureArc;

            // The path is built once and then reused. Later calls only update its points, which
            // relies on the arc being segment 0 and the line being segment 1.
            if ((path = tentativeElement as Path) == null) // If it is not a Path, create a Path.
            {
                path = new Path();

                pathGeometry = new PathGeometry();
                pathFigureArc = new PathFigure();

                // Set Segment of Figure.
                pathFigureArc.Segments = new PathSegmentCollection();
                // Add ArcSegment in Segment of Figure..
                pathFigureArc.Segments.Add(new ArcSegment());
                // Add LineSegment in Segment of Figure.
                pathFigureArc.Segments.Add(new LineSegment());
                
                // Close this Figure.
                pathFigureArc.IsClosed = true;

                // Add pathFigureArc in Figure of PathGeometry.
                pathGeometry.Figures = new PathFigureCollection();
                pathGeometry.Figures.Add(pathFigureArc);

                // Set the PathGeometry for Path.
                path.Data = pathGeometry;

                path.StrokeThickness = Constants.BasicShapeTentativeElementStrokeThickness;
            }
            else                     // If it is a Path
            {
                pathGeometry = path.Data as PathGeometry;
                pathFigureArc = pathGeometry.Figures[0];
            }

            // Add a StartPoint.
            pathFigureArc.StartPoint = sector.StartPoint;

            // The segment indices must match the layout built above: the arc at 0 and the line to
            // the center at 1.
            ArcSegment arcSegment = pathFigureArc.Segments[0] as ArcSegment;

            // Add EndPoint.
            arcSegment.Point = sector.EndPoint;
            // Set the size of ArcSegment Diameter.
            arcSegment.Size = sector.Size;
            // Set the RotationAngle.
            arcSegment.RotationAngle = sector.RotationAngle;
            // Set IsLargeArc.
            arcSegment.IsLargeArc = sector.IsLargeArc;
            // Set SweepDirection.
            arcSegment.SweepDirection = sector.SweepDirection;
            // Stroke
            arcSegment.IsStroked = true;

            LineSegment lineSegment = pathFigureArc.Segments[1] as LineSegment;
            
            // Add the arcCenterPoint.
            lineSegment.Point = arcCenterPoint;
            lineSegment.IsStroked = true;

            tentativeElement = path;
        }

        /// <summary>
        /// This method updates the element points on mouse release events.
        /// </summary>
        protected override void UpdateElementPoints()
        {
            // Cast the UIElement to IPCSSector object.
            IPCSSector sector = elementAdorned as IPCSSector;

            // The point update runs in one designer transaction so that it is one undo step. On
            // any exception it is cancelled and the exception is rethrown.
            ITransaction updateElelmentPointsTransaction = CreateDesignerTransaction("@IPCSSectorEditPoints transaction");
            {
                try
                {
                    // Arc root coercion is suspended while the start, end and size are replaced
                    // together, so that no intermediate combination is coerced. The flag is reset
                    // only on success, because the catch does not clear it.
                    sector.DoNotDoCoerceArcRoot = true;
                    
                    ArcShapeBasedInfo info = new ArcShapeBasedInfo();
                    info.StartPoint = elementPointCollection[0];
                    info.EndPoint = elementPointCollection[1];
                    // The large-arc flag comes from the tentative segment, which the drag may have
                    // changed. Size and sweep keep the sector's current values.
                    info.IsLargeArc = tentativeArcSegment.IsLargeArc;
                    info.Size = sector.Size;
                    info.SweepDirection = sector.SweepDirection;
                    UpdateElementAdornedProperty(IPCSSector.SectorShapeBasedInfoProperty.Name, info);

                    sector.DoNotDoCoerceArcRoot = false;

                    updateElelmentPointsTransaction.Commit();
                }
                catch
                {
                    updateElelmentPointsTransaction.Cancel();
                    throw;
                }
            }
        }

        /// <summary>
        /// This method returns the geometry of the IPCSSector shape.
        /// </summary>
        /// <param name="element">The element to which the adorner is attached</param>
        /// <returns></returns>
        protected override PathGeometry GetArcShapeGeometry(UIElement element)
        {
            // Cast the UIElement to IPCSSector object.
            IPCSSector sector = element as IPCSSector;

            // Returns null when the element is not an IPCSSector.
            PathGeometry geometry = null;

            if (null != sector)
            {
                // Gets the geometry of the IPCSSector
                // control with the modified element points.
                geometry = GetArcShapeGeometry(sector.StartPoint,
                                               sector.EndPoint,
                                               sector.RotationAngle,
                                               sector.IsLargeArc,
                                               sector.SweepDirection,
                                               sector.Size);
            }

            return geometry;
        }

        /// <summary>
        /// This method returns the geometry of the IPCSSector shape.
        /// </summary>
        /// <param name="startPoint">It represents the Start point of the element.</param>
        /// <param name="endPoint">It represents the End point of the element.</param>
        /// <param name="rotationAngle">It represents the Rotation Angle of the element.</param>
        /// <param name="isLargeArc">It represents the Signal to indicate the ArcSegment direction.</param>
        /// <param name="sweepDirection">It represents the SweepDirection of the element.</param>
        /// <param name="size">It represents the Size of the element.</param>
        /// <returns></returns>
        protected override PathGeometry GetArcShapeGeometry(Point startPoint,
                                                            Point endPoint,
                                                            double rotationAngle,
                                                            bool isLargeArc,
                                                            SweepDirection sweepDirection,
                                                            Size size)
        {
            // Creates the geometry using the given element points and returns it.
            PathGeometry geometry = new PathGeometry();

            geometry.Figures.Add(new PathFigure());
            geometry.Figures[0].StartPoint = startPoint;
            geometry.Figures[0].Segments.Add(new ArcSegment(endPoint,
                                                            size,
                                                            rotationAngle,
                                                            isLargeArc,
                                                            sweepDirection,
                                                            true));
            // The wedge is arc, then a line to the center, then a line back to start. This gives
            // an explicitly closed outline without setting IsClosed.
            Point arcCenter = GetArcCenterPoint(startPoint,
                                                endPoint,
                                                rotationAngle,
                                                isLargeArc,
                                                sweepDirection,
                                                size);
            geometry.Figures[0].Segments.Add(new LineSegment(arcCenter, true));
            geometry.Figures[0].Segments.Add(new LineSegment(startPoint, true));

            return geometry;
        }

        /// <summary>
        /// Arranges the adorner and updates the center point of the tentative segment.
        /// </summary>
        /// <param name="finalSize">The actual render size.</param>
        /// <returns>The arranged size.</returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            ((Path)(this.tentativeElement)).Stroke = ColorHelper.GetComponentEditingColor(parentPanel.Background);

            // The base arrange may recompute arcCenterPoint, so the center line is updated only
            // after it runs.
            Size size = base.ArrangeOverride(finalSize);

            PathGeometry geometry = tentativeSegmentPath.Data as PathGeometry;
            // Index 1 is the center line that the constructor added after the base arc.
            LineSegment lineSegment = geometry.Figures[0].Segments[1] as LineSegment;
            lineSegment.Point = arcCenterPoint;

            return size;
        }
        #endregion Methods
    }

    #endregion Class IPCSSectorEditPointsAdorner

    #region Class IPCSSectorMouseEventStrategy

    /// <summary>
    /// It is responsible for mouse events on IPCSSector control.
    /// </summary>
    public class IPCSSectorMouseEventStrategy : IPCSArcMouseEventStrategy
    {
        #region Methods

        /// <summary>
        /// This method initializes a tentative element.
        /// </summary>
        protected override void InitializeTentativeElement()
        {
            // The base builds the arc as segment 0. Lines to the center and back to start are
            // appended as segments 1 and 2, and UpdateTentativeElement depends on that order.
            base.InitializeTentativeElement();

            PathGeometry geometry = (tentativeElement as Path).Data as PathGeometry;

            PathFigure figureArc = geometry.Figures[0];

            // Add the arcCenterPoint.
            Point lineTo = GetArcCenterPoint(figureArc.Segments[0] as ArcSegment,
                                             figureArc.StartPoint);

            figureArc.Segments.Add(new LineSegment(lineTo, true));
            figureArc.Segments.Add(new LineSegment(figureArc.StartPoint, true));
        }

        /// <summary>
        /// This method updates a tentative element by considering start and end points.
        /// </summary>
        /// <param name="startPoint">Start point of element.</param>
        /// <param name="endPoint">End point of element.</param>
        protected override void UpdateTentativeElement(Point startPoint,
                                                       Point endPoint)
        {
            // The base updates the arc first, so the center is computed from the new endpoints.
            base.UpdateTentativeElement(startPoint, endPoint);

            PathGeometry geometry = (tentativeElement as Path).Data as PathGeometry;
            PathFigure figureArc = geometry.Figures[0];

            Point lineTo = GetArcCenterPoint(figureArc.Segments[0] as ArcSegment,
                                             figureArc.StartPoint);

            (figureArc.Segments[1] as LineSegment).Point = lineTo;
            (figureArc.Segments[2] as LineSegment).Point = figureArc.StartPoint;
        }

        /// <summary>
        /// This method initializes element on MouseUp event and
        /// adds into designer surface.
        /// </summary>
        protected override void GenerateNewElement()
        {
            IPCSSector sector = new IPCSSector();

            Path path = tentativeElement as Path;
            PathFigure pathFigure = (path.Data as PathGeometry).Figures[0];
            ArcSegment arcSegment = pathFigure.Segments[0] as ArcSegment;
            sector.RotationAngle = arcSegment.RotationAngle;
            sector.IsLargeArc = arcSegment.IsLargeArc;
            sector.SweepDirection = arcSegment.SweepDirection;

            double minX = Math.Min(pathFigure.StartPoint.X, arcSegment.Point.X);
            double minY = Math.Min(pathFigure.StartPoint.Y, arcSegment.Point.Y);

            try
            {
                // Coercion is off while size and points are assigned one by one. Otherwise each
                // partial assignment would be coerced against stale values.
                sector.DoNotDoCoerceArcRoot = true;
                sector.Size = arcSegment.Size;
                // The points are stored relative to the top-left of the start and end points. The
                // offset is moved into Canvas.Left and Canvas.Top instead.
                sector.StartPoint = new Point(pathFigure.StartPoint.X - minX, pathFigure.StartPoint.Y - minY);
                sector.EndPoint = new Point(arcSegment.Point.X - minX, arcSegment.Point.Y - minY);
                sector.DoNotDoCoerceArcRoot = false;
                
                Canvas.SetLeft(sector, minX); // set element create position
                Canvas.SetTop(sector, minY); // set element create position

                // The size is coerced once after all the inputs are in place, now that coercion is
                // enabled again.
                sector.CoerceValue(IPCSSector.SizeProperty); // Refresh SizeProperty value.
            }
            catch (ArgumentOutOfRangeException)
            {
                //If there is no effective PathGeometry,don't draw.
                return;
            }

            // Shapes with either radius below the minimum line length are dropped, so a simple
            // click does not create a degenerate sector.
            if ((sector.Size.Width >= Constants.MinLineLength) && (sector.Size.Height >= Constants.MinLineLength))
            {
                this.AddElementToDesigner(sector, "IPCSSectorMouseEventStrategy Creation Transaction.");
            }
        }

        /// <summary>
        /// This method initializes default element on MouseUp event and
        /// adds into designer surface.
        /// </summary>
        protected override void GenerateNewDefaultElement()
        {
            IPCSSector sector = new IPCSSector();
            // The default shape is placed at the tentative element's canvas position.
            Canvas.SetLeft(sector, Canvas.GetLeft(tentativeElement)); // set element create position
            Canvas.SetTop(sector, Canvas.GetTop(tentativeElement)); // set element create position

            this.AddElementToDesigner(sector, "IPCSSectorMouseEventStrategy Default Creation Transaction.");
        }

        /// <summary>
        /// This method initializes this object and updates the selection.
        /// </summary>
        /// <param name="designer">Should contain the Designer object in which
        /// the element is created</param>
        public override void Initialize(IDesignerSurface designer)
        {
            base.Initialize(designer);
            
            // The current selection is re-applied in Normal mode after the base initialization.
            ISelectionService selectionService = designer.ServiceManager.LookUpService<ISelectionService>();

            // Set selection.
            System.Collections.Generic.IList<UIElement> dComponent = selectionService.GetSelectedComponent();
            selectionService.SetSelectedComponent(dComponent, SelectionModes.SELECT);
        }

        /// <summary>
        /// Computes the ellipse center from the two endpoints, using the SVG endpoint-to-center
        /// conversion. The endpoints are first rotated into the ellipse frame, the center is solved
        /// there, and it is then rotated back and shifted to the chord midpoint.
        /// </summary>
        private static Point GetArcCenterPoint(ArcSegment tentativeArcSegment, Point startPoint)
        {
            double startX = startPoint.X;
            double startY = startPoint.Y;

            double endX = tentativeArcSegment.Point.X;
            double endY = tentativeArcSegment.Point.Y;

            //Angle is converted into radian.
            double angle = tentativeArcSegment.RotationAngle * (Math.PI / 180);

            double angleCos = Math.Cos(angle);
            double angleSin = Math.Sin(angle);

            double radiusX = tentativeArcSegment.Size.Width;
            double radiusY = tentativeArcSegment.Size.Height;
            // This is half the start-to-end vector, not the midpoint. For example, start (0,0) and
            // end (10,0) give midX = -5, midY = 0.
            double midX = (startX - endX) / 2;
            double midY = (startY - endY) / 2;
            double x1DXRotated = angleCos * midX + angleSin * midY;
            double y1DXRotated = -angleSin * midX + angleCos * midY;
            // The value under the root goes negative when the radii are too small to span the
            // chord, and Math.Sqrt then returns NaN. Coincident endpoints make the denominator
            // zero, which also gives NaN or infinity.
            double radical = Math.Sqrt(((radiusX * radiusX * radiusY * radiusY) -
                                        (radiusX * radiusX * y1DXRotated * y1DXRotated) -
                                        (radiusY * radiusY * x1DXRotated * x1DXRotated)) /
                                       ((radiusX * radiusX * y1DXRotated * y1DXRotated) +
                                        (radiusY * radiusY * x1DXRotated * x1DXRotated)));
            // With equal radii and no rotation this is a perpendicular offset from the chord
            // midpoint, scaled by the radical.
            double t2X = radical * radiusX * y1DXRotated / radiusY;
            double t2Y = radical * -radiusY * x1DXRotated / radiusX;

            int isLargeArc = tentativeArcSegment.IsLargeArc ? 1 : 0;
            int sweepDirection = tentativeArcSegment.SweepDirection == SweepDirection.Clockwise ? 1 : 0;
            // The large-arc flag and the sweep flag decide which of the two candidate centers is
            // used. When the flags are equal, the center lies on the opposite side of the chord,
            // so the offset is negated.
            if (isLargeArc == sweepDirection)
            {
                t2X = -t2X;
                t2Y = -t2Y;
            }

            // This is the real chord midpoint, and the rotated offset is added to it. For example,
            // start (0,0), end (10,0) and radii 5,5 give a radical of 0 and a center of (5,0).
            double p1X = (startX + endX) / 2, p1Y = (startY + endY) / 2;

            // Centroid of ellipse.
            double cX = angleCos * t2X + -angleSin * t2Y + p1X;
            double cY = angleSin * t2X + angleCos * t2Y + p1Y;

            return new Point(cX, cY);
        }

        #endregion Methods

        /// <summary>
        /// Overridden Method.
        /// Processes mouse event.Mainly does other strategy based operation and common operation in MouseEnter.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="args">Event arguments.</param>
        public override void MouseEnter(object sender, MouseEventArgsWrapper args)
        {
            base.MouseEnter(sender, args);

            // The cursor is loaded from the stream registered for the sector shape and is replaced
            // on each mouse enter.
            System.IO.Stream cursorStream = BasicShapeBase.GetCursorStream("IPCSSector");
            designerSurface.Surface.Cursor = new System.Windows.Input.Cursor(cursorStream);
        }
    }

    #endregion Class IPCSSectorMouseEventStrategy
}
