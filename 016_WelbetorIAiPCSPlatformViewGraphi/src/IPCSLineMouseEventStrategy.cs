using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Design.MouseEventStrategy;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls
{
    /// <summary>
    /// Mouse event strategy class to enable rubber band procedure to create IPCSLine control(s)
    /// in IDesignerSurface.
    /// </summary>
    public class IPCSLineMouseEventStrategy : ControlSingleMouseEventStrategyBase
    {
        /// <summary>
        /// Initializes the tentative element.
        /// </summary>
        protected override void InitializeTentativeElement()
        {
            // The rubber band preview is a plain WPF Line with a 1.0 stroke; GenerateNewElement
            // reads its X1/Y1/X2/Y2 back to build the real IPCSLine.
            tentativeElement = new Line
            {
                Stroke = TentativeElementStroke,
                StrokeThickness = 1.0
            };
        }

        /// <summary>
        /// Gets the updated points based on key state.
        /// </summary>
        /// <param name="startPoint">The start point.</param>
        /// <param name="endPoint">The end point.</param>
        /// <param name="keyState">The key state.</param>
        /// <returns>A PointCollection.</returns>
        protected override PointCollection GetUpdatedPointsBasedOnKeyState(Point startPoint,
            Point endPoint,
            KeyState keyState)
        {
            PointCollection points = new PointCollection();
            Point line1StartPoint = startPoint;
            Point line1EndPoint = endPoint;

            // Shift is applied before Ctrl so the centre-growth step mirrors the already
            // direction-limited end point, not the raw mouse position.
            if (keyState.IsKeyDown(Key.LeftShift) ||
                keyState.IsKeyDown(Key.RightShift))
            {
                line1EndPoint = GetLimitedDirectionPoint(startPoint,
                    endPoint);
            }

            if (keyState.IsKeyDown(Key.LeftCtrl) ||
                keyState.IsKeyDown(Key.RightCtrl))
            {
                // With Ctrl the drag origin stays fixed and the start point is moved, so the line
                // grows out from where the drag began.
                line1StartPoint = GetUniformDirectionGrowthPoint(startPoint,
                    line1EndPoint);
            }

            // The order matters: element 0 is the start and element 1 the end of the line.
            points.Add(line1StartPoint);
            points.Add(line1EndPoint);

            return points;
        }

        /// <summary>
        /// Updates the tentative element.
        /// </summary>
        /// <param name="startPoint">The start point.</param>
        /// <param name="endPoint">The end point.</param>
        protected override void UpdateTentativeElement(Point startPoint, Point endPoint)
        {
            (tentativeElement as Line).X1 = startPoint.X;
            (tentativeElement as Line).Y1 = startPoint.Y;
            (tentativeElement as Line).X2 = endPoint.X;
            (tentativeElement as Line).Y2 = endPoint.Y;
        }

        /// <summary>
        /// Generates new element.
        /// </summary>
        protected override void GenerateNewElement()
        {
            IPCSLine line = new IPCSLine();
            Line sourceLine = tentativeElement as Line;

            // The line is placed on the canvas at the top-left corner of its bounding box, and its
            // own coordinates are made relative to that corner. For example, a drag from (50,80)
            // to (20,30) gives left 20 and top 30, so Y1=50, Y2=0, X1=30, X2=0.
            double left = Math.Min(sourceLine.X1,
                sourceLine.X2);
            double top = Math.Min(sourceLine.Y1,
                sourceLine.Y2);

            try
            {
                line.Y1 = sourceLine.Y1 - top;
                line.Y2 = sourceLine.Y2 - top;

                double x1 = sourceLine.X1 - left;
                double x2 = sourceLine.X2 - left;

                //if the new X1 would coincide with the current target X2, assign X2 first.
                //Otherwise assign in the normal order.

                if (Math.Abs(x1 - line.X2) < Constants.MinSize)
                {
                    line.X2 = x2;
                    line.X1 = x1;
                }
                else
                {
                    line.X1 = x1;
                    line.X2 = x2;
                }

                Canvas.SetLeft(line,
                    left);
                Canvas.SetTop(line,
                    top);
            }
            //if there is an exception, this is an invalid line element and we should bail out
            catch (ArgumentOutOfRangeException)
            {
                return;
            }

            AddElementToDesigner(line, "IPCSLineMouseEventStrategy Creation Transaction.");
        }

        /// <summary>
        /// Generates the new default element.
        /// </summary>
        protected override void GenerateNewDefaultElement()
        {
            // This runs without a drag, so the line keeps its default geometry and only the
            // preview's canvas position is copied.
            IPCSLine line = new IPCSLine();
            Canvas.SetLeft(line, Canvas.GetLeft(tentativeElement));
            Canvas.SetTop(line, Canvas.GetTop(tentativeElement));

            AddElementToDesigner(line, "IPCSLineMouseEventStrategy Default Creation Transaction.");
        }

        /// <summary>Initializes the specified designer.</summary>
        /// <param name="designer">The designer.</param>
        public override void Initialize(IDesignerSurface designer)
        {
            // Executes base's code.
            base.Initialize(designer);

            ISelectionService selectionService =
                designer.ServiceManager.LookUpService<ISelectionService>();
            // Re-selecting the current component in SELECT mode, which runs when the tool becomes
            // active.
            selectionService.SetSelectedComponent(selectionService.GetSelectedComponent(),
                SelectionModes.SELECT);
        }

        /// <summary>Not closes the frame.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="CanExecuteRoutedEventArgs"/> instance containing the event data.</param>
        protected override void CanExecuteEscCommand(object sender,
            CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            // Escape is handled here and not passed further up the command route.
            e.ContinueRouting = false;
        }

        /// <summary>Closes this instance.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ExecutedRoutedEventArgs"/> instance containing the event data.</param>
        protected override void EscCommandExecuted(object sender,
            ExecutedRoutedEventArgs e)
        {
            // Clearing the surface's event handler takes this tool off the surface.
            this.designerSurface.EventHandler = null;
        }

        /// <summary>Handles the <see cref="E:MouseEnter" /> event.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="MouseEventArgsWrapper"/> instance containing the event data.</param>
        public override void MouseEnter(object sender,
            MouseEventArgsWrapper args)
        {
            base.MouseEnter(sender,
                args);
            System.IO.Stream cursorStream = BasicShapeBase.GetCursorStream("IPCSLine");
            // A new Cursor is built from the resource stream every time the mouse enters the
            // surface.
            designerSurface.Surface.Cursor = new Cursor(cursorStream);
        }
    }
}
