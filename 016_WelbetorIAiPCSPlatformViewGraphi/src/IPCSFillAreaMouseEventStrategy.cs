/*
 * Draws a closed fill area click by click, reusing the polyline tool's flow but keeping the
 * rubber-band Polyline closed: its last point repeats the first, and the vertex following the
 * cursor sits just before it. When drawing ends, the moving vertex and the closing point are
 * dropped and the rest is shifted to a bounding-box origin. The result is added to the designer as
 * an IPCSFillArea placed at that box's corner.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls
{
    public class IPCSFillAreaMouseEventStrategy : IPCSPolyLineMouseEventStrategy
    {
        /// <summary>
        /// Inserts a new moving vertex just before the closing point: [A, B, A] becomes [A, B, A,
        /// A], then index 2 takes B, giving [A, B, B, A]. An empty outline gets two placeholder
        /// points.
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
                previousIndex = newSegmentIndex - 2;
                previousPoint = tentativeElementPath.Points[previousIndex];
                tentativeElementPath.Points[previousIndex + 1] = previousPoint;
                return;
            }

            tentativeElementPath.Points.Add(new Point());
            tentativeElementPath.Points.Add(new Point());
        }

        /// <summary>
        /// Index count-2 is the moving vertex. On the first segment, the two placeholders become
        /// start and end, and start is appended as the closing point, giving [S, E, S].
        /// </summary>
        protected override void UpdateTentativeElement(Point startPoint, Point endPoint)
        {
            Polyline tentativeElementPath = tentativeElement as Polyline;
            int lastSegmentIndex = tentativeElementPath.Points.Count - 2;
            if (lastSegmentIndex == 0)
            {
                tentativeElementPath.Points[0] = startPoint;
                tentativeElementPath.Points[1] = endPoint;
                tentativeElementPath.Points.Add(startPoint);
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
            // Drops the vertex still following the cursor. Fewer than four points left means fewer
            // than three vertices plus the closing point, and no shape is created.
            tentativePolylineElement.Points.RemoveAt(pointCount - 2);
            pointCount--;
            if (tentativePolylineElement.Points.Count < 4)
            {
                return;
            }

            if (tentativePolylineElement.Points[0] == tentativePolylineElement.Points[pointCount - 1])
            {
                tentativePolylineElement.Points.RemoveAt(pointCount - 1);
                pointCount--;
            }

            IPCSFillArea newElement = new IPCSFillArea();
            // Vertices are made relative to their bounding box: A(10,20), B(50,20) and C(30,60)
            // give minLeft 10 and minTop 20, so the shape sits at (10,20) with points (0,0),
            // (40,0) and (20,40).
            double minLeft = double.MaxValue;
            double minTop = double.MaxValue;
            foreach (Point vertexPoint in tentativePolylineElement.Points)
            {
                minLeft = Math.Min(minLeft, vertexPoint.X);
                minTop = Math.Min(minTop, vertexPoint.Y);
            }

            {
                Point newVertexPoint = new Point();
                for (int index = 0; index < pointCount; index++)
                {
                    Point vertexPoint = tentativePolylineElement.Points[index];
                    newVertexPoint.X = vertexPoint.X - minLeft;
                    newVertexPoint.Y = tentativePolylineElement.Points[index].Y - minTop;
                    tentativePolylineElement.Points[index] = newVertexPoint;
                }

                // An ArgumentOutOfRangeException while applying points or position abandons
                // creation, so nothing reaches the designer.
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

                AddElementToDesigner(newElement, "IPCSFillAreaMouseEventStrategy Creation Transaction.");
            }
        }

        /// <summary>
        /// Creates a fill area with its default points at the tentative element's canvas position.
        /// </summary>
        protected override void GenerateNewDefaultElement()
        {
            IPCSFillArea newDefaultElement = new IPCSFillArea();
            Canvas.SetLeft(newDefaultElement, Canvas.GetLeft(tentativeElement));
            Canvas.SetTop(newDefaultElement, Canvas.GetTop(tentativeElement));
            AddElementToDesigner(newDefaultElement, "IPCSFillAreaMouseEventStrategy Default Creation Transaction.");
        }

        public override void Initialize(IDesignerSurface designer)
        {
            base.Initialize(designer);
            ISelectionService selectionService = designer.ServiceManager.LookUpService<ISelectionService>();
            selectionService.SetSelectedComponent(selectionService.GetSelectedComponent(), SelectionModes.SELECT);
        }

        public override void MouseEnter(object sender, MouseEventArgsWrapper args)
        {
            base.MouseEnter(sender, args);
            // On entry, the surface cursor is replaced with the one stored under the
            // "IPCSFillArea" key.
            Stream cursorStream = BasicShapeBase.GetCursorStream("IPCSFillArea");
            designerSurface.Surface.Cursor = new Cursor(cursorStream);
        }
    }
}
