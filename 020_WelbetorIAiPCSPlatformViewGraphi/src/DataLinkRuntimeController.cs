/*
 * Holds the controller's state and public surface, and runs it after initialization. Run reads
 * configuration and calls Start; from then on, the refresher's RefreshElapsed corrects timer
 * drift, flushes queued GN value changes into DataUpdateList and triggers the data subscriber. A
 * GN set change schedules a full rebuild: RefreshRepository runs on a background thread, re-runs
 * InitializeRepository on the component's dispatcher, and its completion callback recreates the
 * data subscriber and refresher. Single GN binding changes only update stored constant values. The
 * remaining methods map parsed expression trees to data items and fill the repository's
 * subscription, initial-data, blinking and colour-change tables.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Threading;
using Antlr.Runtime;
using Antlr.Runtime.Tree;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.ComponentIterator;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Interfaces;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkConfiguration;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkSourceProvider;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkSourceProvider.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Exceptions;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Expressions;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.File;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Runtime;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Runtime.Subscriber;
using Welbetor.IA.iPCS.Platform.View.Graphic.GenericName;
using Welbetor.IA.iPCS.Platform.View.Graphic.GenericName.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.GenericName.Common.Exceptions;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink
{
    /// <summary>
    /// A class containing the implementation of the overall controller of the DataLink system. 
    /// This implementation class orchestrates the interactions between the different IDataLink implementation classes: Renderer, EventManager, Modifier. 
    /// </summary>
    public partial class DataLinkRuntimeController : DataLinkController
    {
        #region Private Fields

        private const string itemPrefix = "Item[";
        private const char itemSuffix = ']';

        // Flag used to indicate that we have initialized
        private volatile bool initialized = false;

        // Flag to indicate that the Generic Name GenericNamePropertyChanged event rased after the 
        // DataLinkRuntimeController is being invoke. 
        private bool isGNSetChanged = false;

        // Flag to indicate that DataLinkRuntimeController is refreshing based on the GenericNamePropertyChanged event.
        private bool isGNSetChanging = false;

        // The async result of the refresh repository
        // This member is only accessed by a single thread, hence it is safe to access it without lock
        private IAsyncResult gnSetChangedAsyncResult;
        
        // The flag to indicate the provider has been initialized successfully
        private bool isProviderInitialized = false;

        // Flag to indicate that DataLinkRuntimeController has been stopped, hence should not need to process any updates.
        // This flag is accessed by multiple thread hence it need to be declared as volatile 
        private volatile bool isStopped = false;

        /// <summary>
        /// Set while one element's expressions are turned into data items and read right afterwards
        /// by InitializeRepository; it only has meaning during that element's pass.
        /// </summary>
        private bool withDataItem;

        // Updates from the generic name that are waiting to be sent to the refresher subscriber for processing.
        private Dictionary<object, DataItemValue> gnDataValues = new Dictionary<object, DataItemValue>();

        // Capture the tick of the last time when the updates is called so that we can align it
        // with the refresh rate, otherwise it will drift around.
        private long previousRefreshTicks;

        // Advance DataLink Data Structure
        private Dictionary<string, bool> advanceDataLinkConstantFlag;

        /// <summary>
        /// Taken from the generic name utility in GetResolvedGN. When false, ReplaceCurrentData
        /// leaves expressions unchanged.
        /// </summary>
        private bool canResolveDataInBindings;
        /// <summary>
        /// Set by Run and used by GetRuntimeData to load each element's modifier, so Run must come
        /// before initialization.
        /// </summary>
        private RuntimeFileDataAccessor fileDataAccessor;

        // A flag to indicate that the window has been activated / deactivated.
        private bool isWindowActive = true;

        // Runtime Mode
        private DataLinkMode mode;

        // Item Separator
        private string itemSeparator;

        // Blinking Suffix
        private string blinkSuffix;

        // ColorChange Suffix
        private string colorChangeSuffix;

        // A class containing all the runtime solutions.
        private DataLinkRuntimeRepository repository;

        // The IDataProvider plugin implementation.
        private IDataProvider dataProvider;

        // The Graphic Components will DataLink which include Child DataLink Components.
        private List<FrameworkElement> graphicComponents;

        // Generic Name
        private IGenericName genericName;

        // GenericName Setup: GenericName Subscriber/GenericName Publisher.
        private GenericNameSubscriber gnSubscriber;

        // Data Source Setup: Data Source Subscriber/Data Source Publisher.
        private DataSourceSubscriber dataSubscriber;

        // Flasing Status Subscriber.
        private FlashingSourceSubscriber flashSubscriber;

        // Internal refresher
        private UpdateRefresher refresher;

        // The configured refresh rate
        private uint refreshRate = 0;

        // The configured Data Provider name
        private string dataProviderName;

        // Additional argumetns for the Data Provider
        private object dataProviderArgument;

        // A class that manages the acknowledgement for the blinking items.
        private RuntimeAckManager ackManager;

        // A flag to indicate if this runtime component has rendered its view
        private bool viewRendered;

        // Controls compatibility
        private CompatibilityController compatibilityController;

        #endregion Private Fields

        #region Constructors

        public DataLinkRuntimeController(DataLinkComponent component) : base(component)
        {
            // repository stays null until Start creates it, so members that read it, such as
            // HasData, need Run to have been called first.
            this.graphicComponents = new List<FrameworkElement>();
            this.isProviderInitialized = false;
            this.isWindowActive = true;
            this.gnDataValues = new Dictionary<object, DataItemValue>();
            this.viewRendered = false;
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="DataLinkRuntimeController"/> is active.
        /// This indicates if we should update to the further more.
        /// </summary>
        /// <value><c>true</c> if active; otherwise, <c>false</c>.</value>
        public bool IsWindowActive
        {
            get { return this.isWindowActive; }
            set { this.isWindowActive = value; }
        }

        /// <summary>
        /// Gets the mode.
        /// </summary>
        /// <value>The mode.</value>
        public DataLinkMode Mode
        {
            get { return this.mode; }
        }

        /// <summary>
        /// Gets the solution.
        /// </summary>
        /// <value>The solution.</value>
        public DataLinkRuntimeRepository Repository
        {
            get { return this.repository; }
        }

        /// <summary>
        /// Gets or sets the data provider.
        /// </summary>
        /// <value>The data provider.</value>
        public IDataProvider DataProvider
        {
            get { return this.dataProvider; }
            set { this.dataProvider = value; }
        }

        /// <summary>
        /// Gets or sets the graphic components.
        /// </summary>
        /// <value>The graphic components.</value>
        public List<FrameworkElement> GraphicComponents
        {
            get { return this.graphicComponents; }
            set { this.graphicComponents = value; }
        }

        /// <summary>
        /// Gets or sets the generic name.
        /// </summary>
        /// <value>The generic name.</value>
        public IGenericName GenericName
        {
            get { return this.genericName; }
            set { this.genericName = value; }
        }

        /// <summary>
        /// Gets or sets the GenericNameSubscriber.
        /// </summary>
        /// <value>The GenericNameSubscriber.</value>
        public GenericNameSubscriber GNSubscriber
        {
            get { return this.gnSubscriber; }
            set { this.gnSubscriber = value; }
        }

        /// <summary>
        /// Gets or sets the DataSourceSubscriber.
        /// </summary>
        /// <value>The DataSourceSubscriber.</value>
        public DataSourceSubscriber DataSubscriber
        {
            get { return this.dataSubscriber; }
            set { this.dataSubscriber = value; }
        }

        /// <summary>
        /// Gets or sets the flasing subscriber.
        /// </summary>
        /// <value>The flash subscriber.</value>
        public FlashingSourceSubscriber FlashSubscriber
        {
            get { return this.flashSubscriber; }
            set { this.flashSubscriber = value; }
        }

        /// <summary>
        /// Gets or sets the refresher.
        /// </summary>
        /// <value>The refresher.</value>
        public UpdateRefresher Refresher
        {
            get { return this.refresher; }
            set { this.refresher = value; }
        }

        /// <summary>
        /// Gets or sets the refresh rate.
        /// </summary>
        /// <value>The refreshRate.</value>
        public uint RefreshRate
        {
            get { return this.refreshRate; }
            set { this.refreshRate = value; }
        }

        /// <summary>
        /// Gets or sets the name of the data provider.
        /// </summary>
        /// <value>The name of the data provider.</value>
        public string DataProviderName
        {
            get { return this.dataProviderName; }
            set { this.dataProviderName = value; }
        }

        /// <summary>
        /// GEts or sets the data provider argument.
        /// </summary>
        /// <value>The data provider argument.</value>
        public object DataProviderArgument
        {
            get { return this.dataProviderArgument; }
            set { this.dataProviderArgument = value; }
        }

        /// <summary>
        /// Gets or sets the ack manager.
        /// </summary>
        /// <value>The ack manager.</value>
        public RuntimeAckManager AckManager
        {
            get { return this.ackManager; }
            set { this.ackManager = value; }
        }

        /// <summary>
        /// Gets a value indicating whether the runtime controller's owner has rendered its view.
        /// </summary>
        /// <value><c>true</c> if the owner has rendered its view; otherwise, <c>false</c>.</value>
        public bool ViewRendered
        {
            get { return this.viewRendered; }
        }

        /// <summary>
        /// Gets the compatibility controller.
        /// </summary>
        /// <value>The compatibility controller.</value>
        public CompatibilityController CompatibilityController
        {
            get { return this.compatibilityController; }
        }

        internal IRootCanvasIterator Iterator { get; set; }

        #endregion Public Properties

        #region Events
        #region Initialized
        public event EventHandler Initialized;
        /// <summary>
        /// Raised synchronously on the calling thread, which for a GN set rebuild is the background
        /// refresh thread.
        /// </summary>
        private void FireInitializedEvent(EventArgs args)
        {
            Logger.WriteTrace("DataLinkRuntimeController:FireInitializedEvent - Entry");

            if (null != Initialized)
            {
                Initialized(this, args);
            }

            Logger.WriteTrace("DataLinkRuntimeController:FireInitializedEvent - Exit");
        }
        #endregion Initialized
        #region StartReinitialize
        public event EventHandler StartReinitialize;       

        /// <summary>
        /// Raised on the dispatcher thread before a GN set rebuild, ahead of pending updates being
        /// cleared.
        /// </summary>
        private void FireStartReinitializeEvent(EventArgs args)
        {
            Logger.Instance.Debug("DataLinkRuntimeController:FireStartReinitializeEvent - Entry");

            if (null != StartReinitialize)
            {
                StartReinitialize(this, args);
            }

            Logger.Instance.Debug("DataLinkRuntimeController:FireStartReinitializeEvent - Exit");
        }
        #endregion StartReinitialize
        #endregion Events

        #region Public Methods

        /// <summary>
        /// Acknowledges the blinking.
        /// </summary>
        public void AcknowledgeBlinking()
        {
            Logger.WriteTrace("DataLinkRuntimeController:AcknowledgeBlinking - Entry");
            // Does nothing until InitializeSubscribers has created the acknowledgement manager.
            if (this.ackManager != null)
            {
                this.ackManager.AcknowledgeBlinking();
            }

            Logger.WriteTrace("DataLinkRuntimeController:AcknowledgeBlinking - Exit");
        }

        /// <summary>
        /// Start the Modifier process
        /// </summary>
        /// <param name="refreshRate">Refresh Rate for the containing module</param>
        /// <param name="gComponents">Graphic Component List.</param>
        public bool Run(uint refreshRate, List<FrameworkElement> gComponents, RuntimeFileDataAccessor accessor)
        {
            // Let's figure out which file contains the data we will be working with.
            accessor.IdentifyAssociatedFileData(this.Component.Name);
            // The accessor is kept for GetRuntimeData, both during initialization and in every
            // later rebuild.
            this.fileDataAccessor = accessor;

            // The item separator must be read before Start, since every composed item name
            // (status, blink, colour-change, engineering info) is built from it.
            this.itemSeparator = DataLinkConfigurationManager.GetConfigItem(DataLinkConstants.ConfigsDataItemFormats, DataLinkConstants.ConfigsDataItemSeparator).Data;

            int count = 0;
            if (gComponents != null)
            {
                count = gComponents.Count;
            }

            // A null gComponents leaves the list empty, as the count guard allows.
            this.graphicComponents = new List<FrameworkElement>(count);
            // The caller's list is copied, so later changes to it do not affect this controller.
            if (gComponents != null)
            {
                this.graphicComponents.AddRange(gComponents);
            }

            // The generic name, provider name and argument, and mode all come from the owning
            // component.
            this.genericName = this.Component.GetGenericName();
            this.refreshRate = refreshRate;
            this.dataProviderName = this.Component.DataProvider;
            this.dataProviderArgument = this.Component.DataProviderArgument;
            this.mode = this.Component.Mode;
            // Blink and colour-change suffixes are read from the provider's configuration entry;
            // PopulateBlinkingStatusTable and PopulateColorChangeTable append them to items.
            this.blinkSuffix = DataLinkConfigurationManager.GetConfigItem(DataLinkConstants.ConfigsDataProviders, dataProviderName).BlinkSuffix;
            this.colorChangeSuffix = DataLinkConfigurationManager.GetConfigItem(DataLinkConstants.ConfigsDataProviders, dataProviderName).ColorChangeSuffix;

            CreateDefaultColor();

            // Start performs the whole build synchronously. Run returns true once it finishes, and
            // a provider failure propagates out of it.
            this.Start();            

            return true;
        }

        /// <summary>
        /// Retrieves the type of the associated data.
        /// </summary>
        /// <param name="element">The graphic component.</param>
        /// <returns>The associated item(s).</returns>
        public List<string> RetrieveAssociatedDataItems(FrameworkElement element)
        {
            Logger.WriteTrace("DataLinkRuntimeController:RetrieveAssociatedDataItems - Entry");

            List<string> items = null;

            // Returns null before initialization finishes and when the element has no associated
            // items; otherwise it returns a copy the caller may change.
            if (initialized && this.repository.AssociatedItemList.ContainsKey(element)
                && this.repository.AssociatedItemList[element].Count > 0)
            {
                items = new List<string>();
                items.AddRange(this.repository.AssociatedItemList[element]);
            }

            Logger.WriteTrace("DataLinkRuntimeController:RetrieveAssociatedDataItems - Exit");
            return items;
        }

        /// <summary>
        /// Determines if the list of elements is associated with data.
        /// </summary>
        /// <param name="elements">The list of elements to resolve if they are composed of DataLink enabled items</param>
        /// <returns>A dictionary of element to boolean value indicating whether the element has data link items.</returns>
        public Dictionary<FrameworkElement, bool> HasData(List<FrameworkElement> elements)
        {
            // Every requested element gets an entry, which is false when the element was not
            // recorded as having data.
            var result = new Dictionary<FrameworkElement, bool>();
            lock (repository.ComponentsWithData)
            {
                foreach (var element in elements)
                {
                    result[element] = this.repository.ComponentsWithData.Contains(element);
                }
            }

            return result;
        }

        /// <summary>
        /// Changes the refresh rate.
        /// </summary>
        /// <param name="newRefreshRate">New refresh rate.</param>
        public void ChangeRefreshRate(uint newRefreshRate)
        {
            // The field is updated first, so CreateProvider can pick up a rate changed while the
            // provider initializes. The drift baseline is reset because the old interval no longer
            // applies.
            this.refreshRate = newRefreshRate;
            this.previousRefreshTicks = 0;

            if (this.refresher != null)
            {
                try
                {
                    this.refresher.ChangeRefreshRate(newRefreshRate);
                }
                catch (Exception ex)
                {
                    Logger.Instance.Info("DataLinkRuntimeController::ChangeRefreshRate Refresher - " + ex.ToString(), ex);
                }
            }

            // The provider is told only after its Initialize succeeded. Failures from the
            // refresher or the provider are logged and swallowed.
            if (this.dataProvider != null && this.isProviderInitialized)
            {
                try
                {
                    this.dataProvider.RefreshRate = newRefreshRate;
                }
                catch (Exception ex)
                {
                    Logger.Instance.Info("DataLinkRuntimeController::ChangeRefreshRate Data Provider - " + ex.ToString(), ex);
                }
            }
        }

        /// <summary>
        /// Sets the window active state
        /// </summary>
        /// <param name="active"></param>
        public void SetWindowActive(bool active)
        {
            this.isWindowActive = active;
            // Forwarded to the provider only after it initialized successfully; a provider
            // exception is logged as a warning.
            if (this.dataProvider != null && this.isProviderInitialized)
            {
                try
                {
                    this.dataProvider.IsActive = active;
                }
                catch (Exception ex)
                {
                    Logger.Instance.Warn("DataLinkRuntimeController::SetWindowActive - " + ex.ToString(), ex);
                }
            }
        }

        /// <summary>
        /// Stop the Datalink Engine. 
        /// </summary>
        public void Stop()
        {
            Logger.WriteTrace("DataLinkRuntimeController:Stop - Entry");

            // The volatile flag is raised before cleanup, so initialization loops and event
            // handlers on other threads stop at their next check.
            this.isStopped = true;

            CleanUp();

            Logger.WriteTrace("DataLinkRuntimeController:Stop - Exit");
        }

        /// <summary>
        /// Called when the generic name bindings have changed
        /// </summary>
        /// <param name="bindings">Binding Information</param>
        /// <param name="isSetChanged">Indicates whether entire set was replace. When true, clear the all non-system value</param>
        internal void OnGNBindingsChanged(bool isSetChanged, Dictionary<string, string> bindings, bool isCaseSensitive)
        {
            Logger.WriteTrace("DataLinkRuntimeController:OnGNBindingsChanged - Entry");

            if (!this.isStopped)
            {
                // A set change marks isGNSetChanged, and starts a rebuild only when none is
                // running. If one is running, the flag alone makes that rebuild repeat or schedule
                // another.
                if (isSetChanged)
                {
                    // GenericNameSet has changed therefore we need to refresh everything.
                    this.isGNSetChanged = true;
                    if (!this.isGNSetChanging)
                    {
                        this.isGNSetChanging = true;
                        this.ProcessGNSetChanged();
                    }
                }
                else
                {
                    // A single binding change only updates the constants stored for elements.
                    this.ProcessGNBindingsChanged(bindings, isCaseSensitive);
                }
            }

            Logger.WriteTrace("DataLinkRuntimeController:OnGNBindingsChanged - Exit");
        }

        public void Flash(bool flashOn)
        {
            Logger.WriteTrace("DataLinkRuntimeController:Flash - Entry");

            if (flashSubscriber != null)
            {
                flashSubscriber.Flash(flashOn);
            }

            Logger.WriteTrace("DataLinkRuntimeController:Flash - Exit");
        }

        /// <summary>
        /// After the view is rendered we need to ensure we do the following:
        /// 1) Transpose the generic names into real data items and re-process those values
        /// 2) Flag the runtime controller that it can now send data updates
        /// </summary>
        public void ProcessPostRender()
        {
            // viewRendered is set only when a data subscriber exists and the controller is
            // running. From then on, initialization no longer fills ComponentsWithData.
            if (!this.isStopped && dataSubscriber != null)
            {
                this.viewRendered = true;
                this.dataSubscriber.ProcessPostRender();
            }
        }

        internal object GetSubElement(string propertyName, FrameworkElement element, object subElement, bool isUsePropertyPath, out string actualPropertyName, out bool fromCache)
        {
            object temp = null;
            // Property-path links report the whole name as the actual property, with no sub
            // element and fromCache true; other names are resolved by GetSubProperty.
            fromCache = true;

            if (isUsePropertyPath)
            {
                actualPropertyName = propertyName;
                subElement = null;
            }
            else
            {
                temp = GetSubProperty(propertyName, element, subElement, out actualPropertyName, out fromCache);
            }

            return temp;
        }

        internal bool ContinueDataLinkProcess(EvaluationErrorCode errorCode)
        {
            // Every error code except item-not-found and GN-not-defined lets processing continue.
            var cond = errorCode != EvaluationErrorCode.ItemNotFound && errorCode != EvaluationErrorCode.GNNotDefined;
            return cond;
        }

        internal void SaveOriginalDataLinkProperty(FrameworkElement element, string propertyName, object subElement, string subPropertyName)
        {
            // Keeps the first value seen for each element and whole property name, read through
            // the property path, from the element itself or from the sub element; later calls for
            // the same name change nothing.
            if (!this.repository.OriginalDataLinkPropertyList.ContainsKey(element))
            {
                this.repository.OriginalDataLinkPropertyList.Add(element, new Dictionary<string, object>());
            }

            if (!this.repository.OriginalDataLinkPropertyList[element].ContainsKey(propertyName))
            {
                object temp = null;
                bool isPropPath = false;
                if (element is IUsePropertyPath)
                {
                    isPropPath = (element as IUsePropertyPath).IsSupportedPropertyPath(propertyName);
                }

                if (!isPropPath)
                {
                    if (subElement == null)
                    {
                        temp = DataLinkThreadHelper.GetPropertyValue(element, propertyName, repository);
                    }
                    else
                    {
                        temp = DataLinkThreadHelper.GetNonDOPropertyValue(element, subElement, subPropertyName, repository);
                    }
                }
                else
                {
                    temp = UsePropertyPath.GetPropertyValue(element as IUsePropertyPath, propertyName);
                }

                this.repository.OriginalDataLinkPropertyList[element].Add(propertyName, temp);
            }
        }

        internal void CreateUpdateActions(FrameworkElement element, Dictionary<object, DataItemValue> hashTable, DataLinkModifier modifier, Dictionary<String, String> replacedExpression)
        {
            var actions = new List<UpdateAction>();
            // Builds updates for simple links that have only an alternate value, using the map
            // from alternate text to resolved item made during engineering-info setup.
            foreach (var dataLink in modifier.DataLinks)
            {
                if (dataLink is SimpleDataLink)
                {
                    var simpleDataLink = dataLink as SimpleDataLink;
                    var alternateValue = simpleDataLink.AlternateValue + "";

                    if (string.IsNullOrEmpty(simpleDataLink.Value + "") && !string.IsNullOrEmpty(alternateValue))
                    {
                        var action = new UpdateAction();
                        action.WholePropertyName = simpleDataLink.PropertyName;
                        action.Element = element;
                        var actualPropertyName = (string)null;
                        var fromCache = false;
                        var subElement = (object)null;

                        
                        subElement = GetSubElement(simpleDataLink.PropertyName, element, element, simpleDataLink.IsUsingPropertyPath, out actualPropertyName, out fromCache);

                        // Without an actual property name, the action keeps no PropertyName and no
                        // SubElement.
                        if (!string.IsNullOrEmpty(actualPropertyName))
                        {
                            action.SubElement = subElement;
                            action.PropertyName = actualPropertyName;
                        }

                        action.IsUsePropertyPath = dataLink.IsUsingPropertyPath;

                        DataItemValue value = null; string initialValue = null;
                        // A link is updated only when its alternate text has a non-null mapping.
                        // The value is the mapped item's DataValue from hashTable, or NaN when the
                        // table holds no value for that item.
                        if (replacedExpression.TryGetValue(alternateValue, out initialValue) && initialValue != null)
                        {
                            if (hashTable.TryGetValue(initialValue, out value))
                            {
                                action.Value = value.DataValue;
                            }
                            else
                            {
                                action.Value = double.NaN;
                            }
                            actions.Add(action);
                        }
                    }
                }
            }

            if (actions.Count > 0)
            {
                foreach (var action in actions)
                {
                    this.QueueUpdateAction(action);
                }
            }
        }

        // Show the elements again without making the debugger remove it as focused elements.
        internal void UnHideComponent(FrameworkElement element)
        {
            // Mirrors HideComponent: nothing happens in debug mode, unfreezing happens on the UI
            // thread, and other threads dispatch synchronously.
            if (mode != DataLinkMode.DebugMode)
            {
                if (DataLinkThreadHelper.IsInUIThread(element))
                {
                    if (!(element is IManageDelayedData))
                    {
                        IntermediatePropertyManager.Unfreeze(element);
                    }
                }
                else
                {
                    element.Dispatcher.Invoke(DispatcherPriority.Normal, new HideComponentDelegate(UnHideComponent), element);
                }
            }
        }

        internal void GenerateAlarmItems(ITree tree, List<object> alarmItems)
        {
            // Window and tag function roots contribute their content directly; any other tree
            // contributes the first tag GetFirstTag finds. Duplicates are not added.
            switch (tree.Type)
            {
                case DataLinkExpressionParser.IPCSWND:
                case DataLinkExpressionParser.IPCSTAG:
                    var txt = DataLinkStaticHelper.GetFunctionContent(tree.Text);
                    if (!alarmItems.Contains(txt))
                    {
                        alarmItems.Add(txt);
                    }

                    break;
                default:
                    var tag = this.GetFirstTag(tree);
                    if (tag != null && !alarmItems.Contains(tag))
                    {
                        alarmItems.Add(tag);
                    }
                    break;
            }
        }

        #endregion Public Methods

        #region Private Methods

        private delegate void DisposeProviderDelegate();
        private delegate void DoCleanUp();
        private delegate void GNSetChangedDelegate();
        private delegate DataLinkModifier GetElementData(FrameworkElement element);
        private delegate bool GetSetDebugData(DependencyObject element);
        private delegate void HideComponentDelegate(FrameworkElement element);
        private delegate void InitRepository();
        private delegate Dictionary<string, string> ResolveGN(UIElement control, ICollection<string> genericNames);
        private delegate void StartDelegate(object controller);
        private delegate void UnhideComponentsDelegate();

        /// <summary>
        /// Updates are grouped under the sub element when there is one, otherwise under the
        /// element, together with the resolved property name.
        /// </summary>
        private void QueueUpdateAction(UpdateAction action)
        {
            object target;
            if (action.SubElement == null)
            {
                target = action.Element;
            }
            else
            {
                target = action.SubElement;
            }

            lock (this.repository.UpdateActionList)
            {
                this.repository.AddUpdateAction(target, action.PropertyName, action);
            }
        }

        private object GetSubProperty(string propertyName, FrameworkElement element, object subElement, out string actualPropertyName, out bool fromCache)
        {
            fromCache = false;
            actualPropertyName = propertyName;

            // Null is returned for a null name, a name without the property separator, or a null
            // starting object; actualPropertyName then stays the full name.
            if (propertyName == null || !propertyName.Contains(DataLinkConstants.PropertySeparator) || subElement == null)
            {
                Logger.Instance.Debug("DataLinkRuntimeController:GetSubElement - Return Null");
                return null;
            }

            object cachedSubElement = null;
            lock (this.repository.SubElementList)
            {
                Dictionary<string, SubElementContent> subElements = null;
                SubElementContent content;
                // A cached resolution for this element and name is looked up first.
                if (this.repository.SubElementList.TryGetValue(element, out subElements) && subElements.TryGetValue(propertyName, out content))
                {
                    actualPropertyName = content.actualPropertyName;
                    cachedSubElement = content.subElement;
                }
            }

            if (cachedSubElement != null)
            {
                fromCache = true;
                return cachedSubElement;
            }

            // If the whole name is a property the descriptor lookup finds on subElement, that
            // object is itself the target. The lookup is given a two-minute timeout.
            var timeout = new TimeSpan(0, 2, 0);
            var descriptor = DataLinkThreadHelper.GetPropertyDescriptor(element, subElement, propertyName, this.repository, timeout);
            if (descriptor != null)
            {
                Logger.Instance.Debug("DataLinkRuntimeController:GetSubElement - Same Sub Element returned");
                return subElement;
            }

            // Otherwise the first segment is resolved, and it may carry an index or a name-value
            // match inside the collection brackets. Supposing '.' as separator, square brackets
            // and '=' as assignment operator, 'Items[2].Background' reads Items, takes element 2
            // and leaves 'Background'; 'Series[Name=A].Fill' takes the first item whose Name is
            // 'A'.
            string[] properties = propertyName.Split(new string[] { DataLinkConstants.PropertySeparator }, StringSplitOptions.None);
            string firstProperty = string.Copy(properties[0]);
            int collectionIndex = -1;
            string matchPropertyName = null;
            string matchPropertyValue = null;

            if (firstProperty.Contains(DataLinkConstants.PropertyCollectionFrontBracket) && firstProperty.EndsWith(DataLinkConstants.PropertyCollectionEndBracket))
            {
                firstProperty = firstProperty.Substring(0, firstProperty.LastIndexOf(DataLinkConstants.PropertyCollectionFrontBracket));
                string indexer = properties[0].Substring(properties[0].LastIndexOf(DataLinkConstants.PropertyCollectionFrontBracket) + 1);
                indexer = indexer.Substring(0, indexer.Length - 1);

                if (indexer.Contains(DataLinkConstants.PropertyNameAssignmentOperator))
                {
                    string[] assignment = indexer.Split(new string[] { DataLinkConstants.PropertyNameAssignmentOperator }, StringSplitOptions.None);
                    if (assignment.Length == 2)
                    {
                        matchPropertyName = assignment[0];
                        matchPropertyValue = assignment[1];
                    }
                }
                else
                {
                    // A non-numeric index makes Convert.ToInt32 throw.
                    collectionIndex = Convert.ToInt32(indexer);
                }
            }

            object propertyValue = DataLinkThreadHelper.GetNonDOPropertyValue(element, subElement, firstProperty, this.repository);
            if (propertyValue != null)
            {
                IList list = null;
                // An out-of-range index yields null and clears actualPropertyName, which makes
                // callers skip the update.
                if (collectionIndex > -1)
                {
                    list = propertyValue as IList;
                    if (collectionIndex < list.Count)
                    {
                        propertyValue = list[collectionIndex];
                    }
                    else
                    {
                        propertyValue = null;
                        actualPropertyName = null;
                    }
                }
                else if (matchPropertyName != null && matchPropertyValue != null && propertyValue is IList)
                {
                    // When no item matches, propertyValue is still the collection itself, which
                    // then becomes the sub element.
                    list = propertyValue as IList;
                    for (int i = 0, count = list.Count; i < count; i++)
                    {
                        object item = list[i];
                        string itemValue = DataLinkThreadHelper.GetNonDOPropertyValue(element, item, matchPropertyName, this.repository) as string;
                        if (itemValue == matchPropertyValue)
                        {
                            propertyValue = item;
                            break;
                        }
                    }
                }

                if (propertyValue != null)
                {
                    subElement = propertyValue;
                    // The remainder drops the first segment and the single character after it.
                    // With more than two segments, the remainder is resolved recursively from the
                    // new sub element.
                    string remainingPropertyName = propertyName.Substring(0, properties[0].Length + 1);
                    remainingPropertyName = propertyName.Substring(remainingPropertyName.Length);
                    actualPropertyName = remainingPropertyName;

                    if (properties.Length > 2)
                    {
                        subElement = GetSubProperty(remainingPropertyName, element, subElement, out actualPropertyName, out fromCache);
                    }
                }
            }
            else
            {
                // A null first property gives a null sub element, while actualPropertyName stays
                // the full name.
                subElement = null;
            }

            return subElement;
        }

        private void DataSubscriber_EvaluateElapsed(object sender, EventArgs e)
        {
            // Each evaluation-elapsed signal from the data subscriber forces an immediate refresh
            // while the controller runs.
            if (!this.isStopped && this.repository != null && this.refresher != null)
            {
                this.refresher.RefreshNow(this.repository, false);
            }
        }

        private void Refresher_RefreshElapsed(object sender, EventArgs e)
        {
            Logger.WriteTrace("DataLinkRuntimeController:refresher_RefreshElapsed - Entry");

            if (!this.isStopped)
            {
                try
                {
                    // Masking with int.MaxValue keeps the tick count non-negative across
                    // wrap-around. A baseline of 0 means none, so the tick is only recorded. With
                    // rate 1000 and baseline 5000: at 6250 the drift is 250, so SyncRefresh(750)
                    // pulls in the next tick and the baseline is cleared; at 6050 the drift is 50
                    // and the baseline advances to 6000; at 7200 the baseline restarts at 7200.
                    long currentTicks = Environment.TickCount & int.MaxValue;
                    if (this.previousRefreshTicks != 0)
                    {
                        this.previousRefreshTicks += this.RefreshRate;
                        long drift = currentTicks - this.previousRefreshTicks;
                        if (drift > 100 && drift < this.RefreshRate)
                        {
                            this.refresher.SyncRefresh(this.RefreshRate - drift);
                            this.previousRefreshTicks = 0;
                        }
                        else if (drift < 0 || drift >= this.RefreshRate)
                        {
                            this.previousRefreshTicks = currentTicks;
                        }
                    }
                    else
                    {
                        this.previousRefreshTicks = currentTicks;
                    }
                }
                catch (Exception ex)
                {
                    // A timing failure only drops the baseline; the update work below still runs.
                    this.previousRefreshTicks = 0;
                    Logger.Instance.Debug("DataLinkRuntimeController:Refresher_RefreshElapsed - Failed to synchronize refresh time", ex);
                }

                Dictionary<object, DataItemValue> values = null;
                // Pending GN values are taken out as a snapshot under the lock, so
                // ReplaceConstantGNValue can keep adding while this tick queues them as one VALUES
                // update.
                lock (this.gnDataValues)
                {
                    if (this.gnDataValues.Count > 0)
                    {
                        values = new Dictionary<object, DataItemValue>(this.gnDataValues);
                        this.gnDataValues.Clear();
                    }
                }

                if (values != null)
                {
                    var updates = new DataItemChangedEventArgs(PROVIDER_DATA_TYPE.VALUES, values);
                    lock (this.repository.DataUpdateList)
                    {
                        this.repository.DataUpdateList.Enqueue(updates);
                    }
                }

                if (this.dataSubscriber != null)
                {
                    // The data subscriber refreshes only when GN values were queued or when some
                    // element depends on the time function item.
                    if (this.repository.DataItemGraphicComponentList.ContainsKey(DataLinkConstants.TIME_FUNCTION) || values != null)
                    {
                        this.dataSubscriber.RunRefresh();
                    }
                }
            }

            Logger.WriteTrace("DataLinkRuntimeController:refresher_RefreshElapsed - Exit");
        }

        private void StopDataSourceSubscriber()
        {
            Logger.WriteTrace("DataLinkRuntimeController:StopDataSourceSubscriber - Entry");

            // Stops the subscriber and unhooks its evaluation event; RestartDataSourceSubscriber
            // later replaces the instance.
            if (this.dataSubscriber != null)
            {
                this.dataSubscriber.Stop();
                this.dataSubscriber.EvaluateElapsed -= this.DataSubscriber_EvaluateElapsed;
            }

            Logger.WriteTrace("DataLinkRuntimeController:StopDataSourceSubscriber - Exit");
        }

        private void ProcessGNSetChanged()
        {
            Logger.WriteTrace("DataLinkRuntimeController:ProcessGenericNameSetChanged - Entry");

            // Posts the rebuild to the component's dispatcher at Loaded priority and returns at
            // once; without a component nothing is scheduled.
            if (this.component == null)
            {
                return;
            }

            this.component.Dispatcher.BeginInvoke(DispatcherPriority.Loaded, new Action<object>(obj => this.InternalProcessGNSetChanged()), null);

            Logger.WriteTrace("DataLinkRuntimeController:ProcessGenericNameSetChanged - Exit");
        }

        private void InternalProcessGNSetChanged()
        {
            // Runs on the dispatcher thread; a stop that arrived in the meantime cancels the
            // rebuild.
            if (this.isStopped)
            {
                // Not to process anymore.
                return;
            }
            // Stop whatever we are doing.
            this.FireStartReinitializeEvent(new EventArgs());

            // Clear Update list
            lock (repository.DataUpdateList)
            {
                // Updates queued for the old bindings are discarded before the rebuild.
                repository.DataUpdateList.Clear();
            }

            // Create a delegate and initialize it with a newly created thread.
            if (this.gnSetChangedAsyncResult == null || this.gnSetChangedAsyncResult.IsCompleted == true)
            {
                //Every time we need a data link update, these are the steps we need to perform:
                //  1. Close DataProvider.
                //  2. Reinitialize DataProvider.
                //  3. Leaving the rest undisturbed.
                var asyncCaller = new GNSetChangedDelegate(this.RefreshRepository);
                // Only one rebuild runs at a time: a new one starts only when there is none, or
                // when the previous asynchronous call has completed. The delegate is passed as
                // state so the callback can call EndInvoke on it.
                this.gnSetChangedAsyncResult = asyncCaller.BeginInvoke(new AsyncCallback(RefreshRepositoryCompleted), asyncCaller);
            }
        }

        private void RefreshRepository()
        {
            Logger.WriteTrace("DataLinkRuntimeController:RefreshRepository - Entry");

            // Runs on a thread-pool thread. Data updates and flashing stop before the repository
            // is touched.
            this.StopDataSourceSubscriber();

            if (this.flashSubscriber != null)
            {
                this.flashSubscriber.StopFlashing();
            }

            do
            {
                // Inside each pass the refresher is torn down and hidden elements are unfrozen
                // before the repository is cleared, since InitializeRepository hides data-bound
                // elements again.
                this.isGNSetChanged = false;
                if (this.refresher != null)
                {
                    this.refresher.RefreshElapsed -= this.Refresher_RefreshElapsed;
                    this.refresher.StopRefresher();
                    this.refresher = null;
                }
                this.UnhideComponents();
                // The same repository instance is cleared and refilled, unlike Start, which
                // creates a new one.
                this.repository.Clear(false);

                // Invoke blocks this background thread until the whole pass has finished on the
                // dispatcher.
                this.Component.Dispatcher.Invoke(DispatcherPriority.Normal, (InitRepository)InitializeRepository); // Have to run it in the main thread
                if (this.mode == DataLinkMode.DebugMode)
                {
                    this.FireInitializedEvent(new EventArgs());
                }
            }
            while (this.isGNSetChanged); // Use this to check any Generic Name reset has been called while we are refreshing.

            Logger.WriteTrace("DataLinkRuntimeController:RefreshRepository - Exit");
        }

        private void RefreshRepositoryCompleted(IAsyncResult asyncResult)
        {
            Logger.WriteTrace("DataLinkRuntimeController:RefreshRepositoryCompleted - Entry");

            // Runs on the thread-pool thread after RefreshRepository. Data updates are restarted
            // before EndInvoke, so the subscriber and refresher come back even when the rebuild
            // threw.
            this.RestartDataSourceSubscriber();

            if (this.flashSubscriber != null)
            {
                this.flashSubscriber.RestartFlashing();
            }

            // A set change that arrived after the loop's last check is scheduled as a new rebuild.
            if (this.isGNSetChanged)
            {
                this.ProcessGNSetChanged();
            }

            this.isGNSetChanging = false;

            var result = (GNSetChangedDelegate)asyncResult.AsyncState;
            try
            {
                // EndInvoke rethrows any exception from RefreshRepository, and it is only logged.
                result.EndInvoke(asyncResult);
            }
            catch (Exception e)
            {
                Logger.Instance.Warn("DataLinkRuntimeController:RefreshRepositoryCompleted - ", e);
            }

            // Post-render processing is repeated for the new data subscriber.
            dataSubscriber.ProcessPostRender();

            Logger.WriteTrace("DataLinkRuntimeController:RefreshRepositoryCompleted - Exit");
        }

        private void RestartDataSourceSubscriber()
        {
            Logger.WriteTrace("DataLinkRuntimeController:RestartDataSourceSubscriber - Entry");

            // A new data subscriber and refresher are built at the current refreshRate. Unlike the
            // first start, the subscriber is marked as past its first evaluations and the
            // immediate refresh passes true; the GN and flash subscribers are kept.
            this.dataSubscriber = null;
            this.dataSubscriber = new DataSourceSubscriber(this, this.dataProvider);
            this.dataSubscriber.EvaluateElapsed += this.DataSubscriber_EvaluateElapsed;

            this.refresher = new UpdateRefresher(this.repository, this.refreshRate);
            this.refresher.RefreshElapsed += this.Refresher_RefreshElapsed;

            this.dataSubscriber.FirstFewEvaluationsElapsed = true;
            this.dataSubscriber.Start();

            this.refresher.Start();
            this.refresher.RefreshNow(repository, true);

            this.previousRefreshTicks = 0;

            Logger.WriteTrace("DataLinkRuntimeController:RestartDataSourceSubscriber - Exit");
        }

        private void ProcessGNBindingsChanged(Dictionary<string, string> bindings, bool isCaseSensitive)
        {
            Logger.WriteTrace("DataLinkRuntimeController:ProcessGenericNameChanged - Exit");

            // Nothing happens without bindings, or when no element stored constant GNs.
            if (bindings != null && bindings.Count > 0)
            {
                int processCount = repository.ConstantGNList.Count;

                if (processCount > 0)
                {
                    var values = new Dictionary<object, DataItemValue>();
                    var updates = new DataItemChangedEventArgs(PROVIDER_DATA_TYPE.VALUES, values);

                    // updates from the runtime and the GN physical source
                    foreach (KeyValuePair<string, string> change in bindings)
                    {
                        if (processCount > 0)
                        {
                            this.ReplaceConstantGNValue(change, isCaseSensitive, updates);
                        }
                    }
                }
            }

            Logger.WriteTrace("DataLinkRuntimeController:ProcessGenericNameChanged - Exit");
        }

        private void ReplaceConstantGNValue(KeyValuePair<string, string> bindingValue, bool isCaseSensitive, DataItemChangedEventArgs updates)
        {
            Logger.WriteTrace("DataLinkRuntimeController::ReplaceSystemGNValue - Entry");

            // Every element's constants are scanned, and every key matching the binding is
            // updated, compared case-insensitively unless isCaseSensitive is set.
            var ignoreCase = !isCaseSensitive;

            lock (repository.ConstantGNList)
            {
                foreach (var item in repository.ConstantGNList)
                {
                    var keyCollection = new List<String>(item.Value.Keys);

                    foreach (var key in keyCollection)
                    {
                        if (string.Compare(bindingValue.Key, key, ignoreCase) == 0)
                        {
                            // If the value is Null or Empty String, we need to update to DataLinkRepository
                            object value = null;
                            // Null or empty input becomes an empty string, unlike
                            // StoreConstGNsToRepository, which stores an empty initial value as
                            // null. Text-treated system GNs keep the string; other values become
                            // the number IsNumeric parses, or stay a string when not numeric. For
                            // an ordinary GN, '12.5' is stored as a number.
                            if (!string.IsNullOrEmpty(bindingValue.Value))
                            {
                                var gnInfo = item.Value[key];

                                // If the constant GN is not numeric, we just pass the value as a string. 
                                if (((gnInfo.IsSystemPredefined && gnInfo.TreatAsText) || !ExpressionHelper.IsNumeric(bindingValue.Value, out value)))
                                {
                                    value = bindingValue.Value;
                                }
                            }
                            else
                            {
                                value = string.Empty;
                            }

                            // Update the Constant Value
                            item.Value[key].BindingValue = value;

                            // Update for the UI
                            var dataValue = new DataItemValue(key, value);
                            // The UI update is queued in gnDataValues, where the last value per
                            // key wins, and flushed on the next refresh tick. gnDataValues is
                            // locked while the ConstantGNList lock is held.
                            lock (gnDataValues)
                            {
                                gnDataValues[key] = dataValue;
                            }

                            updates.DataItemValues[key] = dataValue;
                        }
                    }
                }
            }

            Logger.WriteTrace("DataLinkRuntimeController::ReplaceSystemGNValue - Exit");
        }

        private void CleanUp()
        {
            Logger.WriteTrace("DataLinkRuntimeController:CleanUp - Entry");
            try
            {
                // Shutdown stops the GN subscriber, ends the data subscriber, stops flashing and
                // the refresher, and unhooks the refresh event.
                if (this.gnSubscriber != null)
                {
                    this.gnSubscriber.Stop();
                }

                if (this.dataSubscriber != null)
                {
                    this.dataSubscriber.End();
                }

                if (this.flashSubscriber != null)
                {
                    this.flashSubscriber.Stop();
                }

                if (this.refresher != null)
                {
                    this.refresher.Stop();
                    this.refresher.RefreshElapsed -= this.Refresher_RefreshElapsed;
                }

                // cleanup the Data Provider       
                if (this.dataProvider != null)
                {
                    //  Dispose the data provider in another thread.
                    var asyncCaller = new DisposeProviderDelegate(this.dataProvider.Dispose);
                    // BeginInvoke returns at once; the callback ends the call and logs a disposal
                    // failure instead of throwing. dataProvider keeps its reference.
                    asyncCaller.BeginInvoke(new AsyncCallback(DisposeProviderThreadCallback), asyncCaller);
                }
            }
            catch (Exception e)
            {
                // Failures before disposal are logged and rethrown to the caller of Stop.
                Logger.Instance.Error("EXCEPTION IN DataLinkRuntimeController:CleanUp", e);
                throw;
            }

            Logger.WriteTrace("DataLinkRuntimeController:CleanUp - Exit");
        }

        private static void DisposeProviderThreadCallback(IAsyncResult ar)
        {
            try
            {
                // DisposeProviderDelegate is the result of the asynchronous operation. 
                var dataProviderDisposeDelegate = (DisposeProviderDelegate)ar.AsyncState;
                // Static callback on the thread-pool thread; EndInvoke surfaces any exception from
                // Dispose so it can be logged as a warning.
                dataProviderDisposeDelegate.EndInvoke(ar);
            }
            catch (Exception e)
            {
                Logger.Instance.Warn(e.ToString());
            }
        }

        private String ReplaceCurrentData(String expression, List<KeyValuePair<string, GenericNameBindingInfo>> gnBindingInfo)
        {
            String finalExp = expression;

            // Nothing is replaced when current-data resolution is off or when there are no
            // bindings.
            if (!this.canResolveDataInBindings || gnBindingInfo == null || gnBindingInfo.Count == 0)
            {
                return finalExp;
            }

            string regExp, actualExp;
            foreach (var pair in gnBindingInfo)
            {
                var key = pair.Key;
                var info = pair.Value;

                // Only bindings flagged IsCurrentData whose key occurs in the text are rewritten,
                // using GetFunctionContent of their InitialValue as the data item.
                if (info.IsCurrentData && finalExp.Contains(key))
                {
                    var valueByExp = DataLinkStaticHelper.GetFunctionContent(info.InitialValue);

                    // First, a quoted GN call, possibly wrapped in spaces and parentheses inside
                    // the quotes, is replaced quotes and all by a data function call with the
                    // string parameter. Then any remaining bare GN call gets the data function
                    // with the GN parameter. The key is regex-escaped so its characters match
                    // literally.
                    regExp = @"(""(\s*\(*)*)@GN\(" + Regex.Escape(key) + @"\)((\s*\)*)*"")";
                    actualExp = DataLinkConstants.IPCSDLCDATA_FUNCTION + DataLinkConstants.FUNCTION_OPEN_PAREN
                        + valueByExp + DataLinkConstants.FunctionParameterSeparator
                        + DataLinkConstants.IPCSDLCDATA_STRING_PARAM + DataLinkConstants.FUNCTION_CLOSE_PAREN;

                    finalExp = Regex.Replace(finalExp, regExp, actualExp);

                    regExp = @"@GN\(" + Regex.Escape(key) + @"\)";
                    actualExp = DataLinkConstants.IPCSDLCDATA_FUNCTION + DataLinkConstants.FUNCTION_OPEN_PAREN
                        + valueByExp + DataLinkConstants.FunctionParameterSeparator
                        + DataLinkConstants.IPCSDLCDATA_GN_PARAM + DataLinkConstants.FUNCTION_CLOSE_PAREN;

                    finalExp = Regex.Replace(finalExp, regExp, actualExp);
                }
            }
            return finalExp;
        }

        private void UnhideComponents()
        {
            if (mode != DataLinkMode.DebugMode)
            {
                // The unfreeze runs on the UI thread, and is dispatched synchronously from the
                // background rebuild thread when needed; debug mode never hid anything.
                if (DataLinkThreadHelper.IsInUIThread(this.Component))
                {
                    lock (repository.WithDataItem)
                    {
                        foreach (var element in repository.WithDataItem)
                        {
                            IntermediatePropertyManager.Unfreeze(element);
                        }
                    }
                }
                else
                {
                    this.Component.Dispatcher.Invoke(DispatcherPriority.Normal, new UnhideComponentsDelegate(UnhideComponents));
                }
            }
        }

        private DataLinkModifier GetRuntimeData(System.Windows.UIElement element)
        {
            // Loads the element's modifier from the accessor stored by Run.
            return this.fileDataAccessor.GetModifier(element);
        }

        private void GenerateDataItemComponentList(FrameworkElement element)
        {
            // Elements flagged by TokenizeModifierConditions fetch their condition and action
            // items as initial data instead of subscribing them. Simple and advance data link
            // items are always generated with addToInitData false.
            bool addToInitData = repository.GraphicComponentsWithInitData.Contains(element);
           
            // generate data item component list for Data Link.
            List<string> expressionCollection;

            if (repository.SimpleDataLinkList.TryGetValue(element, out expressionCollection))
            {
                foreach (var expression in expressionCollection)
                {
                    // The indexer lookups expect a tree for every listed expression under the same
                    // raw key. TokenizeExpressions registers expressions only after they parsed,
                    // so these lookups find one.
                    var tree = repository.ExpressionTokenList[element][expression];
                    this.GenerateDataItem(tree, element, false, expression, tree, false);
                }
            }

            // generate data item component list for Data Link Modifier.
            if (repository.ConditionExpressionList.TryGetValue(element, out expressionCollection))
            {
                foreach (var conditionExp in expressionCollection)
                {
                    var tree = repository.ConditionTokenList[element][conditionExp];
                    // Conditions count as conditional expressions for bit-status tracking. An
                    // element with a condition that references no data item is listed in
                    // NoDataItemGraphicComponentList.
                    if (!this.GenerateDataItem(tree, element, addToInitData, conditionExp, tree, true))
                    {
                        lock (repository.NoDataItemGraphicComponentList)
                        {
                            if (!repository.NoDataItemGraphicComponentList.Contains(element))
                            {
                                repository.NoDataItemGraphicComponentList.Add(element);
                            }
                        }
                    }
                }
            }

            if (repository.ActionExpressionList.TryGetValue(element, out expressionCollection))
            {
                foreach (var actionExp in expressionCollection)
                {
                    var action = repository.ExpressionTokenList[element][actionExp];
                    this.GenerateDataItem(action, element, addToInitData, actionExp, action, false);
                }
            }


            // generate data item component list for Alarm Blinking Condition.
            if (repository.AlarmBlinkingConditionExpression.TryGetValue(element, out expressionCollection))
            {
                foreach (var condition in expressionCollection)
                {
                    var type = repository.ConditionTokenList[element][condition];
                    // Alarm blinking conditions register only the tag part in the blinking table;
                    // colour-change conditions register the full item in the colour-change table.
                    this.GenerateAlarmItemComponent(type, element, true, addToInitData, condition, type, false);
                }
            }

            // generate data item component list for Alarm ColorChange Condition.
            if (repository.AlarmColorChangeConditionExpression.TryGetValue(element, out expressionCollection))
            {
                foreach (var conditionExp in expressionCollection)
                {
                    var type = repository.ConditionTokenList[element][conditionExp];
                    this.GenerateAlarmItemComponent(type, element, false, addToInitData, conditionExp, type, false);
                }
            }

            // generate data item component list for AdvanceLevelSetting.
            if (repository.AdvanceDataLinkList.TryGetValue(element, out expressionCollection))
            {
                foreach (var advancedDataLinkExp in expressionCollection)
                {
                    var tree = repository.ExpressionTokenList[element][advancedDataLinkExp];
                    bool isDataItemPresent = this.GenerateDataItem(tree, element, false, advancedDataLinkExp, tree, false);
                    // Each raw advance expression is flagged true when it references no data item,
                    // and the first flag per expression is kept.
                    if (!advanceDataLinkConstantFlag.ContainsKey(advancedDataLinkExp))
                    {
                        advanceDataLinkConstantFlag[advancedDataLinkExp] = !isDataItemPresent;
                    }
                }
            }

            // generate data item component list for Overview Blinking Condition.
            if (repository.OverviewBlinkConditionExpression.TryGetValue(element, out expressionCollection))
            {
                foreach (var condition in expressionCollection)
                {
                    var type = repository.ConditionTokenList[element][condition];
                    // Overview conditions contribute only when their root is the window function.
                    this.GenerateOverviewItemComponent(type, element, true, addToInitData);
                }
            }

            // generate data item component list for Overview ColorChange Condition.
            if (repository.OverviewColorChangeConditionExpression.TryGetValue(element, out expressionCollection))
            {
                foreach (var condition in expressionCollection)
                {
                    var type = repository.ConditionTokenList[element][condition];
                    this.GenerateOverviewItemComponent(type, element, false, addToInitData);
                }
            }
        }

        private void GenerateOverviewItemComponent(CommonTree tree, FrameworkElement element, bool isBlinking, bool addToInitData)
        {
            // Only a window function root is handled. Its content is the item for the blinking or
            // colour-change table, the data item map and the associated items, and it marks the
            // element as having data.
            if (tree.Type != DataLinkExpressionParser.IPCSWND)
            {
                return ;
            }

            var function = DataLinkStaticHelper.GetFunctionContent(tree.Text);

            if (isBlinking)
            {
                PopulateBlinkingStatusTable(addToInitData, function);
            }
            else
            {
                PopulateColorChangeTable(addToInitData, function);
            }

            lock (repository.DataItemGraphicComponentList)
            {
                // Overview items are added to the map directly, without the bit-status tracking
                // that StoreDataItemComponentList performs.
                List<FrameworkElement> elements = null;
                if (repository.DataItemGraphicComponentList.TryGetValue(function, out elements))
                {
                    if (!elements.Contains(element))
                    {
                        elements.Add(element);
                    }
                }
                else
                {
                    elements = new List<FrameworkElement>();
                    elements.Add(element);
                    repository.DataItemGraphicComponentList.Add(function, elements);
                }
            }

            this.AddToAssociatedDataItemList(element, function);

            withDataItem = true;
        }

        private void AddToAssociatedDataItemList(FrameworkElement element, string item)
        {
            // Each item is kept once per element, in first-seen order; RetrieveAssociatedDataItems
            // returns copies of this list.
            lock (repository.AssociatedItemList)
            {
                if (!repository.AssociatedItemList.ContainsKey(element))
                {
                    repository.AssociatedItemList.Add(element, new List<string>());
                }

                if (!repository.AssociatedItemList[element].Contains(item))
                {
                    repository.AssociatedItemList[element].Add(item);
                }
            }
        }

        private bool GenerateDataItem(ITree tree, FrameworkElement element, bool addToInitData, string originalExpression, ITree expressionTree, bool isConditionalExpression)
        {
            bool result = false;
            string dataItemName = string.Empty;
            string tokenText = string.Copy(tree.Text);

            // Returns true when the subtree references a data item. An empty token text ends the
            // search at this node without visiting its children.
            if (!string.IsNullOrEmpty(tokenText))
            {

                switch (tree.Type)
                {
                    // A tag token is the data item itself. It is mapped to the element and then
                    // either subscribed or queued for initial retrieval.
                    case DataLinkExpressionParser.IPCSDLCTAG:
                        dataItemName = tokenText;
                        StoreDataItemComponentList(tree, element, dataItemName, expressionTree, originalExpression, isConditionalExpression);
                        PopulateDataItemTable(addToInitData, dataItemName);
                        result = true;
                        withDataItem = true;
                        break;
                    case DataLinkExpressionParser.ALMATTRIBUTE:
                        dataItemName = DataLinkStaticHelper.RemoveStartEndQuotes(DataLinkStaticHelper.GetFunctionContent(tokenText));
                        StoreDataItemComponentList(tree, element, dataItemName, expressionTree, originalExpression, isConditionalExpression);
                        PopulateDataItemTable(addToInitData, dataItemName);
                        withDataItem = true;
                        result = true;
                        break;
                    case DataLinkExpressionParser.BITSTATUS:
                        dataItemName = DataLinkStaticHelper.RemoveStartEndQuotes(DataLinkStaticHelper.GetFunctionContent(tokenText));
                        // BITSTATUS appends the separator and the configured status suffix to the
                        // unquoted tag. BITSTATUSEX also appends its second parameter, so TAG1 and
                        // 2 give TAG1, separator, suffix and 2.
                        string defaultGetAttribute = DataLinkConfigurationManager.GetConfigItem(DataLinkConstants.ConfigsDataItemFormats, DataLinkConstants.ConfigsDialogStatusSuffix).Data;
                        dataItemName = dataItemName + this.itemSeparator + defaultGetAttribute;
                        StoreDataItemComponentList(tree, element, dataItemName, expressionTree, originalExpression, isConditionalExpression);
                        PopulateDataItemTable(addToInitData, dataItemName);
                        withDataItem = true;
                        result = true;
                        break;
                    // Suppressed-alarm items always go to SubscribedInitData, whatever
                    // addToInitData says.
                    case DataLinkExpressionParser.ALMSUPPRESSEDATTRIBUTE:
                        dataItemName = DataLinkStaticHelper.RemoveStartEndQuotes(DataLinkStaticHelper.GetFunctionContent(tokenText));
                        StoreDataItemComponentList(tree, element, dataItemName, expressionTree, originalExpression, isConditionalExpression);
                        lock (repository.SubscribedInitData)
                        {
                            if (!repository.SubscribedInitData.Contains(dataItemName))
                            {
                                repository.SubscribedInitData.Add(dataItemName);
                            }
                        }

                        withDataItem = true;
                        result = true;
                        break;
                    case DataLinkExpressionParser.BITSTATUSEX:
                        string[] parameters = DataLinkStaticHelper.ExtractFunctionParameter(DataLinkStaticHelper.GetFunctionContent(tokenText), DataLinkConstants.FunctionParameterSeparator);
                        string attribute = DataLinkConfigurationManager.GetConfigItem(DataLinkConstants.ConfigsDataItemFormats, DataLinkConstants.ConfigsDialogStatusSuffix).Data;
                        dataItemName = parameters[0] + this.itemSeparator + attribute + parameters[1];
                        StoreDataItemComponentList(tree, element, dataItemName, expressionTree, originalExpression, isConditionalExpression);
                        PopulateDataItemTable(addToInitData, dataItemName);
                        withDataItem = true;
                        result = true;
                        break;
                    // VALUEATTRIBUTE items are subscribed as engineering info rather than as data
                    // items.
                    case DataLinkExpressionParser.VALUEATTRIBUTE:
                        string[] parameters2 = DataLinkStaticHelper.ExtractFunctionParameter(DataLinkStaticHelper.GetFunctionContent(tokenText), DataLinkConstants.FunctionParameterSeparator);
                        dataItemName = parameters2[0] + this.itemSeparator + parameters2[1];
                        StoreDataItemComponentList(tree, element, dataItemName, expressionTree, originalExpression, isConditionalExpression);
                        lock (repository.SubscribedEngInfo)
                        {
                            if (!repository.SubscribedEngInfo.Contains(dataItemName))
                            {
                                repository.SubscribedEngInfo.Add(dataItemName);
                            }
                        }
                        
                        withDataItem = true;
                        result = true;
                        break;
                    // Variables, frame properties and GN strings are mapped to the element but do
                    // not count as data items, so an advance expression built only from them is
                    // flagged constant.
                    case DataLinkExpressionParser.GETVARIABLE:
                        dataItemName = DataLinkStaticHelper.RemoveStartEndQuotes(DataLinkStaticHelper.GetFunctionContent(tokenText));
                        StoreDataItemComponentList(tree, element, dataItemName, expressionTree, originalExpression, isConditionalExpression);
                        break;
                    case DataLinkExpressionParser.GETFRAMEPROPERTY:
                        StoreDataItemComponentList(tree, element, tokenText, expressionTree, originalExpression, isConditionalExpression);
                        break;

                    case DataLinkExpressionParser.GNSTRING:
                        dataItemName = DataLinkStaticHelper.GetDataItemFromStringGN(tokenText);
                        StoreDataItemComponentList(tree, element, dataItemName, expressionTree, originalExpression, isConditionalExpression);
                        break;                       
                    // Window and tag function tokens count as data items but are not recorded
                    // here; the alarm and overview generators record them.
                    case DataLinkExpressionParser.IPCSWND:
                    case DataLinkExpressionParser.IPCSTAG:
                        result = true;
                        break;
                    case DataLinkExpressionParser.VALUEATTRIBUTEEX:
                        string[] parameters3 = DataLinkStaticHelper.ExtractFunctionParameter(DataLinkStaticHelper.GetFunctionContent(tokenText), DataLinkConstants.FunctionParameterSeparator);
                        dataItemName = parameters3[0].Trim();
                        StoreDataItemComponentList(tree, element, dataItemName, expressionTree, originalExpression, isConditionalExpression);
                        PopulateDataItemTable(addToInitData, dataItemName);
                        withDataItem = true;
                        result = true;
                        break;
                    default:
                        // Any other node recurses into all of its children, and the result is true
                        // when any child's is.
                        int childCount = tree.ChildCount;
                        for (int i = 0; i < childCount; i++)
                        {
                            bool subResult = this.GenerateDataItem(tree.GetChild(i), element, addToInitData, originalExpression, expressionTree, isConditionalExpression);
                            result = (result == false) ? subResult : true;
                        }
                        break;
                }
            }

            return result;
        }

        private bool GenerateAlarmItemComponent(ITree tree, FrameworkElement element, bool getFirstTagOnly, bool addToInitData, string originalExpression, ITree expressionTree, bool isConditionalExpression)
        {
            bool result = false;
            string tag = string.Empty;

            string tokenText = string.Copy(tree.Text);

            if (!string.IsNullOrEmpty(tokenText))
            {

                switch (tree.Type)
                {

                    // getFirstTagOnly selects the blinking table, and the colour-change table
                    // otherwise. Window and tag function contents are used unchanged in either
                    // case, while the other token types below strip the last separator segment for
                    // blinking.
                    case DataLinkExpressionParser.IPCSWND:
                    case DataLinkExpressionParser.IPCSTAG:
                        tag = tokenText;
                        tag = DataLinkStaticHelper.GetFunctionContent(tag);
                        if (getFirstTagOnly)
                        {
                            PopulateBlinkingStatusTable(addToInitData, tag);
                        }
                        else
                        {
                            PopulateColorChangeTable(addToInitData, tag);
                        }

                        StoreDataItemComponentList(tree, element, tag, expressionTree, originalExpression, isConditionalExpression);
                        result = true;
                        withDataItem = true;
                        break;

                    case DataLinkExpressionParser.IPCSDLCTAG:
                        tag = tokenText;
                        if (getFirstTagOnly)
                        {
                            tag = this.ExtractTagFromDataItem(tag);
                            PopulateBlinkingStatusTable(addToInitData, tag);
                        }
                        else
                        {
                            PopulateColorChangeTable(addToInitData, tag);
                        }

                        StoreDataItemComponentList(tree, element, tag, expressionTree, originalExpression, isConditionalExpression);
                        result = true;
                        withDataItem = true;

                        break;
                    case DataLinkExpressionParser.ALMATTRIBUTE:
                    case DataLinkExpressionParser.ALMSUPPRESSEDATTRIBUTE:
                        tag = DataLinkStaticHelper.RemoveStartEndQuotes(DataLinkStaticHelper.GetFunctionContent(tokenText));
                        if (getFirstTagOnly)
                        {
                            tag = this.ExtractTagFromDataItem(tag);
                            PopulateBlinkingStatusTable(addToInitData, tag);
                        }
                        else
                        {
                            PopulateColorChangeTable(addToInitData, tag);
                        }
                        StoreDataItemComponentList(tree, element, tag, expressionTree, originalExpression, isConditionalExpression);
                        withDataItem = true;
                        result = true;
                        break;

                    case DataLinkExpressionParser.BITSTATUS:
                        tag = DataLinkStaticHelper.RemoveStartEndQuotes(DataLinkStaticHelper.GetFunctionContent(tokenText));
                        if (getFirstTagOnly)
                        {
                            tag = this.ExtractTagFromDataItem(tag);
                            PopulateBlinkingStatusTable(addToInitData, tag);
                        }
                        else
                        {
                            // For colour change, BITSTATUS gets the status suffix and BITSTATUSEX
                            // also its second parameter, matching the names GenerateDataItem
                            // subscribes.
                            string defaultGetAttribute = DataLinkConfigurationManager.GetConfigItem(DataLinkConstants.ConfigsDataItemFormats, DataLinkConstants.ConfigsDialogStatusSuffix).Data;
                            tag = tag + this.itemSeparator + defaultGetAttribute;
                            PopulateColorChangeTable(addToInitData, tag);
                        }
                        StoreDataItemComponentList(tree, element, tag, expressionTree, originalExpression, isConditionalExpression);
                        withDataItem = true;
                        result = true;
                        break;

                    case DataLinkExpressionParser.BITSTATUSEX:
                        string[] parameters = DataLinkStaticHelper.ExtractFunctionParameter(DataLinkStaticHelper.GetFunctionContent(tokenText), DataLinkConstants.FunctionParameterSeparator);
                        if (getFirstTagOnly)
                        {
                            tag = this.ExtractTagFromDataItem(parameters[0]);
                            PopulateBlinkingStatusTable(addToInitData, tag);
                        }
                        else
                        {
                            string attribute = DataLinkConfigurationManager.GetConfigItem(DataLinkConstants.ConfigsDataItemFormats, DataLinkConstants.ConfigsDialogStatusSuffix).Data;
                            tag = parameters[0] + this.itemSeparator + attribute + parameters[1];
                            PopulateColorChangeTable(addToInitData, tag);
                        }
                        StoreDataItemComponentList(tree, element, tag, expressionTree, originalExpression, isConditionalExpression);
                        withDataItem = true;
                        result = true;
                        break;

                    case DataLinkExpressionParser.VALUEATTRIBUTE:
                        string[] parameters2 = DataLinkStaticHelper.ExtractFunctionParameter(DataLinkStaticHelper.GetFunctionContent(tokenText), DataLinkConstants.FunctionParameterSeparator);
                        if (getFirstTagOnly)
                        {
                            tag = this.ExtractTagFromDataItem(parameters2[0]);
                            PopulateBlinkingStatusTable(addToInitData, tag);
                        }
                        else
                        {
                            tag = parameters2[0] + this.itemSeparator + parameters2[1];
                            PopulateColorChangeTable(addToInitData, tag);
                        }
                        StoreDataItemComponentList(tree, element, tag, expressionTree, originalExpression, isConditionalExpression);
                        withDataItem = true;
                        result = true;
                        break;

                    // Variables, frame properties and GN strings are stored but leave result false
                    // and withDataItem unchanged.
                    case DataLinkExpressionParser.GETVARIABLE:
                        tag = DataLinkStaticHelper.RemoveStartEndQuotes(DataLinkStaticHelper.GetFunctionContent(tokenText));
                        if (getFirstTagOnly)
                        {
                            tag = this.ExtractTagFromDataItem(tag);
                            PopulateBlinkingStatusTable(addToInitData, tag);
                        }
                        else
                        {
                            PopulateColorChangeTable(addToInitData, tag);
                        }
                        StoreDataItemComponentList(tree, element, tag, expressionTree, originalExpression, isConditionalExpression);
                        break;

                    case DataLinkExpressionParser.GETFRAMEPROPERTY:
                        StoreDataItemComponentList(tree, element, tokenText, expressionTree, originalExpression, isConditionalExpression);
                        break;

                    case DataLinkExpressionParser.GNSTRING:
                        tag = DataLinkStaticHelper.GetDataItemFromStringGN(tokenText);
                        if (getFirstTagOnly)
                        {
                            tag = this.ExtractTagFromDataItem(tag);
                            PopulateBlinkingStatusTable(addToInitData, tag);
                        }
                        else
                        {
                            PopulateColorChangeTable(addToInitData, tag);
                        }
                        StoreDataItemComponentList(tree, element, tag, expressionTree, originalExpression, isConditionalExpression);
                        break;

                    default:
                        // For blinking, an unrecognized root contributes only the first tag
                        // anywhere in its subtree; for colour change, every child is searched.
                        if (getFirstTagOnly)
                        {
                            var firstTag = this.GetFirstTag(tree) as string;
                            if (firstTag != null)
                            {
                                StoreDataItemComponentList(tree, element, firstTag, expressionTree, originalExpression, isConditionalExpression);
                                PopulateBlinkingStatusTable(addToInitData, firstTag);
                                result = true;
                            }
                        }
                        else
                        {
                            int childCount = tree.ChildCount;
                            for (int i = 0; i < childCount; i++)
                            {
                                bool subResult = this.GenerateAlarmItemComponent(tree.GetChild(i), element, getFirstTagOnly, addToInitData, originalExpression, expressionTree, isConditionalExpression);
                                result = (result == false) ? subResult : true;
                            }
                        }

                        break;

                }
            }

            return result;
        }

        private void StoreDataItemComponentList(ITree tree, FrameworkElement element, string item, ITree expressionTree, string expression, bool isConditionalExpression)
        {
            // The item-to-elements map keeps each element once per item.
            lock (repository.DataItemGraphicComponentList)
            {
                List<FrameworkElement> elements = null;
                if (repository.DataItemGraphicComponentList.TryGetValue(item, out elements))
                {
                    if (!elements.Contains(element))
                    {
                        elements.Add(element);
                    }
                }
                else
                {
                    elements = new List<FrameworkElement>();
                    elements.Add(element);
                    repository.DataItemGraphicComponentList.Add(item, elements);
                }
            }

            // Variables, frame properties, GN strings and VALUEATTRIBUTEEX items are not reported
            // as associated items.
            if (tree.Type != DataLinkExpressionParser.GNSTRING && tree.Type != DataLinkExpressionParser.GETFRAMEPROPERTY 
                && tree.Type != DataLinkExpressionParser.GETVARIABLE && tree.Type != DataLinkExpressionParser.VALUEATTRIBUTEEX)
            {
                this.AddToAssociatedDataItemList(element, item);
            }

            var tmpExpression = expression;
            // For conditions, the GN-replaced text recorded by TokenizeModifierConditions is
            // checked. When the element has a map that lacks this expression, TryGetValue has set
            // tmpExpression to null, so it is reset to the original.
            if (isConditionalExpression)
            {
                lock (repository.GNReplacedConditionList)
                {
                    Dictionary<string, string> replacedGNConditionItems;
                    if (repository.GNReplacedConditionList.TryGetValue(element, out replacedGNConditionItems)
                        && !replacedGNConditionItems.TryGetValue(expression, out tmpExpression))
                    {
                        tmpExpression = expression;
                    }
                }
            }

            var isStrGN = false;
            var constStr = string.Empty;
            if (tree.Type == DataLinkExpressionParser.GNSTRING)
            {
                isStrGN = DataLinkStaticHelper.IsStringConstantGNInDoubleQuote(tree.Text, out constStr);
            }

            // A conditional reference is tracked for bit status when the item itself has a bit
            // status, or when the replaced condition has one and the token is a variable, a
            // VALUEATTRIBUTEEX, or a GN string in double quotes; in the last case the constant
            // text is the key.
            if (isConditionalExpression)
            {
                if (DataLinkStaticHelper.IsExpressionWithBitStatus(item)
                    || (DataLinkStaticHelper.IsExpressionWithBitStatus(tmpExpression) && (tree.Type == DataLinkExpressionParser.GETVARIABLE
                                                                                         || tree.Type == DataLinkExpressionParser.VALUEATTRIBUTEEX
                                                                                         || isStrGN)))
                {
                    var bitStatusItem = item;
                    if (isStrGN)
                    {
                        bitStatusItem = constStr;
                    }

                    lock (repository.DataItemBitStatusExpressionList)
                    {
                        repository.AddBitStatusExpression(bitStatusItem, element, expressionTree);
                    }
                }
            }
        }

        private void PopulateDataItemTable(bool addToInitData, string item)
        {
            // Each call adds the item to exactly one of the two lists, once; across calls, an item
            // can end up in both.
            if (addToInitData)
            {
                // This is to gather only required datapoints that will be get initialized from DataLink
                lock (repository.InitDataRetrieval)
                {
                    if (!repository.InitDataRetrieval.Contains(item))
                    {
                        repository.InitDataRetrieval.Add(item);
                    }
                }
            }
            else
            {
                lock (repository.SubscribedDataItems)
                {
                    // we'll receive valuechange only for these datapoints, not for the rest we added above
                    if (!repository.SubscribedDataItems.Contains(item))
                    {
                        repository.SubscribedDataItems.Add(item);
                    }
                }
            }
        }

        private void PopulateBlinkingStatusTable(bool addToInitData, string item)
        {
            // The key is the item, the separator and the blink suffix, mapped back to the item.
            // With separator '.' and suffix 'BLK' as example values, 'TAG1' gives 'TAG1.BLK'.
            // Blinking items are always subscribed, and also listed for initial data when
            // requested.
            string actualItem = item + this.itemSeparator + this.blinkSuffix;

            lock (repository.SubscribedBlinkingStatusItems)
            {
                if (!repository.SubscribedBlinkingStatusItems.ContainsKey(actualItem))
                {
                    repository.SubscribedBlinkingStatusItems.Add(actualItem, item);
                }
            }

            if (addToInitData)
            {
                lock (repository.InitBlinkingStatusItems)
                {
                    if (!repository.InitBlinkingStatusItems.ContainsKey(actualItem))
                    {
                        repository.InitBlinkingStatusItems.Add(actualItem, item);
                    }
                }
            }
        }

        private void PopulateColorChangeTable(bool addToInitData, string item)
        {        
            // Unlike blinking, a colour-change item goes either to the initial-data list or to the
            // subscription list, never both in one call.
            string actualItem = item + this.itemSeparator + this.colorChangeSuffix;
            if (addToInitData)
            {
                lock (repository.InitColorChangeItems)
                {
                    if (!repository.InitColorChangeItems.ContainsKey(actualItem))
                    {
                        repository.InitColorChangeItems.Add(actualItem, item);
                    }
                }
            }
            else
            {
                lock (repository.SubscribedColorChangeItems)
                {
                    if (!repository.SubscribedColorChangeItems.ContainsKey(actualItem))
                    {
                        repository.SubscribedColorChangeItems.Add(actualItem, item);
                    }
                }
            }
        }

        #endregion Private Methods
    }
}
