/*
 * Turns mouse input on a clicked component into selection changes and into drag-and-drop moves or
 * copies of the selection. A left or right press (MouseDown) records clickedComponent and
 * firstPosition and arms isMouseDown. MouseMove starts a drag only once the pointer leaves the
 * BufferOfClick square: it makes sure the clicked component is selected, saves the movable
 * selection in listMovableComponent, and calls DoDragDrop. During the drag, DragEnter builds a
 * preview rectangle around that list, DragOver moves it with snapping, and Drop removes it and
 * then moves the components or, with Ctrl, pastes copies, each inside a transaction. Initialize
 * must run before any event, because every handler uses the services it caches.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Core
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Shapes;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Commands;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.ComponentIterator;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Resource;

    /// <summary>
    /// Strategy for handling Selecting event for selecting Component.
    /// </summary>
    public class ClickedComponentInternalStrategy : MouseEventStrategy
    {
        /// <summary>
        /// Buffer size for determining Mouse Down.
        /// </summary>
        private readonly double BufferOfClick = Properties.Settings.Default.BufferOfClickCanvas;

        /// <summary>
        /// Minimum size of preview rectangle.
        /// </summary>
        private const int MIN_PREVIEW_RECT_THICKNESS = 2;

        /// <summary>
        /// Designer.
        /// </summary>
        private IDesignerSurface designer;

        /// <summary>
        /// Selection services.
        /// </summary>
        private ISelectionService selectionService;

        /// <summary>
        /// Snapping service.
        /// </summary>
        private ISnappingService snappingService;

        /// <summary>
        /// Zoom canvas service.
        /// </summary>
        private IZoomCanvasSevice zoomService;

        /// <summary>
        /// Event service.
        /// </summary>
        private IEventHandlingService eventHandlingService;

        /// <summary>
        /// Clicked Component.
        /// </summary>
        private UIElement clickedComponent;

        /// <summary>
        /// First position.
        /// </summary>
        private Point firstPosition;

        /// <summary>
        /// Position for snapping purpose.
        /// </summary>
        private Point initialPosition;

        /// <summary>
        /// Flag is Mouse down.
        /// </summary>
        private bool isMouseDown;

        /// <summary>
        /// Rectangle for preview.
        /// </summary>
        private Rectangle border;

        /// <summary>
        /// List of movable Components.
        /// </summary>
        private IList<UIElement> listMovableComponent;

        /// <summary>
        /// Initialize Designer.
        /// </summary>
        /// <param name="designer">Designer.</param>
        public override void Initialize(IDesignerSurface designer)
        {
            // The base runs first, then the designer and the four services are cached, because
            // every handler after this uses these fields and none looks them up again.
            base.Initialize(designer);
            this.designer = designer;
            IExtensionServiceManager manager = designer.ServiceManager;
            this.selectionService = manager.LookUpService<ISelectionService>();
            this.snappingService = manager.LookUpService<ISnappingService>();
            this.zoomService = manager.LookUpService<IZoomCanvasSevice>();
            this.eventHandlingService = manager.LookUpService<IEventHandlingService>();
        }

        /// <summary>
        /// Clean up override function.
        /// </summary>
        public override void CleanUp()
        {
            // Only the base cleanup runs, so border, listMovableComponent and isMouseDown keep
            // whatever values they last had.
            base.CleanUp();
        }

        /// <summary>
        /// MouseLeftButtonDown for the ClickedComponentInternalStrategy.
        /// </summary>
        /// <param name="sender">object.</param>
        /// <param name="args">MouseButtonEventArgsWrapper.</param>
        public override void MouseLeftButtonDown(object sender, MouseButtonEventArgsWrapper args)
        {
            base.MouseLeftButtonDown(sender, args);
            // The left and right presses share MouseDown, so either button can arm a drag or raise
            // a double click.
            this.MouseDown(sender, args);
        }

        /// <summary>
        /// MouseLeftButtonUp for the ClickedComponentInternalStrategy.
        /// </summary>
        /// <param name="sender">object.</param>
        /// <param name="args">MouseButtonEventArgsWrapper.</param>
        public override void MouseLeftButtonUp(object sender, MouseButtonEventArgsWrapper args)
        {
            base.MouseLeftButtonUp(sender, args);
            // The component is worked out again from the source of the release, not reused from
            // the press; an element inside a group resolves to its base group.
            clickedComponent = GetSelectableComponent(args.Source);

            // Either Ctrl or either Shift key switches the clicked component's membership with
            // TOGGLE; with no modifier, SELECT mode is used.
            if (args.KeyState.IsKeyDown(Key.LeftCtrl) || args.KeyState.IsKeyDown(Key.RightCtrl) || args.KeyState.IsKeyDown(Key.LeftShift) || args.KeyState.IsKeyDown(Key.RightShift))
            {
                selectionService.SetSelectedComponent(clickedComponent, SelectionModes.TOGGLE);
            }
            else
            {
                selectionService.SetSelectedComponent(clickedComponent, SelectionModes.SELECT);
            }

            // Clearing the flag means a later MouseMove with no new press can't start a drag.
            this.isMouseDown = false;
        }

        /// <summary>
        /// MouseRightButtonDown for the ClickedComponentInternalStrategy.
        /// </summary>
        /// <param name="sender">object.</param>
        /// <param name="args">MouseButtonEventArgsWrapper.</param>
        public override void MouseRightButtonDown(object sender, MouseButtonEventArgsWrapper args)
        {
            base.MouseRightButtonDown(sender, args);
            this.MouseDown(sender, args);
        }

        /// <summary>
        /// MouseRightButtonUp for the ClickedComponentInternalStrategy.
        /// </summary>
        /// <param name="sender">object.</param>
        /// <param name="args">MouseButtonEventArgsWrapper.</param>
        public override void MouseRightButtonUp(object sender, MouseButtonEventArgsWrapper args)
        {
            base.MouseRightButtonUp(sender, args);

            // Unlike the left release, this keeps clickedComponent from the press. With no
            // modifier it selects only a component that is not yet selected, so a right click
            // inside an existing multi-selection leaves that selection as it is.
            if (args.KeyState.IsKeyDown(Key.LeftCtrl) || args.KeyState.IsKeyDown(Key.RightCtrl) || args.KeyState.IsKeyDown(Key.LeftShift) || args.KeyState.IsKeyDown(Key.RightShift))
            {
                selectionService.SetSelectedComponent(clickedComponent, SelectionModes.TOGGLE);
            }
            else if (!selectionService.IsSelected(clickedComponent))
            {
                selectionService.SetSelectedComponent(clickedComponent, SelectionModes.SELECT);
            }

            this.isMouseDown = false;
        }

        /// <summary>
        /// Common Mouse down override function.
        /// </summary>
        /// <param name="sender">object.</param>
        /// <param name="args">MouseButtonEventArgsWrapper.</param>
        private void MouseDown(object sender, MouseButtonEventArgsWrapper args)
        {
            // A press inside a group targets the group's base group, so drags and selection act on
            // the whole group.
            clickedComponent = GetSelectableComponent(args.Source);

            // A double click is handed to the event service, and the method returns before
            // isMouseDown is set, so the second click of the pair never arms a drag.
            if (args.ClickCount == 2)
            {
                eventHandlingService.OnDoubleClick(sender, args);
                return;
            }

            // The press point is taken in RootCanvas coordinates, the same space as the move, drag
            // and drop positions it is later subtracted from.
            this.firstPosition = args.GetPosition(this.designer.RootCanvas);
            this.isMouseDown = true;
        }

        /// <summary>
        /// MouseMove for the ClickedComponentInternalStrategy.
        /// </summary>
        /// <param name="sender">object.</param>
        /// <param name="args">MouseEventArgsWrapper.</param>
        public override void MouseMove(object sender, MouseEventArgsWrapper args)
        {
            base.MouseMove(sender, args);

            // Without an armed press, a move does nothing here.
            if (!this.isMouseDown)
            {
                return;
            }

            Point currentPosition = args.GetPosition(designer.RootCanvas);

            // The move is ignored while it stays inside a square of BufferOfClick around the
            // press. For example, with a buffer of 3 and a press at (10,10), a move to (12,13) is
            // ignored, but a move to (14,10) exceeds it on X and starts the drag.
            if (Math.Abs(currentPosition.X - firstPosition.X) <= BufferOfClick && Math.Abs(currentPosition.Y - firstPosition.Y) <= BufferOfClick)
            {
                return;
            }

            // The dragged component must be in the selection before the movable list is taken. If
            // it is already selected, the selection is left alone, so a whole multi-selection
            // drags together.
            if (!selectionService.IsSelected(clickedComponent))
            {
                if (args.KeyState.IsKeyDown(Key.LeftCtrl) || args.KeyState.IsKeyDown(Key.RightCtrl) || args.KeyState.IsKeyDown(Key.LeftShift) || args.KeyState.IsKeyDown(Key.RightShift))
                {
                    selectionService.SetSelectedComponent(clickedComponent, SelectionModes.TOGGLE);
                }
                else
                {
                    selectionService.SetSelectedComponent(clickedComponent, SelectionModes.SELECT);
                }
            }

            // This snapshot is the set that DragEnter frames, Drop checks and moves, and
            // PasteComponents copies; it does not change during the drag.
            listMovableComponent = GetMovableComponents();

            SelectingComponents selectedComponents = new SelectingComponents(clickedComponent, firstPosition);
            // DoDragDrop blocks until the drag ends, so DragEnter, DragOver and Drop run inside
            // this call, and the flag below is cleared only afterwards.
            DragDrop.DoDragDrop(designer.RootCanvas, selectedComponents, DragDropEffects.All);

            this.isMouseDown = false;
        }

        /// <summary>
        /// DragEnter for the ClickedComponentInternalStrategy.
        /// </summary>
        /// <param name="sender">object.</param>
        /// <param name="args">DragEventArgsWrapper.</param>
        public override void DragEnter(object sender, DragEventArgsWrapper args)
        {
            base.DragEnter(sender, args);

            // Each entry creates a new preview rectangle; DragLeave and Drop remove it from the
            // canvas and drop the reference.
            border = new Rectangle();
            border.Stroke = ColorHelper.GetComponentSelectionColor(designer.RootCanvas.Background);
            // The stroke is divided by the zoom so it looks about the same on screen at any zoom;
            // at a zoom of 2 the stroke is 1 canvas unit.
            border.StrokeThickness = MIN_PREVIEW_RECT_THICKNESS / zoomService.Current;
            Panel.SetZIndex(border, int.MaxValue);

            IEnumerator<UIElement> enmurator = listMovableComponent.GetEnumerator();
            // The starting bounds are infinite, so the first component's rectangle replaces both
            // corners.
            Point min = new Point(double.PositiveInfinity, double.PositiveInfinity);
            Point max = new Point(double.NegativeInfinity, double.NegativeInfinity);

            // The loop builds the union bounding box. For example, rectangles (10,10)-(30,20) and
            // (25,5)-(40,15) give min (10,5) and max (40,20), so the border sits at (10,5) and is
            // 30 by 15.
            while (enmurator.MoveNext())
            {
                Rect currentRect = DesignerHelper.GetRect(enmurator.Current);

                min.X = Math.Min(min.X, currentRect.TopLeft.X);
                min.Y = Math.Min(min.Y, currentRect.TopLeft.Y);
                max.X = Math.Max(max.X, currentRect.BottomRight.X);
                max.Y = Math.Max(max.Y, currentRect.BottomRight.Y);
            }

            // The box's top-left is the reference point that DragOver and Drop offset by the mouse
            // travel, and that Drop subtracts to get the move delta.
            initialPosition = new Point(min.X, min.Y);

            Canvas.SetLeft(border, initialPosition.X);
            Canvas.SetTop(border, initialPosition.Y);

            border.Width = Math.Abs(max.X - min.X);
            border.Height = Math.Abs(max.Y - min.Y);

            // To prevent 0 height/width bug
            if (border.Width == 0)
            {
                // A zero extent, as when all components share one vertical line, is raised to the
                // minimum of 2 canvas units, which is not divided by the zoom.
                border.Width = MIN_PREVIEW_RECT_THICKNESS;
            }

            if (border.Height == 0)
            {
                border.Height = MIN_PREVIEW_RECT_THICKNESS;
            }

            // The rectangle goes straight into RootCanvas; its ZIndex of int.MaxValue draws it
            // above the components.
            designer.RootCanvas.Children.Add(border);
        }

        /// <summary>
        /// DragOver for the ClickedComponentInternalStrategy.
        /// </summary>
        /// <param name="sender">object.</param>
        /// <param name="args">DragEventArgsWrapper.</param>
        public override void DragOver(object sender, DragEventArgsWrapper args)
        {
            base.DragOver(sender, args);
            Point location = args.GetPosition(designer.RootCanvas);
            Point snappedLocation;

            // With Shift held, the mouse is locked to the axis it has moved along most, and the
            // snapping service is asked for the constrained mode.
            if ((args.KeyStates & DragDropKeyStates.ShiftKey) == DragDropKeyStates.ShiftKey)
            {
                location = GetHorizonVerticalCanstrainedPoint(location);

                // The new top-left is initialPosition plus the mouse travel from firstPosition:
                // with initial (10,5), first (20,20) and mouse (50,26), the point passed to
                // snapping is (40,11).
                snappedLocation = snappingService.GetSnappingPoint(
                        new Point(initialPosition.X + (location.X - firstPosition.X),
                            initialPosition.Y + (location.Y - firstPosition.Y)),
                        SnappingMode.HorizonVerticalConstrained);
            }
            else
            {
                snappedLocation = snappingService.GetSnappingPoint(
                        new Point(initialPosition.X + (location.X - firstPosition.X), 
                            initialPosition.Y + (location.Y - firstPosition.Y)));
            }

            // Only the preview moves during the drag; the components keep their positions until
            // Drop.
            Canvas.SetLeft(border, snappedLocation.X);
            Canvas.SetTop(border, snappedLocation.Y);
        }

        /// <summary>
        /// DragLeave for the ClickedComponentInternalStrategy.
        /// </summary>
        /// <param name="sender">object.</param>
        /// <param name="args">DragEventArgsWrapper.</param>
        public override void DragLeave(object sender, DragEventArgsWrapper args)
        {
            base.DragLeave(sender, args);
            // Removing the rectangle here means a drag that comes back in gets a new one from
            // DragEnter.
            designer.RootCanvas.Children.Remove(border);
            border = null;
        }

        /// <summary>
        /// Drop override.
        /// </summary>
        /// <param name="sender">object.</param>
        /// <param name="args">DragEventArgsWrapper.</param>
        public override void Drop(object sender, DragEventArgsWrapper args)
        {
            base.Drop(sender, args);
            // A drop that doesn't carry SelectingComponents leaves the components untouched.
            if (!args.Data.GetDataPresent(typeof(SelectingComponents)))
            {
                return;
            }

            designer.RootCanvas.Children.Remove(border);
            border = null;

            // The drop point uses the same constraint and snapping as DragOver, so the components
            // land where the preview last was.
            Point location = args.GetPosition(designer.RootCanvas);
            Point snappedLocation;

            if ((args.KeyStates & DragDropKeyStates.ShiftKey) == DragDropKeyStates.ShiftKey)
            {
                location = GetHorizonVerticalCanstrainedPoint(location);

                snappedLocation = snappingService.GetSnappingPoint(
                        new Point(initialPosition.X + (location.X - firstPosition.X),
                            initialPosition.Y + (location.Y - firstPosition.Y)),
                        SnappingMode.HorizonVerticalConstrained);
            }
            else
            {
                snappedLocation = snappingService.GetSnappingPoint(
                        new Point(initialPosition.X + (location.X - firstPosition.X), 
                            initialPosition.Y + (location.Y - firstPosition.Y)));
            }

            // The delta is how far the snapped box moved, and it is added to every component, so
            // their layout relative to each other is kept. With initial (10,5) and snapped
            // (40,10), the delta is (30,5).
            Point delta = new Point();
            delta.X = snappedLocation.X - initialPosition.X;
            delta.Y = snappedLocation.Y - initialPosition.Y;

            // Ctrl at the moment of the drop copies instead of moving; the originals stay where
            // they were.
            if ((args.KeyStates & DragDropKeyStates.ControlKey) == DragDropKeyStates.ControlKey)
            {
                this.PasteComponents(delta);
                return;
            }

            // If at least 1 component can't Move, do nothing.
            bool hasCanMove = ComponentMoveSelector.CheckSelectedComponentsCanMove(listMovableComponent);

            // The components move only if the check over the whole list passes; otherwise none of
            // them moves, though the preview is already gone.
            if (hasCanMove)
            {
                Move(listMovableComponent, delta);
            }
        }

        /// <summary>
        /// Function that handles paste components with Mouse input.
        /// </summary>
        private void PasteComponents(Point delta)
        {
            // The originals are taken out of the selection before any copy is pasted.
            selectionService.SetSelectedComponent(listMovableComponent, SelectionModes.REMOVE);
            ITransaction trans = null;

            // One transaction covers all the pastes, so they are committed together or cancelled
            // together.
            trans = designer.TransactionManager.CreateTransaction("Copy&Paste Components with Mouse Input.");

            try
            {
                // Add to current selection and change its position
                List<UIElement> componentCopies = new List<UIElement>(listMovableComponent);
                // The sort works on a copy of the list, so listMovableComponent keeps its order.
                // Ascending ZIndex makes the copies get pasted from the bottom of the stack
                // upward.
                componentCopies.Sort(new ZIndexComparer(SortingOrder.Asc));

                // Each target position is the original's Canvas.Left and Canvas.Top plus the
                // delta; the copy itself is built from XAML and placed by a PasteCommand.
                foreach (UIElement component in componentCopies)
                {
                    // Update property
                    Point componentPosition = new Point(
                        Canvas.GetLeft(component) + delta.X,
                        Canvas.GetTop(component) + delta.Y);

                    // Create copy
                    UIElement componentCopy = CreateComponentCopy(component);

                    // Create command
                    PasteCommand command = new Commands.PasteCommand(designer, designer.RootCanvas, componentCopy,
                        componentPosition);

                    // Run commands
                    designer.CommandInvoker.Invoke(command);
                }

                // The commit happens only after every paste command has run; any exception before
                // it skips the commit.
                trans.Commit();
            } 
            catch (AbortedProcedureException exception)
            {
                // An aborted paste cancels the transaction and is shown as a message instead of
                // being thrown; any other failure cancels and is rethrown.
                if (trans != null)
                {
                    trans.Cancel();
                }
                MessageBox.Show(exception.Message, Common.ExceptionMessage_InstantiationCancelled, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            catch
            {
                if (trans != null)
                {
                    trans.Cancel();
                }

                throw;
            }
        }

        /// <summary>
        /// Do create all Component copy if there is any. If cannot, throw exception.
        /// </summary>
        /// <param name="component">Component to copy.</param>
        private UIElement CreateComponentCopy(UIElement component)
        {
            try
            {
                // The copy comes from writing the component to a XAML string and parsing it back,
                // which gives a new element tree rather than a reference to the original.
                string xamlString = XamlStringParser.CreateXamlString(component);
                var xmlReader = System.Xml.XmlReader.Create(new System.IO.StringReader(xamlString));
                UIElement loadCopy = 
                    (UIElement)Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileSystem.XamlParser.Load(xmlReader);

                return loadCopy;
            } 
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Function that gives a list of movable Component.
        /// </summary>
        /// <returns>List of movable Component.</returns>
        private IList<UIElement> GetMovableComponents()
        {
            IList<UIElement> movableComponents = new List<UIElement>();
            IEnumerator<UIElement> enumerator = selectionService.GetSelectedComponent().GetEnumerator();

            while (enumerator.MoveNext())
            {
                // Only visual or group components count as movable; other selected components are
                // left out of the preview, the move and the paste.
                if (DesignerHelper.IsVisual(enumerator.Current) || DesignerHelper.IsGroup(enumerator.Current))
                {
                    movableComponents.Add(enumerator.Current);
                }
            }

            return movableComponents;
        }

        /// <summary>
        /// Function that handles moving Selected Component with Mouse input.
        /// </summary>
        /// <param name="targetComponents">List of all selected Components.</param>
        /// <param name="delta">Changes to add to Component's position.</param>
        private void Move(IList<UIElement> targetComponents, Point delta)
        {
            ITransaction trans = null;

            trans = designer.TransactionManager.CreateTransaction("Moves Components with Mouse Input.");

            try
            {
                IEnumerator<UIElement> enumerator = targetComponents.GetEnumerator();
                UIElement currentComponent;

                while (enumerator.MoveNext())
                {
                    currentComponent = enumerator.Current;

                    // The attached Canvas.Left and Canvas.Top are changed through TypeDescriptor
                    // property descriptors, not Canvas.SetLeft; a Left of 100 with a delta.X of 30
                    // becomes 130. The cast expects the stored value to be a double.
                    var propDescriptor = System.ComponentModel.TypeDescriptor.GetProperties(currentComponent).Find("Canvas.Left", true);
                    propDescriptor.SetValue(currentComponent, (double)propDescriptor.GetValue(currentComponent) + delta.X);

                    propDescriptor = System.ComponentModel.TypeDescriptor.GetProperties(currentComponent).Find("Canvas.Top", true);
                    propDescriptor.SetValue(currentComponent, (double)propDescriptor.GetValue(currentComponent) + delta.Y);
                }

                // All the components are committed as one step; a failure on any of them cancels
                // the transaction and rethrows.
                trans.Commit();
            } 
            catch
            {
                if (trans != null)
                {
                    trans.Cancel();
                }

                throw;
            }
        }

        /// <summary>
        /// Get target selectable Component.
        /// </summary>
        /// <param name="source">source.</param>
        /// <returns>Target selectable Component.</returns>
        private UIElement GetSelectableComponent(UIElement source)
        {
            // If the source's parent is a group, the base group is returned, so a click inside a
            // group selects the group; any other source is returned as it is.
            if (DesignerHelper.IsGroup(DesignerHelper.GetParent(source)))
            {
                return DesignerHelper.GetBaseGroup(source);
            }

            return source;
        }

        /// <summary>
        /// Get horizontal or vertical point constraint on location.
        /// </summary>
        /// <param name="location">Mouse location.</param>
        /// <returns>Point after constrained, either horizontal or vertical.</returns>
        private Point GetHorizonVerticalCanstrainedPoint(Point location)
        {
            // The axis with the larger travel wins: from first (20,20) to mouse (50,26), 30 is
            // greater than 6, so the result is (50,20). A tie keeps the X of the press, so the
            // move is locked to the vertical.
            if (Math.Abs(firstPosition.X - location.X) > Math.Abs(firstPosition.Y - location.Y))
            {
                return new Point(location.X, firstPosition.Y);
            }
            else
            {
                return new Point(firstPosition.X, location.Y);
            }
        }
    }
}
