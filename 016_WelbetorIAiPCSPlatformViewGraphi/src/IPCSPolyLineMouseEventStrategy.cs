/*
 * Drives interactive polyline drawing. A rubber-band WPF Polyline grows one point per segment, its
 * last point follows the cursor, and holding Shift limits that point's direction. On completion,
 * the moving point is dropped and the vertices are shifted so their bounding box starts at the
 * origin. An IPCSPolyLine placed at the box corner is then added to the designer in a named
 * transaction. Esc cancels a drawing in progress, or otherwise clears the surface's event handler.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Design.MouseEventStrategy;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls
{
    public class IPCSPolyLineMouseEventStrategy : ControlMultiMouseEventStrategyBase
    {
        /// <summary>
        /// The rubber band starts as a plain Polyline with an empty collection, which
        /// AddNewSegmentToTentativeElement and UpdateTentativeElement then fill.
        /// </summary>
        protected override void InitializeTentativeElement()
        {
            Polyline tentativePolyline = new Polyline();
            tentativePolyline.Stroke = TentativeElementStroke;
            tentativePolyline.StrokeThickness = 1;
            tentativePolyline.Points = new PointCollection();

            tentativeElement = tentativePolyline;
        }

        /// <summary>
        /// Each new segment starts as a copy of the last point, which UpdateTentativeElement then
        /// moves with the cursor, so [A, B] becomes [A, B, B]. An empty line gets one placeholder
        /// point.
        /// </summary>
        protected override void AddNewSegmentToTentativeElement()
        {
            Polyline tentativeElementPath = tentativeElement as Polyline;
            int newSegmentIndex = tentativeElementPath.Points.Count;
            if (newSegmentIndex > 0)
            {
                int previousIndex = newSegmentIndex - 1;
                Point previousPoint = tentativeElementPath.Points[previousIndex];
                tentativeElementPath.Points.Add(previousPoint);
                return;
            }

            tentativeElementPath.Points.Add(new Point());
        }

        /// <summary>
        /// Returns [start, end], with end replaced by GetLimitedDirectionPoint while either Shift
        /// key is held.
        /// </summary>
        protected override PointCollection GetUpdatedPointsBasedOnKeyState(Point startPoint, Point endPoint, KeyState keyState)
        {
            PointCollection resultPoints = new PointCollection();
            Point movingStartPoint = startPoint;
            Point movingEndPoint = endPoint;
            if (keyState.IsKeyDown(Key.LeftShift) || keyState.IsKeyDown(Key.RightShift))
            {
                movingEndPoint = GetLimitedDirectionPoint(startPoint, endPoint);
            }

            resultPoints.Add(movingStartPoint);
            resultPoints.Add(movingEndPoint);
            return resultPoints;
        }

        /// <summary>
        /// With a single point, the placeholder becomes start and end is appended to form the first
        /// segment; after that, only the last point moves.
        /// </summary>
        protected override void UpdateTentativeElement(Point startPoint, Point endPoint)
        {
            if (tentativeElement == null)
            {
                return;
            }

            Polyline tentativeElementPath = tentativeElement as Polyline;
            int lastSegmentIndex = tentativeElementPath.Points.Count - 1;
            if (lastSegmentIndex == 0)
            {
                tentativeElementPath.Points[0] = startPoint;
                tentativeElementPath.Points.Add(endPoint);
            }
            else
            {
                tentativeElementPath.Points[lastSegmentIndex] = endPoint;
            }
        }

        protected override void GenerateNewElement()
        {
            Polyline tentativePolylineElement = tentativeElement as Polyline;
            int pointCount = tentativePolylineElement.Points.Count;
            // Drops the point that was following the cursor, so only clicked vertices remain.
            tentativePolylineElement.Points.RemoveAt(pointCount - 1);
            pointCount--;
            IPCSPolyLine newElement = new IPCSPolyLine();
            double minLeft = double.MaxValue;
            double minTop = double.MaxValue;
            foreach (Point vertexPoint in tentativePolylineElement.Points)
            {
                minLeft = Math.Min(minLeft, vertexPoint.X);
                minTop = Math.Min(minTop, vertexPoint.Y);
            }

            {
                // Point is a struct, so each assignment from the reused newVertexPoint stores an
                // independent copy. Example: [(5,8), (25,3)] gives minLeft 5 and minTop 3, points
                // (0,5) and (20,0), and a position of (5,3).
                Point newVertexPoint = new Point();
                for (int index = 0; index < pointCount; index++)
                {
                    Point vertexPoint = tentativePolylineElement.Points[index];
                    newVertexPoint.X = vertexPoint.X - minLeft;
                    newVertexPoint.Y = tentativePolylineElement.Points[index].Y - minTop;
                    tentativePolylineElement.Points[index] = newVertexPoint;
                }

                // An ArgumentOutOfRangeException while applying points or position abandons
                // creation, so nothing is added to the designer.
                try
                {
                    newElement.Points = tentativePolylineElement.Points;
                    Canvas.SetLeft(newElement, minLeft);
                    Canvas.SetTop(newElement, minTop);
                }
                catch (ArgumentOutOfRangeException)
                {
                    return;
                }

                AddElementToDesigner(newElement, "IPCSPolylineMouseEventStrategy Creation Transaction.");
            }
        }

        /// <summary>
        /// Creates a polyline with its default points at the tentative element's canvas position.
        /// </summary>
        protected override void GenerateNewDefaultElement()
        {
            IPCSPolyLine newDefaultElement = new IPCSPolyLine();
            Canvas.SetLeft(newDefaultElement, Canvas.GetLeft(tentativeElement));
            Canvas.SetTop(newDefaultElement, Canvas.GetTop(tentativeElement));
            AddElementToDesigner(newDefaultElement, "IPCSPolylineMouseEventStrategy Default Creation Transaction.");
        }

        public override void Initialize(IDesignerSurface designer)
        {
            base.Initialize(designer);
            ISelectionService selectionService = designer.ServiceManager.LookUpService<ISelectionService>();
            // Re-applying the current selection with SELECT makes sure the selection state is in
            // a known condition when the tool becomes active.
            selectionService.SetSelectedComponent(selectionService.GetSelectedComponent(), SelectionModes.SELECT);
        }

        /// <summary>
        /// Esc is always enabled, and routing stops here, so no outer binding handles it.
        /// </summary>
        protected override void CanExecuteEscCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            e.ContinueRouting = false;
        }

        /// <summary>
        /// The first Esc abandons a line in progress; an Esc with nothing in progress clears
        /// designerSurface.EventHandler.
        /// </summary>
        protected override void EscCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            if (IsInTheMiddleOfCreation())
            {
                CancelNewElementCreation();
                return;
            }

            designerSurface.EventHandler = null;
        }

        public override void MouseEnter(object sender, MouseEventArgsWrapper args)
        {
            base.MouseEnter(sender, args);
            // On entry, the surface cursor is replaced with the one stored under the
            // "IPCSPolyLine" key.
            Stream cursorStream = BasicShapeBase.GetCursorStream("IPCSPolyLine");
            designerSurface.Surface.Cursor = new Cursor(cursorStream);
        }
    }
}
