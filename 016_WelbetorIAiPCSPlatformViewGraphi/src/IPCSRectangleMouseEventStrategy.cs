using System;
using System.IO;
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
    /// Strategy class to handle mouse events for rectangle shape
    /// </summary>
    public class IPCSRectangleMouseEventStrategy : ControlSingleMouseEventStrategyBase
    {

        /// <summary>
        /// Creates the instance of tentative element for rectangle
        /// </summary>
        protected override void InitializeTentativeElement()
        {
            Rectangle rectangle = new Rectangle();
            rectangle.Stroke = TentativeElementStroke;
            rectangle.StrokeThickness = 1;
            this.tentativeElement = rectangle;
        }

        /// <summary>
        /// Updates tentative element based on key states
        /// </summary>
        /// <param name="startPoint">Start point of rectangle</param>
        /// <param name="endPoint">End point of rectangle</param>
        /// <param name="keyState">Key states of modifier keys</param>
        /// <returns>Collection of new points calculated using key state</returns>
        protected override PointCollection GetUpdatedPointsBasedOnKeyState(Point startPoint, Point endPoint, KeyState keyState)
        {
            PointCollection pointCollection = new PointCollection();
            Point tempStartPoint = startPoint;
            Point tempEndPoint = endPoint;

            // Check for uniform scale mouse event strategy.
            if ((keyState.IsKeyDown(Key.LeftShift)) || (keyState.IsKeyDown(Key.RightShift)))
            {
                // Shift keeps the shape square; the Ctrl step below uses this adjusted end point,
                // so both keys together give a square grown from the centre.
                tempEndPoint = ControlMouseEventStrategyBase.GetUniformScaleGrowthPoint(startPoint, endPoint);
            }

            // Check for Uniform Direction Growth
            if ((keyState.IsKeyDown(Key.LeftCtrl)) || (keyState.IsKeyDown(Key.RightCtrl)))
            {
                // Ctrl moves the start point so that the original start point becomes the centre
                // of the shape.
                tempStartPoint = ControlMouseEventStrategyBase.GetUniformDirectionGrowthPoint(startPoint, tempEndPoint);
            }


            pointCollection.Add(tempStartPoint);
            pointCollection.Add(tempEndPoint);

            return pointCollection;
        }

        /// <summary>
        /// Updates the rectangle based on the mouse point or modifier key state
        /// </summary>
        /// <param name="startPoint">Start point of the rectangle</param>
        /// <param name="endPoint">End point of the rectangle</param>
        protected override void UpdateTentativeElement(Point startPoint, Point endPoint)
        {
            Rectangle rect = tentativeElement as Rectangle;
            // Drags in any direction give a positive size anchored at the top left corner.
            double left = Math.Min(startPoint.X, endPoint.X);
            double top = Math.Min(startPoint.Y, endPoint.Y);
            rect.Width = Math.Abs(endPoint.X - startPoint.X);
            rect.Height = Math.Abs(endPoint.Y - startPoint.Y);
            Canvas.SetLeft(rect, left);
            Canvas.SetTop(rect, top);
        }

        /// <summary>
        /// Creates new rectangle element and binds properties from tentative element (rectangle)
        /// </summary>
        protected override void GenerateNewElement()
        {
            IPCSRectangle rectangle = new IPCSRectangle();
            Rectangle tentativeRec = this.tentativeElement as Rectangle;
            // If the tentative size is rejected with ArgumentOutOfRangeException, no element is
            // created and nothing is added.
            try
            {
                Canvas.SetLeft(rectangle, Canvas.GetLeft(tentativeRec));
                Canvas.SetTop(rectangle, Canvas.GetTop(tentativeRec));
                rectangle.ShapeWidth = tentativeRec.Width;
                rectangle.ShapeHeight = tentativeRec.Height;
            }
            catch (ArgumentOutOfRangeException)
            {
                return;
            }
            
            
            base.AddElementToDesigner(rectangle, "IPCSRectangleMouseEventStrategy Creation Transaction.");
        }

        /// <summary>
        /// Unlike GenerateNewElement(), this method does not take into account the size
        /// but just takes the position and generates a new element on top of that position.
        /// </summary>
        protected override void GenerateNewDefaultElement()
        {
            IPCSRectangle rectangle = new IPCSRectangle();
            Canvas.SetLeft(rectangle, Canvas.GetLeft(tentativeElement));
            Canvas.SetTop(rectangle, Canvas.GetTop(tentativeElement));

            base.AddElementToDesigner(rectangle, "IPCSRectangleMouseEventStrategy Default Creation Transaction.");
        }

        /// <summary>
        /// Initializes the designer surface
        /// Clear former selected elements
        /// </summary>
        /// <param name="designer">Designer surface to be initialized</param>
        public override void Initialize(IDesignerSurface designer)
        {
            base.Initialize(designer);

            ISelectionService selectionService = designer.ServiceManager.LookUpService<ISelectionService>();
            // Starting to draw clears the existing selection.
            selectionService.SetSelectedComponent(selectionService.GetSelectedComponent(), SelectionModes.REMOVE);
        }

        /// <summary>
        /// Cancels ongoing creation of element
        /// </summary>
        protected override void CanExecuteEscCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            // Escape is handled here and is not passed further up the route.
            e.ContinueRouting = false;
        }

        /// <summary>
        /// Cancels ongoing creation of element
        /// </summary>
        protected override void EscCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Clearing the event handler ends this drawing strategy.
            designerSurface.EventHandler = null;
        }

        /// <summary>
        /// Override the mouse enter event to set the stream.
        /// </summary>
        public override void MouseEnter(object sender, MouseEventArgsWrapper args)
        {
            base.MouseEnter(sender, args);
            // The rectangle cursor is set each time the mouse enters the surface.
            Stream cursorStream = IPCSRectangle.GetCursorStream("IPCSRectangle");
            this.designerSurface.Surface.Cursor = new Cursor(cursorStream);
        }
    }
}
