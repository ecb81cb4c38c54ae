/*
 * Provides a non-visual WPF element that attaches data links, conditions and actions to other UI
 * elements, and passes most of its work to a controller chosen by mode. At construction the
 * component reads the WPF designer flag and creates a design controller for editing or a runtime
 * controller for live execution; IsDebugMode can later replace it with a runtime controller.
 * Design-only members cast the controller to the design type and runtime-only members to the
 * runtime type, each first checking mode and throwing InvalidOperationException on a mismatch. At
 * runtime, Run and Stop connect the controller's Initialized and StartReinitialize events to this
 * component's own events and toggle the shared isStopped flag that gates most later runtime calls.
 * Per-element modifier data travels in the attached DataLinkModifiers property, whose
 * serialization check can also rewrite some action property names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.ComponentIterator;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common.Properties;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkConfiguration;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkConverters;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.File;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.PropertyPages;
using Welbetor.IA.iPCS.Platform.View.Graphic.GenericName;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common;
using Condition = Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel.Condition;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink
{
    /// <summary>
    /// Declaration of a DataLink component (the DataLink engine)
    /// </summary>
    [ComponentInfo(typeof(DataLinkComponent), "DATA_LINK_NAME_PREFIX", "DATALINK_DESC","")]
    [System.Drawing.ToolboxBitmap(typeof(DataLinkComponent), @".\Icons\DataLink.ico")]
    [Editor(typeof(DataLinkCustomComponentEditor), typeof(ComponentEditor))]
    public class DataLinkComponent : UIElement, INonVisualComponent, IDataLink
    {
       // Dependency property to be assigned on any object that can have DataLink modifiers
        public static readonly DependencyProperty DataLinkModifiers =
            DependencyProperty.RegisterAttached("DataLinkModifiers", typeof(Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel.DataLinkModifiers), typeof(DataLinkComponent));


        // Dependency property to store the name of this component
        public static readonly DependencyProperty NameProperty =
            DependencyProperty.Register("Name", typeof(string), typeof(DataLinkComponent), new PropertyMetadata("", OnPropertyChanged));

        // Dependency property to store if the selected provider for this component
        public static readonly DependencyProperty DataProviderProperty =
            DependencyProperty.Register("DataProvider", typeof(string), typeof(DataLinkComponent), new PropertyMetadata(DataLinkConfigurationManager.GetDefaultDataProvider(), OnPropertyChanged));

        /// <summary>
        /// Name, DataProvider and DataProviderArgument all share OnPropertyChanged, so a change to
        /// any of them is reported through DataLinkPropertyChanged with the original WPF change
        /// arguments. The DataProvider default comes from DataLinkConfigurationManager once, when
        /// the static fields initialize, and every instance that never sets the property shares it.
        /// </summary>
        public static readonly DependencyProperty DataProviderArgumentProperty =
            DependencyProperty.Register("DataProviderArgument", typeof(object), typeof(DataLinkComponent), new PropertyMetadata(null, OnPropertyChanged));

        // Data members
        private Panel controlContainer;
        /// <summary>
        /// Created in the constructor and replaced by the IsDebugMode setter. Its runtime type,
        /// DataLinkDesignController or DataLinkRuntimeController, must agree with mode, because
        /// members cast it to one or the other according to mode.
        /// </summary>
        private DataLinkController controller;
        private string name;
        private IGenericName genericName;
        /// <summary>
        /// Starts at 1000 and Run overwrites it with the rate passed there; the Run documentation
        /// gives the unit as milliseconds.
        /// </summary>
        private uint refreshRate;
        /// <summary>
        /// Run sets this to false and Stop sets it to true. While it is true, runtime members such
        /// as Flash, AcknowledgeBlinking, SetWindowActive and ProcessPostRender do not call the
        /// controller. Because it is volatile, a write on one thread is seen by reads on other
        /// threads without a lock. Its default is false, so before any Run those members still
        /// reach the controller.
        /// </summary>
        private volatile bool isStopped;

        // Mode of this DataLink component
        private DataLinkMode mode;

        // Event.
        private EventHandler initialized;

        /// <summary>
        /// Event is raised during initialization of the components
        /// </summary>
        public event EventHandler RuntimeInitialized
        {
            // Synchronized locks the instance during add and remove, so concurrent subscriptions
            // cannot lose each other's handlers when the multicast delegate is rebuilt.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { initialized += value; }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { initialized -= value; }
        }

        /// <summary>
        /// This will be used when Details file is modified during DataLink execution.
        /// This should trigger Datalink engine reinitialization.
        /// User can unregister or register new data links
        /// </summary>
        private EventHandler startReinitialize;
        
        /// <summary>
        /// This will be used when Details file is modified during DataLink execution.
        /// This should trigger Datalink engine reinitialization.
        /// User can unregister or register new data links
        /// </summary>
        public event EventHandler StartReinitialize
        {
            // Uses the same locking as RuntimeInitialized. Run relays the runtime controller's
            // StartReinitialize to handlers registered here, and Stop ends that relay by
            // unsubscribing.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { startReinitialize += value; }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { startReinitialize -= value; }
        }

        /// <summary>
        /// Has the same parameters as a WPF PropertyChangedCallback, so OnPropertyChanged can
        /// forward the change arguments it receives without wrapping them.
        /// </summary>
        public delegate void DependencyChangedEventHandler(object sender, DependencyPropertyChangedEventArgs e);

        /// <summary>
        /// Raised for changes to Name, DataProvider and DataProviderArgument. Unlike the other
        /// events here it is a plain field-like event, with no synchronized accessors written out.
        /// </summary>
        public event DependencyChangedEventHandler DataLinkPropertyChanged;

        /// <summary>
        /// Called only from DataLinkComponent_Initialized, so subscribers run synchronously on
        /// whatever thread the runtime controller raises Initialized on.
        /// </summary>
        private void FireRuntimeInitializedEvent(EventArgs args)
        {
            Logger.Instance.Debug("DataLinkComponent:FireRuntimeInitializedEvent - Entry");

            if(initialized!=null)
            {
                initialized(this,args);
            }

            Logger.Instance.Debug("DataLinkComponent:FireRuntimeInitializedEvent - Exit");
        }

        /// <summary>
        /// Called only from DataLinkComponent_StartReinitialize, which Run hooks to the runtime
        /// controller. Subscribers run synchronously before control returns to the controller.
        /// </summary>
        private void FireStartReinitializeEvent(EventArgs args)
        {
            Logger.Instance.Debug("DataLinkComponent:FireStartReinitializeEvent - Entry");

            if(startReinitialize!=null)
            {
                startReinitialize(this,args);
            }

            Logger.Instance.Debug("DataLinkComponent:FireStartReinitializeEvent - Exit");
        }

        private void FireDataLinkPropertyChangedEvent(DependencyPropertyChangedEventArgs args)
        {
            Logger.Instance.Debug("DataLinkComponent::FireDataLinkPropertyChangedEvent - Entry");
            if (DataLinkPropertyChanged != null)
            {
                // The Trace message is built by string concatenation, so checking IsTraceEnabled
                // first avoids that work when tracing is off.
                if (Logger.Instance.IsTraceEnabled)
                {
                    Logger.Instance.Trace("DataLinkComponent::FireDataLinkPropertyChangedEvent - Event Fired: " + args.Property.Name);
                }
                DataLinkPropertyChanged(this, args);
            }
            Logger.Instance.Debug("DataLinkComponent::FireDataLinkPropertyChangedEvent - Exit");
        }

        /// <summary>
        /// Backing delegate for DesignGNChanged. Only OnGNNameChanged raises it, and that handler
        /// is reached only in design mode, because SetGenericName subscribes to name changes only
        /// there.
        /// </summary>
        private event DesignGNChangedEventHandler genericNameChanged;

        /// <summary>
        /// Event is raised when there is a design time event occured, which will propagate
        /// change in the underlying Generic name to its bindings
        /// </summary>
        public event DesignGNChangedEventHandler DesignGNChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { genericNameChanged += value; }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { genericNameChanged -= value; }
        }

        private void FireGenericNameChangedEvent(DesignGNChangedEventArgs args)
        {
            Logger.Instance.Debug("DataLinkComponent::FireGenericNameChangedEvent - Entry");
                // Subscribers run synchronously on the thread that raised the generic name's
                // GNNameChanged event.
                if (genericNameChanged != null)
            {
                    genericNameChanged(this, args);
            }
            Logger.Instance.Debug("DataLinkComponent::FireGenericNameChangedEvent - Exit");
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public DataLinkComponent()
        {
            Logger.Instance.Debug("DataLinkComponent::DataLinkComponent() - Entry");
            // Fields get their starting values before the mode check. The container stays null
            // until SetControlContainer or the two-argument constructor supplies one.
            this.controlContainer = null;
            this.name = string.Empty;
            this.genericName = null;
            this.refreshRate = 1000;

            // GetIsInDesignMode reads the designer attached property on this element. The result
            // fixes both mode and controller type, and afterwards only the IsDebugMode setter
            // changes them.
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                this.mode = DataLinkMode.DesignMode;
                // Both controllers receive this component, which lets the controller reach back to
                // it.
                this.controller = new DataLinkDesignController(this);
                Logger.Instance.Debug("DataLinkComponent::DataLinkComponent() - DataLinkDesignController created");
            }
            else
            {
                this.mode = DataLinkMode.RuntimeMode;
                this.controller = new DataLinkRuntimeController(this);
                Logger.Instance.Debug("DataLinkComponent::DataLinkComponent() - DataLinkRuntimeController created");
            }
            Logger.Instance.Debug("DataLinkComponent::DataLinkComponent() - Exit");
        }

        /// <summary>
        /// Sets the controlContainer and the name
        /// </summary>
        /// <param name="container"></param>
        /// <param name="name"></param>
        public DataLinkComponent(Panel container, string name)
            : this()
        {
            // Runs after the parameterless constructor, so mode and controller already exist.
            // Assigning Name goes through the dependency property, which raises
            // DataLinkPropertyChanged unless the value equals the empty default.
            Logger.Instance.Debug("DataLinkComponent::DataLinkComponent(Panel container, String name) - Entry");
            this.controlContainer = container;
            this.Name = name;
            Logger.Instance.Debug("DataLinkComponent::DataLinkComponent(Panel container, String name) - Exit");
        }

        #region INonVisualComponent
        /// <summary>
        /// Sets the control container
        /// </summary>
        /// <param name="container"></param>
        public void SetControlContainer(Panel container)
        {
            Logger.Instance.Debug("DataLinkComponent::SetControlContainer");
            this.controlContainer = container;
        }

        /// <summary>
        /// Gets the control container
        /// </summary>
        /// <returns></returns>
        public Panel GetControlContainer()
        {
            Logger.Instance.Debug("DataLinkComponent::GetControlContainer");
            return this.controlContainer;
        }

        /// <summary>
        /// Gets or Sets the name
        /// </summary>
        public string Name
        {
            // The value lives in NameProperty rather than the private name field. Reads and writes
            // therefore go through the dependency property system, and changes fire
            // OnPropertyChanged.
            get { return (string)GetValue(NameProperty); }
            set { SetValue(NameProperty, value); }
        }

        /// <summary>
        /// Sets the generic name
        /// </summary>
        /// <param name="gName"></param>
        public void SetGenericName(IGenericName gName)
        {
            Logger.Instance.Debug("DataLinkComponent::SetGenericName");
            this.genericName = gName;

            // Handlers are attached only in design mode; at runtime the generic name is stored,
            // but its rename and removal events do not reach this component. A null argument
            // clears the reference and subscribes nothing.
            if ((this.genericName != null) && (this.mode == DataLinkMode.DesignMode))
            {
                // OnGNNameChanged and OnGenericNameRemoving both cast the controller to
                // DataLinkDesignController, which is why this subscription must stay inside the
                // design-mode check.
                this.genericName.GNNameChanged += new GNNameChangedEventHandler(OnGNNameChanged);
                this.genericName.GenericNameRemoving += new GenericNameRemovingEventHandler(OnGenericNameRemoving);

            }
        }

        /// <summary>
        /// Gets the generic name
        /// </summary>
        /// <returns></returns>
        public IGenericName GetGenericName()
        {
            Logger.Instance.Debug("DataLinkComponent::GetGenericName");
            return this.genericName;
        }

        /// <summary>
        /// Gets or sets the DataProvider to be used for registering DataLinks.
        /// By default (if user does not set any other value) the configured default DataProvider is used
        /// </summary>
        public string DataProvider
        {
            // Returns the configured default until a local value is set, because the property's
            // metadata carries that default.
            get { return ((string)GetValue(DataProviderProperty)); }
            set { SetValue(DataProviderProperty, value); }
        }

        /// <summary>
        /// This field can store an object that can be required by a Dataprovider depending upon the implementation.
        /// </summary>
        public object DataProviderArgument
        {
            // This class only stores and returns the value; setting it still raises
            // DataLinkPropertyChanged through the shared callback.
            get { return GetValue(DataProviderArgumentProperty); }
            set { SetValue(DataProviderArgumentProperty, value); }
        }

        /// <summary>
        /// Gets the mode of this DataLink component
        /// </summary>
        public DataLinkMode Mode
        {
            get
            {
                return this.mode;
            }
        }

        /// <summary>
        /// Sets whether this DataLink component runs in debug mode
        /// </summary>
        public bool IsDebugMode
        {
            set
            {
                // Every assignment, true or false, replaces the controller with a new instance, so
                // any state held by the previous controller is no longer reached through this
                // component. Set it before registering data or calling Run. Debug mode uses the
                // runtime controller, so runtime-only members accept DebugMode as well.
                if (value)
                {
                    this.mode = DataLinkMode.DebugMode;
                    this.controller = new DataLinkRuntimeController(this);
                }
                else
                {
                    // Clearing debug mode returns to the mode the constructor would choose,
                    // reading the designer flag again.
                    if (DesignerProperties.GetIsInDesignMode(this))
                    {
                        this.mode = DataLinkMode.DesignMode;
                        this.controller = new DataLinkDesignController(this);
                    }
                    else
                    {
                        this.mode = DataLinkMode.RuntimeMode;
                        this.controller = new DataLinkRuntimeController(this);
                    }
                }
            }
        }
        #endregion

        #region DataLink Dependency property (DataLinkModifiers) Design time API

        // To use the below static methods to set and retrieve the Dependency properties from other classes
        public static void SetDataLinkModifiers(UIElement element, DataLinkModifiers value)
        {
            // Inside this class the name DataLinkModifiers in an expression refers to the static
            // DependencyProperty field, while in a parameter type it refers to the model class.
            // The registration spells the class out in full for the same reason.
            element.SetValue(DataLinkModifiers, value);
        }

        /// <summary>
        /// The Editor attribute on the getter lets the designer property grid open
        /// DataLinkModifiersTypeEditor for this attached property.
        /// </summary>
        [Editor(typeof(DataLinkModifiersTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public static DataLinkModifiers GetDataLinkModifiers(UIElement element)
        {
            // Returns null when the property was never set on the element, since it was registered
            // without a default value.
            DataLinkModifiers modifiers = (DataLinkModifiers)element.GetValue(DataLinkModifiers);
            return modifiers;
        }

        /// <summary>
        /// Method to determine if the DataLinkModifiers dependency property should be serialized or not
        /// If it returns false, the dependency property will not be serialized
        /// Here it is set to true so that the dependency property will be serialized.
        /// 
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static bool ShouldSerializeDataLinkModifiers(DependencyObject obj, PersistencyMode mode)
        {
            // Decides whether the attached modifiers are written out, and may also rewrite action
            // property names as a side effect. Copy-paste mode gives false. A DependencyObject
            // that is not a UIElement gives true. Null or empty modifiers give false. A single
            // modifier that is entirely empty gives false. Everything else gives true, including
            // every case with two or more modifiers.
            Logger.Instance.Debug("DataLinkComponent::ShouldSerializeDataLinkModifiers - Entry");
            // Starts true, and only the emptiness checks below lower it.
            bool retVal = true;

            //
            // Continous data link on series/matrix member is not saved
            // In CopyPaste, copied items are not continous.
            //
            if (mode == PersistencyMode.CopyPasteMember)
            {
                return false;
            }

            // An object that is not a UIElement is never inspected and keeps the starting value of
            // true.
            if (obj is UIElement)
            {
                DataLinkModifiers mods = GetDataLinkModifiers(obj as UIElement);
                if ((mods != null) && (mods.Count > 0))
                {
                    // Only a single modifier is examined. With two or more, the method returns
                    // true without the emptiness test or the name normalization below.
                    if (mods.Count == 1)
                    {
                        DataLinkModifier mod = mods[0];

                        // If there are no DataLinks and Modifiers, don't serialize
                        if ((mod.DataLinks.Count == 0) && (mod.Modifier.ExecutionMode == TYPE_EXECUTIONMODE.SINGLEEXECUTION)
                            && (mod.Modifier.Conditions.Count == 0) && (mod.GroupModifier == null) && (mod.MandatoryModifier == null))
                        {
                            // All five tests must hold. For example, a modifier with no data links
                            // but one condition is still serialized.
                            retVal = false;
                        }

                        // The shape normalization below is also reached when retVal is already
                        // false, but that case has no conditions, so the Conditions.Count test
                        // stops it.
                        Shape element;
                        if((element=obj as Shape)!=null)
                        {
                            // Runs only for shapes that are loaded and have at least one
                            // condition; the two default property names are looked up for this
                            // particular shape.
                            if(element.IsLoaded && mod.Modifier.Conditions.Count > 0)
                            {
                                // Both defaults are fetched once before the loops and compared by
                                // plain string equality with each action's PropertyName.
                                string defaultColorChangeProperty = PropertyPageCommon.GetDefaultColorChangeProperty(element);
                                string defaultBlinkingProperty = PropertyPageCommon.GetDefaultBlinkingProperty(element);
                                bool changed = false;
                                bool foundColorChange = false;
                                bool foundBlinking = false;



                                // The found flags span all conditions, so only the first
                                // ColorChange and the first Blinking in the whole list are
                                // checked. For example, if condition one holds a ColorChange on
                                // property A and the default is B, that action is changed to B and
                                // changed becomes true, while a ColorChange in condition two is
                                // left as it is.
                                foreach(Condition condition in mod.Modifier.Conditions)
                                {
                                    foreach(ActionType action in condition.ActionTypes)
                                    {
                                        if ((action is ColorChange) && (!foundColorChange))
                                        {
                                            ColorChange cc = action as ColorChange;
                                            if(cc.PropertyName != defaultColorChangeProperty)
                                            {
                                                cc.PropertyName = defaultColorChangeProperty;
                                                changed = true;
                                            }
                                            foundColorChange = true;
                                        }
                                        else if ((action is Blinking) && (!foundBlinking))
                                        {
                                            Blinking blinking = action as Blinking;
                                            if (blinking.PropertyName != defaultBlinkingProperty)
                                            {
                                                blinking.PropertyName = defaultBlinkingProperty;
                                                changed = true;
                                            }
                                            foundBlinking = true;
                                        }

                                        //
                                        // Both found: No need to iterate
                                        //
                                        if (foundColorChange && foundBlinking)
                                        {
                                            // This break leaves only the inner loop. The outer
                                            // loop keeps visiting conditions, but with both flags
                                            // set no later action can match either branch.
                                            break;
                                        }
                                    }
                                }

                                if (changed)
                                {
                                    // Writes the same modifiers object back onto the shape after
                                    // its actions were edited in place. Because this happens
                                    // during a serialization query, asking whether to serialize
                                    // can change the element's data.
                                    SetDataLinkModifiers(element, mods);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Null or empty modifiers are not serialized.
                    retVal = false;
                }
            }

            Logger.Instance.Debug("DataLinkComponent::ShouldSerializeDataLinkModifiers - Exit");
            return retVal;
        }

        /// <summary>
        /// Method to determine if the DataLinkModifiers dependency property should be serialized or not
        /// If it returns false, the dependency property will not be serialized
        /// Here it is set to true so that the dependency property will be serialized.
        /// 
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static bool ShouldSerializeDataLinkModifiers(DependencyObject obj)
        {
            // Uses the currently held persistency mode
            return ShouldSerializeDataLinkModifiers(obj, PersistencyModeHolder.Mode);
        }
        #endregion

        #region DataLink Dependency property (DataLinkModifiers) Runtime API

        /// <summary>
        /// DataLink API to retrieve all associated DataItems
        /// </summary>
        /// <returns>A dictionary consisting of Framework Element and its associated DataItems retrieved from DataSource</returns>
        public Dictionary<FrameworkElement, List<string>> RetrieveAllAssociatedDataItems()
        {
            Logger.WriteTrace("DataLinkComponent::RetrieveAllAssociatedDataItems - Entry");
            // Allowed in runtime and debug mode only. Unlike Flash and similar members, it does
            // not check isStopped, so it still reads the repository after Stop.
            if (this.mode != DataLinkMode.RuntimeMode && this.mode != DataLinkMode.DebugMode)
            {
                Logger.Instance.Debug("DataLinkComponent::RetrieveAllAssociatedDataItems - " + Common.Properties.DataLink.NOT_AVAIL_ON_DESIGN);
                throw new InvalidOperationException(Common.Properties.DataLink.NOT_AVAIL_ON_DESIGN);
            }

            Logger.WriteTrace("DataLinkComponent::RetrieveAllAssociatedDataItems - Exit");
            // The dictionary comes straight from the runtime controller's
            // Repository.AssociatedItemList; each key is an element and each value a list of data
            // item names.
            return ((DataLinkRuntimeController)this.controller).Repository.AssociatedItemList;
        }

        /// <summary>
        /// A static change callback shared by the three instance dependency properties. WPF passes
        /// the owning object, and the as-cast skips any object that is not a DataLinkComponent.
        /// </summary>
        private static void OnPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            Logger.Instance.Debug("DataLinkComponent::OnPropertyChanged - Entry");
            DataLinkComponent component = obj as DataLinkComponent;
            if (component != null)
            {
                component.FireDataLinkPropertyChangedEvent(args);
            }
       
            Logger.Instance.Debug("DataLinkComponent::OnPropertyChanged - Exit");

        }

        /// <summary>
        /// Registers a set of DataLinks and actions with a UIElement
        /// </summary>
        /// <param name="element">Element on which the DataLinks have to be registered.</param>
        /// <param name="data">Set of DataLinks and Action Types with details (conditions for each action)</param>
        /// <returns>True if registered successfully, false else</returns>
        public bool SetData(UIElement element, DataLinkModifier data)
        {
            // Has no mode check; whichever controller the current mode created handles the
            // registration and supplies the result.
            return this.controller.SetData(element, data);
        }

        /// <summary>
        /// Registers a set of DataLinks and actions with a UIElement
        /// </summary>
        /// <param name="element">Element on which the DataLinks have to be registered.</param>
        /// <param name="data">Set of DataLinks and Action Types with details (conditions for each action)</param>
        /// <param name="removeInvalid">A flag to indicate if remove[true, default value] or keep[false] invalid condition</param>
        /// <returns>True if registered successfully, false else</returns>
        public bool SetData(UIElement element, DataLinkModifier data, bool removeInvalid)
        {
            // removeInvalid chooses whether conditions found invalid are removed or kept. The
            // two-argument overload leaves that choice to the controller; its documentation gives
            // removal as the default.
            return this.controller.SetData(element, data,removeInvalid);
        }

        /// <summary>
        /// Gets all the UIElements registered with the DataLinkComponent and theit corresponding
        /// DataLinkModifiers
        /// </summary>
        /// <returns>A dictionary with UIElement and its corresponding DataLinkModifier</returns>
        public Dictionary<UIElement, DataLinkModifier> GetData()
        {
            // Like SetData, this is forwarded to the current controller with no mode check, so it
            // answers in design, runtime and debug mode alike.
            return this.controller.GetData();
        }

        /// <summary>
        /// Gets the DataLinks and DataLinkActions for a particular element
        /// </summary>
        /// <param name="element">UIElement whose Modifiers are required</param>
        /// <returns>DataLinkModifier for the specific UIElements</returns>
        public DataLinkModifier GetData(UIElement element)
        {
            return this.controller.GetData(element);
        }

        /// <summary>
        /// Removes all the DataLinks and corresponding properties from all elements
        /// </summary>
        public void RemoveData()
        {
            Logger.Instance.Debug("DataLinkComponent::RemoveData() - Entry");

            // Design mode only. In runtime or debug mode this throws before the cast below, which
            // would otherwise fail with InvalidCastException.
            if (this.mode != DataLinkMode.DesignMode)
            {
                Logger.Instance.Debug("DataLinkComponent::RemoveData() - " + Common.Properties.DataLink.NOT_AVAIL_ON_RUNTIME);
                throw new InvalidOperationException(Common.Properties.DataLink.NOT_AVAIL_ON_RUNTIME);
            }

            ((DataLinkDesignController)this.controller).RemoveData();
            Logger.Instance.Debug("DataLinkComponent::RemoveData() - Exit");
        }

        /// <summary>
        /// Creates generic names from details for a given element recursively
        /// </summary>
        /// <param name="element">Element to be traversed recursively</param>
        public void RegisterGenericNames(object element)
        {
            Logger.Instance.Debug("DataLinkComponent::RegisterGenericNames(FrameworkElement element) - Entry");

            // The mode check runs before the cast to DataLinkDesignController. The element
            // parameter is typed object, so any value can be passed, and the controller decides
            // how to traverse it.
            if (this.mode != DataLinkMode.DesignMode)
            {
                Logger.Instance.Debug("DataLinkComponent::RegisterGenericNames(FrameworkElement element) - " + Common.Properties.DataLink.NOT_AVAIL_ON_RUNTIME);
                throw new InvalidOperationException(Common.Properties.DataLink.NOT_AVAIL_ON_RUNTIME);
            }
            
            ((DataLinkDesignController)this.controller).RegisterGenericNames(element);
            
            Logger.Instance.Debug("DataLinkComponent::RegisterGenericNames(FrameworkElement element) - Exit");
        }

        /// <summary>
        /// Creates generic Names from imported details horizontally.(all at the same level)
        /// </summary>
        public void RegisterGenericNames()
        {
            Logger.Instance.Debug("DataLinkComponent::RegisterGenericNames() - Entry");

            // Same design-only guard; no starting element is passed, so the controller works from
            // its own state.
            if (this.mode != DataLinkMode.DesignMode)
            {
                Logger.Instance.Debug("DataLinkComponent::RegisterGenericNames() - " + Common.Properties.DataLink.NOT_AVAIL_ON_RUNTIME);
                throw new InvalidOperationException(Common.Properties.DataLink.NOT_AVAIL_ON_RUNTIME);
            }

            ((DataLinkDesignController)this.controller).RegisterGenericNames();

            Logger.Instance.Debug("DataLinkComponent::RegisterGenericNames() - Exit");
        }

        /// <summary>
        /// Starts all DataLinks with Monitoring
        /// </summary>
        /// <param name="refreshRate">Time in milliseconds to be used while monitoring (polling)</param>
        public void Run(uint refreshRate, List<FrameworkElement> graphicComponents, RuntimeFileDataAccessor accessor)
        {
            // Debug mode is accepted too, because it also uses the runtime controller. Order
            // matters: isStopped is cleared and the controller events are hooked before the
            // controller starts, so an Initialized raised during start-up already reaches
            // RuntimeInitialized subscribers.
            if (this.mode != DataLinkMode.RuntimeMode && this.mode != DataLinkMode.DebugMode)
            {
                Logger.Instance.Debug("DataLinkComponent::Run(uint refreshRate) - " + Common.Properties.DataLink.NOT_AVAIL_ON_DESIGN);
                throw new InvalidOperationException(Common.Properties.DataLink.NOT_AVAIL_ON_DESIGN);
            }
            this.refreshRate = refreshRate;
            this.isStopped = false;

            ((DataLinkRuntimeController)this.controller).Initialized += DataLinkComponent_Initialized;
            ((DataLinkRuntimeController)this.controller).StartReinitialize += DataLinkComponent_StartReinitialize;

            ((DataLinkRuntimeController)this.controller).Run(refreshRate,graphicComponents,accessor);           
        }

        /// <summary>
        /// Relay handlers. They receive the controller as sender, but the events they raise name
        /// this component as sender and pass the same EventArgs along.
        /// </summary>
        void DataLinkComponent_StartReinitialize(object sender, EventArgs e)
        {
            this.FireStartReinitializeEvent(e);
        }

        void DataLinkComponent_Initialized(object sender, EventArgs e)
        {
            this.FireRuntimeInitializedEvent(e);
        }

        /// <summary>
        /// Removes the DataLinks, Actions and Conditions for a particular FrameworkElement. Only for Design time.
        /// </summary>
        /// <param name="element">FrameworkElement for which these DataLink properties have to be removed.</param>
        public void RemoveData(FrameworkElement element)
        {
            Logger.Instance.Debug("DataLinkComponent::RemoveData(FrameworkElement element) - Entry");

            // Like the parameterless RemoveData but limited to one element, and allowed only in
            // design mode.
            if (this.mode != DataLinkMode.DesignMode)
            {
                Logger.Instance.Debug("DataLinkComponent::RemoveData(FrameworkElement element) - " + Common.Properties.DataLink.NOT_AVAIL_ON_RUNTIME);
                throw new InvalidOperationException(Common.Properties.DataLink.NOT_AVAIL_ON_RUNTIME);
            }
            
            ((DataLinkDesignController)this.controller).RemoveData(element);
            Logger.Instance.Debug("DataLinkComponent::RemoveData(FrameworkElement element) - Exit");
        }
       
        /// <summary>
        /// Maintains a timer for Blinking functionality
        /// </summary>
        public void Flash(bool flashOn)
        {
            Logger.WriteTrace("DataLinkComponent::Flash(bool flashOn) - Entry");

            // The mode check comes first, so in design mode this throws even when stopped. In
            // runtime or debug mode it becomes a no-op once Stop has run.
            if (this.mode != DataLinkMode.RuntimeMode && this.mode != DataLinkMode.DebugMode)
            {
                Logger.Instance.Debug("DataLinkComponent::Flash(bool flashOn) - " + Common.Properties.DataLink.NOT_AVAIL_ON_DESIGN);
                throw new InvalidOperationException(Common.Properties.DataLink.NOT_AVAIL_ON_DESIGN);
            }

            if (!this.isStopped)
            {
                ((DataLinkRuntimeController)this.controller).Flash(flashOn);
            }
            Logger.WriteTrace("DataLinkComponent::Flash(bool flashOn) - Exit");
        }

        /// <summary>
        /// retreive Data Items associated with given element. If the given element has no data link,
        /// this API will return NULL.
        /// </summary>
        /// <param name="element">The element from which the data items to be retrieved</param>
        /// <returns>Collection of data items or NULL</returns>
        public List<string> RetrieveAssosiatedDataItems(FrameworkElement element)
        {
            Logger.WriteTrace("DataLinkComponent::RetrieveAssosiatedDataItems - Entry");

            // Returns null in two cases: after Stop, when the controller is not asked, and, per
            // the documentation, when the element has no data link. Callers must handle null.
            if (this.mode != DataLinkMode.RuntimeMode && this.mode != DataLinkMode.DebugMode)
            {
                Logger.Instance.Debug("DataLinkComponent::RetrieveAssosiatedDataItems - " + Common.Properties.DataLink.NOT_AVAIL_ON_DESIGN);
                throw new InvalidOperationException(Common.Properties.DataLink.NOT_AVAIL_ON_DESIGN);
            }

            Logger.WriteTrace("DataLinkComponent::RetrieveAssosiatedDataItems - Exit");

            List<String> itemList=null;

            if (!this.isStopped)
            {
                itemList = ((DataLinkRuntimeController)this.controller).RetrieveAssociatedDataItems(element);
            }

            return itemList;

        }
        #endregion

        #region GenericName Events

        /// <summary>
        /// Reached only through the design-mode subscription in SetGenericName. The design
        /// controller processes the rename first, so data links are updated before DesignGNChanged
        /// subscribers hear of it.
        /// </summary>
        private void OnGNNameChanged(object sender, GenericNameChangedEventArgs args)
        {
            Logger.Instance.Debug("DataLinkComponent::genericName_NameChanged - Entry");
            // The dictionary starts empty. The design controller receives it during the rename,
            // and the same instance, with whatever the controller added, then goes to subscribers
            // inside DesignGNChangedEventArgs.
            Dictionary<string, string> changedExpressions = new Dictionary<string, string>();
            ((DataLinkDesignController)this.controller).OnGNNameChangedEvent(args.Component as FrameworkElement, args.OldGenericName, args.NewGenericName, args.IsCaseSensitive, changedExpressions);            

            // Fire the DataLink component event to propagate GN name change from design time
            FireGenericNameChangedEvent(new DesignGNChangedEventArgs(args.Component, args.OldGenericName, args.NewGenericName, args.IsCaseSensitive, changedExpressions));
            
            Logger.Instance.Debug("DataLinkComponent::genericName_NameChanged - Exit");
        }

        /// <summary>
        /// Changes the blinking of all the blinking items
        /// </summary>
        public void AcknowledgeBlinking()
        {
            Logger.WriteTrace("DataLinkComponent::AcknowledgeBlinking - Entry");
            // Runtime and debug mode only; after Stop nothing is forwarded.
            if (this.mode != DataLinkMode.RuntimeMode && this.mode != DataLinkMode.DebugMode)
            {
                Logger.Instance.Debug("DataLinkComponent::AcknowledgeBlinking - " + Common.Properties.DataLink.NOT_AVAIL_ON_DESIGN);
                throw new InvalidOperationException(Common.Properties.DataLink.NOT_AVAIL_ON_DESIGN);
            }
            if (!isStopped)
            {
                ((DataLinkRuntimeController)this.controller).AcknowledgeBlinking();
            }

            Logger.WriteTrace("DataLinkComponent::AcknowledgeBlinking - Exit");
        }

        /// <summary>
        /// This API will indicate window active status to DataLinkEngine. DataLinkEngine will
        /// do Blinking control only when window is active.
        /// </summary>
        /// <param name="active"></param>
        public void SetWindowActive(bool active)
        {
            // The flag goes to the runtime controller; per the documentation, blinking is
            // controlled only while the window is active.
            if (this.mode != DataLinkMode.RuntimeMode && this.mode != DataLinkMode.DebugMode)
            {
                Logger.Instance.Debug("DataLinkComponent::SetWindowActive - " + Common.Properties.DataLink.NOT_AVAIL_ON_DESIGN);
                throw new InvalidOperationException(Common.Properties.DataLink.NOT_AVAIL_ON_DESIGN);
            }
            if (!isStopped)
            {
                ((DataLinkRuntimeController)this.controller).SetWindowActive(active);
            }
        }

        /// <summary>
        /// This API will change the refresh rate of the currently running DataLinkEngine.
        /// </summary>
        /// <param name="newRefreshRate"></param>
        public void ChangeRefreshRate(uint newRefreshRate)
        {
            if (this.mode != DataLinkMode.RuntimeMode && this.mode != DataLinkMode.DebugMode)
            {
                Logger.Instance.Debug("DataLinkComponent::ChangeRefreshRate - " + Common.Properties.DataLink.NOT_AVAIL_ON_DESIGN);
                throw new InvalidOperationException(Common.Properties.DataLink.NOT_AVAIL_ON_DESIGN);
            }
            // Ignored after Stop. Run takes its own rate argument, so a rate changed here does not
            // carry over to a later Run.
            if (!isStopped)
            {
                ((DataLinkRuntimeController)this.controller).ChangeRefreshRate(newRefreshRate);
            }
        }

        

        /// <summary>
        /// Handles removals requested by other components. The requester's type is compared for
        /// exact equality, so a request from a subclass of DataLinkComponent is not skipped.
        /// </summary>
        private void OnGenericNameRemoving(object sender, GenericNameRemovingEventArgs args)
        {
            Logger.Instance.Debug("DataLinkComponent::genericName_NameChanged - Entry");
            //
            // Do not remove since removing will be done in DataLinkComponent.OnGNNameChanged()
            //
            if (args.Requester.GetType() != typeof(DataLinkComponent))
            {
                ((DataLinkDesignController)this.controller).OnGenericNameRemovingEvent(args.Control as FrameworkElement, args.GNToDelete, args.CaseSensitive);
            }
            Logger.Instance.Debug("DataLinkComponent::genericName_NameChanged - Exit");
        }
        #endregion

        #region Runtime APIs
        /// <summary>
        /// Stops the DataLinks that are being run, if any
        /// </summary>
        public void Stop()
        {
            Logger.WriteTrace("DataLinkComponent::Stop - Entry");

            if (this.mode != DataLinkMode.RuntimeMode && this.mode != DataLinkMode.DebugMode)
            {
                Logger.Instance.Debug("DataLinkComponent::Stop - " + Common.Properties.DataLink.NOT_AVAIL_ON_DESIGN);
                throw new InvalidOperationException(Common.Properties.DataLink.NOT_AVAIL_ON_DESIGN);
            }

            // A second Stop does nothing because of this flag. The flag is set before
            // unsubscribing and stopping the controller, so other members stop reaching the
            // controller as early as possible.
            if (!this.isStopped)
            {
                this.isStopped = true;
                ((DataLinkRuntimeController)this.controller).Initialized -= DataLinkComponent_Initialized;
                ((DataLinkRuntimeController)this.controller).StartReinitialize -= DataLinkComponent_StartReinitialize;
                ((DataLinkRuntimeController)this.controller).Stop();
            }
            Logger.WriteTrace("DataLinkComponent::Stop - Exit");
        }
        #endregion

        #region ValidateDataLink API
        /// <summary>
        /// API to check whether given expression is valid or not
        /// </summary>
        /// <param name="dataLink"></param>
        public bool ValidateDataLink(DataModel.DataLink dataLink)
        {
            Logger.Instance.Debug("DataLinkComponent::ValidateDataLink");
            // No mode check: the current controller validates the link, and its boolean result is
            // returned as is.
            return this.controller.ValidateDataLink(dataLink);
        }

        #endregion

        public void NormalizeActionTypes(FrameworkElement element, Condition condition)
        {
            // No mode guard here. Outside design mode the cast below throws InvalidCastException,
            // not the InvalidOperationException the other design-only members raise, so call it
            // only in design mode.
            Logger.Instance.Debug("DataLinkComponent::NormalizeActionTypes");
            ((DataLinkDesignController)this.controller).NormalizeActionTypes(element, condition);
        }

        public void Validate(UIElement element, DataLinkModifier modifier)
        {
            Logger.Instance.Debug("DataLinkComponent::Validate");
            // Forwarded to the current controller in any mode. Nothing is returned, so any
            // validation outcome comes from the controller's own effects or exceptions.
            this.controller.Validate(element, modifier);
        }

        #region Reset graphic certl property
        public static void ResetDataLinkModifiers(DependencyObject obj)
        {
        }
        #endregion

        /// <summary>
        /// This API should be called after a runtime polling cycle for refresh. This will do some
        /// post refresh processing
        /// </summary>
        public void ProcessPostRender()
        {
            // Per the documentation, this belongs after each polling refresh. It is allowed in
            // runtime and debug mode only and skipped after Stop.
            if (this.mode != DataLinkMode.RuntimeMode && this.mode != DataLinkMode.DebugMode)
            {
                Logger.Instance.Debug("DataLinkComponent::ProcessPostRender - " + Common.Properties.DataLink.NOT_AVAIL_ON_DESIGN);
                throw new InvalidOperationException(Common.Properties.DataLink.NOT_AVAIL_ON_DESIGN);
            }
            if (!isStopped)
            {
                ((DataLinkRuntimeController)this.controller).ProcessPostRender();
            }
        }

        public Dictionary<FrameworkElement, bool> HasData(List<FrameworkElement> elements)
        {
            // Runtime and debug mode only. It does not check isStopped, so it still asks the
            // controller after Stop. The controller supplies the dictionary, with a bool for each
            // element.
            if (this.mode != DataLinkMode.RuntimeMode && this.mode != DataLinkMode.DebugMode)
            {
                Logger.WriteTrace("DataLinkComponent::ComponentHasData - " + Common.Properties.DataLink.NOT_AVAIL_ON_DESIGN);
                throw new InvalidOperationException(Common.Properties.DataLink.NOT_AVAIL_ON_DESIGN);
            }

            Dictionary<FrameworkElement, bool> retVal = ((DataLinkRuntimeController)this.controller).HasData(elements);
            return retVal;
        }

        #region DataLink API Support
        public void GetAllDataLinkExpressions(DataLinkModifier modifier, List<String> expressionList,
            List<String> tagExpressionList, bool ignoreModifier)
        {
            // Design mode only. The method returns nothing, so results reach the caller only
            // through the two lists passed in; ignoreModifier is passed through unchanged.
            if (this.mode != DataLinkMode.DesignMode)
            {
                Logger.Instance.Debug("DataLinkComponent::GetAllDataLinkExpressions - " + Common.Properties.DataLink.NOT_AVAIL_ON_RUNTIME);
                throw new InvalidOperationException(Common.Properties.DataLink.NOT_AVAIL_ON_RUNTIME);
            }

            ((DataLinkDesignController)this.controller).GetAllDataLinkExpressions(modifier, expressionList, tagExpressionList, ignoreModifier);
        }

        #region "Simple API for accessing DataLinkEngine"

        /// <summary>
        /// Each member in this region passes this component and its own arguments to the matching
        /// static DataLinkAPIHelper method and adds no checks of its own. Mode rules, null handling
        /// and failures are whatever the helper applies.
        /// </summary>
        public void RegisterSimpleDataLink(Object element, string propertyName, Object value)
        {
            DataLinkAPIHelper.RegisterSimpleDataLink(this, element, propertyName, value);
        }

        public void UnregisterSimpledataLink(Object element, string propertyName)
        {
            DataLinkAPIHelper.UnregisterSimpledataLink(this, element, propertyName);
        }

        public void UnregisterAllSimpleDataLink(Object element)
        {
            DataLinkAPIHelper.UnregisterAllSimpleDataLink(this, element);
        }

        /// <summary>
        /// index and reorder go to the helper unchanged; this class does not compare index with any
        /// collection size.
        /// </summary>
        public void UnregisterCollectionItemSimpleDataLink(Object element, string propertyName, int index, bool reorder)
        {
            DataLinkAPIHelper.UnregisterCollectionItemSimpledataLink(this, element, propertyName, index, reorder);
        }

        /// <summary>
        /// Both limits and both transform values are passed through as given; no ordering of
        /// highLimit against lowLimit is checked here.
        /// </summary>
        public void RegisterAdvanceDataLink(Object element, string propertyName, Object value, Double highLimit, Double lowLimit, Object transformFrom, Object transformTo)
        {
            DataLinkAPIHelper.RegisterAdvanceDataLink(this, element, propertyName, value, highLimit, lowLimit, transformFrom, transformTo);
        }

        public void UnregisterAdvanceDataLink(Object element, string propertyName)
        {
            DataLinkAPIHelper.UnregisterAdvanceDataLink(this, element, propertyName);
        }

        public void UnregisterAllAdvanceDataLink(Object element)
        {
            DataLinkAPIHelper.UnregisterAllAdvanceDataLink(this, element);
        }

        #region "Condition APIs"

        /// <summary>
        /// Here mode is the execution-mode argument, and it hides the component's mode field inside
        /// this method; it applies to the element's conditions, not to this component.
        /// </summary>
        public void SetConditionsExecutionMode(Object element, TYPE_EXECUTIONMODE mode)
        {
            DataLinkAPIHelper.SetConditionsExecutionMode(this, element, mode);
        }

        public void RegisterCondition(Object element, string expression, Boolean continuous, IndexPosition position)
        {
            DataLinkAPIHelper.RegisterCondition(this, element, expression, continuous, position);
        }

        /// <summary>
        /// The condition to remove is named only by its expression string.
        /// </summary>
        public void UnregisterCondition(Object element, string expression)
        {
            DataLinkAPIHelper.UnregisterCondition(this, element, expression);
        }

        public void UnregisterAllConditions(Object element)
        {
            DataLinkAPIHelper.UnregisterAllConditions(this, element);
        }

        #endregion

        #region "Action APIs"

        /// <summary>
        /// Action members name their target condition by its expression string, plus the element
        /// property the action affects.
        /// </summary>
        public void RegisterBlinkingAction(Object element, string conditionExpression, string propertyName, TYPE_BLINKING blinkingType)
        {
            DataLinkAPIHelper.RegisterBlinkingAction(this, element, conditionExpression, propertyName, blinkingType);
        }

        public void UnregisterBlinkingAction(Object element, string conditionExpression, string propertyName)
        {
            DataLinkAPIHelper.UnregisterBlinkingAction(this, element, conditionExpression, propertyName);
        }

        public void UnregisterAllBlinkingAction(Object element, string conditionExpression)
        {
            DataLinkAPIHelper.UnregisterAllBlinkingAction(this, element, conditionExpression);
        }

        public void RegisterInvertColorAction(Object element, string conditionExpression, string firstProperty, string secondProperty)
        {
            DataLinkAPIHelper.RegisterInvertColorAction(this, element, conditionExpression, firstProperty, secondProperty);
        }

        /// <summary>
        /// Removing an invert-color action takes both property names again, matching the pair used
        /// to register it.
        /// </summary>
        public void UnregisterInvertColorAction(Object element, string conditionExpression, string firstProperty, string secondProperty)
        {
            DataLinkAPIHelper.UnregisterInvertColorAction(this, element, conditionExpression, firstProperty, secondProperty);
        }

        public void UnregisterAllInvertColorAction(object element, string conditionExpression)
        {
            DataLinkAPIHelper.UnregisterAllInvertColorAction(this, element, conditionExpression);
        }

        public void RegisterColorChangeAction(Object element, string conditionExpression, string propertyName, TYPE_COLORCHANGE colorChangeType, Brush color)
        {
            DataLinkAPIHelper.RegisterColorChangeAction(this, element, conditionExpression, propertyName, colorChangeType, color);
        }

        public void UnregisterColorChangeAction(Object element, string conditionExpression, string propertyName)
        {
            DataLinkAPIHelper.UnregisterColorChangeAction(this, element, conditionExpression, propertyName);
        }

        public void UnregisterAllColorChangeAction(object element, string conditionExpression)
        {
            DataLinkAPIHelper.UnregisterAllColorChangeAction(this, element, conditionExpression);
        }
        
        public void RegisterSetAction(Object element, string conditionExpression, string propertyName, Object value)
        {
            DataLinkAPIHelper.RegisterSetAction(this, element, conditionExpression, propertyName, value);
        }

        public void UnregisterSetAction(Object element, string conditionExpression, string propertyName)
        {
            DataLinkAPIHelper.UnregisterSetAction(this, element, conditionExpression, propertyName);
        }

        public void UnregisterAllSetAction(Object element, string conditionExpression)
        {
            DataLinkAPIHelper.UnregisterAllSetAction(this, element, conditionExpression);
        }

        #endregion

        #region "Mandatory versions of Condition APIs"

        /// <summary>
        /// Mandatory overloads call the same helper methods with the extra flag last. The overloads
        /// without the flag call the helper's shorter signatures, so the flag's default is set in
        /// the helper, not here.
        /// </summary>
        public void RegisterCondition(Object element, string expression, Boolean continuous, IndexPosition position, bool mandatory)
        {
            DataLinkAPIHelper.RegisterCondition(this, element, expression, continuous, position, mandatory);
        }

        public void UnregisterCondition(Object element, string expression, bool mandatory)
        {
            DataLinkAPIHelper.UnregisterCondition(this, element, expression, mandatory);
        }

        public void UnregisterAllConditions(Object element, bool mandatory)
        {
            DataLinkAPIHelper.UnregisterAllConditions(this, element, mandatory);
        }

        #endregion

        #region "Mandatory versions of Action APIs"

        public void RegisterBlinkingAction(Object element, string conditionExpression, string propertyName, TYPE_BLINKING blinkingType, bool mandatory)
        {
            DataLinkAPIHelper.RegisterBlinkingAction(this, element, conditionExpression, propertyName, blinkingType, mandatory);
        }

        public void UnregisterBlinkingAction(Object element, string conditionExpression, string propertyName, bool mandatory)
        {
            DataLinkAPIHelper.UnregisterBlinkingAction(this, element, conditionExpression, propertyName, mandatory);
        }

        public void UnregisterAllBlinkingAction(Object element, string conditionExpression, bool mandatory)
        {
            DataLinkAPIHelper.UnregisterAllBlinkingAction(this, element, conditionExpression, mandatory);
        }

        public void RegisterInvertColorAction(Object element, string conditionExpression, string firstProperty, string secondProperty, bool mandatory)
        {
            DataLinkAPIHelper.RegisterInvertColorAction(this, element, conditionExpression, firstProperty, secondProperty, mandatory);
        }

        public void UnregisterInvertColorAction(Object element, string conditionExpression, string firstProperty, string secondProperty, bool mandatory)
        {
            DataLinkAPIHelper.UnregisterInvertColorAction(this, element, conditionExpression, firstProperty, secondProperty, mandatory);
        }

        public void UnregisterAllInvertColorAction(object element, string conditionExpression, bool mandatory)
        {
            DataLinkAPIHelper.UnregisterAllInvertColorAction(this, element, conditionExpression, mandatory);
        }

        public void RegisterColorChangeAction(Object element, string conditionExpression, string propertyName, TYPE_COLORCHANGE colorChangeType, Brush color, bool mandatory)
        {
            DataLinkAPIHelper.RegisterColorChangeAction(this, element, conditionExpression, propertyName, colorChangeType, color, mandatory);
        }

        public void UnregisterColorChangeAction(Object element, string conditionExpression, string propertyName, bool mandatory)
        {
            DataLinkAPIHelper.UnregisterColorChangeAction(this, element, conditionExpression, propertyName, mandatory);
        }

        public void UnregisterAllColorChangeAction(object element, string conditionExpression, bool mandatory)
        {
            DataLinkAPIHelper.UnregisterAllColorChangeAction(this, element, conditionExpression, mandatory);
        }

        public void RegisterSetAction(Object element, string conditionExpression, string propertyName, Object value, bool mandatory)
        {
            DataLinkAPIHelper.RegisterSetAction(this, element, conditionExpression, propertyName, value, mandatory);
        }

        public void UnregisterSetAction(Object element, string conditionExpression, string propertyName, bool mandatory)
        {
            DataLinkAPIHelper.UnregisterSetAction(this, element, conditionExpression, propertyName, mandatory);
        }

        public void UnregisterAllSetAction(Object element, string conditionExpression, bool mandatory)
        {
            DataLinkAPIHelper.UnregisterAllSetAction(this, element, conditionExpression, mandatory);
        }

        /// <summary>
        /// Only this overload exposes removeEmptyCondition, which is also forwarded unchanged.
        /// </summary>
        public void UnregisterSetAction(Object element, string conditionExpression, string propertyName, bool mandatory, bool removeEmptyCondition)
        {
            DataLinkAPIHelper.UnregisterSetAction(this, element, conditionExpression, propertyName, mandatory, removeEmptyCondition);
        }

        #endregion

        /// <summary>
        /// This method is called only during deserialization of the Target View
        /// when the Component is instantiated from the ComponentFactory.
        /// </summary>
        /// <param name="rootCanvasIterator"></param>
        /// It is used here to pass this instance to the DataLinkRuntimeController.
        public void SetIterator(IRootCanvasIterator rootCanvasIterator)
        {
            // The as-cast yields null in design mode, because the controller is then a
            // DataLinkDesignController.
            DataLinkRuntimeController controller = this.controller as DataLinkRuntimeController;
            // Throws an InvalidOperationException with no message for any of three reasons: the
            // designer flag is set, the iterator is null, or the controller is not the runtime
            // type. A component in debug mode passes, since debug mode also uses the runtime
            // controller.
            if (DesignerProperties.GetIsInDesignMode(this) ||
                rootCanvasIterator == null || controller == null)
            {
                InvalidOperationException ex = new InvalidOperationException();
                throw ex;
            }

            // Stored on the controller, not on this component, so a controller created by a later
            // IsDebugMode assignment does not have it.
            controller.Iterator = rootCanvasIterator;
        }

        #endregion

        #endregion
    }
}
