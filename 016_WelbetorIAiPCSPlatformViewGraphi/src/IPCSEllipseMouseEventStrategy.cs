/*
 * Lets the user create an IPCSEllipse by dragging in the designer. The preview is a stroked
 * Ellipse placed on the canvas at the top-left corner of the drag and sized to its span. Shift and
 * Ctrl reshape the dragged points before each preview update. On release the new ellipse copies
 * the preview's canvas position and size and is added in a designer transaction.
 * IPCSCircleMouseEventStrategy inherits this preview and overrides creation.
 */
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Design.MouseEventStrategy;
using System.IO;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Shapes;
using System.Windows.Controls;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls
{
    public class IPCSEllipseMouseEventStrategy : ControlSingleMouseEventStrategyBase
    {
        protected override void InitializeTentativeElement()
        {
            Ellipse ellipse = new Ellipse();
            ellipse.Stroke = TentativeElementStroke;
            ellipse.StrokeThickness = 1;
            tentativeElement = ellipse;
        }

        protected override PointCollection GetUpdatedPointsBasedOnKeyState(Point startPoint, Point endPoint, KeyState keyState)
        {
            PointCollection pointCollection = new PointCollection();
            Point pos1 = startPoint;
            Point pos2 = endPoint;
            // Shift replaces the end point first. Ctrl then adjusts the start point against that
            // possibly changed end, so the two keys combine. The result is always start then end.
            if (keyState.IsKeyDown(Key.LeftShift) || keyState.IsKeyDown(Key.RightShift))
            {
                pos2 = ControlMouseEventStrategyBase.GetUniformScaleGrowthPoint(startPoint, endPoint);
            }

            if (keyState.IsKeyDown(Key.LeftCtrl) || keyState.IsKeyDown(Key.RightCtrl))
            {
                pos1 = ControlMouseEventStrategyBase.GetUniformDirectionGrowthPoint(startPoint, pos2);
            }

            pointCollection.Add(pos1);
            pointCollection.Add(pos2);
            return pointCollection;
        }

        protected override void UpdateTentativeElement(Point startPoint, Point endPoint)
        {
            Ellipse ellipse = tentativeElement as Ellipse;
            // Position and size are independent of drag direction. For example, start (80,30) and
            // end (20,90) place the ellipse at (20,30) with size 60×60.
            double minLeft = Math.Min(startPoint.X, endPoint.X);
            double minTop = Math.Min(startPoint.Y, endPoint.Y);
            ellipse.Width = Math.Abs(endPoint.X - startPoint.X);
            ellipse.Height = Math.Abs(endPoint.Y - startPoint.Y);
            Canvas.SetLeft(ellipse, minLeft);
            Canvas.SetTop(ellipse, minTop);
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "really need to not allow any exceptions after it is delated")]
        protected override void GenerateNewElement()
        {
            IPCSEllipse newElement = new IPCSEllipse();
            Ellipse ellipse = tentativeElement as Ellipse;
            try
            {
                Canvas.SetLeft(newElement, Canvas.GetLeft(ellipse));
                Canvas.SetTop(newElement, Canvas.GetTop(ellipse));
                // The sizes go through IPCSEllipse's coerce callback. An
                // ArgumentOutOfRangeException from these setters abandons creation without adding
                // anything.
                newElement.ShapeWidth = ellipse.Width;
                newElement.ShapeHeight = ellipse.Height;
            }
            catch (ArgumentOutOfRangeException)
            {
                return;
            }

            // No minimum-size test is made here; size limits come only from the coerce callback.
            AddElementToDesigner(newElement, "IPCSEllipseMouseEventStrategy Creation Transaction.");
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "really need to not allow any exceptions after it is delated")]
        protected override void GenerateNewDefaultElement()
        {
            IPCSEllipse newElement = new IPCSEllipse();
            // Places a new ellipse with its constructor's default size at the preview's canvas
            // position.
            Canvas.SetLeft(newElement, Canvas.GetLeft(tentativeElement));
            Canvas.SetTop(newElement, Canvas.GetTop(tentativeElement));

            AddElementToDesigner(newElement, "IPCSEllipseMouseEventStrategy Default Creation Transaction.");
        }

        public override void Initialize(IDesignerSurface designer)
        {
            base.Initialize(designer);

            ISelectionService selectionService = designer.ServiceManager.LookUpService<ISelectionService>();
            // Passes the current selection back to the selection service in ADD mode after base
            // initialization.
            selectionService.SetSelectedComponent(selectionService.GetSelectedComponent(), SelectionModes.ADD);
        }

		protected override void CanExecuteEscCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            // Esc is always enabled, and routing stops so no other handler receives it.
            e.CanExecute = true;
            e.ContinueRouting = false;
        }

		protected override void EscCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Clearing the surface's event handler detaches this strategy from the designer
            // surface.
            designerSurface.EventHandler = null;
        }

        public override void MouseEnter(object sender, MouseEventArgsWrapper args)
        {
            base.MouseEnter(sender, args);
            // The cursor is loaded from the stream keyed "IPCSEllipse".
            // IPCSCircleMouseEventStrategy overrides this to use its own key.
            Stream res = BasicShapeBase.GetCursorStream("IPCSEllipse");
            designerSurface.Surface.Cursor = new Cursor(res);
        }
    }
}
