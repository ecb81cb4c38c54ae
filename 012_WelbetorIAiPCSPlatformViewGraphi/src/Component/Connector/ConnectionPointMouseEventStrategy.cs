/*
 * Runs the designer's connection-point editing mode as a mouse strategy. Clicking a component
 * makes it the one being edited, and clicking a connection point attaches a manipulation adorner
 * to it. Holding Ctrl shows a preview marker that follows the mouse, and a click then adds a
 * point. Delete removes the selected point, and Esc or a double-click leaves the mode. Initialize
 * saves and overrides the selection service's adorner type and mode and hooks commands and key
 * handlers on the surface's parent, and CleanUp undoes each of these. All edits go through one
 * ConnectionPointsEditor, whose CurrentComponent follows the selection.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;
using System.Collections.Generic;
using System.Windows.Documents;
using System.Collections;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component.Connector
{
    public class ConnectionPointMouseEventStrategy : MouseEventStrategy
    {
        #region Members

        /// <summary>
        /// Handlers are kept in fields so that each subscribe and unsubscribe uses one stored
        /// delegate.
        /// </summary>
        private KeyEventHandler keydownHandler;
        private KeyEventHandler keyupHandler;
        private RoutedEventHandler manipulationAdornerUnloadedHandler;
        private SelectionChangeEventHandler selectionChangedHandler;

        private IDesignerSurface designerSurface;
        private Canvas parentCanvas;

        private IConnectingService connectingService;
        private ISnappingService snappingService;
        private ISelectionService selectionService;
        /// <summary>
        /// Selection adorner type and mode in force before Initialize, restored by CleanUp.
        /// </summary>
        private SelectionServiceModes oldSelectionMode;
        private Type oldSelectionAdornerType;
        private AdornerLayer adornerLayer;
        /// <summary>
        /// Adorner on currentConnectionPoint; it is null whenever no point is selected.
        /// </summary>
        private ConnectionPointManipulationAdorner connectionPointAdorner;

        private ConnectionPoint currentConnectionPoint;
        private Path previewConnectionPoint;
        /// <summary>
        /// True while Ctrl is held. Clicks then add points instead of selecting, and the
        /// manipulation adorner is disabled.
        /// </summary>
        private bool isAdditionOperationOngoing;

        private ConnectionPointsEditor editor;

        private CommandBinding deleteCommand;
        private CommandBinding escCommand;
        #endregion

        #region Methods
        public ConnectionPointMouseEventStrategy()
        {
            this.keydownHandler = this.KeyDownEventHandler;
            this.keyupHandler = this.KeyUpEventHandler;
            this.manipulationAdornerUnloadedHandler = this.ManipulationAdornerUnloadedHandler;
            this.selectionChangedHandler = this.SelectionChangedEventHandler;

            // The Delete and Stop bindings are created once here, added to the surface parent in
            // Initialize and removed from it in CleanUp.
            this.deleteCommand = new CommandBinding(ApplicationCommands.Delete);
            this.deleteCommand.CanExecute += new CanExecuteRoutedEventHandler(CanExecuteDeleteCommand);
            this.deleteCommand.Executed += new ExecutedRoutedEventHandler(DeleteCommandExecuted);

            this.escCommand = new CommandBinding(ApplicationCommands.Stop);
            this.escCommand.CanExecute += new CanExecuteRoutedEventHandler(CanExecuteEscCommand);
            this.escCommand.Executed += new ExecutedRoutedEventHandler(EscCommandExecuted);
        }

        public override void Initialize(IDesignerSurface designer)
        {
            base.Initialize(designer);

            this.designerSurface = designer;
            this.editor = new ConnectionPointsEditor(this.designerSurface);
            this.parentCanvas = this.designerSurface.RootCanvas;
            this.connectingService = this.designerSurface.ServiceManager.LookUpService<IConnectingService>();
            // Keeps connection points visible for the whole mode; CleanUp sets this back to true.
            this.connectingService.CanHideConnectionPoints = false;

            this.snappingService = this.designerSurface.ServiceManager.LookUpService<ISnappingService>();

            this.selectionService = this.designerSurface.ServiceManager.LookUpService<ISelectionService>();
            this.selectionService.SelectionChanged += this.selectionChangedHandler;

            //to move it to the current component
            IList<UIElement> currentSelection = this.selectionService.GetSelectedComponent();
            // The SelectionChanged handler is subscribed before this remove-and-reselect, so it
            // can set editor.CurrentComponent. Elements without a connection point collection are
            // left unselected.
            if (currentSelection != null && currentSelection.Count > 0)
            {
                this.selectionService.SetSelectedComponent(currentSelection, SelectionModes.REMOVE);
                FrameworkElement component = currentSelection[0] as FrameworkElement;
                if (component != null && ConnectorProperties.GetConnectionPoints(component) != null)
                {
                    this.SetCurrentComponent(component);
                }
            }

            // Editing works on one component at a time, so selection is forced to single mode with
            // the plain SelectionAdorner. The previous values are saved first so CleanUp can
            // restore them.
            this.oldSelectionAdornerType = this.selectionService.SelectionAdorner;
            this.oldSelectionMode = this.selectionService.Mode;
            this.selectionService.SelectionAdorner = typeof(SelectionAdorner);
            this.selectionService.Mode = SelectionServiceModes.SINGLE;

            //we should set the command against the surface parent
            FrameworkElement surfaceParent = this.designerSurface.Surface.Parent as FrameworkElement;
            if (surfaceParent != null)
            {
                surfaceParent.CommandBindings.Add(this.escCommand);
                surfaceParent.CommandBindings.Add(this.deleteCommand);

                // Preview key events on the parent see Ctrl presses before the child elements
                // handle them.
                surfaceParent.PreviewKeyDown += this.keydownHandler;
                surfaceParent.PreviewKeyUp += this.keyupHandler;
            }
        }

        public override void CleanUp()
        {
            base.CleanUp();

            // CleanUp mirrors Initialize. Handlers and bindings come off the surface parent, the
            // point adorner is removed, selection settings and point visibility are restored, and
            // any preview marker is taken off the canvas.
            FrameworkElement surfaceParent = this.designerSurface.Surface.Parent as FrameworkElement;
            if (surfaceParent != null)
            {
                surfaceParent.PreviewKeyUp -= this.keyupHandler;
                surfaceParent.PreviewKeyDown -= this.keydownHandler;
                surfaceParent.CommandBindings.Remove(this.deleteCommand);
                surfaceParent.CommandBindings.Remove(this.escCommand);
            }
            this.SetCurrentConnectionPoint(null);

            this.selectionService.SelectionChanged -= this.selectionChangedHandler;
            this.selectionService.SelectionAdorner = this.oldSelectionAdornerType;
            this.selectionService.Mode = this.oldSelectionMode;
            this.connectingService.CanHideConnectionPoints = true;
            this.CleanupPreviewConnectionPoint();
            this.isAdditionOperationOngoing = false;
        }

        public override void MouseLeftButtonDown(object sender, MouseButtonEventArgsWrapper args)
        {
            // A double-click ends the mode. Setting the surface's EventHandler to null replaces
            // this strategy, and the base class contract says that triggers CleanUp.
            if (args.ClickCount == 2)
            {
                this.designerSurface.EventHandler = null;
                return;
            }

            //find if the mouse down event is made for a component
            FrameworkElement component = args.Source as FrameworkElement;

            //find out if the current mouse pointer is over any connection point
            Point position = args.GetPosition(this.parentCanvas);

            // While Ctrl is held, the click adds a point at the snapped position.
            // AddConnectionPoint ignores positions that lie more than the editor's margin outside
            // the current component.
            if (this.isAdditionOperationOngoing == true)
            {
                position = this.snappingService.GetSnappingPoint(position);
                this.AddConnectionPoint(position);
            }
            else
            {
                // The hit test looks for a connection point under the mouse anywhere on the root
                // canvas, not only on the clicked element.
                ConnectionPoint point = this.connectingService.GetConnectionPoint((Panel)this.parentCanvas,
                                                                                   position) as ConnectionPoint;
                if (point != null)
                {
                    FrameworkElement parent = point.OwningComponent;

                    // Points of components inside a group are not edited individually; the click
                    // selects the outermost enclosing group, found by GetBaseGroup.
                    if (DesignerHelper.IsGroup(parent.Parent) == true)
                    {
                        //parent is a group, then just select that group
                        this.selectionService.SetSelectedComponent(this.GetBaseGroup(parent), SelectionModes.SELECT);
                    }
                    else
                    {
                        // The point is set before the component because the SelectionChanged
                        // handler drops any point not owned by the new current component; in this
                        // order the point survives.
                        this.SetCurrentConnectionPoint(point);
                        if (this.editor.CurrentComponent != parent)
                        {
                            this.SetCurrentComponent(parent);
                        }
                    }
                }
                else if (component != null)
                {
                    if (DesignerHelper.IsGroup(component.Parent) == true)
                    {
                        //this is a group, then select that group
                        this.selectionService.SetSelectedComponent(this.GetBaseGroup(component), SelectionModes.SELECT);
                    }
                    else if (this.editor.CurrentComponent != component &&
                        ConnectorProperties.GetConnectionPoints(component) != null)
                    {
                        // Clicking a different component that has connection points drops the
                        // selected point and makes that component current. Clicking the current
                        // component again keeps its selected point.
                        this.SetCurrentConnectionPoint(null);
                        this.SetCurrentComponent(component);
                    }
                }
            }
            // Every left click is marked handled, so no other handler processes it while this mode
            // is active.
            args.Handled = true;
        }

        /// <summary>
        /// This override and the remaining mouse and drag overrides call the base and mark the
        /// event handled, so it goes no further in this mode.
        /// </summary>
        public override void MouseLeftButtonUp(object sender, MouseButtonEventArgsWrapper args)
        {
            base.MouseLeftButtonUp(sender, args);

            args.Handled = true;
        }

        public override void MouseRightButtonDown(object sender, MouseButtonEventArgsWrapper args)
        {
            base.MouseRightButtonDown(sender, args);

            args.Handled = true;
        }

        public override void MouseRightButtonUp(object sender, MouseButtonEventArgsWrapper args)
        {
            base.MouseRightButtonUp(sender, args);

            args.Handled = true;
        }

        public override void MouseMove(object sender, MouseEventArgsWrapper args)
        {
            base.MouseMove(sender, args);

            //if the mouse is moving and addition operation is ongoing, it means the ctrl key is down
            //and the position of the preview connection point shape should be changed
            if (this.isAdditionOperationOngoing == true)
            {
                Point position = this.snappingService.GetSnappingPoint(args.GetPosition(this.parentCanvas));
                this.UpdatePreviewConnectionPointPosition(position);
            }
            args.SourceEvent.Handled = true;
        }

        public override void DragOver(object sender, DragEventArgsWrapper args)
        {
            base.DragOver(sender, args);

            // Effects None refuses any drop onto the surface while connection points are being
            // edited.
            args.Effects = DragDropEffects.None;
            args.Handled = true;
        }

        public override void Drop(object sender, DragEventArgsWrapper args)
        {
            base.Drop(sender, args);

            args.Handled = true;
        }

        private void KeyDownEventHandler(object sender, KeyEventArgs args)
        {
            // Auto-repeat sends repeated KeyDown events while Ctrl is held; the flag check makes
            // the addition start only once.
            if (args.Key == Key.LeftCtrl || args.Key == Key.RightCtrl)
            {
                if (this.isAdditionOperationOngoing == false)
                {
                    // A key event carries no pointer position, so the current mouse position on
                    // the canvas is read and snapped before the preview is placed.
                    Point position = Mouse.GetPosition(this.parentCanvas);
                    position = this.snappingService.GetSnappingPoint(position);
                    this.StartAdditionOperation(position);
                }
            }
        }

        private void KeyUpEventHandler(object sender, KeyEventArgs args)
        {
            if (args.Key == Key.LeftCtrl || args.Key == Key.RightCtrl)
            {
                if (this.isAdditionOperationOngoing == true)
                {
                    this.EndAdditionOperation();
                }
            }
        }

        private void CanExecuteDeleteCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            // Delete is enabled only when a point is selected, and in that case the command is not
            // routed on to other bindings.
            if (this.currentConnectionPoint != null)
            {
                e.CanExecute = true;
                e.ContinueRouting = false;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        private void DeleteCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            this.DeleteCurrentConnectionPoint();
        }

        private void CanExecuteEscCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            // Stop is always enabled and not routed further, so Esc always leaves the mode while
            // it is active.
            e.CanExecute = true;
            e.ContinueRouting = false;
        }

        private void EscCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            this.designerSurface.EventHandler = null;
        }

        /// <summary>
        /// Runs when the manipulation adorner leaves the visual tree, but not for removals made by
        /// SetCurrentConnectionPoint, which detaches this handler first. It looks up a point with
        /// the same Guid on the owning component and rebuilds the adorner on it. If no such point
        /// is found, the selection is cleared.
        /// </summary>
        private void ManipulationAdornerUnloadedHandler(object sender, RoutedEventArgs args)
        {
            ConnectionPoint currentPoint = this.currentConnectionPoint;
            ConnectionPoint newCurrentPoint = this.connectingService.GetConnectionPoint(currentPoint.OwningComponent,
                                                                                        currentPoint.Guid) as ConnectionPoint;
            this.SetCurrentConnectionPoint(newCurrentPoint);
        }

        private void SelectionChangedEventHandler(object sender, DesignerEventArgs args)
        {
            // The editor's component is rebuilt from the first selected element, and only when
            // that element carries a connection point collection. Otherwise the editor's add, move
            // and delete calls do nothing.
            this.editor.CurrentComponent = null;
            IList<UIElement> currentSelection = this.selectionService.GetSelectedComponent();
            if (currentSelection != null && currentSelection.Count > 0)
            {
                FrameworkElement component = currentSelection[0] as FrameworkElement;
                if (component != null && ConnectorProperties.GetConnectionPoints(component) != null)
                {
                    this.editor.CurrentComponent = component;
                }
            }

            // A selected point whose owner is no longer the current component is dropped along
            // with its adorner.
            if (this.currentConnectionPoint != null &&
                this.editor.CurrentComponent != this.currentConnectionPoint.OwningComponent)
            {
                this.SetCurrentConnectionPoint(null);
            }
        }

        /// <summary>
        /// The component is changed through the selection service, not the editor; the editor
        /// follows through SelectionChanged. Passing null removes the current component from the
        /// selection.
        /// </summary>
        private void SetCurrentComponent(FrameworkElement component)
        {
            if (component != null)
            {
                this.selectionService.SetSelectedComponent(component, SelectionModes.SELECT);
            }
            else
            {
                if (this.editor.CurrentComponent != null)
                {
                    this.selectionService.SetSelectedComponent(this.editor.CurrentComponent,
                                                            SelectionModes.REMOVE);
                }
            }
        }

        private void SetCurrentConnectionPoint(ConnectionPoint connectionPoint)
        {
            // The old adorner is always removed first, and its Unloaded handler is detached
            // beforehand so the removal does not re-enter ManipulationAdornerUnloadedHandler.
            // Passing null only clears the selection.
            AdornerLayer layer = this.GetAdornerLayer();
            if (this.connectionPointAdorner != null)
            {
                this.connectionPointAdorner.Unloaded -= this.manipulationAdornerUnloadedHandler;

                layer.Remove(this.connectionPointAdorner);
                this.connectionPointAdorner = null;
            }

            this.currentConnectionPoint = connectionPoint;

            if (this.currentConnectionPoint != null)
            {
                this.connectionPointAdorner = new ConnectionPointManipulationAdorner(this.currentConnectionPoint,
                                                                                    this.designerSurface,
                                                                                    this.editor);
                layer.Add(this.connectionPointAdorner);
                this.connectionPointAdorner.Unloaded += this.manipulationAdornerUnloadedHandler;
                // A point selected while Ctrl is held, such as one just added, gets a disabled
                // adorner, so its thumb cannot be dragged until Ctrl is released.
                if (this.isAdditionOperationOngoing == true)
                {
                    this.connectionPointAdorner.IsEnabled = false;
                }
            }
        }

        private void DeleteCurrentConnectionPoint()
        {
            if (this.currentConnectionPoint != null)
            {
                // The editor removes the entry with this Guid from the current component's
                // collection. The adorner is then dropped, because its point no longer exists.
                this.editor.DeleteConnectionPoint(this.currentConnectionPoint.Guid);
                this.SetCurrentConnectionPoint(null);
            }
        }

        private void AddConnectionPoint(Point position)
        {
            // Positions outside the current component's area plus a 20-unit margin add nothing,
            // and so does a click with no current component. For example, on a component 100 wide,
            // local X from -20 to 120 is accepted.
            if (this.editor.IsPositionInRange(position) == true)
            {
                Guid guid = Guid.NewGuid();
                this.editor.AddConnectionPoint(guid, position);

                // After the collection is written back, the new point is looked up by its Guid and
                // selected. If no point with that Guid is found, nothing is selected.
                ConnectionPoint newPoint = this.connectingService.GetConnectionPoint(this.editor.CurrentComponent,
                                                                                     guid) as ConnectionPoint;
                if (newPoint != null)
                {
                    this.SetCurrentConnectionPoint(newPoint);
                }
            }
        }

        private void StartAdditionOperation(Point initialPosition)
        {
            // Inside the range, the preview is projected onto the nearest edge of the component.
            // Outside it, the preview stays at the snapped mouse position.
            Point computedPosition = initialPosition;
            if (this.editor.IsPositionInRange(computedPosition) == true)
            {
                computedPosition = this.editor.ComputePosition(computedPosition);
            }

            this.InitializePreviewConnectionPoint(computedPosition);
            // The manipulation adorner is disabled so that Ctrl-clicks add points instead of
            // starting a drag on the selected point.
            if (this.connectionPointAdorner != null)
            {
                this.connectionPointAdorner.IsEnabled = false;
            }
            this.isAdditionOperationOngoing = true;
        }

        private void EndAdditionOperation()
        {
            // The preview is removed from the canvas, but the Path is kept for reuse by the next
            // InitializePreviewConnectionPoint.
            this.CleanupPreviewConnectionPoint();

            if (this.connectionPointAdorner != null)
            {
                this.connectionPointAdorner.IsEnabled = true;
            }
            this.isAdditionOperationOngoing = false;

        }

        private UIElement GetBaseGroup(UIElement child)
        {
            // Climbs while the parent is a group, so the result is the outermost group. For
            // example, a shape in group A, which sits in group B, returns B when B's parent is not
            // a group.
            UIElement parent = DesignerHelper.GetParent(child);
            if (DesignerHelper.IsGroup(parent) == true)
            {
                return GetBaseGroup(parent);
            }
            return child;
        }

        private AdornerLayer GetAdornerLayer()
        {
            // The adorner layer above the root canvas is looked up once and then cached.
            if (this.adornerLayer == null)
            {
                this.adornerLayer = AdornerLayer.GetAdornerLayer(this.parentCanvas);
            }
            return this.adornerLayer;
        }

        private void InitializePreviewConnectionPoint(Point position)
        {
            // The Path is built once with the same geometry, size and stroke thickness as a real
            // connection point, and later calls reuse it.
            if (this.previewConnectionPoint == null)
            {
                this.previewConnectionPoint = new Path();
                this.previewConnectionPoint.Data = ConnectionPoint.CreateGeometry(ConnectionPoint.ConnectionPointSize, ConnectionPoint.ConnectionPointSize);
                this.previewConnectionPoint.StrokeThickness = ConnectionPoint.ConnectionPointStrokeThickness;
                this.previewConnectionPoint.Width = ConnectionPoint.ConnectionPointSize;
                this.previewConnectionPoint.Height = ConnectionPoint.ConnectionPointSize;

            }

            // The stroke is recomputed from the canvas background each time an addition starts, so
            // a changed background is picked up.
            this.previewConnectionPoint.Stroke = ColorHelper.GetMousePointerColor(
                this.designerSurface.RootCanvas.Background);

            // The maximum Z index keeps the preview above every component on the canvas.
            Panel.SetZIndex(this.previewConnectionPoint, ZIndexDefinitions.MaxZIndex);

            this.parentCanvas.Children.Add(this.previewConnectionPoint);

            this.UpdatePreviewConnectionPointPosition(position);
        }

        private void CleanupPreviewConnectionPoint()
        {
            // The Contains check makes removal harmless when the preview was never created or is
            // already removed, as when CleanUp runs with no addition in progress.
            if (this.parentCanvas.Children.Contains(this.previewConnectionPoint) == true)
            {
                this.parentCanvas.Children.Remove(this.previewConnectionPoint);
            }
        }

        private void UpdatePreviewConnectionPointPosition(Point position)
        {
            // Canvas Left and Top place the top-left corner, so half the width is subtracted to
            // center the marker on the point. For example, with a width of 10 and a position of
            // (50, 30), Left is 45 and Top is 25.
            double offset = this.previewConnectionPoint.Width / 2;

            Point computedPosition = position;
            if (this.editor.IsPositionInRange(computedPosition) == true)
            {
                computedPosition = this.editor.ComputePosition(computedPosition);
            }

            Canvas.SetLeft(this.previewConnectionPoint, (computedPosition.X - offset));
            Canvas.SetTop(this.previewConnectionPoint, (computedPosition.Y - offset));
        }
        #endregion
    }
}
