/*
 * An invisible adorner covers the designer surface, catches mouse and drag events on its adorner
 * layer, finds the design component under the pointer and forwards wrapped events to the
 * designer's current event handler. Each wrapped event also goes to a private
 * DefaultMouseEventStrategy, unless the current handler already is one. Hit testing uses a small
 * circle around the pointer, skips selection and background helper types, climbs to the nearest
 * component the designer knows and falls back to the root canvas. MultipleSelectionRectangle is a
 * transparent canvas child sized to the bounds of its registered components, and it resizes that
 * group when its own Width or Height changes during a transaction. Both classes attach their
 * handlers on Loaded and detach them on Unloaded.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Core
{
    /// <summary>
    /// Interpret the mouse event and pass it on to the current selection mouse event handler.
    /// It handles Mouse event such as MouseDown, MouseMove, and so on...
    /// 
    /// - Why need ? :
    /// 
    /// Mouse event that occur over the nonvisual area of a panel are not indicated which element was hit. 
    /// And the panel is not hit-testable if it has no visual characteristics(Background, Border) and is drawn at the top. 
    /// (e.g. DesignerCanvas)
    /// MouseEventInterruptingAdorner helps detecting the event in order for the designer to know which object fires the event.
    /// Take an example of an ObjectStudio GroupBox in a DesignerCanvas, without this interrupter, when the mouse is over the group box
    /// printed area, because we have no Background color, then mouse hit testing will tell that the DesignerCanvas receives the mouse event instead.
    /// </summary>
    internal class MouseEventInterruptingAdorner : Adorner
    {
        /// <summary>
        /// Source of the services, root canvas, component registry and current EventHandler used by
        /// every handler below.
        /// </summary>
        private IDesignerSurface designer;
        /// <summary>
        /// Looked up again on every TryHitTest rather than in the constructor;
        /// HitTestCallBackHandler reads it to ask whether a hit component may be selected.
        /// </summary>
        private ILayeringService layerService;
        private ISelectionService selectionService;
        private IPropertyDialogService dialogService;

        /// <summary>
        /// Null until Loaded and set back to null on Unloaded; the Loaded guard uses it as the sign
        /// that handlers are already attached.
        /// </summary>
        private AdornerLayer layer;
        /// <summary>
        /// Written by TryHitTest and HitTestCallBackHandler and read right after by the calling
        /// mouse handler; each new hit test overwrites it, so it only holds the latest result.
        /// </summary>
        private UIElement hitComponent;

#region Constructor of global struct

        //Left location where we want the mouse to obey the event handling. The specified object will be skip from hit testing.
        static IDictionary<System.Type, object> tableHistTestFiler = new Dictionary<System.Type, object>();

        //Delegation to the control
        private DefaultMouseEventStrategy defaultStrategy;

        /// <summary>
        /// Only the keys of the skip table matter; the values are placeholders. HitTestFilter
        /// matches by exact runtime type, so a subclass of one of these types is not skipped.
        /// </summary>
        static MouseEventInterruptingAdorner()
        {
            tableHistTestFiler.Add(typeof(MultipleSelectionRectangle), new object());
            tableHistTestFiler.Add(typeof(GridLine), new object());
            tableHistTestFiler.Add(typeof(BackgroundImageContainer), new object());

        }
#endregion


        /// <summary>
        /// Selection and dialog services are resolved once here, but event handlers wait for Loaded
        /// because the adorner layer is not known until the adorner has a visual parent.
        /// </summary>
        public MouseEventInterruptingAdorner(FrameworkElement element, IDesignerSurface designer) : base(element)
        {
            this.designer = designer;
            this.Loaded += new RoutedEventHandler(MouseEventInterruptingAdorner_Loaded);
            this.Unloaded += new RoutedEventHandler(MouseEventInterruptingAdorner_Unloaded);
            selectionService = designer.ServiceManager.LookUpService<ISelectionService>();
            dialogService = designer.ServiceManager.LookUpService<IPropertyDialogService>();
            //Parameter initialization
            defaultStrategy = new DefaultMouseEventStrategy();
            // The fallback strategy is bound to the same designer, so it acts on the same surface
            // as the designer's own handler.
            defaultStrategy.Initialize(this.designer);
        }


        /// <summary>
        /// Loaded can fire again for the same instance; the early return keeps a second set of
        /// handlers from being attached.
        /// </summary>
        private void MouseEventInterruptingAdorner_Loaded(object sender, RoutedEventArgs args)
        {
            if (layer != null)
            {
                return;
            }

            // The cast assumes the visual parent is an AdornerLayer and throws otherwise.
            // AllowDrop must be true, or the layer raises no drag and drop events for the handlers
            // below.
            layer = (AdornerLayer) VisualParent;
            layer.AllowDrop = true;

            RegisterEventHandlers();
        }

        private void MouseEventInterruptingAdorner_Unloaded(object sender, RoutedEventArgs args)
        {
            // Handlers are removed before the layer is cleared because UnRegisterEventHandlers
            // dereferences it; clearing it then lets the next Loaded attach again.
            UnRegisterEventHandlers();
            layer = null;
        }

        private void RegisterEventHandlers()
        {
            layer.MouseEnter += new MouseEventHandler(layer_MouseEnter);
            layer.MouseMove += new MouseEventHandler(layer_MouseMove);
            layer.MouseLeave += new MouseEventHandler(layer_MouseLeave);
            layer.MouseLeftButtonDown += new MouseButtonEventHandler(layer_MouseLeftButtonDown);
            layer.MouseLeftButtonUp += new MouseButtonEventHandler(layer_MouseLeftButtonUp);
            layer.MouseRightButtonDown += new MouseButtonEventHandler(layer_MouseRightButtonDown);
            layer.MouseRightButtonUp += new MouseButtonEventHandler(layer_MouseRightButtonUp);
            layer.DragEnter += new DragEventHandler(layer_DragEnter);
            layer.DragLeave += new DragEventHandler(layer_DragLeave);
            layer.DragOver += new DragEventHandler(layer_DragOver);
            layer.Drop += new DragEventHandler(layer_Drop);
            // The drag-continue hook goes on the root canvas, not the layer, and it is a preview
            // event, so it runs before bubbling handlers there.
            designer.RootCanvas.PreviewQueryContinueDrag += 
                new QueryContinueDragEventHandler(RootCanvas_PreviewQueryContinueDrag);
        }

        private void UnRegisterEventHandlers()
        {
            // Removing through new delegate instances works because delegates compare equal when
            // their target and method match.
            layer.MouseEnter -= new MouseEventHandler(layer_MouseEnter);
            layer.MouseMove -= new MouseEventHandler(layer_MouseMove);
            layer.MouseLeave -= new MouseEventHandler(layer_MouseLeave);
            layer.MouseLeftButtonDown -= new MouseButtonEventHandler(layer_MouseLeftButtonDown);
            layer.MouseLeftButtonUp -= new MouseButtonEventHandler(layer_MouseLeftButtonUp);
            layer.MouseRightButtonDown -= new MouseButtonEventHandler(layer_MouseRightButtonDown);
            layer.MouseRightButtonUp -= new MouseButtonEventHandler(layer_MouseRightButtonUp);
            layer.DragEnter -= new DragEventHandler(layer_DragEnter);
            layer.DragLeave -= new DragEventHandler(layer_DragLeave);
            layer.DragOver -= new DragEventHandler(layer_DragOver);
            layer.Drop -= new DragEventHandler(layer_Drop);
            designer.RootCanvas.PreviewQueryContinueDrag -=
               new QueryContinueDragEventHandler(RootCanvas_PreviewQueryContinueDrag);
        }

        private void layer_MouseEnter(object sender, MouseEventArgs args)
        {
            // Enter and leave skip hit testing and reach only the designer handler, never the
            // fallback strategy.
            designer.EventHandler.MouseEnter(this, new MouseEventArgsWrapper(args));
        }

        private void layer_MouseMove(object sender, MouseEventArgs args)
        {
            if (layer != null)
            {
                // The cursor is cleared on every move, so it shows a component's cursor only while
                // the pointer is over a selected component.
                layer.Cursor = null;
                TryHitTest(AdornedElement, args.GetPosition(AdornedElement));

                // Root hits are excluded, and this includes the root-canvas fallback from
                // TryHitTest, so empty surface keeps the default cursor.
                if ((hitComponent != null) && (!DesignerHelper.IsRoot(hitComponent)))
                {
                    // Selection and cursor are judged on what GetBaseGroup returns, not on the
                    // element hit directly.
                    hitComponent = DesignerHelper.GetBaseGroup(hitComponent);

                    if (selectionService.IsSelected(hitComponent))
                    {
                        layer.Cursor = GetComponentCursor(hitComponent);
                    }
                }
            }

            // The same wrapper object goes to both handlers, so anything the first handler sets on
            // it is visible to the second.
            MouseEventArgsWrapper eventArgs = new MouseEventArgsWrapper(args);
            designer.EventHandler.MouseMove(this, eventArgs);
            // The type test keeps default behaviour from running twice when the current handler is
            // a DefaultMouseEventStrategy or a subclass of it.
            if (!(designer.EventHandler is DefaultMouseEventStrategy))
            {
                defaultStrategy.MouseMove(this, eventArgs);
            }
        }

        private void layer_MouseLeave(object sender, MouseEventArgs args)
        {
            designer.EventHandler.MouseLeave(this, new MouseEventArgsWrapper(args));
        }

        private void layer_MouseLeftButtonDown(object sender, MouseButtonEventArgs args)
        {
            TryHitTest(AdornedElement, args.GetPosition(AdornedElement));

            // TryHitTest falls back to RootCanvas, so this early return happens only when the
            // designer's root canvas itself is null.
            if (hitComponent == null)
            {
                return;
            }

            MouseButtonEventArgsWrapper eventArgs = new MouseButtonEventArgsWrapper(args, hitComponent);
            designer.EventHandler.MouseLeftButtonDown(this, eventArgs);
            if (!(designer.EventHandler is DefaultMouseEventStrategy))
            {
                defaultStrategy.MouseLeftButtonDown(this, eventArgs);
            }
        }

        private void layer_MouseLeftButtonUp(object sender, MouseButtonEventArgs args)
        {
            // Releasing the left button is ignored while the property dialog is validating, so no
            // selection or drop logic runs during that step.
            if (this.dialogService.IsDialogValidating)
            {
                return;
            }

            TryHitTest(AdornedElement, args.GetPosition(AdornedElement));

            if (hitComponent == null)
            {
                return;
            }

            // In a multi-page container, pages are tested in enumeration order using the pointer
            // position relative to each page; the first page hit becomes selected and the rest are
            // not examined.
            var multiPageContainer = hitComponent as IMultiPageContainer;
            if (multiPageContainer != null)
            {
                foreach (IPageContainer page in multiPageContainer.Pages)
                {
                    var visual = page as Visual;
                    var element = page as IInputElement;
                    if ((visual != null) && (element != null))
                    {
                        HitTestResult result = VisualTreeHelper.HitTest(visual, args.GetPosition(element));
                        if (result != null)
                        {
                            page.IsSelected = true;
                            break;
                        }
                    }
                }
            }

            MouseButtonEventArgsWrapper eventArgs = new MouseButtonEventArgsWrapper(args, hitComponent);
            // Errors from the designer handler are shown to the user instead of escaping the WPF
            // event; the fallback strategy still runs afterwards, but its own errors are not
            // caught here.
            try
            {
                //All the logic handling regarding the left button up
                designer.EventHandler.MouseLeftButtonUp(this, eventArgs);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.Common.Application_GraphicBuilder);
            }

            if (!(designer.EventHandler is DefaultMouseEventStrategy))
            {
                defaultStrategy.MouseLeftButtonUp(this, eventArgs);
            }
        }

        private void layer_MouseRightButtonDown(object sender, MouseButtonEventArgs args)
        {
            // Right-button handling matches left-button down: no dialog check and no page
            // selection.
            TryHitTest(AdornedElement, args.GetPosition(AdornedElement));

            if (hitComponent == null)
            {
                return;
            }

            MouseButtonEventArgsWrapper eventArgs = new MouseButtonEventArgsWrapper(args, hitComponent);
            designer.EventHandler.MouseRightButtonDown(this, eventArgs);
            if (!(designer.EventHandler is DefaultMouseEventStrategy))
            {
                defaultStrategy.MouseRightButtonDown(this, eventArgs);
            }
        }

        private void layer_MouseRightButtonUp(object sender, MouseButtonEventArgs args)
        {
            TryHitTest(AdornedElement, args.GetPosition(AdornedElement));

            if (hitComponent == null)
            {
                return;
            }

            MouseButtonEventArgsWrapper eventArgs = new MouseButtonEventArgsWrapper(args, hitComponent);
            designer.EventHandler.MouseRightButtonUp(this, eventArgs);
            if (!(designer.EventHandler is DefaultMouseEventStrategy))
            {
                defaultStrategy.MouseRightButtonUp(this, eventArgs);
            }
        }

        private void layer_DragEnter(object sender, DragEventArgs args)
        {
            // Drag handlers do no hit testing and pass the original sender (the layer), while the
            // mouse handlers pass this adorner as sender.
            DragEventArgsWrapper eventArgs = new DragEventArgsWrapper(args);
            designer.EventHandler.DragEnter(sender, eventArgs);
            if (!(designer.EventHandler is DefaultMouseEventStrategy))
            {
                defaultStrategy.DragEnter(sender, eventArgs);
            }
        }

        private void layer_DragLeave(object sender, DragEventArgs args)
        {
            DragEventArgsWrapper eventArgs = new DragEventArgsWrapper(args);
            designer.EventHandler.DragLeave(sender, eventArgs);
            if (!(designer.EventHandler is DefaultMouseEventStrategy))
            {
                defaultStrategy.DragLeave(sender, eventArgs);
            }
        }

        private void layer_DragOver(object sender, DragEventArgs args)
        {
            DragEventArgsWrapper eventArgs = new DragEventArgsWrapper(args);
            designer.EventHandler.DragOver(sender, eventArgs);

            if (!(designer.EventHandler is DefaultMouseEventStrategy))
            {
                defaultStrategy.DragOver(sender, eventArgs);
            }
        }

        private void layer_Drop(object sender, DragEventArgs args)
        {
            DragEventArgsWrapper eventArgs = new DragEventArgsWrapper(args);
            // Both handlers share one try block, so an exception in the designer handler also
            // skips the fallback strategy; the error is logged and shown, and the drop is not
            // rethrown.
            try
            {
                designer.EventHandler.Drop(sender, eventArgs);
                if (!(designer.EventHandler is DefaultMouseEventStrategy))
                {
                    defaultStrategy.Drop(sender, eventArgs);
                }
            }
            catch (Exception e)
            {
                Logger.Instance.Warn("Exception occurred in drop handling.", e);
                MessageBox.Show(e.Message, Resource.Common.MessageCaption_GraphicBuilder);
            }
        }

        /// <summary>
        /// Escape cancels the drag; otherwise a held right button keeps it alive. Marking the event
        /// handled stops later handlers from changing the action. Example: Escape pressed while the
        /// right button is down gives Cancel, because Escape is checked first; with neither, the
        /// event is left to default processing.
        /// </summary>
        private void RootCanvas_PreviewQueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            if (e.EscapePressed)
            {
                e.Action = DragAction.Cancel;
                e.Handled = true;
            }
            else if ((e.KeyStates & DragDropKeyStates.RightMouseButton) == DragDropKeyStates.RightMouseButton)
            {
                e.Action = DragAction.Continue;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Hit testing uses a circle of radius 5 around the pointer, so components within about 5
        /// units count as hit. Example: a pointer at (100,40) tests the area spanning 95 to 105 by
        /// 35 to 45. hitComponent is cleared first, so a miss leaves RootCanvas as the result.
        /// </summary>
        private void TryHitTest(System.Windows.Media.Visual visual, Point position)
        {
            this.layerService = designer.ServiceManager.LookUpService<ILayeringService>();
            hitComponent = null;
            EllipseGeometry hitZone = new EllipseGeometry(position, 5, 5);

            VisualTreeHelper.HitTest(visual,
                                     new HitTestFilterCallback(HitTestFilter),
                                     new HitTestResultCallback(HitTestCallBackHandler),
                                     new GeometryHitTestParameters(hitZone));

            if (hitComponent == null)
            {
                hitComponent = designer.RootCanvas;
            }
        }

        /// <summary>
        /// Called for each visual in the hit area; returning Continue asks for the next result and
        /// Stop ends the whole test.
        /// </summary>
        private HitTestResultBehavior HitTestCallBackHandler(HitTestResult result)
        {
            DependencyObject component = result.VisualHit;

            // An element turned off for hit testing is passed over, and the test continues with
            // what lies below it.
            if ((component is UIElement) && (!((UIElement)component).IsHitTestVisible))
            {
                return HitTestResultBehavior.Continue;
            }

            // Climbs from the visual hit to the nearest ancestor the designer has registered as a
            // component; reaching the top yields null.
            while (((component != null)) && (!designer.HasComponent(component)))
            {
                component = VisualTreeHelper.GetParent(component);
            }

            // A component the layering service says cannot be selected is ignored and the search
            // goes deeper; the cast assumes every registered component is a UIElement.
            if ((component != null) && (!this.layerService.CanSelect((UIElement)component)))
            {
                return HitTestResultBehavior.Continue;
            }

            // When the climb found no registered ancestor, hitComponent stays null and the test
            // still stops, so lower visuals are not examined and TryHitTest uses the root canvas.
            if (component != null)
            {
                hitComponent = (UIElement) component;
            }

            return HitTestResultBehavior.Stop;
        }

        /// <summary>
        /// Types in the skip table are removed from hit testing together with their whole subtree;
        /// every other visual is examined normally.
        /// </summary>
        public HitTestFilterBehavior HitTestFilter(DependencyObject obj)
        {
            HitTestFilterBehavior behavior;

            if (tableHistTestFiler.ContainsKey(obj.GetType()))
            {
                behavior = HitTestFilterBehavior.ContinueSkipSelfAndChildren;
            }
            else
            {
                behavior = HitTestFilterBehavior.Continue;
            }

            return behavior;
        }

        /// <summary>
        /// Draws a fill with zero opacity but a non-null brush over the adorned element's render
        /// size, so the layer gets pointer input across the whole surface, including where
        /// components paint nothing. The size is read at render time.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);

            SolidColorBrush renderBrush = new SolidColorBrush(Colors.LightSteelBlue);
            renderBrush.Opacity = 0.0;
            GeometryGroup hitarea = new GeometryGroup();
            hitarea.Children.Add(new RectangleGeometry(new Rect(AdornedElement.RenderSize)));
            drawingContext.DrawGeometry(renderBrush, null, hitarea);
        }

        /// <summary>
        /// Non-FrameworkElement components give null, which leaves the layer on its default cursor.
        /// </summary>
        private System.Windows.Input.Cursor GetComponentCursor(UIElement component)
        {
            FrameworkElement members = component as FrameworkElement;
            if (members != null)
            {
                return members.Cursor;
            }

            return null;
        }
    }

    /// <summary>
    /// The representation of selection rectangle. The selection rectangle will wrap around the selection components that can contain one or many components as its child.
    /// </summary>
    internal class MultipleSelectionRectangle : FrameworkElement
    {
#region Constructor of global struct
        //Element whose transaction callback will be ignored.
        private static readonly System.Collections.Hashtable ShapeRelatedProperties;

        /// <summary>
        /// Keys are dependency property names, so OnPropertyChanged reacts to any property named
        /// Width or Height; the values are unused nulls.
        /// </summary>
        static MultipleSelectionRectangle()
        {
            ShapeRelatedProperties = new System.Collections.Hashtable();
            ShapeRelatedProperties.Add(Canvas.WidthProperty.Name, null);
            ShapeRelatedProperties.Add(Canvas.HeightProperty.Name, null);

        }
#endregion


        IDesignerSurface designer;
        TransactionCloseEventHandler transactionClosedHandler;
        UndoRedoEventHandler undoRedoFinishedHandler;
        /// <summary>
        /// Set only inside UpdateArea so that the rectangle's own position and size writes do not
        /// feed back through OnPropertyChanged into the group.
        /// </summary>
        private bool isSelfUpdateOngoing = false;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="designer">IDesignerSurface object</param>
        public MultipleSelectionRectangle(IDesignerSurface designer)
        {
            this.designer = designer;
            // Handlers are kept in fields so that Unloaded removes the exact instances Loaded
            // added.
            this.transactionClosedHandler = new TransactionCloseEventHandler(TransactionClosedEventHandler);
            this.undoRedoFinishedHandler=new UndoRedoEventHandler(UndoRedoFinishedEventHandler);
            this.Loaded += new RoutedEventHandler(LoadedEventHandler);
            this.Unloaded += new RoutedEventHandler(UnloadedEventHandler);
        }

        //Component logic, resizing, rendering
        private Component.GroupedComponentsResizer groupResizer = new GroupedComponentsResizer();        

        /// <summary>
        /// Number of component in the rectangle
        /// </summary>
        public long Count
        {
            get
            {
                return groupResizer.ComponentsCount;
            }
        }

        public IEnumerator<UIElement> Children
        {
            get { return groupResizer.GetComponents(); }
        }

        /// <summary>
        /// Indicate whether this rectangle is currently acting
        /// </summary>
        public bool IsActive
        {
            get
            {
                // Only two or more components make the rectangle active; with one component it
                // ignores property changes, transaction closes and undo or redo.
                return (this.Count > 1);
            }
        }
            
        public UIElement this[int index]
        {
            get
            {
                return groupResizer[index];
            }
        }

        /// <summary>
        /// Add list of component
        /// </summary>
        /// <param name="listComponent"></param>
        public IList<UIElement> AddComponent(IList<UIElement> listComponent)
        {
            // Non-visual and root components are filtered out, and the filtered list is returned
            // so callers know what was really added.
            IList<UIElement> noNVListComponent = new List<UIElement>(listComponent.Count);
            IEnumerator<UIElement> enumerator2 = listComponent.GetEnumerator();
            while(enumerator2.MoveNext())
            {
                if (!DesignerHelper.IsNonVisual(enumerator2.Current) && !DesignerHelper.IsRoot(enumerator2.Current))
                {
                    noNVListComponent.Add(enumerator2.Current);
                }
            }
            // The rectangle joins the root canvas only when the group goes from empty to filled,
            // so repeated adds do not parent it twice, which WPF rejects with an exception.
            if (groupResizer.ComponentsCount == 0)
            {
                designer.RootCanvas.Children.Add(this);
            }

            // Group info is reset before registering and set again after the bounds are
            // recomputed, so the resizer's recorded origin and size match the new rectangle.
            groupResizer.ResetGroupInfo();
            groupResizer.Register(noNVListComponent.GetEnumerator());
            Rect selectRect = DesignerHelper.GetRect(groupResizer.GetComponents());
            // Example: bounds of (10,10) with size 50 by 30 set Left 10, Top 10, Width 50 and
            // Height 30, while isSelfUpdateOngoing keeps OnPropertyChanged from moving the
            // children.
            this.UpdateArea(selectRect);
            groupResizer.SetGroupInfo(selectRect.TopLeft, selectRect.Size);
            return noNVListComponent;
        }

        /// <summary>
        /// Add individual component
        /// </summary>
        /// <param name="component">element that to be added.</param>
        public void AddComponent(UIElement component)
        {
            // Non-visual and root components are ignored, as in the list overload; the remaining
            // steps match it for a single component.
            if (DesignerHelper.IsNonVisual(component) || DesignerHelper.IsRoot(component))
            {
                return;
            }

            if (groupResizer.ComponentsCount == 0)
            {
                designer.RootCanvas.Children.Add(this);
            }

            groupResizer.ResetGroupInfo();         
            groupResizer.Register(component);
            Rect selectRect = DesignerHelper.GetRect(groupResizer.GetComponents());
            this.UpdateArea(selectRect);
            groupResizer.SetGroupInfo(selectRect.TopLeft, selectRect.Size);
        }

        /// <summary>
        /// Remove all component from this rectangle
        /// </summary>
        public void RemoveAll()
        {
            // Clears the group and detaches the rectangle in one step, whatever the current count.
            groupResizer.UnregisterAll();
            designer.RootCanvas.Children.Remove(this);
        }

        /// <summary>
        /// Remove individual component
        /// </summary>
        /// <param name="component"></param>
        public void RemoveComponent(UIElement component)
        {
            if (DesignerHelper.IsNonVisual(component) || DesignerHelper.IsRoot(component))
            {
                return;
            }

            groupResizer.ResetGroupInfo();
            groupResizer.Unregister(component);

            // Removing the last component takes the rectangle off the canvas; otherwise it is
            // refitted to the remaining components.
            if (groupResizer.ComponentsCount == 0)
            {
                designer.RootCanvas.Children.Remove(this);
            }
            else
            {
                Rect selectRect = DesignerHelper.GetRect(groupResizer.GetComponents());
                this.UpdateArea(selectRect);
                groupResizer.SetGroupInfo(selectRect.TopLeft, selectRect.Size);
            }
        }

        /// <summary>
        /// Renders itself hence the hit testing with mouse event will be able to associate the itself with the mouse event to outercanvas
        /// (if it has no visual characteristic when being rendered, this object typically placed in printed canvas,  mouse event will be transparent to the outercanvas)
        /// </summary>
        /// <param name="drawingContext"></param>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            drawingContext.PushOpacity(0);
            drawingContext.DrawRectangle(Brushes.White, null, new Rect(new Size(this.Width, this.Height)));
        }

        #region Event Handling Methods
        /// <summary>
        /// Only Width or Height changes made from outside UpdateArea, on an active rectangle and
        /// inside an open transaction, are passed on. Example: a resize within a transaction
        /// changing Width from 50 to 80 calls UpdateChildrenPosition, which sends the current Left,
        /// Top and new size to the group.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            if (!IsActive || isSelfUpdateOngoing)
            {
                return;
            }

            if (ShapeRelatedProperties.ContainsKey(e.Property.Name)&&designer.TransactionManager.InTransaction)
            {
                this.UpdateChildrenPosition();
            }
        }

        private void LoadedEventHandler(object sender,RoutedEventArgs e)
        {
            // Transaction and undo/redo notifications are received only while the rectangle is
            // loaded in the visual tree.
            designer.TransactionManager.TransactionClosed += this.transactionClosedHandler;
            designer.CommandInvoker.UndoRedoFinished += this.undoRedoFinishedHandler;
        }

        private void UnloadedEventHandler(object sender, RoutedEventArgs e)
        {
            designer.TransactionManager.TransactionClosed -= this.transactionClosedHandler;
            designer.CommandInvoker.UndoRedoFinished -= this.undoRedoFinishedHandler;

        }

        /// <summary>
        /// Executed when transaction ends
        /// </summary>
        /// <param name="sender">object that calls this event handler</param>
        /// <param name="args">transaction event argument</param>
        private void TransactionClosedEventHandler(object sender, TransactionCloseEventArgs args)
        {
            // After a transaction, the rectangle is refitted to wherever its components ended up,
            // and the resizer's group info is updated to match.
            if (IsActive)
            {
                Rect selectRect = DesignerHelper.GetRect(groupResizer.GetComponents());
                this.UpdateArea(selectRect);
                groupResizer.SetGroupInfo(selectRect.TopLeft, selectRect.Size);
            }
        }

        /// <summary>
        /// Executed when undo or redo operation finished.
        /// </summary>
        /// <param name="sender">object that calls this event handler</param>
        /// <param name="args">undo or redo event argument</param>
        private void UndoRedoFinishedEventHandler(object sender, EventArgs args)
        {
            //command could change the size/position of the component, better to refresh the redimension of the selectionrectangle as well.
            if (IsActive)
            {
                // Same refit as after a transaction, since an undo or redo can move or resize the
                // components.
                Rect selectRect = DesignerHelper.GetRect(groupResizer.GetComponents());
                this.UpdateArea(selectRect);
                groupResizer.SetGroupInfo(selectRect.TopLeft, selectRect.Size);
            }
        }
#endregion

#region UpdateArea Method
        private void UpdateChildrenPosition()
        {
            // The group is moved to the rectangle's canvas position first and then resized to its
            // current Width and Height.
            groupResizer.ChangeGroupPosition(new Point(Canvas.GetLeft(this), Canvas.GetTop(this)));
            groupResizer.ChangeGroupSize(new Size(Width, Height));
        }

        private void UpdateArea(Rect area)
        {
            // The flag surrounds all four writes so that none of the Width or Height changes is
            // treated as a user resize in OnPropertyChanged.
            isSelfUpdateOngoing = true;
            Canvas.SetLeft(this, area.Location.X);
            Canvas.SetTop(this, area.Location.Y);
            Width = area.Width;
            Height = area.Height;
            isSelfUpdateOngoing = false;
        }
#endregion

    }
}
