using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Design.MouseEventStrategy;
using System.Windows.Controls;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls
{
    /// <summary>
    /// Mouse event strategy class to enable rubber band procedure to create IPCSMarker control(s)
    /// in IDesignerSurface.
    /// </summary>
    public class IPCSMarkerMouseEventStrategy : ControlMouseEventStrategyBase
    {
        #region Constants
        /// <summary>
        /// The adorner size.
        /// </summary>
        protected const double AdornerSize = 10;

        /// <summary>
        /// Half adorner size.
        /// </summary>
        protected const double HalfAdornerSize = 5;
        #endregion

        #region Private Member Variables
        /// <summary>
        /// Start drag Point.
        /// </summary>
        private Point startDragPoint = new Point(double.NaN,
            double.NaN);

        /// <summary>
        /// A flag indicating whether user is creating control.
        /// </summary>
        private bool isCreating;
        #endregion

        #region Protected Member Methods
        /// <summary>
        /// Initializes the tentative element.
        /// </summary>
        protected override void InitializeTentativeElement()
        {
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
            return null;
        }

        /// <summary>
        /// Updates the tentative element.
        /// </summary>
        /// <param name="startPoint">The start point.</param>
        /// <param name="endPoint">The end point.</param>
        protected override void UpdateTentativeElement(Point startPoint, Point endPoint)
        {
        }

        /// <summary>
        /// Generates new element.
        /// </summary>
        protected override void GenerateNewElement()
        {
            // The marker is centred on the click point, so its corner is half of ActualSize up and
            // left of that point. For example, with ActualSize 10 and a click at (100,40), Left is
            // 95 and Top is 35.
            IPCSMarker marker = new IPCSMarker();
            Canvas.SetLeft(marker,
                startDragPoint.X - (marker.ActualSize / 2));
            Canvas.SetTop(marker,
                startDragPoint.Y - (marker.ActualSize / 2));
            // Position holds the centre point, while Canvas Left/Top hold the corner.
            marker.Position = startDragPoint;
            AddElementToDesigner(marker, "IPCSMarkerMouseEventStrategy Creation Transaction.");
        }

        /// <summary>
        /// Generates the new default element.
        /// </summary>
        protected override void GenerateNewDefaultElement()
        {
        }
        #endregion

        #region public  Member Methods

        /// <summary>Initializes the specified designer.</summary>
        /// <param name="designer">The designer.</param>
        public override void Initialize(IDesignerSurface designer)
        {
            // Executes base's code.
            base.Initialize(designer);

            // Re-selecting the current component in SELECT mode, which runs when the tool becomes
            // active.
            ISelectionService selectionService =
                designer.ServiceManager.LookUpService<ISelectionService>();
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
            // Escape stops here instead of routing on, so it is this tool that handles it.
            e.ContinueRouting = false;
        }

        /// <summary>Closes this instance.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ExecutedRoutedEventArgs"/> instance containing the event data.</param>
        protected override void EscCommandExecuted(object sender,
            ExecutedRoutedEventArgs e)
        {
            designerSurface.EventHandler = null;
        }

        /// <summary>Handles the <see cref="E:MouseLeftButtonDown" /> event.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="MouseButtonEventArgsWrapper"/> instance containing the event data.</param>
        public override void MouseLeftButtonDown(object sender,
            MouseButtonEventArgsWrapper args)
        {
            // Left clicks are consumed so the designer surface does not start its own selection or
            // drag.
            args.Handled = true;

            // A double-click ends the tool and clears the cursor override; it does not record a
            // start point, so no marker is placed.
            if (args.ClickCount == 2)
            {
                designerSurface.EventHandler = null;
                Mouse.OverrideCursor = null;
                return;
            }

            // A NaN start point means no press is pending; setting it here arms the release
            // handler.
            startDragPoint = args.GetPosition(parentPanel);
            isCreating = true;            
        }

        /// <summary>Handles the <see cref="E:MouseMove" /> event.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="MouseEventArgsWrapper"/> instance containing the event data.</param>
        public override void MouseMove(object sender, MouseEventArgsWrapper args)
        {
            // Mouse moves are swallowed because a marker has no rubber band preview.
            args.SourceEvent.Handled = true;
        }

        /// <summary>Handles the <see cref="E:MouseLeftButtonUp" /> event.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="MouseButtonEventArgsWrapper"/> instance containing the event data.</param>
        public override void MouseLeftButtonUp(object sender,
            MouseButtonEventArgsWrapper args)
        {
            args.Handled = true;

            // A release with no matching press, such as one after a double-click or one that began
            // outside the surface, is ignored.
            if (Double.IsNaN(startDragPoint.X) ||
                Double.IsNaN(startDragPoint.Y))
            {
                return;
            }

            if (isCreating)
            {
                // The marker goes at the snapped release position, not the press position, so
                // dragging before release moves where it lands.
                startDragPoint = GetSnappedPoint(args.GetPosition(parentPanel));
                GenerateNewElement();
            }
            // Resetting to NaN makes each press produce at most one marker.
            startDragPoint.X = Double.NaN;
            startDragPoint.Y = Double.NaN;
        }        

        /// <summary>Handles the <see cref="E:MouseRightButtonDown" /> event.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="MouseButtonEventArgsWrapper" /> instance containing the event data.</param>        
        public override void MouseRightButtonDown(object sender,
            MouseButtonEventArgsWrapper args)
        {            
            // Right clicks are left unhandled so a context menu can still open while this tool is
            // active.
            args.Handled = false; //pass this up the chain for a ContextMenu
        }

        /// <summary>Handles the <see cref="E:MouseRightButtonUp" /> event.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="MouseButtonEventArgsWrapper" /> instance containing the event data.</param>            
        public override void MouseRightButtonUp(object sender,
            MouseButtonEventArgsWrapper args)
        {
            args.Handled = false;
        }

        /// <summary>Handles the <see cref="E:MouseEnter" /> event.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="MouseEventArgsWrapper"/> instance containing the event data.</param>
        public override void MouseEnter(object sender,
            MouseEventArgsWrapper args)
        {
            base.MouseEnter(sender,
                args);
            System.IO.Stream cursorStream = BasicShapeBase.GetCursorStream("IPCSMarker");
            designerSurface.Surface.Cursor = new Cursor(cursorStream);
        }
        #endregion
    }
}
