/*
 * Hosts a design surface: a Grid subclass holds the root canvas, and every element placed on it is
 * tracked in a table together with a type-description provider wrapped around it. Extension
 * services are registered by their service type in ExtensionServiceManager and looked up by that
 * type. Adding and removing share one sequence: collect the affected elements and their
 * descendants into listNotifiedComponents, fire the "-ing" events (a listener may abort), change
 * the table and panels, then fire the "-ed" events. The mouse strategy property swaps interaction
 * modes, cleaning up the old one before initializing the new one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Design;
using System.ComponentModel;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Resources;
using System.Windows.Media.Effects;


using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Transaction;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Commands;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Exception;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Core
{
    /// <summary>
    /// Class which manages Additional information of Designer's parts.
    /// </summary>
    class ObjectInformation
    {
        /// <summary>
        /// The wrapper provider attached to the component in InitializeComponent; this exact
        /// instance must be passed to TypeDescriptor.RemoveProvider in RemoveComponent and Dispose,
        /// so it is kept here.
        /// </summary>
        public TypeDescriptionProvider Provider;
        public ObjectInformation()
        {
        }
    }


    class DesignerSurface : IDesignerSurface, INotifyComponentChange, IDisposable, IGroupEventInvoker
    {
        #region Private fields

        /// <summary>
        /// Expands an element into all its descendants, so preparing, registering and removing
        /// cover nested children as well as the elements passed in.
        /// </summary>
        IComponentIteratorService IteratorService
        {
            get;
            set;
        }

        /// <summary>
        /// The panel returned by Surface; the root canvas is placed in it, and its adorner layer is
        /// attached as a logical child when the surface becomes visible.
        /// </summary>
        private LogicalTreeAdaptor surface = new LogicalTreeAdaptor();

        /// <summary>
        /// The keys are the registered components; each value holds the provider that
        /// InitializeComponent attached to that component.
        /// </summary>
        private Dictionary<UIElement, ObjectInformation> tableComponents;
        /// <summary>
        /// Cleared at the start of every Register and Remove and filled during the prepare step;
        /// the event-firing methods read it, so it always refers to the call in progress.
        /// </summary>
        private List<UIElement> listNotifiedComponents = new List<UIElement>();

        private Canvas rootCanvas;
        
        /// <summary>
        /// Both are created lazily the first time the surface becomes visible and are then reused
        /// on every later show and hide.
        /// </summary>
        private AdornerLayer adornerlayer;
        private System.Windows.Documents.Adorner adorner;
        

        /// <summary>
        /// Never null after construction, because the EventHandler setter replaces null with a
        /// DefaultMouseEventStrategy.
        /// </summary>
        MouseEventStrategy currentStrategy;

        private IExtensionServiceManager serviceManager;

        private ISelectionService selection;
        private IConnectingService connecting;
        private IObjectNumberService objectNumber;
        private IBackgroundService backgroundService;

        private TransactionManager transactionManager;
        private CommandInvoker commandInvoker;

        /// <summary>
        /// Flag property to judge the component can be deleted.
        /// </summary>
        private bool canDeleteComponent = true;

        /// <summary>
        /// Flag property to judge whether surface notifies fire to event listeners or not.
        /// </summary>
        private bool shouldNotifyEvents = true;

        #endregion


        #region Constructor
        /// <summary>
        /// The services must all be added before the LookUpService calls below, because LookUp
        /// throws ArgumentException for any type not yet registered. AddService also gives each
        /// service this surface as its Designer.
        /// </summary>
        public DesignerSurface()
        {

            tableComponents = new Dictionary<UIElement, ObjectInformation>();
            transactionManager = new TransactionManager(this);
            commandInvoker = new CommandInvoker(this);
            serviceManager = new ExtensionServiceManager(this);

            ServiceManager.AddService(new ComponentIteratorService());
            
            ServiceManager.AddService(new MouseEventStrategyNotifier());
            ServiceManager.AddService( new SingletonComponentService() );
            ServiceManager.AddService( new NamingService() );
            ServiceManager.AddService( new SelectionService() );
            ServiceManager.AddService( new ZIndexService() );
            ServiceManager.AddService( new TransformationService() );
            ServiceManager.AddService( new SnappingService() );
            ServiceManager.AddService( new ConnectingService() );
            ServiceManager.AddService(new ObjectNumberService());
            ServiceManager.AddService(new PropertyDialogService());
            ServiceManager.AddService(new ZoomCanvasService());
            ServiceManager.AddService(new BackgroundService());
            ServiceManager.AddService(new ExtendContextMenuService());

            // The references are cached in fields so later code does not repeat the lookups; the
            // selection field is used when switching mouse strategies.
            selection = ServiceManager.LookUpService<ISelectionService>();
            connecting = ServiceManager.LookUpService<IConnectingService>();
            objectNumber = ServiceManager.LookUpService<IObjectNumberService>();
            backgroundService = ServiceManager.LookUpService<IBackgroundService>();
            IteratorService = ServiceManager.LookUpService<IComponentIteratorService>();

            currentStrategy = new DefaultMouseEventStrategy();

            surface.ClipToBounds = true;
            surface.Focusable = true;
            surface.Background = Brushes.LightGray;
            // The adorner layer can only be attached once the surface is shown, so setup is
            // deferred to this handler.
            surface.IsVisibleChanged += new DependencyPropertyChangedEventHandler(surface_IsVisibleChanged);
        }

        /// <summary>
        /// When the surface becomes visible, the adorner that intercepts mouse events is added to
        /// the layer, and the layer is made a logical child of the surface; when it is hidden, both
        /// steps are reversed.
        /// </summary>
        void surface_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            if ((bool)args.NewValue)
            {
                if (adornerlayer == null)
                {
                    // Looked up from the visual tree above the surface and cached; the adorner
                    // receives this surface so it can route mouse input back to it.
                    adornerlayer = AdornerLayer.GetAdornerLayer(surface);
                    adorner = new MouseEventInterruptingAdorner(surface, this);
                }
                adornerlayer.Add(adorner);
                surface.AddLogicalChild(adornerlayer);
            }
            else
            {
                surface.RemoveLogicalChild(adornerlayer);
                if (adorner != null)
                {
                    adornerlayer.Remove(adorner);
                }
            }
        }

        /// <summary>
        /// Keeps the surface's minimum size at least 1.5 times the canvas size and never shrinks
        /// it. For example, an 800x600 canvas raises MinWidth to 1200 and MinHeight to 900; a later
        /// resize to 400x300 gives 600x450, which is smaller, so both values stay as they are.
        /// </summary>
        void canvas_SizeChanged(object sender, SizeChangedEventArgs args)
        {
           Size newSize = args.NewSize;
            newSize.Height *= 1.5;
            newSize.Width *= 1.5;

                if (surface.MinHeight < newSize.Height)
                {
                    surface.MinHeight = newSize.Height;
                }

                if (surface.MinWidth < newSize.Width)
                {
                    surface.MinWidth = newSize.Width;
                }
                
        }
        #endregion

        #region IDesignerSurface メンバ

        /// <summary>
        /// Raised from the EventHandler setter after the new strategy is stored but before its
        /// Initialize runs.
        /// </summary>
        public event DesignerEventHandler MouseEventHanlderChanged;

        public Panel Surface
        {
            get { return surface; }
        }

        public Canvas RootCanvas
        {
            get
            {
                return rootCanvas;
            }
            set 
            {
                // Setting goes through OnRootCanvasAdded, which allows it only once.
                OnRootCanvasAdded(value);
            }
        }

        /// <summary>
        /// Stores the canvas, initializes the background service, hooks resizing, and then
        /// registers the canvas under the surface. Registering fires the add events and adds the
        /// canvas and all its descendants to the table. A second call throws
        /// InvalidOperationException.
        /// </summary>
        private void OnRootCanvasAdded(Canvas canvas)
        {
            if (rootCanvas != null)
            {
                throw new InvalidOperationException("RootCanvas is already registered.");
            }

            rootCanvas = canvas;
            InitializeBackgroundService();

            canvas.SizeChanged += new SizeChangedEventHandler(canvas_SizeChanged);
            Register(surface, canvas);

        }

        private void InitializeBackgroundService()
        {
            IBackgroundService iservice = serviceManager.LookUpService<IBackgroundService>();
            iservice.InitializeBackgroundService();
        }

        /// <summary>
        /// This is a live enumerator over the table keys, so registering or removing components
        /// while it is enumerated invalidates it.
        /// </summary>
        public IEnumerator<UIElement> Components
        {
            get { return tableComponents.Keys.GetEnumerator(); }
        }

        public bool HasComponent(object component)
        {
            // Returns false for null or for any value that is not a UIElement, instead of
            // throwing.
            if (!(component is UIElement))
            {
                return false;
            }
            return tableComponents.ContainsKey((UIElement)component);
        }

        /// <summary>
        /// Reports one less than the number of table entries; for example, 5 entries give 4. The
        /// zero check keeps an empty table at 0, because -1 cast to uint would otherwise wrap to
        /// uint.MaxValue.
        /// </summary>
        public uint ComponentCount
        {
            get { 
                if (tableComponents.Keys.Count == 0)
                {
                    return 0;
                }
               
                return (uint)(tableComponents.Keys.Count - 1);
            }
        }

        public bool CanDeleteComponent
        {
            get
            {
                return canDeleteComponent;
            }
            set
            {
                canDeleteComponent = value;
            }
        }

        /// <summary>
        /// When false, the component add, remove and change events are not raised, but registering
        /// and removing still take place. The group events are not affected by this flag.
        /// </summary>
        public bool ShouldNotifyEvents
        {
            get
            {
                return shouldNotifyEvents;
            }
            set
            {
                shouldNotifyEvents = value;
            }
        }

        public System.Windows.Controls.ContextMenu ContextMenu
        {
            get { return surface.ContextMenu; }
            set { surface.ContextMenu = value; }
        }

        public MouseEventStrategy EventHandler
        {
            get { return currentStrategy; }
            // The steps run in this order: clean up the old strategy, reset both cursors, fall
            // back to the default strategy for null, notify listeners, force SINGLE selection mode
            // for any non-default strategy, and finally initialize the new strategy.
            set
            {
                if ( currentStrategy != null ) 
                {
                    currentStrategy.CleanUp();
                }
                Surface.Cursor = null;
                Mouse.OverrideCursor = null;
                currentStrategy = value;
                if (currentStrategy == null)
                {
                    currentStrategy = new DefaultMouseEventStrategy();
                }
                if (MouseEventHanlderChanged != null) 
                {
                    MouseEventHanlderChanged(this, new DesignerEventArgs(this));
                }
                if (!(currentStrategy is DefaultMouseEventStrategy)) 
                {
                    selection.Mode = SelectionServiceModes.SINGLE;
                }

                currentStrategy.Initialize(this);
            }
        }

        public ITransactionManager TransactionManager
        {
            get { return transactionManager; }
        }

        public ICommadInvoker CommandInvoker
        {
            get { return commandInvoker; }
        }

        public IExtensionServiceManager ServiceManager
        {
            get
            {
                return serviceManager;
            }
        }

        public void Register(Panel parent, UIElement component)
        {
            Register(parent, component, false);
        }

        public void Register(Panel parent, UIElement component, bool isNewlyCreated)
        {
            List<UIElement> list = new List<UIElement>();
            list.Add(component);
            Register(parent, list, isNewlyCreated);
        }

        /// <summary>
        /// A duplicate component fails in the prepare step with ArgumentException before any event
        /// fires. If an adding listener throws, nothing is registered. Exceptions thrown by the
        /// added listeners occur after the components have been committed and are not wrapped.
        /// </summary>
        public void Register(Panel parent, IList<UIElement> components, bool isNewlyCreated)
        {
            // Clears what the previous Register or Remove call collected, so the events report
            // only this call's elements.
            listNotifiedComponents.Clear();
            PrepareToRegisterComponents(components);
            try
            {
                // Each phase raises the list-based Ex event first and then the per-component
                // legacy event.
                FireComponentEvent(ComponentAddingEx, isNewlyCreated);
                FireComponentEvent(ComponentAdding, isNewlyCreated);
            }
            catch (AbortedProcedureException)
            {
                // A veto from a listener passes through unchanged; any other exception is wrapped
                // as AbortedProcedureException, so callers only need to catch that one type.
                Logger.Instance.Info("Catch exception : AbortedProcedureException object");
                throw;
            }
            catch (Exception ex)
            {
                Logger.Instance.Info("Catch exception during ComponentAdding event.", ex);
                throw new AbortedProcedureException("Adding new Component was canceled by Event Listener.", ex);
            }

            RegisterComponent(components, parent);
            FireComponentEvent(ComponentAddedEx, isNewlyCreated);
            FireComponentEvent(ComponentAdded, isNewlyCreated);
        }

        public void Register(Panel parent, IList<UIElement> components)
        {
            Register(parent, components, false);
        }

        /// <summary>
        /// The background screen, and any component seen while no background service exists, is
        /// neither flagged nor reported to listeners. RegisterComponent still adds it to the table.
        /// </summary>
        private void PrepareToRegisterComponent(UIElement component)
        {
            if ( backgroundService == null || backgroundService.BackgroundScreen == component )
            {
                return;
            }
            // Rejects a component that is already in the table, so the same element cannot be
            // registered twice.
            if (HasComponent(component))
            {
                throw new ArgumentException("That Component already exists in Designer.", "component");
            }
            DesignerProperties.SetIsInDesignMode(component, true);
            listNotifiedComponents.Add(component);
        }

        /// <summary>
        /// Each top-level element is reported before its descendants, for example parent, child1,
        /// child2.
        /// </summary>
        private void PrepareToRegisterComponents(IList<UIElement> components)
        {
            foreach (UIElement uielem in components)
            {
                PrepareToRegisterComponent(uielem);
                IEnumerable<UIElement> group = IteratorService.GetAllChildren(uielem);
                foreach (UIElement child in group)
                {
                    PrepareToRegisterComponent(child);
                }
            }
        }

        private void RegisterComponent(UIElement component)
        {
            InitializeComponent(component);
            IComponentManager manager = DesignerManager.Instance;
            manager.Register(this, component);
        }

        /// <summary>
        /// Only the top-level elements are added to the parent panel; their descendants are
        /// registered in the table but stay inside their own containers.
        /// </summary>
        private void RegisterComponent(IList<UIElement> components, Panel parent)
        {

            foreach (UIElement uielem in components)
            {
                RegisterComponent(uielem);
                parent.Children.Add(uielem);
                IEnumerable<UIElement> group = IteratorService.GetAllChildren(uielem);
                foreach (UIElement child in group)
                {
                    RegisterComponent(child);
                }
            }
        }

        /// <summary>
        /// Wraps the component's current provider in an ObservableTypeDescriptionProvider and
        /// attaches it to this instance only. Dictionary.Add throws ArgumentException if the
        /// component is already in the table.
        /// </summary>
        private void InitializeComponent(UIElement component)
        {
            ObjectInformation info = new ObjectInformation();
            info.Provider = new ObservableTypeDescriptionProvider(TypeDescriptor.GetProvider(component));
            TypeDescriptor.AddProvider(info.Provider, component);
            tableComponents.Add(component, info);
        }

        public void Remove(UIElement component)
        {
            List<UIElement> list = new List<UIElement>();
            list.Add(component);
            Remove(list);
        }

        /// <summary>
        /// Follows the same prepare, notify, commit and notify sequence as Register, and wraps
        /// listener exceptions in the same way.
        /// </summary>
        public void Remove(IList<UIElement> components)
        {
            listNotifiedComponents.Clear();
            PrepareToRemoveComponents(components);
            try
            {
                FireComponentEvent(ComponentRemovingEx);
                FireComponentEvent(ComponentRemoving);
            }
            catch (AbortedProcedureException)
            {
                Logger.Instance.Info("Catch exception : AbortedProcedureException object");
                throw;
            }
            catch (Exception ex)
            {
                Logger.Instance.Info("Catch exception during ComponentRemoving event.", ex);
                throw new AbortedProcedureException("Removing Component was canceled by Event Listener.", ex);
            }

            RemoveComponents(components);

            FireComponentEvent(ComponentRemovedEx);
            FireComponentEvent(ComponentRemoved);
            
        }

        /// <summary>
        /// An unregistered component is silently skipped if its parent is the root canvas: it is
        /// not reported to listeners, but RemoveComponents still detaches it from its panel. Any
        /// other unregistered component causes ArgumentException.
        /// </summary>
        private void PrepareToRemoveComponent(UIElement component)
        {
            if (!HasComponent(component))
            {
                if (Object.ReferenceEquals(DesignerHelper.GetParent(component), rootCanvas))
                {
                    return;
                }
                throw new ArgumentException("That Component does not exist in Designer.", "component");
            }
            listNotifiedComponents.Add(component);
        }

        private void PrepareToRemoveComponents(IList<UIElement> components)
        {
            foreach (UIElement uielem in components)
            {
                PrepareToRemoveComponent(uielem);
                IEnumerable<UIElement> group = IteratorService.GetAllChildren(uielem);
                foreach (UIElement child in group ) 
                {
                    PrepareToRemoveComponent(child);
                }
            }
        }

        /// <summary>
        /// Returns early for elements that are not in the table. Otherwise it removes the stored
        /// provider, the table entry and the component's registration with DesignerManager.
        /// </summary>
        private void RemoveComponent(UIElement component)
        {
            ObjectInformation info = null;
            tableComponents.TryGetValue(component, out info);
            if (info == null)
            {
                return;
            }
            TypeDescriptor.RemoveProvider(info.Provider, component);
            tableComponents.Remove(component);

            IComponentManager manager = DesignerManager.Instance;
            manager.UnRegister(component);
        }

        private void RemoveComponents(IList<UIElement> components)
        {
            foreach (UIElement uielem in components)
            {
                RemoveComponent(uielem);
                IEnumerable<UIElement> list = IteratorService.GetAllChildren(uielem);
                foreach (UIElement child in list)
                {
                    RemoveComponent(child);
                }
                // Only the top-level element is detached from its panel; its descendants leave the
                // visual tree together with it.
                Panel parent = DesignerHelper.GetParent(uielem);
                parent.Children.Remove(uielem);
            }
        }

        private void FireComponentEvent(ComponentEventHandler handler)
        {
            FireComponentEvent(handler, false);
        }

        /// <summary>
        /// The legacy event is invoked once per collected element. For example, a group with two
        /// children yields three calls, while the Ex event is invoked once with all three elements.
        /// </summary>
        private void FireComponentEvent(ComponentEventHandler handler, bool isNewlyCreated)
        {
            if (!ShouldNotifyEvents)
            {
                return;
            }
            if (handler != null)
            {
                IEnumerator<UIElement> e = listNotifiedComponents.GetEnumerator();
                while (e.MoveNext())
                {
                    handler(this, new ComponentEventArgs(this, e.Current, isNewlyCreated));
                }
            }
        }

        private void FireComponentEvent(ComponentEventHandlerEx handler)
        {
            FireComponentEvent(handler, false);
        }

        private void FireComponentEvent(ComponentEventHandlerEx handler, bool isNewlyCreated)
        {
            if (!ShouldNotifyEvents)
            {
                return;
            }
            if (handler != null)
            {
                handler(this, new ComponentEventArgsEx(this, listNotifiedComponents, isNewlyCreated));
            }
        }

        [Obsolete("This event has been deprecated.  Please use 'ComponentAddedEx' event instead.")]
        public event ComponentEventHandler ComponentAdded;
        [Obsolete("This event has been deprecated.  Please use 'ComponentAddingEx' event instead.")]
        public event ComponentEventHandler ComponentAdding;

        public event ComponentChangingEventHandler ComponentChanging;
        public event ComponentChangedEventHandler ComponentChanged;

        [Obsolete("This event has been deprecated.  Please use 'ComponentRemovedEx' event instead.")]
        public event ComponentEventHandler ComponentRemoved;
        [Obsolete("This event has been deprecated.  Please use 'ComponentRemovingEx' event instead.")]
        public event ComponentEventHandler ComponentRemoving;

        public event ComponentEventHandlerEx ComponentAddedEx;
        public event ComponentEventHandlerEx ComponentAddingEx;
        public event ComponentEventHandlerEx ComponentRemovedEx;
        public event ComponentEventHandlerEx ComponentRemovingEx;

        // Not need to implement deferring method yet.
        public void OnComponentChanging(object component, MemberDescriptor member)
        {

            // OnComponentChanging and OnComponentChanged only forward to listeners, and they are
            // suppressed while ShouldNotifyEvents is false.
            if (!ShouldNotifyEvents)
            {
                return;
            }
            if (ComponentChanging != null)
            {
                ComponentChanging(this, new ComponentChangingEventArgs(component, member));
            }
        }

        // Not need to implement deferring method yet.
        public void OnComponentChanged(object component, MemberDescriptor member, object oldValue, object newValue)
        {

            if (!ShouldNotifyEvents)
            {
                return;
            }
            if (ComponentChanged != null)
            {
                ComponentChanged(this, new ComponentChangedEventArgs(component, member, oldValue, newValue));
            }
        }

        /// <summary>
        /// Disposes this surface. 
        /// Removes all components which are assigned to this designer.
        /// Removes all Extention Services.
        /// </summary>
        public void Dispose() 
        {
            // Reset to selection state
            ISelectionService selection = ServiceManager.LookUpService<ISelectionService>();
            // Passing the current selection with REMOVE clears it before the components are torn
            // down.
            selection.SetSelectedComponent(selection.GetSelectedComponent(), SelectionModes.REMOVE);

            // Remove all components which is assigned to this designer.
            ObjectInformation info;
            // The loop only reads the table; the entries are cleared after the loop ends, so
            // enumeration is not invalidated.
            var list = tableComponents.Keys;

            foreach (UIElement component in list)
            {
                try
                {
                    // Reset type provider.
                    tableComponents.TryGetValue(component, out info);
                    TypeDescriptor.RemoveProvider(info.Provider, component);

                    // Remove UIElement from memory.
                    if (component is IDisposable)
                    {
                        ((IDisposable)component).Dispose();
                    }

                    // Unregister UIElement object.
                    ((IComponentManager)DesignerManager.Instance).UnRegister(component);

                }
                catch (Exception ex)
                {
                    // A failure on one component is logged and the loop moves on, so the other
                    // components are still cleaned up.
                    Logger.Instance.Warn("Exception is raised in Dispose of Desinger.", ex);
                }
            }
            
            tableComponents.Clear();

            // Remove all ExtensionService object.
            var iservicelist = serviceManager.ExtentionServices;
            // Every service that implements IDisposable is disposed, but all services stay
            // registered in the manager.
            while (iservicelist.MoveNext())
            {
                if (iservicelist.Current is IDisposable)
                {
                    ((IDisposable)iservicelist.Current).Dispose();
                }
            }

            listNotifiedComponents.Clear();
            // RootCanvas must have been set before Dispose is called, because its children are
            // cleared here.
            rootCanvas.Children.Clear();

            // Clear undo and redo commands.
            commandInvoker.ClearUndoRedoStack();
        }

        #endregion


        #region IGroupEventInvoker メンバ

        /// <summary>
        /// The grouping events are raised directly and are not gated by ShouldNotifyEvents.
        /// </summary>
        public event GroupEventHandler Grouping;
        public event GroupEventHandler Grouped;

        public event GroupEventHandler Ungrouping;
        public event GroupEventHandler Ungrouped;

        /// <summary>
        /// Each Fire method packs the group panel and its element list into GroupEventArgs and
        /// forwards them to the matching On method.
        /// </summary>
        public void FireGroupingEvent(Panel group, List<UIElement> list)
        {
            OnGrouping(new GroupEventArgs(group, list));
        }

        public void FireGroupedEvent(Panel group, List<UIElement> list)
        {
            OnGrouped(new GroupEventArgs(group, list));
        }

        public void FireUngroupingEvent(Panel group, List<UIElement> list)
        {
            OnUngrouping(new GroupEventArgs(group, list));
        }

        public void FireUngroupedEvent(Panel group, List<UIElement> list)
        {
            OnUngrouped(new GroupEventArgs(group, list));
        }

        protected void OnGrouping(GroupEventArgs e)
        {
            if (Grouping != null)
            {
                Grouping(this, e);
            }
        }

        protected void OnGrouped(GroupEventArgs e)
        {
            if (Grouped != null)
            {
                Grouped(this, e);
            }
        }

        protected void OnUngrouping(GroupEventArgs e)
        {
            if (Ungrouping != null)
            {
                Ungrouping(this, e);
            }
        }

        protected void OnUngrouped(GroupEventArgs e)
        {
            if (Ungrouped != null)
            {
                Ungrouped(this, e);
            }
        }
        #endregion
    }


    /// <summary>
    /// Holds at most one service per ServiceType. AddService sets the service's Designer before
    /// inserting it, so a duplicate type throws ArgumentException from Dictionary.Add after the
    /// back-reference has already been set.
    /// </summary>
    internal class ExtensionServiceManager : IExtensionServiceManager
    {
        IDesignerSurface designer;
        Dictionary<Type, IDesignerExtensionService> tableService;

        public ExtensionServiceManager(IDesignerSurface designer)
        {
            this.designer = designer;
            tableService = new Dictionary<Type, IDesignerExtensionService>();
        }

        public void AddService(IDesignerExtensionService service)
        {
            service.Designer = designer;
            tableService.Add(service.ServiceType, service);
        }

        /// <summary>
        /// Enumerates the registered services with no guaranteed order, and is used here to dispose
        /// them.
        /// </summary>
        public IEnumerator<IDesignerExtensionService> ExtentionServices
        {
            get 
            {
                Dictionary<Type, IDesignerExtensionService>.ValueCollection values = tableService.Values;
                return values.GetEnumerator(); 
            }
        }
        
        /// <summary>
        /// The key is typeof(T), so T must be exactly the ServiceType the service was registered
        /// under, such as ISelectionService.
        /// </summary>
        public T LookUpService<T>() where T : IDesignerExtensionService
        {
            return (T)LookUp(typeof(T));
        }

        /// <summary>
        /// Throws ArgumentException instead of returning null, so callers never receive a missing
        /// service.
        /// </summary>
        private IDesignerExtensionService LookUp(Type type)
        {
            IDesignerExtensionService service = null;
            tableService.TryGetValue(type, out service);
            if (service == null)
            {
                throw new ArgumentException("That Extention Service is not registered.", "type");
            }
            return service;
        }
    }

    /// <summary>
    /// It is wrapper class of Grid class.
    /// Because Grid class doesn't have method to add logical tree directly.
    /// </summary>
    internal class LogicalTreeAdaptor : Grid
    {
        public LogicalTreeAdaptor()
        {
        }

        /// <summary>
        /// Makes the protected FrameworkElement methods public so the surface can attach or detach
        /// its adorner layer as a logical child.
        /// </summary>
        public void AddLogicalChild(object obj)
        {
            base.AddLogicalChild(obj);
        }

        public void RemoveLogicalChild(object obj)
        {
            base.RemoveLogicalChild(obj);
        }
    }
}
