/*
 * Handles mouse input on the designer's root canvas between Initialize, which looks up the
 * services, and CleanUp, which removes any band still shown. A left press records the start point,
 * MouseMove turns movement beyond BufferOfClick into a rubber band rectangle added to the root
 * canvas, and the left release either applies the components inside the band to the selection or
 * selects the canvas. isMouseDown and rubberBand are the state these handlers share across one
 * press.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Core
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Shapes;

    /// <summary>
    /// Mouse handling for a press on the root canvas: a click selects the canvas, a drag draws a
    /// rubber band and selects the components lying wholly inside it (Ctrl or Shift toggles them
    /// in or out of the current selection instead).
    /// </summary>
    public class ClickedCanvasInternalStrategy : MouseEventStrategy
    {
        /// <summary>
        /// Click tolerance in root-canvas coordinates: the pointer may move this far on each axis
        /// before a drag begins.
        /// </summary>
        private readonly double BufferOfClick = Properties.Settings.Default.BufferOfClickCanvas;

        /// <summary>
        /// Divided by the current zoom when the band is made; at Current 2 the stroke is 1 canvas
        /// unit.
        /// </summary>
        private const int MIN_PREVIEW_RECT_THICKNESS = 2;

        private IDesignerSurface designer;

        private ISelectionService selectionService;

        private IZoomCanvasSevice zoomService;

        private IEventHandlingService eventHandlingService;

        private IBackgroundService backgroundService;

        /// <summary>
        /// Press point in root-canvas coordinates; one corner of the band.
        /// </summary>
        private Point firstPosition;

        /// <summary>
        /// Set by a left or right press and cleared on release, on CleanUp, or on a move with the
        /// left button up.
        /// </summary>
        private bool isMouseDown;

        /// <summary>
        /// Non-null only while a drag is shown; it is a child of the root canvas and must be
        /// removed from it.
        /// </summary>
        private Rectangle rubberBand;

        public override void Initialize(IDesignerSurface designer)
        {
            base.Initialize(designer);
            this.designer = designer;
            // The services are looked up once here; backgroundService is null-checked where it is
            // used.
            IExtensionServiceManager manager = designer.ServiceManager;
            this.selectionService = manager.LookUpService<ISelectionService>();
            this.zoomService = manager.LookUpService<IZoomCanvasSevice>();
            this.eventHandlingService = manager.LookUpService<IEventHandlingService>();
            this.backgroundService = manager.LookUpService<IBackgroundService>();
        }

        public override void CleanUp()
        {
            base.CleanUp();
            // Takes the band off the canvas so an interrupted drag leaves no rectangle behind.
            RemoveRubberBand();
            this.isMouseDown = false;
        }

        public override void MouseLeftButtonDown(object sender, MouseButtonEventArgsWrapper args)
        {
            base.MouseLeftButtonDown(sender, args);
            // A double click goes to the event handling service and neither records a start point
            // nor marks the button down.
            if (args.ClickCount == 2)
            {
                eventHandlingService.OnDoubleClick(sender, args);
                return;
            }
            this.firstPosition = args.GetPosition(this.designer.RootCanvas);
            this.isMouseDown = true;
        }

        public override void MouseLeftButtonUp(object sender, MouseButtonEventArgsWrapper args)
        {
            base.MouseLeftButtonUp(sender, args);
            bool isToggle = IsToggleKeyDown(args.KeyState);

            if (rubberBand != null)
            {
                // The band is taken from the release point, so its final size matches where the
                // button came up.
                Rect band = GetBand(args.GetPosition(designer.RootCanvas));
                RemoveRubberBand();
                IList<UIElement> inside = GetComponentsInside(band);
                if (isToggle)
                {
                    // The canvas itself leaves the selection when components are toggled in.
                    if (inside.Count > 0 && selectionService.IsSelected(designer.RootCanvas))
                    {
                        selectionService.SetSelectedComponent(designer.RootCanvas, SelectionModes.REMOVE);
                    }
                    // With a modifier, TOGGLE is called even when the band caught nothing.
                    selectionService.SetSelectedComponent(inside, SelectionModes.TOGGLE);
                }
                else if (inside.Count > 0)
                {
                    selectionService.SetSelectedComponent(inside, SelectionModes.SELECT);
                }
                else
                {
                    // An empty band without a modifier selects the canvas, as a plain click does.
                    selectionService.SetSelectedComponent(designer.RootCanvas, SelectionModes.SELECT);
                }
            }
            else if (this.isMouseDown && !isToggle)
            {
                // A plain click with no band selects the canvas; a Ctrl or Shift click leaves the
                // selection as it is.
                selectionService.SetSelectedComponent(designer.RootCanvas, SelectionModes.SELECT);
            }

            this.isMouseDown = false;
        }

        public override void MouseRightButtonDown(object sender, MouseButtonEventArgsWrapper args)
        {
            base.MouseRightButtonDown(sender, args);
            // No start point is recorded, so a right press never begins a band.
            this.isMouseDown = true;
        }

        public override void MouseRightButtonUp(object sender, MouseButtonEventArgsWrapper args)
        {
            base.MouseRightButtonUp(sender, args);
            // The context menu of the canvas acts on the canvas.
            if (this.isMouseDown && !selectionService.IsSelected(designer.RootCanvas))
            {
                selectionService.SetSelectedComponent(designer.RootCanvas, SelectionModes.SELECT);
            }
            this.isMouseDown = false;
        }

        public override void MouseMove(object sender, MouseEventArgsWrapper args)
        {
            base.MouseMove(sender, args);

            if (!this.isMouseDown)
            {
                return;
            }
            if (args.SourceEvent.LeftButton != MouseButtonState.Pressed)
            {
                // The button was released outside the designer.
                RemoveRubberBand();
                this.isMouseDown = false;
                return;
            }

            Point currentPosition = args.GetPosition(designer.RootCanvas);
            if (rubberBand == null)
            {
                // Movement within BufferOfClick on both axes still counts as a click.
                if (Math.Abs(currentPosition.X - firstPosition.X) <= BufferOfClick && Math.Abs(currentPosition.Y - firstPosition.Y) <= BufferOfClick)
                {
                    return;
                }
                // Made once per drag; it is not hit-testable so it does not take the mouse events,
                // and it sits above every other child.
                rubberBand = new Rectangle();
                // The stroke color is chosen from the canvas background so the band stays visible
                // on it.
                rubberBand.Stroke = ColorHelper.GetComponentSelectionColor(designer.RootCanvas.Background);
                rubberBand.StrokeThickness = MIN_PREVIEW_RECT_THICKNESS / zoomService.Current;
                rubberBand.IsHitTestVisible = false;
                Panel.SetZIndex(rubberBand, int.MaxValue);
                designer.RootCanvas.Children.Add(rubberBand);
            }

            // Rect from two points puts Left and Top at the smaller coordinates: first (50,40) and
            // current (20,10) give Left 20, Top 10, Width 30, Height 30.
            Rect band = GetBand(currentPosition);
            Canvas.SetLeft(rubberBand, band.Left);
            Canvas.SetTop(rubberBand, band.Top);
            rubberBand.Width = band.Width;
            rubberBand.Height = band.Height;
        }

        private Rect GetBand(Point currentPosition)
        {
            return new Rect(firstPosition, currentPosition);
        }

        /// <summary>
        /// The components on the root canvas whose bounds lie wholly inside the band; hidden
        /// components and the background are left out.
        /// </summary>
        private IList<UIElement> GetComponentsInside(Rect band)
        {
            List<UIElement> inside = new List<UIElement>();
            foreach (UIElement component in DesignerHelper.GetAllComponentsOnCanvas(designer.RootCanvas))
            {
                // Elements the designer does not hold as components are skipped.
                if (!designer.HasComponent(component) || DesignerHelper.IsHidden(component) ||
                    (backgroundService != null && object.ReferenceEquals(backgroundService.BackgroundScreen, component)))
                {
                    continue;
                }
                // Contains needs the whole component rectangle: with band (0,0,100,100), a
                // component at X 90 and width 20 ends at 110 and is left out.
                if (band.Contains(DesignerHelper.GetRect(component)))
                {
                    inside.Add(component);
                }
            }
            return inside;
        }

        private void RemoveRubberBand()
        {
            if (rubberBand != null)
            {
                designer.RootCanvas.Children.Remove(rubberBand);
                rubberBand = null;
            }
        }

        private static bool IsToggleKeyDown(KeyState keyState)
        {
            // Either Ctrl key or either Shift key switches to toggling.
            return keyState.IsKeyDown(Key.LeftCtrl) || keyState.IsKeyDown(Key.RightCtrl) ||
                keyState.IsKeyDown(Key.LeftShift) || keyState.IsKeyDown(Key.RightShift);
        }
    }
}
