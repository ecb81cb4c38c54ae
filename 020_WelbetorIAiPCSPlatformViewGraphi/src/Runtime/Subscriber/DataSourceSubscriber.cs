using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Threading;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Expressions;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkSourceProvider;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkSourceProvider.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Exceptions;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkConfiguration;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Interfaces;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.BrushExtension;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkConverters;
using Welbetor.IA.iPCS.Platform.View.Graphic.GenericName;
using Antlr.Runtime.Tree;
using Condition = Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel.Condition;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Runtime.Subscriber
{
    /// <summary>
    /// Each instance works on the repository owned by its controller; the shared repository
    /// collections this class locks are locked on the collection object itself, so new code
    /// touching one of them from the evaluation thread, the provider's callback thread or the UI
    /// thread should take that same lock.
    /// </summary>
    public class DataSourceSubscriber
    {
        #region Public Definitions

        private const string itemPrefix = "Item[";
        private const char itemSuffix = ']';

        #region Expression token types

        /// <summary>
        /// Token type numbers compared with ITree.Type on the parsed condition and expression
        /// trees; the comparisons only work while these values equal the numbers the expression
        /// parser gives the same tokens, so they have to follow any change to that grammar.
        /// </summary>
        private const int TOKEN_OPERATOR_AND = 6;
        private const int TOKEN_FORMAT = 10;
        private const int TOKEN_COLOR_BITSTATUS = 11;
        private const int TOKEN_OPERATOR_OR = 12;
        private const int TOKEN_OPERATOR_EQUAL = 14;
        private const int TOKEN_OPERATOR_NOT_EQUAL = 15;
        private const int TOKEN_ITEM_NAME = 28;
        private const int TOKEN_STRING = 32;
        private const int TOKEN_QUOTED_STRING = 35;
        private const int TOKEN_STRING_INDEXER = 36;
        private const int TOKEN_STRING_INDEXERINDEX = 37;
        private const int TOKEN_GRAPH = 38;
        private const int TOKEN_GRAPH_RELATIVE = 39;
        private const int TOKEN_DIALOGSTATUS = 40;
        private const int TOKEN_GN = 41;
        private const int TOKEN_BITSTATUS = 42;

        #endregion

        #region delegates

        /// <summary>
        /// Several of these delegate types are used to marshal work onto an element's dispatcher
        /// thread through Dispatcher.Invoke or DataLinkThreadHelper.Invoke, because WPF brushes and
        /// elements have to be read or created on the thread that owns them; EvaluateDelegate is
        /// also run asynchronously through BeginInvoke.
        /// </summary>
        private delegate void EvaluateDelegate();
        private delegate void SetEngineeringDataDelegate(Dictionary<object, DataItemValue> engineeringData);
        private delegate void EvaluateAllConditionsOnceDelegate(Object repository);
        private delegate Color GetSolidBrushColor(SolidColorBrush brush);
        private delegate Brush CreateSolidColorBrush(Color color);
        private delegate Brush CreateBrushVariant(Brush inBrush, Color color, bool checkGradient);
        private delegate object GetPropertyPath(String propertyName);

        #endregion

        /// <summary>
        /// Signature of the EvaluateElapsed notification; the sender is this subscriber and the
        /// arguments are always a fresh, empty EventArgs.
        /// </summary>
        public delegate void EvaluateElapsedEventHandler(object sender, EventArgs e);

        /// <summary>
        /// Raised after each Evaluate pass that processed data, after the one-time post-render
        /// step, and from Start when the view is already rendered, on whichever thread ran that
        /// code: the UI thread through the dispatcher, a thread-pool thread started by StartThread,
        /// or the caller of Start.
        /// </summary>
        public event EvaluateElapsedEventHandler EvaluateElapsed
        {
            add
            {
                // Combining produces a new delegate instance, so the lock keeps concurrent add and
                // remove calls from overwriting each other's result.
                lock (this)
                {
                    this.evaluateElapsed = (this.evaluateElapsed + value);
                }
            }
            remove
            {
                lock (this)
                {
                    this.evaluateElapsed = (this.evaluateElapsed - value);
                }
            }
        }

        /// <summary>
        /// When true, EvalNotificationThreadProc starts evaluations on a thread-pool thread through
        /// StartThread instead of running them synchronously on the UI dispatcher; the notification
        /// thread also sets it itself once more than 1000 ms have passed since the first change
        /// notification.
        /// </summary>
        public bool FirstFewEvaluationsElapsed
        {
            get { return firstFewEvaluationsElapsed; }
            set { firstFewEvaluationsElapsed = value; }
        }

        #endregion

        #region Private Definitions

        private EvaluateElapsedEventHandler evaluateElapsed;
        private DataLinkRuntimeRepository repository;
        private IDataProvider dataProvider;
        /// <summary>
        /// Supplies ViewRendered, the UI component whose dispatcher runs Evaluate, the window
        /// activity state and the property-resolution helpers used throughout.
        /// </summary>
        private DataLinkRuntimeController controller;
        private EvaluateDelegate evalDelegate;
        /// <summary>
        /// Result of the last background Evaluate started by StartThread; null until the first one,
        /// which IsEvaluationThreadNotRunning treats as not running.
        /// </summary>
        private IAsyncResult asyncResult;
        /// <summary>
        /// Read without locks by the provider callback, the notification thread and the evaluation
        /// loops; volatile makes a Stop or End on one thread visible to the others at their next
        /// check.
        /// </summary>
        private volatile bool isStopped;
        /// <summary>
        /// Delegate instances built once in the constructor and handed to the dispatcher whenever a
        /// brush has to be read or created on the element's own thread.
        /// </summary>
        private GetSolidBrushColor getSolidBrushColor;
        private CreateSolidColorBrush createSolidColorBrush;
        private CreateBrushVariant createBrush;
        /// <summary>
        /// Scratch state for one component's condition pass: ProcessDataUpdateOnModifierConditions
        /// nulls all three, the Process*Action methods fill them, and the deferred invert-color,
        /// visibility and blinking actions are created from them at the end of that pass.
        /// </summary>
        private InvertColor modifierInvertColor;
        private Set visibilitySetAction;
        private Dictionary<Condition, Dictionary<string, Blinking>> modifierBlinkingActions;
        private bool firstFewEvaluationsElapsed;
        /// <summary>
        /// False until the first Evaluate pass reaches its processing block; while false,
        /// UpdateTableValuesInRepository looks up the Init* maps instead of the Subscribed* maps,
        /// Evaluate processes even with an empty queue, and components without data items are added
        /// to the pass.
        /// </summary>
        private bool isInitialized;
        /// <summary>
        /// Read from configuration once when the instance is built; joins an item name with a
        /// member or property name, for example item, separator, member for engineering data keys.
        /// </summary>
        private string itemSeparator = DataLinkConfigurationManager.GetConfigItem(DataLinkConstants.ConfigsDataItemFormats, DataLinkConstants.ConfigsDataItemSeparator).Data;
        /// <summary>
        /// Serializes the check-and-start in StartThread with the wait-and-dispatch in
        /// EvalNotificationThreadProc, so at most one background Evaluate is started at a time and
        /// the dispatcher path never runs Evaluate while a background pass is still running.
        /// </summary>
        private object startEvaluateLock = new object();
        /// <summary>
        /// DateTime.MinValue means no change notification has arrived yet; the notification thread
        /// sets it on the first one and measures the 1000 ms window from it.
        /// </summary>
        private DateTime firstNotificationTimeStamp = DateTime.MinValue;
        /// <summary>
        /// Auto-reset events: several Set calls before the thread waits wake it only once, which is
        /// enough because Evaluate drains the whole DataUpdateList rather than one entry per
        /// signal.
        /// </summary>
        private AutoResetEvent evalNotificationEvent = new AutoResetEvent(false);
        private AutoResetEvent evalTerminationEvent = new AutoResetEvent(false);

        /// <summary>
        /// The constructor sets the DataLink Runtime Controller, and the dataprovider
        /// used by the DataSourceSubscriber.
        /// </summary>
        /// <param name="controller">the Controller Object</param>
        /// <param name="provider">the DataProvider Object</param>
        public DataSourceSubscriber(DataLinkRuntimeController controller, IDataProvider provider)
        {
            // A null controller leaves repository null as well, and Start then returns true
            // without subscribing or evaluating anything.
            if (controller != null)
            {
                this.controller = controller;
                repository = controller.Repository;
            }
            this.dataProvider = provider;
            isStopped = false;
            getSolidBrushColor = new GetSolidBrushColor(GetSolidColorBrushColor);
            createSolidColorBrush = new CreateSolidColorBrush(CreateSolidBrush);
            createBrush = new CreateBrushVariant(this.CreateBrush);
        }

        /// <summary>
        /// Starts the DataSourceSubscriber. Evaluates currently available values,
        /// calls SubscribeChange on the data provider.
        /// </summary>
        public bool Start()
        {
            // Both a provider and a repository are required; without them nothing is subscribed,
            // yet the method still reports success.
            if (dataProvider != null && repository != null)
            {
                // Assigned here and nowhere else, so StartThread does nothing until Start has run.
                evalDelegate = new EvaluateDelegate(Evaluate);

                // If the view is already rendered, constant advance data links are applied now,
                // their buffered actions moved to UpdateActionList and listeners notified; before
                // rendering only the buffer is moved, and the post-render work is left to
                // Evaluate's one-time step.
                if (controller.ViewRendered)
                {
                    ProcessConstantAdvanceDataLink();
                    SyncronizeUpdateActions();
                    FireEvaluateElapsed();
                }
                else
                {
                    SyncronizeUpdateActions();
                }
                
                // Created as a foreground thread, so it keeps running until Stop or End sets
                // evalTerminationEvent.
                Thread evalNotificationThread = new Thread(new ThreadStart(EvalNotificationThreadProc));
                evalNotificationThread.Start();

                // Hooked before the synchronous reads below, so changes the provider reports while
                // they run are queued in DataUpdateList too instead of being lost; each such
                // change also signals the notification thread.
                dataProvider.DataItemChanged += new EventHandler<DataItemChangedEventArgs>(dataProvider_DataItemChanged);

                // Order matters here: engineering data and initial values are read synchronously
                // and queued, bit-status property values are fetched into InitialDataValueTable,
                // engineering info is pushed to the components, and only then does Evaluate drain
                // the queue once on this thread, before the change subscription is made.
                try
                {
                    //retrieve engineering data
                    Dictionary<Object, DataItemValue> engData = ReadEngineeringData();

                    //retrieve iniitial values
                    GetAndStoreInitialData();

                    //Read bit status property values from the DataProvider
                    if (repository.DataItemBitStatusExpressionList.Count > 0)
                    {
                        // Passing false checks every item with bit-status expressions, not only
                        // generic names.
                        RetrieveBitStatusPropertyValues(repository.DataItemBitStatusExpressionList.Keys, false);
                    }

                    if (engData != null)
                    {
                        // Runs on the UI thread, marshalling itself there if needed, and blocks
                        // until the components have received their engineering info.
                        SetEngineeringData(engData);
                    }

                    // First pass, with isInitialized still false, so it processes even when
                    // nothing was queued and also visits the components listed in
                    // NoDataItemGraphicComponentList.
                    Evaluate();

                    // Subscription list: plain data items plus the keys of the blinking-status and
                    // color-change maps, which UpdateTableValuesInRepository later maps back to
                    // their subscribed names.
                    List<Object> items = new List<object>();
                    if (repository.SubscribedDataItems.Count > 0)
                    {
                        items.AddRange(repository.SubscribedDataItems);
                    }
                    //include order number properties
                    if (repository.SubscribedBlinkingStatusItems.Count > 0)
                    {
                        items.AddRange(repository.SubscribedBlinkingStatusItems.Keys);
                    }
                    if (repository.SubscribedColorChangeItems.Count > 0)
                    {
                        items.AddRange(repository.SubscribedColorChangeItems.Keys);
                    }

                    if (items.Count > 0)
                    {
                        // Per-item failures returned by the provider are turned into error updates
                        // and queued for the next evaluation.
                        SubscribeForChangeNotification(items, PROVIDER_DATA_TYPE.RealtimeData);
                    }

                    // Copies the window's current activity state onto the provider.
                    dataProvider.IsActive = controller.IsWindowActive;
                }
                catch (OutOfMemoryException outEx)
                {
                    // Out-of-memory is logged and rethrown; any other failure is logged and
                    // swallowed, so a partly started subscriber still returns true.
                    Logger.Instance.Error("DataSourceSubscriber:Start - " + outEx.ToString());
                    throw;
                }
                catch (Exception e)
                {
                    Logger.Instance.Warn("DataSourceSubscriber:Start - ", e);
                    Logger.LogExceptionExtensively(e);
                }
            }
            // Always true, including when the guard above skipped all work.
            return true;
        }

        /// <summary>
        /// Stops the subscriber. It calls UnsubscribeChange on the provider for all the items
        /// it has subscribed to.
        /// </summary>
        public void Stop()
        {
            Logger.WriteTrace("DataSourceSubscriber:Stop - Entry");

            // Set before anything else so the provider callback stops queueing and a running
            // Evaluate leaves its loops at the next check.
            isStopped = true;

            //Triggers the Thread: EvalNotificationThreadProc to terminate.
            evalTerminationEvent.Set();

            if (dataProvider != null)
            {
                try
                {
                    // A failure here is logged and Stop goes on to remove the handler and reset
                    // the components.
                    dataProvider.UnsubcribeAll(PROVIDER_DATA_TYPE.RealtimeData);
                }
                catch (OutOfMemoryException outEx)
                {
                    Logger.Instance.Error("DataSourceSubscriber:Stop - " + outEx.ToString());
                    // Out-of-memory is rethrown, which ends Stop here before the handler is
                    // removed and the components are reset.
                    throw outEx;
                }
                catch (Exception e)
                {
                    Logger.Instance.Warn("DataSourceSubscriber:Stop - ", e);
                    Logger.LogExceptionExtensively(e);
                }
                // Removing through a new delegate instance works because delegate equality
                // compares target and method.
                dataProvider.DataItemChanged -= new EventHandler<DataItemChangedEventArgs>(dataProvider_DataItemChanged);
            }

            // With no background pass running, the original values are queued back and moved to
            // UpdateActionList here; otherwise Stop blocks until that pass ends, and Evaluate
            // performs the same reset itself when it sees isStopped.
            if (IsEvaluationThreadNotRunning())
            {
                ResetComponentProperties();
                SyncronizeUpdateActions();
                // Cleared only after the reset actions have been built from them, so a later Start
                // records fresh originals.
                repository.OriginalPropertyList.Clear();
                repository.OriginalDataLinkPropertyList.Clear();
            }
            else 
            {
                if (asyncResult.AsyncWaitHandle != null)
                {
                    // Waits without a timeout, so Stop returns only after the background Evaluate
                    // has finished.
                    asyncResult.AsyncWaitHandle.WaitOne();
                }

            }
            
            Logger.WriteTrace("DataSourceSubscriber:Stop - Exit");
        }

        public void ProcessPostRender()
        {
            // Started after rendering so that a background pass runs Evaluate's one-time
            // post-render step for pending and constant advance data links even if no data has
            // changed.
            if (!isStopped && repository != null)
            {
                StartThread();
            }
            
        }

        public void RunRefresh()
        {
            Logger.WriteTrace("DataSourceSubscriber:RunRefresh - Entry");
            if (!isStopped)
            {
                // Only views that bind the time function get a synthetic update carrying
                // DateTime.Now, which makes the links depending on it re-evaluate in the pass
                // started below.
                if (repository.DataItemGraphicComponentList.ContainsKey(DataLinkConstants.TIME_FUNCTION))
                {
                    DataItemChangedEventArgs dicea = new DataItemChangedEventArgs(PROVIDER_DATA_TYPE.RealtimeData, new Dictionary<object, DataItemValue>());
                    dicea.DataItemValues.Add(DataLinkConstants.TIME_FUNCTION, new DataItemValue(DataLinkConstants.TIME_FUNCTION, DateTime.Now));
                    // Takes the same lock as the provider callback before queueing.
                    lock (repository.DataUpdateList)
                    {
                        repository.DataUpdateList.Enqueue(dicea);
                    }
                }
                // Starts a pass directly rather than signalling the notification thread; if a pass
                // is already running nothing new is started and the queued item is left to that
                // pass's next loop or a later pass.
                StartThread();
            }
            Logger.WriteTrace("DataSourceSubscriber:RunRefresh - Exit");
        }

        public void End()
        {
            Logger.WriteTrace("DataSourceSubscriber:End - Entry");

            // Like Stop, it ends the notification thread and stops queueing, but it neither
            // unsubscribes from the provider nor restores the components' original property
            // values.
            isStopped = true;

            //Triggers the Thread: EvalNotificationThreadProc to terminate.
            evalTerminationEvent.Set();

            if (dataProvider != null)
            {
                dataProvider.DataItemChanged -= new EventHandler<DataItemChangedEventArgs>(dataProvider_DataItemChanged);
            }

            Logger.WriteTrace("DataSourceSubscriber:End - Exit");
        }

        /// <summary>
        /// Data Update Callback method of the DataSourceSubscriber object.
        /// This call back is called by the DataProvider object whenever
        /// new data update event occurs.
        /// </summary>
        /// <param name="sender">DataProvider</param>
        /// <param name="e">DataItemValueChangedEventArgs</param>
        void dataProvider_DataItemChanged(object sender, DataItemChangedEventArgs e)
        {
            Logger.WriteTrace("DataSourceSubscriber:dataProvider_DataItemChanged - Entry");

            // Runs on the provider's thread; it only queues the event and wakes the notification
            // thread, leaving all evaluation to that thread.
            if (!isStopped)
            {
                lock (repository.DataUpdateList)
                {
                    repository.DataUpdateList.Enqueue(e);
                }
                evalNotificationEvent.Set();
            }
            Logger.WriteTrace("DataSourceSubscriber:dataProvider_DataItemChanged - Exit");
        }

        //This should not get called on the UI thread
        private void EvalNotificationThreadProc()
        {
            // The notification event sits at index 0; when both are signalled, WaitHandle.WaitAny
            // reports the lowest index, so a pending notification is handled before termination,
            // and the isStopped checks further down keep it from evaluating after a stop.
            WaitHandle[] handles = new WaitHandle[2];
            handles[0] = evalNotificationEvent;
            handles[1] = evalTerminationEvent;

            // Loops until the termination event wins a wait; each notification is handled either
            // on the UI dispatcher during the first second or by a background pass afterwards.
            while (true)
            {
                int eventNumber = WaitHandle.WaitAny(handles);
                if (handles[eventNumber] == evalTerminationEvent)
                {
                    return;
                }
                else
                {
                    if (firstNotificationTimeStamp == DateTime.MinValue)
                    {
                        firstNotificationTimeStamp = DateTime.Now;
                    }
                    // After the window, evaluation moves to a thread-pool pass, so neither this
                    // thread nor the UI thread waits for it.
                    if (firstFewEvaluationsElapsed)
                    {
                        StartThread();
                    }
                    else
                    {
                        //Once the First Few Evaluations: (If any time period )Elapsed
                        //switch the Evaluation from Thread to UI thread

                        if (!firstFewEvaluationsElapsed)
                        {
                            DateTime timestampNow = DateTime.Now;
                            TimeSpan ts = timestampNow.Subtract(firstNotificationTimeStamp);
                            // Example: first notification at 0 ms; one arriving at 1200 ms sets
                            // the flag but is itself still evaluated on the dispatcher, and the
                            // notifications after it go through StartThread.
                            if (ts.TotalMilliseconds > 1000)
                            {
                                firstFewEvaluationsElapsed = true;
                            }
                        }

                        //Wait for currently running Evaluate and Initial Render functions to end 
                        //before triggering Dispatcher.Invoke thread do not proceed when Invoke thread was running
                        bool isCompleted = true;                            
                        // Held while waiting and during the dispatcher call, so StartThread on
                        // another thread cannot begin a background pass in the middle of this one.
                        lock (startEvaluateLock)
                        {
                            if (!IsEvaluationThreadNotRunning())
                            {
                                if (asyncResult.AsyncWaitHandle != null)
                                {
                                    // Waits at most 1000 ms for a running background pass; if it
                                    // is still busy, this notification is not dispatched and its
                                    // data stays in DataUpdateList for a later pass.
                                    isCompleted = asyncResult.AsyncWaitHandle.WaitOne(1000);
                                }                                   
                            }

                            if (isCompleted)
                            {
                                // The Dispatcher.Invoke below is synchronous, so this thread
                                // blocks until Evaluate has finished on the UI thread.
                                if (!isStopped)
                                {
                                    //Call Evaluate Method on UI Thread   (Initial Render)                                                 
                                    this.controller.Component.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, evalDelegate);
                                }
                            }                               
                        }
                    }

                }
            }
        }

        #region Initial Call

        /// <summary>
        /// Reads engineering data for all the items which need engineering info
        /// </summary>
        private Dictionary<Object, DataItemValue> ReadEngineeringData()
        {
            // Returns null when no engineering info is requested or the provider call fails; in
            // either case nothing is queued.
            Dictionary<Object, DataItemValue> engData = null;
            if (repository.SubscribedEngInfo.Count > 0)
            {
                try
                {
                    // One synchronous provider call for all requested engineering items.
                    engData = dataProvider.GetData(repository.SubscribedEngInfo, PROVIDER_DATA_TYPE.EngData);

                    if (engData != null)
                    {
                        //Saving into initial data value table.
                        //InitialDataValueTable might contain some values from ConnectInitial
                        lock (repository.InitialDataValueTable)
                        {
                            foreach (KeyValuePair<Object, DataItemValue> kvp in engData)
                            {
                                // Keys are stored by their string form and the first value stored
                                // wins, so values already present are kept.
                                if (!repository.InitialDataValueTable.ContainsKey(kvp.Key.ToString()))
                                {
                                    repository.InitialDataValueTable.Add(kvp.Key.ToString(), kvp.Value);
                                }

                            }
                        }

                        //Store the engineering data in DataUpdateList to be processed by Evaluate
                        lock (repository.DataUpdateList)
                        {
                            // Queued as EngData so Evaluate tags these items as engineering data,
                            // which REACTIVATION modifiers always let through to their data links.
                            DataItemChangedEventArgs dicea = new DataItemChangedEventArgs(PROVIDER_DATA_TYPE.EngData, engData);
                            repository.DataUpdateList.Enqueue(dicea);
                        }
                    }
                }
                catch (Exception e)
                {
                    // Failures are logged and swallowed; Start then simply has no engineering
                    // data.
                    Logger.Instance.Error("DataSourceSubscriber:ReadEngineeringData - " + e.ToString());
                }
            }

            return engData;
        }

        /// <summary>
        /// Get initial values of all subscribed data items.
        /// Retrieves value in the synchronous way.
        /// </summary>
        private void GetAndStoreInitialData()
        {
            // Builds one request list so all values the first evaluation needs are read in a
            // single synchronous call.
            List<Object> items = new List<Object>();
            if (repository.SubscribedInitData.Count > 0)
            {
                items.AddRange(repository.SubscribedInitData);
            }
            //Propeties like ppid and ccy are added
            //compare with the case where item in subscribedInitData.
            if (repository.InitDataRetrieval.Count > 0)
            {
                //when both SubscribedInitData and InitDataRetrieval contains items
                if (items.Count == 0)
                {
                    // With no SubscribedInitData the retrieval list is taken as is; otherwise only
                    // items not already requested are appended, so these two lists never request
                    // an item twice.
                    items.AddRange(repository.InitDataRetrieval);
                }
                else
                {
                    foreach (object item in repository.InitDataRetrieval)
                    {
                        //Order number properties are only needed if color change tag is there,
                        //so no reason to duplicate retrieval for other properties which have order number.
                        if (!items.Contains(item))
                        {
                            items.Add(item);
                        }
                    }
                }
            }
            //Add order number properties (InitBlinkingStatusItems, InitColorChangeItems)
            //Initial render does not retrive tag name for blinking param and color, so we need to add order number properties. 
            if (repository.InitBlinkingStatusItems.Count > 0)
            {
                // Appended without a duplicate check, so a key that is also in the lists above is
                // requested twice.
                items.AddRange(repository.InitBlinkingStatusItems.Keys);
            }
            if (repository.InitColorChangeItems.Count > 0)
            {
                items.AddRange(repository.InitColorChangeItems.Keys);
            }
            if (items.Count > 0)
            {
                Dictionary<object, DataItemValue> initialDataValues = null;
                DataItemChangedEventArgs dicea = null;
                try
                {
                    // Read as real-time data and queued as one DataItemChangedEventArgs, so the
                    // first Evaluate pass processes all initial values together.
                    initialDataValues = dataProvider.GetData(items, PROVIDER_DATA_TYPE.RealtimeData);

                    if (initialDataValues != null)
                    {
                        dicea = new DataItemChangedEventArgs(PROVIDER_DATA_TYPE.RealtimeData, initialDataValues);

                        //Saving into initial data value table.
                        //InitialDataValueTable might contain some values from ConnectInitial
                        lock (repository.InitialDataValueTable)
                        {
                            foreach (KeyValuePair<Object, DataItemValue> kvp in initialDataValues)
                            {
                                // First value wins per key string, as in ReadEngineeringData.
                                if (!repository.InitialDataValueTable.ContainsKey(kvp.Key.ToString()))
                                {
                                    repository.InitialDataValueTable.Add(kvp.Key.ToString(), kvp.Value);
                                }
                            }
                        }

                        //EnqueueItems in DataUpdateList only. 
                        lock (repository.DataUpdateList)
                        {
                            repository.DataUpdateList.Enqueue(dicea);
                        }
                    }
                }
                catch (Exception e)
                {
                    // A failed read is logged and queues nothing; the first pass then runs with
                    // whatever else was queued.
                    Logger.Instance.Error("DataSourceSubscriber:GetAndStoreInitialData - " + e.ToString());
                }
            }
        }

        /// <summary>
        /// Stores the retrieved engineering data against the appropriate graphic
        /// components
        /// </summary>
        /// <param name="engineeringData">engineering info</param>
        private void SetEngineeringData(Dictionary<object, DataItemValue> engineeringData)
        {
            // The work happens only on the UI thread of the controller's component; from any other
            // thread the method re-invokes itself there synchronously.
            if (DataLinkThreadHelper.IsInUIThread(this.controller.Component))
            {
                lock (repository.RequestedEngineeringInfoCache)
                {
                    // The cache maps each requesting component to, per data item, the list of
                    // engineering members it asked for.
                    foreach (KeyValuePair<FrameworkElement, Dictionary<string, List<string>>> kvp in repository.RequestedEngineeringInfoCache)
                    {
                        // Components that do not implement INeedEngineeringInfo are skipped.
                        INeedEngineeringInfo component = kvp.Key as INeedEngineeringInfo;
                        if (component != null)
                        {
                            foreach (KeyValuePair<string, List<string>> keyValues in kvp.Value)
                            {
                                try
                                {
                                    // One hashtable per data item, so a component bound to two
                                    // items receives two SetEngineeringInfo calls.
                                    Hashtable engInfo = CreateEngineeringInfo(kvp.Key, keyValues.Key, keyValues.Value, engineeringData);
                                    component.SetEngineeringInfo(engInfo);
                                }
                                catch (OutOfMemoryException e)
                                {
                                    Logger.Instance.Error("DataSourceSubscriber:SetEngineeringData - ", e);
                                    throw;
                                }
                                catch (Exception e)
                                {
                                    // Other failures are logged per item and the loop continues
                                    // with the next one.
                                    Logger.Instance.Debug("DataSourceSubscriber:SetEngineeringData - ", e);
                                }

                            }
                        }
                    }
                }

                lock (repository.ReplacedAlternateValue)
                {
                    foreach (KeyValuePair<FrameworkElement, Dictionary<string, string>> kvp in repository.ReplacedAlternateValue)
                    {
                        // Components with replaced alternate values get update actions rebuilt
                        // from the engineering data; the indexer requires each of them to have an
                        // entry in DataLinkModifierList.
                        controller.CreateUpdateActions(kvp.Key, engineeringData, repository.DataLinkModifierList[kvp.Key], kvp.Value);
                    }
                }
            }
            else
            {
                this.controller.Component.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new SetEngineeringDataDelegate(SetEngineeringData), engineeringData);
            }
        }

        /// <summary>
        /// Creates engineering info for a particular graphic component.
        /// </summary>
        /// <param name="element">Graphic component</param>
        /// <param name="value">data item whose EngInfo member is accessed</param>
        /// <param name="requestList">list of engineering info members which are requested</param>
        /// <param name="dataHash">table consisting the EngInfo values for the element</param>
        /// <returns>engineering info hashtable</returns>
        private Hashtable CreateEngineeringInfo(FrameworkElement element, string value, List<string> requestList, Dictionary<Object, DataItemValue> dataHash)
        {
            // Every requested member gets exactly one entry; Hashtable.Add throws if the request
            // list names the same member twice.
            Hashtable engInfo = new Hashtable(requestList.Count);
            foreach (string member in requestList)
            {
                // Key of the engineering value: item name, configured separator, member name.
                string engDataItemName = value + itemSeparator + member;
                DataItemValue dataItemValue = null;
                // NaN is the value for members that are missing, report an error or lack good
                // quality.
                Object val = Double.NaN;
                if (dataHash.TryGetValue(engDataItemName, out dataItemValue) && dataItemValue != null && dataItemValue.Error == ErrorCodes.Succeeded && dataItemValue.Quality == QualityCodes.Good)
                {
                    val = dataHash[engDataItemName].DataValue;
                }
                engInfo.Add(member, val);
            }
            return engInfo;
        }

        /// <summary>
        /// Queues an update action for error code retrieved on subscription
        /// </summary>
        /// <param name="errorCodes">array consisting of error codes returned</param>
        /// <param name="dataType"> datatype of the item requested. Realtime data or engineering info</param>
        /// <param name="subscribedItems">the requested items</param>
        private void QueueErrorSubscription(ulong[] errorCodes, PROVIDER_DATA_TYPE dataType, List<Object> subscribedItems)
        {
            // Error codes are matched to items by position, so nothing is queued when the two
            // counts differ.
            if (errorCodes.Length == subscribedItems.Count)
            {
                DataItemChangedEventArgs dataToUpdate = new DataItemChangedEventArgs(dataType);
                // Example: items A, B, C with codes Succeeded, E, Succeeded queue one value for B,
                // with no data, Uncertain quality and error E.
                for (int i = 0; i < errorCodes.Length; i++)
                {
                    if (errorCodes[i] != ErrorCodes.Succeeded)
                    {
                        dataToUpdate.Add(new DataItemValue(subscribedItems[i], null, typeof(double), QualityCodes.Uncertain, errorCodes[i]));
                    }
                }
                // Nothing is queued when every item succeeded.
                if (dataToUpdate.DataItemValues.Count > 0)
                {
                    lock (repository.DataUpdateList)
                    {
                        repository.DataUpdateList.Enqueue(dataToUpdate);
                    }
                }
            }
        }

        private void StartThread()
        {
            // Check and start happen under one lock, so two callers cannot both see no pass
            // running and start two.
            lock (startEvaluateLock)
            {
                if (IsEvaluationThreadNotRunning() && evalDelegate != null && !isStopped)
                {
                    // BeginInvoke runs Evaluate on a thread-pool thread; EvaluateCallback ends it,
                    // and asyncResult is what IsEvaluationThreadNotRunning and Stop inspect.
                    asyncResult = evalDelegate.BeginInvoke(new AsyncCallback(EvaluateCallback), evalDelegate);
                }
            }
        }

        /// <summary>
        /// Determines whether the value corresponds to a color which is not visible
        /// </summary>
        /// <param name="element">graphic component</param>
        /// <param name="colorBrush">value to check</param>
        /// <returns>true if it is actually a transparent color</returns>
        private bool IsTransparentColor(FrameworkElement element, object colorBrush)
        {
            Logger.WriteTrace("DataSourceSubscriber:IsTransparentColor - Entry");
            bool transparent = false;
            // Null counts as transparent.
            if (colorBrush == null)
            {
                transparent = true;
            }
            else
            {
                SolidColorBrush colorBrushObj = colorBrush as SolidColorBrush;
                if (colorBrushObj != null)
                {
                    Color c;
                    // A SolidColorBrush may belong to the UI thread, so its Color is read through
                    // the element's dispatcher when called from elsewhere.
                    if (DataLinkThreadHelper.IsInUIThread(element))
                    {
                        c = GetSolidColorBrushColor(colorBrushObj);
                    }
                    else
                    {
                        c = (Color)DataLinkThreadHelper.Invoke(element, System.Windows.Threading.DispatcherPriority.Normal, getSolidBrushColor, colorBrushObj);
                    }
                    // Only a zero alpha counts: #00FF0000 is transparent, #01FF0000 is not.
                    transparent = c.A == 0 ? true : false;
                }
                else if (colorBrush is Color)
                {
                    // A Color value is checked the same way; any other brush type or value is
                    // treated as not transparent.
                    transparent = ((Color)colorBrush).A == 0 ? true : false;
                }
            }
            Logger.WriteTrace("DataSourceSubscriber:IsTransparentColor - Exit");
            return transparent;
        }

        private SolidColorBrush GetSolidColorBrush(FrameworkElement element, Color color)
        {
            SolidColorBrush brush = null;
            bool found = false;
            // Brushes are cached per Color in the repository; the lock is released while a missing
            // brush is created, so the dispatcher call does not run under it.
            lock (repository.SolidColorBrushes)
            {
                found = repository.SolidColorBrushes.TryGetValue(color, out brush);
            }
            if (!found)
            {
                // Created on the element's thread so the brush belongs to the same dispatcher as
                // the element.
                if (DataLinkThreadHelper.IsInUIThread(element))
                {
                    brush = CreateSolidBrush(color) as SolidColorBrush;
                }
                else
                {
                    brush = DataLinkThreadHelper.Invoke(element, System.Windows.Threading.DispatcherPriority.Normal, createSolidColorBrush, color) as SolidColorBrush;
                }
                lock (repository.SolidColorBrushes)
                {
                    // Indexer assignment rather than Add, since another thread may have cached a
                    // brush for the same color meanwhile; the last one stored wins.
                    repository.SolidColorBrushes[color] = brush;
                }
            }
            return brush;
        }

        /// <summary>
        /// Creates the default color corresponding to the changed colorchange property
        /// type. Is useful especially in the condition where the colorchange has been
        /// satisfied but the brush does not exist.
        /// </summary>
        /// <param name="colorValue">value of the colorchange property</param>
        /// <returns>default color</returns>
        private object GetDefaultColorChangeColor(object colorValue)
        {
            object result = null;
            // The fallback matches the kind of the current value: a Brush gets the repository's
            // default brush, anything else its default color.
            if (colorValue is Brush)
            {
                result = repository.DefaultBrush;
            }
            else
            {
                result = repository.DefaultColor;
            }
            return result;
        }

        /// <summary>
        /// Creates a color object of the appropriate type.
        /// </summary>
        /// <param name="element">graphic component</param>
        /// <param name="propertyName">graphic component's property</param>
        /// <param name="subElement">sub element of the graphic component (Drawing Object)</param>
        /// <param name="subPropertyName">subElement's property </param>
        /// <param name="color">color to use</param>
        /// <returns>colour object/brush object</returns>
        private object CreateColor(FrameworkElement element, string propertyName, object subElement, string subPropertyName, Color color, bool isUsePropertyPath)
        {
            Logger.WriteTrace("DataSourceSubscriber:CreateColor - Entry");
            object colorObj = null;
            Type propType = null;
            // The property type is found through the property path, directly on the element, or on
            // the sub element, in that order of preference.
            if (isUsePropertyPath)
            {
                propType = UsePropertyPath.GetPropertyType(element as IUsePropertyPath, propertyName);
            }
            else if(subElement == null)
            {
                propType = DataLinkThreadHelper.GetPropertyType(element, propertyName, repository);
            }
            else
            {
                propType = DataLinkThreadHelper.GetNonDOPropertyType(element, subElement, subPropertyName, repository);
            }
            // Exact type match: a property declared as Brush gets a cached SolidColorBrush and one
            // declared as Color gets the color; any other declared type, including a Brush
            // subclass, yields null.
            if (propType == typeof(Brush))
            {
                colorObj = GetSolidColorBrush(element, color);
            }
            else if (propType == typeof(Color))
            {
                colorObj = color;
            }
            Logger.WriteTrace("DataSourceSubscriber:CreateColor - Exit");
            return colorObj;
        }


        /// <summary>
        /// Target of createSolidColorBrush, so new brushes can be created on the element's
        /// dispatcher thread.
        /// </summary>
        private Brush CreateSolidBrush(Color color)
        {
            return new SolidColorBrush(color);
        }

        /// <summary>
        /// Creates a brush of the same type as inBrush but using
        /// the color specified.
        /// </summary>
        /// <param name="inBrush">Brush to copy from</param>
        /// <param name="color">Color</param>
        /// <returns>Brush with color set</returns>
        private Brush CreateBrush(Brush inBrush, Color color, bool excludeGradient)
        {
            Logger.WriteTrace("DataSourceSubscriber:CreateBrush - Entry");
            // Result used if the source brush cannot be rebuilt or anything below throws.
            Brush outBrush = new SolidColorBrush(color);
            try
            {
                string col = color.ToString();
                // A brush built by the brush markup extension carries its markup text, from which
                // the Style and color values are parsed.
                string markupExtension = iPCSBrushExtension.GetMarkupExtension(inBrush);
                if (!string.IsNullOrEmpty(markupExtension))
                {
                    string style = string.Empty;
                    string color1 = string.Empty;
                    string color2 = string.Empty;
                    // brushPos must be above 0, so a Style= at the very start of the text is not
                    // found. Example: in {X Style=Gradient_A, Color1=#FF112233, Color2=#FF445566}
                    // Style= sits at 3 and the next comma at 19, so the substring from 9 with
                    // length 19 - 3 - 6 = 10 is Gradient_A.
                    int brushPos = markupExtension.IndexOf("Style=");
                    if (brushPos > 0)
                    {
                        int brushPos2 = markupExtension.IndexOf(',', brushPos);
                        if (brushPos2 > 0)
                        {
                            style = markupExtension.Substring(brushPos + 6, brushPos2 - brushPos - 6);
                        }
                    }
                    if (!string.IsNullOrEmpty(style))
                    {
                        // Pattern styles keep their stored Color1, which ends at the next comma,
                        // and take the new color as Color2.
                        if (style.StartsWith("Pattern_"))
                        {
                            color2 = col;
                            brushPos = markupExtension.IndexOf("Color1=");
                            if (brushPos > 0)
                            {
                                int brushPos2 = markupExtension.IndexOf(',', brushPos);
                                if (brushPos2 > 0)
                                {
                                    color1 = markupExtension.Substring(brushPos + 7, brushPos2 - brushPos - 7);
                                }
                            }
                        }
                        else if (!excludeGradient && style.StartsWith("Gradient_"))
                        {
                            // Gradient styles, unless excluded, take the new color as Color1 and
                            // keep Color2, which is read up to the closing brace.
                            color1 = col;
                            brushPos = markupExtension.IndexOf("Color2=");
                            if (brushPos > 0)
                            {
                                int brushPos2 = markupExtension.IndexOf('}', brushPos);
                                if (brushPos2 > 0)
                                {
                                    color2 = markupExtension.Substring(brushPos + 7, brushPos2 - brushPos - 7);
                                }
                            }
                        }
                        // A new brush is built from the extension only when both colors were
                        // found; an unknown style or a missing value leaves the solid brush.
                        if (!string.IsNullOrEmpty(color2) && !string.IsNullOrEmpty(color1))
                        {
                            iPCSBrushExtension ext = new iPCSBrushExtension();
                            ext.Style = style;
                            ext.Color1 = color1;
                            ext.Color2 = color2;
                            Object retVal = ext.ProvideValue(null);
                            Brush retBrush = retVal as Brush;
                            if (retBrush != null)
                            {
                                outBrush = retBrush;
                            }
                        }
                    }
                }
                else
                {
                    // Brushes without markup text are passed to CreatePatternBrushVariant, and a
                    // null result keeps the solid brush.
                    Brush brush = iPCSBrushExtension.CreatePatternBrushVariant(inBrush, color);
                    if (brush != null)
                    {
                        outBrush = brush;
                    }
                }
            }
            catch (Exception exp)
            {
                // Failures are logged at debug level and the solid brush is returned.
                Logger.Instance.Debug("DataSourceSubscriber:CreateBrush - ", exp);
            }
            Logger.WriteTrace("DataSourceSubscriber:CreateBrush - Exit");
            return outBrush;
        }

        /// <summary>
        /// Target of getSolidBrushColor, so the color can be read on the brush's own thread.
        /// </summary>
        private Color GetSolidColorBrushColor(SolidColorBrush brush)
        {
            return brush.Color;
        }

        private Brush CreateFlashOffBrush(FrameworkElement element, Object colorValue)
        {
            // The repository's flash-off brush is used except for DrawingBrush values, which get a
            // variant drawn in the canvas background color with gradient styles excluded.
            Brush resultBrush = repository.FlashOffBrush;
            if (colorValue is DrawingBrush)
            {
                Brush brush = colorValue as Brush;
                if (brush != null)
                {
                    if (DataLinkThreadHelper.IsInUIThread(element))
                    {
                        resultBrush = CreateBrush(brush, repository.CanvasBackground, true);
                    }
                    else
                    {
                        resultBrush = DataLinkThreadHelper.Invoke(element, System.Windows.Threading.DispatcherPriority.Normal, createBrush, brush, repository.CanvasBackground, true) as Brush;
                    }
                }
            }
            return resultBrush;
        }

        /// <summary>
        /// Checks if a particular value we assign to the component is part of coordinates of
        /// the same. If so, add to pending list to process after UI thread has loaded all graphic items
        /// </summary>
        /// <param name="dataLink">datalink to proccess</param>
        /// <param name="element">Graphic component</param>
        /// <param name="modifier">Modifier the datalink belongs to</param>
        /// <returns>true if it as coordinate type of property</returns>
        private bool CacheIfCoordinateModifier(List<UpdatedDataItem> updatedDataItemList, DataModel.DataLink dataLink, FrameworkElement element, DataLinkModifier modifier)
        {
            // Called only before the view is rendered. Advance data links on Canvas.Left,
            // Canvas.Top or an X or Y axis property are parked in PendingAdvanceDataLink with the
            // current updated-item list and modifier, and ProcessPendingAdvanceDataLink evaluates
            // them after render, once the element's ActualWidth and ActualHeight used by the
            // coordinate branches have been laid out.
            bool isCoordinateModifier = false;

            AdvanceDataLink advDataLink = dataLink as AdvanceDataLink;
            if (advDataLink != null)
            {
                if (advDataLink.PropertyName == "Canvas.Left" || advDataLink.PropertyName == "Canvas.Top" || advDataLink.PropertyName.EndsWith(DataLinkConstants.ADL_XAXIS) || advDataLink.PropertyName.EndsWith(DataLinkConstants.ADL_YAXIS))
                {
                    PendingAdvanceDataLinkParam param = new PendingAdvanceDataLinkParam();
                    param.updatedDataItemList = updatedDataItemList;
                    param.element = element;
                    param.advanceDataLink = advDataLink;
                    param.modifier = modifier;
                    lock (repository.PendingAdvanceDataLink)
                    {
                        repository.PendingAdvanceDataLink.Add(param);
                    }
                    // True tells the caller to skip evaluating this link for now.
                    isCoordinateModifier = true;
                }
            }

            return isCoordinateModifier;
        }

        /// <summary>
        /// Gets the offset amount for the given offset expression and comoonent length.
        /// </summary>
        /// <param name="aDL">AdvanceDataLink, Associated with the calculation of the offset</param>
        /// <param name="length">Comoonent property</param>
        /// <returns></returns>
        private static double GetOffset(AdvanceDataLink aDL, double length)
        {
            Logger.WriteTrace("DataSourceSubscriber:GetOffset - Entry");
            double offset = 0; ;
            // Without an explicit OffSet the offset is the original span as a fraction of the
            // length: OriginalFrom 10, OriginalTo 60 and length 100 give 0.5, and the caller's
            // from + length * offset then puts the end point 50 units past from.
            if (aDL.OffSet == null)
            {
                // Unboxing casts: OriginalFrom and OriginalTo must hold doubles, otherwise an
                // InvalidCastException reaches the caller's catch.
                double origTo = (double)aDL.OriginalTo;
                offset = (origTo - (double)aDL.OriginalFrom) / length;
            }
            else
            {
                // An explicit OffSet is used directly as the fraction.
                offset = Convert.ToDouble(aDL.OffSet);
            }
            Logger.WriteTrace("DataSourceSubscriber:GetOffset - Exit");
            return offset;
        }

        private static bool IsNumericType(Type propertyType)
        {
            // Types the default numeric converter is applied to; long, decimal and byte properties
            // are not included.
            return (propertyType == typeof(double) || propertyType == typeof(float) || propertyType == typeof(uint) || propertyType == typeof(ushort) || propertyType == typeof(int) || propertyType == typeof(short));
        }
        private bool IsEvaluationThreadNotRunning()
        {
            return asyncResult == null || asyncResult.IsCompleted;
        }

        /// <summary>
        /// Callback method for the evaluation thread.
        /// </summary>
        /// <param name="ar">Result of the asynchronous operation to evaluate the datalinks</param>
        private static void EvaluateCallback(IAsyncResult ar)
        {
            Logger.WriteTrace("DataSourceSubscriber:EvaluateCallback - Entry");
            // The delegate travels as the async state so it can be ended here without the
            // instance, which lets the method be static.
            EvaluateDelegate d = (EvaluateDelegate)ar.AsyncState;
            try
            {
                // EndInvoke rethrows any exception thrown inside Evaluate; it is logged as a
                // warning and goes no further.
                d.EndInvoke(ar);
            }
            catch (Exception e)
            {
                Logger.Instance.Warn("DataSourceSubscriber:EvaluateCallback - ", e);
            }
            Logger.WriteTrace("DataSourceSubscriber:EvaluateCallback - Exit");
        }

        #endregion

        #region Fine Calls

        private void SubscribeForChangeNotification(List<object> items, PROVIDER_DATA_TYPE dataType)
        {
            // One error code per item, in the order of items; QueueErrorSubscription relies on
            // that order.
            ulong[] errorResult = dataProvider.SubscribeData(items, dataType);
            QueueErrorSubscription(errorResult, dataType, items);

            // Each subscribed item is traced only when trace logging is on.
            if (Logger.Instance.IsTraceEnabled)
            {
                foreach (object item in items)
                {
                    Logger.Instance.Trace("Subscribing " + string.Format("{0}", item));
                }
            }
        }

        /// <summary>
        /// Helper function to populate the items to be retrieved for their property values
        /// from the DataProvider.
        /// </summary>
        /// <param name="dataItemList">All DataItems in the current runtime module.</param>
        /// <param name="itemsToRetrieve">List of Items to be retrieved.</param>
        private void FindBitStatusToRetrieve(ICollection dataItemList, List<Object> itemsToRetrieve, bool genericNameOnly)
        {
            Dictionary<FrameworkElement, List<ITree>> tokenLists = null;
            List<ITree> conditionTokenList = null;
            FrameworkElement element = null;
            string dataItem = null;

            foreach (Object itemObj in dataItemList)
            {
                string item = itemObj.ToString();
                // With genericNameOnly false every item is checked; with true an item is skipped
                // only when it is not a valid generic name and does contain a bit-status
                // expression.
                if (!genericNameOnly || GNParser.IsValidGN(item) || !DataLinkStaticHelper.IsExpressionWithBitStatus(item))
                {
                    // Maps an item to, per component, the condition trees that use it.
                    if (repository.DataItemBitStatusExpressionList.TryGetValue(item, out tokenLists))
                    {
                        //Loop through each list for the same DataItem hashtable
                        foreach (KeyValuePair<FrameworkElement, List<ITree>> kvp in tokenLists)
                        {
                            element = kvp.Key;
                            conditionTokenList = kvp.Value;

                            //For each list, loop through each conditionToken for the component.
                            //Usually there is only one conditionToken, but when more than one datalink
                            //uses the same data item, there could be multiple condition tokens.
                            foreach (ITree conditionToken in conditionTokenList)
                            {
                                // Reset per tree so an item name found in one condition is not
                                // carried into the next.
                                dataItem = null;
                                //Parse the condition tree and add the queried items to the retrieval list.
                                ParseConditionTreeForBitStatus(element, conditionToken, itemsToRetrieve, ref dataItem);
                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// This method recursively parses the expression tree to find any property with bitstatus.
        /// It is assumed that the left node of bitstatus expression property will
        /// be the dataitem name to be queried and the right child will contain the bit status value.
        /// </summary>
        /// <param name="element"></param>
        /// <param name="conditionTree"></param>
        /// <param name="bitStatusProperties"></param>
        private bool ParseConditionTreeForBitStatus(FrameworkElement element, ITree conditionTree, List<object> bitStatusProperties, ref string dataItem)
        {
            bool foundConditionNode = false;
            bool complete = false;

            // Only nodes with exactly two children are inspected as operators; a two-child node of
            // another type, a comparison that does not match, and any other node are searched
            // child by child further down.
            int count = conditionTree.ChildCount;

            //EQUAL NODE has two children.
            if (count == 2)
            {
                ITree left = conditionTree.GetChild(0);
                ITree right = conditionTree.GetChild(1);
                // An equality or inequality whose left side is an item name holding a bit-status
                // expression and whose right side is a string, generic name or BITSTATUS call
                // records one property and remembers the item name in dataItem.
                if (conditionTree.Type == TOKEN_OPERATOR_EQUAL || conditionTree.Type == TOKEN_OPERATOR_NOT_EQUAL)
                {
                    // only data item with bitstatus
                    if (left.Type == TOKEN_ITEM_NAME && DataLinkStaticHelper.IsExpressionWithBitStatus(left.Text) &&
                        (right.Type == TOKEN_STRING ||
                         right.Type == TOKEN_GN ||
                         right.Type == TOKEN_BITSTATUS))
                    {
                        string dataItemName = left.Text;
                        foundConditionNode = true;
                        complete = true;
                        dataItem = dataItemName;
                        //store data item
                        SaveBitStatusProperties(bitStatusProperties, element, right, dataItemName);
                    }
                    else
                    {
                        // A non-matching comparison clears the remembered item, so later bare
                        // operands are not attached to it.
                        dataItem = null;
                    }
                }
                else if (conditionTree.Type == TOKEN_OPERATOR_AND ||
                         conditionTree.Type == TOKEN_OPERATOR_OR)
                {
                    // For AND and OR, a two-child operand is parsed recursively, while a bare
                    // string, generic name or BITSTATUS operand is attached to the item remembered
                    // from an earlier comparison. Example: OR(EQUAL(item, "x"), "y") records both
                    // x and y against item.
                    foundConditionNode = true;
                    if (left.ChildCount == 2)
                    {
                        complete = ParseConditionTreeForBitStatus(element, left, bitStatusProperties, ref dataItem);
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(dataItem))
                        {
                            if (left.Type == TOKEN_STRING ||
                                left.Type == TOKEN_GN ||
                                left.Type == TOKEN_BITSTATUS)
                            {
                                SaveBitStatusProperties(bitStatusProperties, element, left, dataItem);
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(dataItem) &&
                        (right.Type == TOKEN_STRING ||
                         right.Type == TOKEN_GN ||
                         right.Type == TOKEN_BITSTATUS))
                    {
                        SaveBitStatusProperties(bitStatusProperties, element, right, dataItem);
                    }
                    else if (right.Type == TOKEN_OPERATOR_AND || right.Type == TOKEN_OPERATOR_OR)
                    {
                        // A nested AND or OR on the right is opened one level: its left and right
                        // are handled the same way, recursing only where they have two children.
                        ITree rightLeft = right.GetChild(0);
                        ITree rightRight = right.GetChild(1);
                        if (rightLeft.ChildCount == 2)
                        {
                            complete = ParseConditionTreeForBitStatus(element, rightLeft, bitStatusProperties, ref dataItem);
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(dataItem))
                            {
                                if (rightLeft.Type == TOKEN_STRING ||
                                    rightLeft.Type == TOKEN_GN ||
                                    rightLeft.Type == TOKEN_BITSTATUS)
                                {
                                    SaveBitStatusProperties(bitStatusProperties, element, rightLeft, dataItem);
                                }
                            }
                        }
                        if (rightRight.ChildCount == 2)
                        {
                            complete = ParseConditionTreeForBitStatus(element, rightRight, bitStatusProperties, ref dataItem);
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(dataItem) && (rightRight.Type == TOKEN_STRING ||
                                rightRight.Type == TOKEN_GN ||
                                rightRight.Type == TOKEN_BITSTATUS))
                            {
                                SaveBitStatusProperties(bitStatusProperties, element, rightRight, dataItem);
                            }
                        }
                    }
                    else if (right.Type == TOKEN_OPERATOR_EQUAL || right.Type == TOKEN_OPERATOR_NOT_EQUAL)
                    {
                        // A comparison on the right is parsed recursively and may replace the
                        // remembered item name.
                        complete = ParseConditionTreeForBitStatus(element, right, bitStatusProperties, ref dataItem);
                    }
                }
            }

            // Not an operator handled above, so every child is searched and comparisons deeper in
            // the tree are still found.
            if (!foundConditionNode)
            {
                if (conditionTree.ChildCount > 0)
                {
                    for (int i = 0; i < count; i++)
                    {
                        ParseConditionTreeForBitStatus(element, conditionTree.GetChild(i), bitStatusProperties, ref dataItem);
                    }
                }
            }

            // True only when the last comparison examined on this path matched;
            // FindBitStatusToRetrieve ignores the result.
            return complete;
        }

        private void SaveBitStatusProperties(List<object> bitStatusProperties, FrameworkElement element, ITree bitStatusTree, string dataItem)
        {
            string bitString;
            string str = null;
            // Whether the resolved bit string still needs its surrounding quotes removed; a value
            // taken from a generic name binding is used as is.
            bool isQuote = true;

            if (bitStatusTree.Type == TOKEN_GN)
            {
                // Strips the @GN( prefix and every closing parenthesis, so @GN(Name) becomes Name,
                // which is then looked up in this element's constant generic name bindings.
                bitString = bitStatusTree.Text;
                bitString = bitString.Replace("@GN(", "");
                bitString = bitString.Replace(")", "");

                lock (repository.ConstantGNList)
                {
                    GenericNameBindingValue result = null;
                    if (repository.ConstantGNList.ContainsKey(element) && repository.ConstantGNList[element].TryGetValue(bitString, out result))
                    {
                        str = result.BindingValue as string;
                    }
                }

            }
            //In case of using function BITSTATUS, The Right Node name is string.
            else if (bitStatusTree.Type == TOKEN_STRING)
            {
                str = bitStatusTree.Text;
                // A quoted string may itself name a constant generic name; if the element has a
                // binding for it, the binding's value replaces the string.
                bool isStringGN = DataLinkStaticHelper.IsStringConstantGNInDoubleQuote(str, out bitString);
                if (isStringGN)
                {
                    lock (repository.ConstantGNList)
                    {
                        GenericNameBindingValue result = null;
                        if (repository.ConstantGNList.ContainsKey(element) && repository.ConstantGNList[element].TryGetValue(bitString, out result))
                        {
                            str = result.BindingValue as string;
                            isQuote = false;
                        }

                    }
                }
            }
            else if (bitStatusTree.Type == TOKEN_BITSTATUS)
            {
                // The first parameter of the BITSTATUS call names an item whose current value in
                // DataItemValueTable becomes the bit string; no value means nothing is recorded.
                string bitStatusItem = DataLinkStaticHelper.ExtractFunctionParameter(DataLinkStaticHelper.GetFunctionContent(bitStatusTree.Text), DataLinkConstants.FunctionParameterSeparator)[0].Trim();

                lock (repository.DataItemValueTable)
                {
                    Object val = null;
                    if (repository.DataItemValueTable.TryGetValue(bitStatusItem, out val))
                    {
                        DataItemValue queryValue = val as DataItemValue;
                        if (queryValue != null && queryValue.DataValue != null)
                        {
                            str = queryValue.DataValue.ToString();
                        }
                    }
                }
            }

            // An empty or unresolved bit string adds nothing.
            if (!string.IsNullOrEmpty(str))
            {
                if (isQuote)
                {
                    str = DataLinkStaticHelper.RemoveStartEndQuotes(str);
                }
                // Property name: item, separator, bit string, separator, bit-status suffix; each
                // name is added to the list once.
                string property = dataItem + itemSeparator + str + itemSeparator + DataConstants.PROPERTY_BIT_STATUS;
                if (!bitStatusProperties.Contains(property))
                {
                    bitStatusProperties.Add(property);
                }
            }
        }

        /// <summary>
        /// Get the values for the given bitstatus property in the list of items.
        /// Get Value is used to retrieve value in the synchronous way.
        /// </summary>
        private void RetrieveBitStatusPropertyValues(ICollection dataItems, bool genericNameOnly)
        {
            List<Object> bitStatusList = new List<Object>();
            List<Object> itemsToRetrieve = null;

            /*First, Identify the items which need to be retrived - the function
             * will populate the list, bitStatusList. */
            FindBitStatusToRetrieve(dataItems, bitStatusList, genericNameOnly);

            /*Second, leave out the items which are already available, since
             * they are ready to be used without retrieving. */
            if (bitStatusList.Count > 0)
            {
                // Starts from all found properties and removes those already in
                // InitialDataValueTable, so only new ones are requested.
                itemsToRetrieve = new List<Object>(bitStatusList);
                lock (repository.InitialDataValueTable)
                {
                    if (repository.InitialDataValueTable.Count > 0)
                    {
                        foreach (object item in bitStatusList)
                        {
                            if (repository.InitialDataValueTable.ContainsKey(item.ToString()))
                            {
                                itemsToRetrieve.Remove(item);
                            }
                        }
                    }
                }
            }

            if (itemsToRetrieve != null && itemsToRetrieve.Count > 0)
            {
                Dictionary<Object, DataItemValue> dataValues = null;
                try
                {
                    // Read synchronously as engineering data; the values go only into
                    // InitialDataValueTable and are not queued for evaluation.
                    dataValues = dataProvider.GetData(itemsToRetrieve, PROVIDER_DATA_TYPE.EngData);
                    if (dataValues != null)
                    {
                        lock (repository.InitialDataValueTable)
                        {
                            foreach (KeyValuePair<Object, DataItemValue> kvp in dataValues)
                            {
                                string key = kvp.Key.ToString();
                                //Data items for bitstatus may be overlapped. Check existence before add.
                                if (!repository.InitialDataValueTable.ContainsKey(key))
                                {
                                    repository.InitialDataValueTable.Add(key, kvp.Value);
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // A failed read is logged and the properties stay unresolved.
                    Logger.Instance.Error("DataSourceSubscriber:RetrieveBitStatusPropertyValues - " + e.ToString());
                }
            }
        }

        #endregion

        #region Common Methods

        void Evaluate()
        {
            Logger.WriteTrace("DataSourceSubscriber:Evaluate - Entry");

            bool done = false;
            // Repeats until an iteration after the first pass finds nothing queued, or until a
            // stop; each iteration takes everything queued at that moment, so updates arriving
            // during a pass are picked up by the next iteration.
            while (!done && !isStopped)
            {
                List<DataItemChangedEventArgs> workList = new List<DataItemChangedEventArgs>();
                // Cleared each iteration; InitializeItemMissingList and CreateColorChangeAction
                // refill it during the pass, and UnhideCompletedComponents reads it at the end of
                // the iteration.
                lock (repository.ItemMissingList)
                {
                    repository.ItemMissingList.Clear();
                }
                lock (repository.DataUpdateList)
                {
                    if (repository.DataUpdateList.Count > 0)
                    {
                        // The queue is copied and emptied under its lock, so the provider callback
                        // can keep queueing while this pass works on the copy.
                        workList.AddRange(repository.DataUpdateList);
                        repository.DataUpdateList.Clear();
                    }
                }
                // One-time post-render step: the flag is set before the work so later passes skip
                // it, and the order is constant links, then links parked before render, then
                // moving their actions to UpdateActionList, then notifying listeners.
                if (controller.ViewRendered && !repository.AfterRenderProcessed)
                {
                    //1. Do processes which should be done at first, such as ADL 
                    //Set the indicator 
                    repository.AfterRenderProcessed = true;
                    ProcessConstantAdvanceDataLink();

                    //2. Process items which was pending: previous processed at the time of Render but could not continued onwards 
                    ProcessPendingAdvanceDataLink();

                    //3. Perform the actions which can't be done in UI thread : includes the Data after initial render
                    SyncronizeUpdateActions();

                    //4. Notify main DataLinkRuntimeController
                    FireEvaluateElapsed();
                }
                // The first pass always processes, even with nothing queued, so every component
                // gets its initial evaluation.
                if (workList.Count > 0 || !isInitialized)
                {
                    List<FrameworkElement> affectedComponents = new List<FrameworkElement>();
                    List<UpdatedDataItem> updatedDataItemList = new List<UpdatedDataItem>();
                    // -- for bitstatus -> get value. property query part
                    List<string> itemListforBitStatus = new List<string>();
                    foreach (DataItemChangedEventArgs dicea in workList)
                    {
                        PROVIDER_DATA_TYPE type = dicea.DataType;
                        foreach (KeyValuePair<object, DataItemValue> kvp in dicea.DataItemValues)
                        {
                            // Leaves the current batch's loop; the remaining batches hit the same
                            // check at once, and ProcessDataUpdatesOnAffectedComponents stops
                            // between components as well.
                            if (isStopped)
                            {
                                break;
                            }
                            string item = kvp.Key.ToString();
                            // OrigError is passed on to components that implement INeedErrorCode.
                            object value = kvp.Value;
                            //For HH, the error is returned in the orignalvalue of DataItem.
                            ulong errorCode = kvp.Value.OrigError;

                            // Returns the name the value was stored under, the subscribed item
                            // name for color-change and blinking-status keys, otherwise the item
                            // itself; affected components and data links are matched against that
                            // name.
                            item = UpdateTableValuesInRepository(item, value, itemListforBitStatus);                          
                            updatedDataItemList.Add(new UpdatedDataItem(item, type));
                            UpdateAffectedComponentsList(item, affectedComponents, errorCode, type);
                        }

                        //---Query Bit Status---
                        if (itemListforBitStatus.Count > 0)
                        {
                            // Run after each batch; the list keeps growing across batches, but
                            // properties already in InitialDataValueTable are not fetched again.
                            RetrieveBitStatusPropertyValues(itemListforBitStatus, true);
                        }
                    }

                    //Initialize the missing list with only items which were not found.
                    //This is to prevent items from unhiding if same items is also is updated.
                    //Only during the initial call
                    if (!isInitialized)
                    {
                        // Components without any data item are added on the first pass only, so
                        // they are evaluated once.
                        foreach (FrameworkElement element in repository.NoDataItemGraphicComponentList)
                        {
                            if (!affectedComponents.Contains(element))
                            {
                                affectedComponents.Add(element);
                            }
                        }
                    }
                    // Evaluates the data links and conditions of each affected component into
                    // buffered update actions.
                    ProcessDataUpdatesOnAffectedComponents(affectedComponents, updatedDataItemList);
                    
                    FireEvaluateElapsed();
                    // From here on, later passes use the Subscribed* maps and process only when
                    // something was queued.
                    isInitialized = true;
                }
                else
                {
                    // Nothing queued and already initialized: the loop ends after this iteration's
                    // unhide step.
                    done = true;
                }
                // remove Items off the ItemMissingList
                UnhideCompletedComponents();
            }

            // A stopped pass drops whatever is still queued and restores the original values
            // itself, since Stop only waits for it in that case.
            if (isStopped)
            {
                lock (repository.DataUpdateList)
                {
                    repository.DataUpdateList.Clear();
                }
                ResetComponentProperties();
                SyncronizeUpdateActions();
                repository.OriginalPropertyList.Clear();
                repository.OriginalDataLinkPropertyList.Clear();
            }            
            Logger.WriteTrace("DataSourceSubscriber:Evaluate - Exit");
        }

        /// <summary>
        /// Process ADL which has no component property relationship :
        /// Do ADL calculation immediately from data retrieved  
        /// </summary>
        private void ProcessConstantAdvanceDataLink()
        {
            // Copied under the lock and processed outside it, so evaluation and dispatcher calls
            // do not run while ConstantAdvanceDataLink is locked.
            Dictionary<FrameworkElement, List<AdvanceDataLink>> constantADLList = new Dictionary<FrameworkElement, List<AdvanceDataLink>>();
            lock (repository.ConstantAdvanceDataLink)
            {
                foreach (KeyValuePair<FrameworkElement, List<AdvanceDataLink>> kvp in repository.ConstantAdvanceDataLink)
                {
                    constantADLList[kvp.Key] = kvp.Value;
                }
            }

            foreach (KeyValuePair<FrameworkElement, List<AdvanceDataLink>> kvp in constantADLList)
            {
                DataLinkModifier modifier = null;
                lock (repository.DataLinkModifierList)
                {
                    repository.DataLinkModifierList.TryGetValue(kvp.Key, out modifier);
                }

                // Components without a modifier entry are skipped.
                if (modifier != null)
                {
                    foreach (AdvanceDataLink adl in kvp.Value)
                    {
                        // A null updated-item list switches off the REACTIVATION filter in
                        // ProcessDataUpdateOnDataLink, so every link here is evaluated.
                        ProcessDataUpdateOnDataLink(null, adl, kvp.Key, modifier);
                    }
                }
            }
        }

        /// <summary>
        /// Set updated ADL which was pending due to not-yet-loaded graphic item 
        /// </summary>
        private void ProcessPendingAdvanceDataLink()
        {
            //Copy current data to work item
            List<PendingAdvanceDataLinkParam> workList = new List<PendingAdvanceDataLinkParam>();
            lock (repository.PendingAdvanceDataLink)
            {
                // Taken and emptied under the lock; this runs only once the view is rendered, so
                // the links are evaluated normally instead of being parked again.
                workList.AddRange(repository.PendingAdvanceDataLink);
                repository.PendingAdvanceDataLink.Clear();
            }

            //Do regular way evaluation for the items
            foreach (PendingAdvanceDataLinkParam param in workList)
            {
                // Registers the component for the unhide check at the end of the current
                // iteration.
                InitializeItemMissingList(param.element);
                // Uses the updated-item list captured when the link was parked.
                ProcessDataUpdateOnDataLink(param.updatedDataItemList, param.advanceDataLink, param.element, param.modifier);
            }
        }

        /// <summary>
        /// Adds the UpdateActions in a repository to prevent cross thread revocation.
        /// </summary>
        private void SyncronizeUpdateActions()
        {
            Logger.WriteTrace("DataSourceSubscriber:SyncronizeUpdateActions - Entry");
            // Moves everything from UpdateActionBuffer into UpdateActionList: the buffer is copied
            // and cleared under its own lock, then merged under the list's lock, and the two locks
            // are never held together.
            Dictionary<Object, Dictionary<string, UpdateAction>> buffer = new Dictionary<object, Dictionary<string, UpdateAction>>();
            lock (repository.UpdateActionBuffer)
            {
                foreach (KeyValuePair<Object, Dictionary<string, UpdateAction>> kvp in repository.UpdateActionBuffer)
                {
                    buffer.Add(kvp.Key, kvp.Value);
                }
                repository.UpdateActionBuffer.Clear();
            }
            lock (repository.UpdateActionList)
            {
                // An empty list simply takes the per-target dictionaries over by reference; the
                // buffer no longer refers to them because it was cleared.
                if (repository.UpdateActionList.Count == 0)
                {
                    foreach (KeyValuePair<Object, Dictionary<string, UpdateAction>> kvp in buffer)
                    {
                        repository.UpdateActionList.Add(kvp.Key, kvp.Value);
                    }
                }
                else
                {
                    // Otherwise, per-property actions for a known target overwrite older ones: if
                    // the list holds Fill and Stroke for an element and the buffer brings a new
                    // Fill, the element ends up with the new Fill and the old Stroke.
                    foreach (KeyValuePair<Object, Dictionary<string, UpdateAction>> kvp in buffer)
                    {
                        Dictionary<string, UpdateAction> current = null;
                        if (repository.UpdateActionList.TryGetValue(kvp.Key, out current))
                        {
                            foreach (KeyValuePair<string, UpdateAction> kv in kvp.Value)
                            {
                                current[kv.Key] = kv.Value;
                            }
                        }
                        else
                        {
                            repository.UpdateActionList.Add(kvp.Key, kvp.Value);
                        }
                    }
                }
            }
            buffer.Clear();

            Logger.WriteTrace("DataSourceSubscriber:SyncronizeUpdateActions - Exit");
        }

        private void FireEvaluateElapsed()
        {
            // Handlers run synchronously on the thread that called this.
            if (this.evaluateElapsed != null)
            {
                this.evaluateElapsed.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Stores / updates the datastore excluding the coordinate values.
        /// Note: Coordinate values are stored in a different place!
        /// </summary>
        /// <param name="item">DataItem to be used as key</param>
        /// <param name="value">DataItemValue to be stored in DataValueTable</param>
        private string UpdateTableValuesInRepository(string item, object value, List<string> itemListforBitStatus)
        {
            string itemReplacedForColorChangeOrBlinkingStatus = string.Empty;
            // The trace message calls value.ToString(), so value must not be null.
            Logger.WriteTrace("DataSourceSubscriber:UpdateTableValuesInRepository- Entry" + Environment.NewLine + "storing {" + item + ", " + value.ToString() + "}");
            DataItemValue newValue = value as DataItemValue;
            if (newValue != null)
            {
                // Values with an error or without good quality keep their entry but lose their
                // data: DataValue is set to null on the object itself, so every table that later
                // stores it sees no value.
                if (newValue.Error != ErrorCodes.Succeeded || newValue.Quality != QualityCodes.Good)
                {
                    if (Logger.Instance.CurrentLogLevel == Dotnet.Commons.Logging.Impl.LogLevel.Trace)
                    {
                        Logger.Instance.Trace("DataSourceSubscriber:ProcessDataUpdate - Item " + item + " has error code " + newValue.Error + " and quality code " + newValue.Quality);
                    }
                    newValue.DataValue = null;
                }
            }

            //Store InitialColorChangeItem / BlinkingStatus Item in itemColorTable/BlinkingStatusTable instead of DataItemTable
            //since in BlinkingParam / ColorChange tag, there are "tag 0" which can have items with idx 1 etc.  to know
            //the current color / Blinking status.
            itemReplacedForColorChangeOrBlinkingStatus = item;
            // Before initialization the Init* maps are checked, afterwards the Subscribed* maps;
            // in both cases a color-change key is stored in ItemColorTable and a blinking-status
            // key in BlinkingStatusTable under the subscribed name it maps to. Example: if key K
            // maps to S, ItemColorTable[S] receives the value and S is returned.
            if (!isInitialized)
            {
                string subscribedItem = null;
                //Check Initial Render Item
                if (repository.InitColorChangeItems.TryGetValue(item, out subscribedItem))
                {
                    itemReplacedForColorChangeOrBlinkingStatus = subscribedItem;
                    //for InitialColorChangeItem (not subscribeditem), ItemColorTable has to be updated
                    lock (repository.ItemColorTable)
                    {
                        repository.ItemColorTable[subscribedItem] = value;
                    }
                }
                else if (repository.InitBlinkingStatusItems.TryGetValue(item, out subscribedItem))
                {
                    itemReplacedForColorChangeOrBlinkingStatus = subscribedItem;
                    lock (repository.BlinkingStatusTable)
                    {
                        repository.BlinkingStatusTable[subscribedItem] = value;
                    }
                }
                //Check normal Item
                else
                {
                    // Any other item goes into DataItemValueTable under its own name and is listed
                    // for the bit-status query.
                    lock (repository.DataItemValueTable)
                    {
                        repository.DataItemValueTable[item] = value;
                    }
                    //-- for bitstatus -> get value. property query part
                    itemListforBitStatus.Add(item);
                }
            }
            else
            {
                string subscribedItem = null;
                //Check Subscribed Event Item
                if (repository.SubscribedColorChangeItems.TryGetValue(item, out subscribedItem))
                {
                    itemReplacedForColorChangeOrBlinkingStatus = subscribedItem;
                    lock (repository.ItemColorTable)
                    {
                        repository.ItemColorTable[subscribedItem] = value;
                    }
                }
                else if (repository.SubscribedBlinkingStatusItems.TryGetValue(item, out subscribedItem))
                {
                    itemReplacedForColorChangeOrBlinkingStatus = subscribedItem;
                    lock (repository.BlinkingStatusTable)
                    {
                        repository.BlinkingStatusTable[subscribedItem] = value;
                    }
                }
                else
                {
                    //Check normal Item
                    lock (repository.DataItemValueTable)
                    {
                        repository.DataItemValueTable[item] = value;
                    }
                    //-- for bitstatus -> get value. property query part
                    itemListforBitStatus.Add(item);
                }
            }
            Logger.WriteTrace("DataSourceSubscriber:UpdateTableValuesInRepository- Exit");
            // Either the item itself or the subscribed name it was mapped to.
            return itemReplacedForColorChangeOrBlinkingStatus;
        }

        /// <summary>
        /// Updates the list of affected components.
        /// Fetches the list from repository.DataItemGraphicComponentList.
        /// </summary>
        /// <param name="item">DataItem which has been updated</param>
        /// <param name="affectedComponents"> List of affected components to update.</param>
        /// <param name="errorCode"> Error code retrieved for HH.</param>
        /// <param name="dataType">data type of the item</param>
        private void UpdateAffectedComponentsList(String item, List<FrameworkElement> affectedComponents, ulong errorCode, PROVIDER_DATA_TYPE dataType)
        {
            Logger.WriteTrace("DataSourceSubscriber:UpdateAffectedComponentsList- Entry");

            // Items bound to no component add nothing.
            if (repository.DataItemGraphicComponentList.ContainsKey(item))
            {
                List<FrameworkElement> elementList = repository.DataItemGraphicComponentList[item];
                foreach (FrameworkElement element in elementList)
                {
                    // Each element is added once per pass; SetErrorCode is called when it is first
                    // added and only for real-time data, so when two updated items feed the same
                    // element only the first one's code is passed here.
                    if (!affectedComponents.Contains(element))
                    {
                        affectedComponents.Add(element);
                        INeedErrorCode errEle = element as INeedErrorCode;
                        if (errEle != null && dataType == PROVIDER_DATA_TYPE.RealtimeData)
                        {
                            errEle.SetErrorCode(item, errorCode);
                        }
                    }
                }
            }
            Logger.WriteTrace("DataSourceSubscriber:UpdateAffectedComponentsList- Exit");
        }

        private void ProcessDataUpdatesOnAffectedComponents(List<FrameworkElement> affectedComponents, List<UpdatedDataItem> updatedDataItemList)
        {
            Logger.WriteTrace("DataSourceSubscriber:ProcessDataUpdatesOnAffectedComponents- Entry");
            foreach (FrameworkElement element in affectedComponents)
            {
                // Stops between components once isStopped is set.
                if (isStopped)
                {
                    break;
                }
                // Each processed component starts as not missing an item.
                InitializeItemMissingList(element);
                try
                {
                    DataLinkModifier modifier = null;
                    // Components with no modifier are skipped.
                    if (repository.DataLinkModifierList.TryGetValue(element, out modifier))
                    {
                        // REACTIVATION modifiers only see updated items that are subscribed data
                        // items or engineering data, and their alarm-specific or OFF blinks are
                        // switched off once the expression no longer blinks.
                        if (modifier.Modifier.ExecutionMode == TYPE_EXECUTIONMODE.REACTIVATION)
                        {
                            List<UpdatedDataItem> modifierDataList = new List<UpdatedDataItem>();
                            foreach (UpdatedDataItem itemList in updatedDataItemList)
                            {
                                if (repository.SubscribedDataItems.Contains(itemList.itemName) || itemList.type == PROVIDER_DATA_TYPE.EngData)
                                {
                                    modifierDataList.Add(itemList);
                                }
                            }
                            foreach (DataModel.DataLink dataLink in modifier.DataLinks)
                            {
                                ProcessDataUpdateOnDataLink(modifierDataList, dataLink, element, modifier);
                            }
                            foreach (Condition condition in modifier.Modifier.Conditions)
                            {
                                TurnOffAcknowledgedBlink(element, condition);
                            }
                        }
                        else
                        {
                            // Other modes first queue the original condition-driven values and
                            // stop their blinking, then re-evaluate; since QueueUpdateAction keeps
                            // one action per target and property, any value re-applied below
                            // replaces the queued original.
                            ResetConditionProperties(element);
                            foreach (DataModel.DataLink dataLink in modifier.DataLinks)
                            {
                                ProcessDataUpdateOnDataLink(updatedDataItemList, dataLink, element, modifier);
                            }
                        }
                        // Conditions run after the data links, so their actions replace data link
                        // values queued for the same property.
                        ProcessDataUpdateOnModifierConditions(element, modifier);
                        // Moved to UpdateActionList per component, so finished components do not
                        // wait for the rest of the pass.
                        SyncronizeUpdateActions();
                    }
                }
                catch (OutOfMemoryException outEx)
                {
                    // Out-of-memory is rethrown; other failures are logged at debug level and the
                    // next component is processed.
                    Logger.Instance.Error("DataSourceSubscriber:Evaluate - " + outEx.ToString());
                    throw;
                }
                catch (Exception e)
                {
                    Logger.Instance.Debug("DataSourceSubscriber:Evaluate - ", e);
                }
            }
            Logger.WriteTrace("DataSourceSubscriber:ProcessDataUpdatesOnAffectedComponents- Exit");
        }

        private void ProcessDataUpdateOnDataLink(List<UpdatedDataItem> updatedDataItemList, DataModel.DataLink dataLink, FrameworkElement element, DataLinkModifier modifier)
        {
            Logger.WriteTrace("DataSourceSubscriber:ProcessDataUpdateOnDataLink - Entry");

            bool isCoordinateModifier = false;
            // Before rendering, coordinate advance data links are parked and skipped here.
            if (!controller.ViewRendered)
            {
                isCoordinateModifier = CacheIfCoordinateModifier(updatedDataItemList, dataLink, element, modifier);
            }

            // Links without a value expression, or whose expression has no parsed token for this
            // element, do nothing.
            if (!isCoordinateModifier && dataLink.Value != null)
            {
                string valExpn = dataLink.Value.ToString();
                //No action is done when the Token for this Expression is not available
                if (repository.ExpressionTokenList.ContainsKey(element))
                {
                    //Evaluation is done for all system data link if the time module is updated
                    CommonTree expressionToken = null;
                    if (repository.ExpressionTokenList[element].TryGetValue(valExpn, out expressionToken))
                    {
                        // Evaluation is on by default; only an initialized REACTIVATION modifier
                        // given an updated-item list skips links whose expressions use none of the
                        // updated items.
                        bool evalSystemData = true;
                        if (isInitialized && updatedDataItemList != null && modifier.Modifier.ExecutionMode == TYPE_EXECUTIONMODE.REACTIVATION)
                        {
                            evalSystemData = IsTreeAffected(updatedDataItemList, expressionToken);
                        }

                        CommonTree altHighLimitToken = null;
                        CommonTree altLowLimitToken = null;
                        AdvanceDataLink advDataLink = dataLink as AdvanceDataLink;
                        // For advance data links the alternate limit expression is preferred when
                        // it has a token, else the plain limit; an updated item used by either
                        // limit also triggers evaluation.
                        if (advDataLink != null)
                        {
                            //High Limits
                            if (advDataLink.AltHighLimit != null && repository.ExpressionTokenList[element].ContainsKey(advDataLink.AltHighLimit.ToString()))
                            {
                                altHighLimitToken = repository.ExpressionTokenList[element][advDataLink.AltHighLimit.ToString()];
                            }
                            else if (repository.ExpressionTokenList[element].ContainsKey(advDataLink.HighLimit.ToString()))
                            {
                                altHighLimitToken = repository.ExpressionTokenList[element][advDataLink.HighLimit.ToString()];
                            }
                            if (isInitialized && updatedDataItemList != null && modifier.Modifier.ExecutionMode == TYPE_EXECUTIONMODE.REACTIVATION)
                            {
                                if (altHighLimitToken != null)
                                {
                                    evalSystemData = evalSystemData || IsTreeAffected(updatedDataItemList, altHighLimitToken);
                                }
                            }
                            //Low Limits
                            if (advDataLink.AltLowLimit != null && repository.ExpressionTokenList[element].ContainsKey(advDataLink.AltLowLimit.ToString()))
                            {
                                altLowLimitToken = repository.ExpressionTokenList[element][advDataLink.AltLowLimit.ToString()];
                            }
                            else if (repository.ExpressionTokenList[element].ContainsKey(advDataLink.LowLimit.ToString()))
                            {
                                altLowLimitToken = repository.ExpressionTokenList[element][advDataLink.LowLimit.ToString()];
                            }
                            if (isInitialized && updatedDataItemList != null && modifier.Modifier.ExecutionMode == TYPE_EXECUTIONMODE.REACTIVATION)
                            {
                                if (altLowLimitToken != null)
                                {
                                    evalSystemData = evalSystemData || IsTreeAffected(updatedDataItemList, altLowLimitToken);
                                }
                            }
                        }
                        //Evaluate the value and update on the components
                        //Dont Process remaining actions if item missing occures
                        EvaluationErrorCode errorCode = EvaluationErrorCode.Success;
                        // Evaluation errors come back through errorCode, and
                        // ContinueDataLinkProcess decides whether the link goes on.
                        if (evalSystemData)
                        {
                            try
                            {
                                object evalValue = ExpressionEvaluator.Evaluate(element, expressionToken, repository, out errorCode, true);
                                if (controller.ContinueDataLinkProcess(errorCode))
                                {
                                    UpdateAction action = new UpdateAction();

                                    // Size-like properties are flagged only before the post-render
                                    // step has run.
                                    action.IsPropertyForRenderedState = IsPropertyForRenderedState(dataLink.PropertyName);

                                    // After render, the element's actual width and height are
                                    // captured once as its original size for the coordinate
                                    // branches below.
                                    if (repository.AfterRenderProcessed)
                                    {
                                        if (!modifier.MovableArea.OriginalComponentWidth.HasValue || !modifier.MovableArea.OriginalComponentHeight.HasValue)
                                        {
                                            SetOriginalComponentWidthAndHeight(element, modifier);
                                        }
                                    }

                                    action.WholePropertyName = dataLink.PropertyName;
                                    action.IsUsePropertyPath = dataLink.IsUsingPropertyPath;

                                    action.Element = element;
                                    bool isDrawingObjectProp = false;
                                    string actualPropertyName = null;
                                    string propertyNameOnly = dataLink.PropertyName;
                                    // Resolves the property name to its actual property and, for
                                    // drawing-object properties, the sub element that owns it; an
                                    // empty name means the property cannot be resolved and the
                                    // link is dropped.
                                    object subElement = controller.GetSubElement(dataLink.PropertyName, element, element, dataLink.IsUsingPropertyPath, out actualPropertyName, out isDrawingObjectProp);
                                    //Don't proceed for invalid property
                                    if (string.IsNullOrEmpty(actualPropertyName))
                                    {
                                        return;
                                    }
                                    // Records the sub element and actual name in SubElementList
                                    // under the element and whole property name.
                                    if (!isDrawingObjectProp && !action.IsUsePropertyPath)
                                    {
                                        //This is a workaround for setting the value into the drawing object of the element
                                        StoreSubElementContent(element, action.WholePropertyName, subElement, actualPropertyName);
                                    }

                                    //Current Value for Advanced Datalink needs original Value Treatment for effective processing.
                                    //Remove the xaxis / yaxis postfix for the code part only, not otherwise.
                                    if (advDataLink != null)
                                    {
                                        // Axis suffixes are stripped so the property type and
                                        // original value are looked up on the real property: a
                                        // Point property named with the X axis suffix becomes the
                                        // Point property itself.
                                        if (actualPropertyName.EndsWith(DataLinkConstants.ADL_XAXIS))
                                        {
                                            actualPropertyName = actualPropertyName.Replace(DataLinkConstants.ADL_XAXIS, string.Empty);
                                            propertyNameOnly = actualPropertyName;
                                        }
                                        else if (actualPropertyName.EndsWith(DataLinkConstants.ADL_YAXIS))
                                        {
                                            actualPropertyName = actualPropertyName.Replace(DataLinkConstants.ADL_YAXIS, string.Empty);
                                            propertyNameOnly = actualPropertyName;
                                        }
                                    }

                                    action.PropertyName = actualPropertyName;
                                    action.SubElement = subElement;

                                    // Property type taken from the property path, the element or
                                    // the sub element; it drives the conversion below.
                                    Type propType = null;
                                    if (subElement == null)
                                    {
                                        if (dataLink.IsUsingPropertyPath)
                                        {
                                            propType = UsePropertyPath.GetPropertyType(element as IUsePropertyPath, actualPropertyName);
                                        }
                                        else
                                        {
                                            propType = DataLinkThreadHelper.GetPropertyType(element, actualPropertyName, repository);
                                        }
                                    }
                                    else
                                    {
                                        propType = DataLinkThreadHelper.GetNonDOPropertyType(element, subElement, actualPropertyName, repository);
                                    }
                                    // Advance data link with both limits: the value is clamped to
                                    // low..high and turned into a position between 0 and 1.
                                    // Example: low 0, high 200 and value 50 give 0.25; 250 is
                                    // clamped to 200 and gives 1; NaN is taken as low and gives 0.
                                    if (advDataLink != null && altHighLimitToken != null && altLowLimitToken != null)
                                    {
                                        Double evalActVal = Convert.ToDouble(evalValue);
                                        Double high = 0.0;
                                        Double low = 0.0;
                                        // Each limit is evaluated only if the previous evaluation
                                        // allowed continuing; a failed limit leaves the check
                                        // below false, so the value is not converted.
                                        Object tokenVal = ExpressionEvaluator.Evaluate(element, altHighLimitToken, repository, out errorCode, true);
                                        if (controller.ContinueDataLinkProcess(errorCode))
                                        {
                                            high = Convert.ToDouble(tokenVal);
                                            tokenVal = ExpressionEvaluator.Evaluate(element, altLowLimitToken, repository, out errorCode, true);
                                            if (controller.ContinueDataLinkProcess(errorCode))
                                            {
                                                low = Convert.ToDouble(tokenVal);
                                            }
                                        }
                                        if (controller.ContinueDataLinkProcess(errorCode))
                                        {
                                            if (double.IsNaN(evalActVal))
                                            {
                                                evalActVal = low;
                                            }
                                            else if (evalActVal < low)
                                            {
                                                evalActVal = low;
                                            }
                                            else if (evalActVal > high)
                                            {
                                                evalActVal = high;
                                            }
                                            // If high equals low the double division gives NaN or
                                            // infinity rather than throwing.
                                            double evalAlPos = (evalActVal - low) / (high - low);
                                            //Convert using the convertor if any
                                            DataLinkConverterFactory factory = new DataLinkConverterFactory();
                                            // A configured converter, loaded by assembly name,
                                            // maps the position onto TransformFrom to TransformTo,
                                            // and the result is converted to the property type.
                                            if (advDataLink.Converter != null)
                                            {
                                                Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component.IBindingValueConverter dConverter = factory.CreateFromAssemblyName(advDataLink.Converter);
                                                evalValue = dConverter.Convert(advDataLink.TransformFrom, advDataLink.TransformTo, evalAlPos);
                                                evalValue = Convert.ChangeType(evalValue, propType);
                                            }
                                            //If there is no converter, create a default converter based on type
                                            else if (IsNumericType(propType))
                                            {
                                                // Numeric property without a converter: from is
                                                // TransformFrom, and to is TransformTo except for
                                                // Canvas.Left and Canvas.Top with an offset or
                                                // original range, where it comes from the element
                                                // size and GetOffset.
                                                Double from = Convert.ToDouble(advDataLink.TransformFrom);
                                                Double to;
                                                //Evaluate offset values from taking the property on which ADL is registered. =======Start
                                                if (advDataLink.PropertyName == "Canvas.Left")
                                                {
                                                    if (advDataLink.OffSet != null || (advDataLink.OffSet == null && advDataLink.OriginalFrom != null && advDataLink.OriginalTo != null))
                                                    {
                                                        // A zero ActualWidth is replaced by the minimum
                                                        // width constant.
                                                        double length = (double)DataLinkThreadHelper.GetPropertyValue(element, "ActualWidth", repository);
                                                        if (length == 0)
                                                        {
                                                            length = DataLinkConstants.ADL_MINWIDTH;
                                                        }
                                                        // The first move fixes the end point, preferring the
                                                        // original width captured after render: with from
                                                        // 10, width 100 and offset 0.5, to is 60 and is
                                                        // stored in LastMoveXPosition, so later updates
                                                        // reuse it even if the element's width changes.
                                                        if (!modifier.MovableArea.LastMoveXPosition.HasValue)
                                                        {
                                                            //in the case of first time, we use the origianl value.
                                                            if (modifier.MovableArea.OriginalComponentWidth.HasValue)
                                                            {
                                                                length = modifier.MovableArea.OriginalComponentWidth.Value;
                                                            }
                                                            double offset = GetOffset(advDataLink, length);
                                                            to = from + length * offset;
                                                            modifier.MovableArea.LastMoveXPosition = to;
                                                        }
                                                        else
                                                        {
                                                            to = modifier.MovableArea.LastMoveXPosition.Value;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        to = Convert.ToDouble(advDataLink.TransformTo);
                                                    }

                                                }
                                                else if (advDataLink.PropertyName == "Canvas.Top")
                                                {
                                                    // Same rule for the vertical direction, using height
                                                    // and LastMoveYPosition.
                                                    if (advDataLink.OffSet != null || (advDataLink.OffSet == null && advDataLink.OriginalFrom != null && advDataLink.OriginalTo != null))
                                                    {
                                                        double length = (double)DataLinkThreadHelper.GetPropertyValue(element, "ActualHeight", repository);
                                                        if (length == 0)
                                                        {
                                                            length = DataLinkConstants.ADL_MINHEIGHT;
                                                        }
                                                        if (!modifier.MovableArea.LastMoveYPosition.HasValue)
                                                        {
                                                            if (modifier.MovableArea.OriginalComponentHeight.HasValue)
                                                            {
                                                                length = modifier.MovableArea.OriginalComponentHeight.Value;
                                                            }
                                                            double offset = GetOffset(advDataLink, length);
                                                            to = from + length * offset;
                                                            modifier.MovableArea.LastMoveYPosition = to;
                                                        }
                                                        else
                                                        {
                                                            to = modifier.MovableArea.LastMoveYPosition.Value;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        to = Convert.ToDouble(advDataLink.TransformTo);
                                                    }

                                                }
                                                else
                                                {
                                                    to = Convert.ToDouble(advDataLink.TransformTo);
                                                }
                                                //Evaluate offset valules from taking the propert on which ADL is registered.=======End

                                                Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component.IBindingValueConverter nConverter = factory.Create(DataLinkConstants.NUMERIC_CONVERTER);
                                                // The numeric converter maps the position between
                                                // from and to; Convert.ChangeType then fits it to
                                                // the property type and may throw OverflowException
                                                // or InvalidCastException, caught below.
                                                evalValue = nConverter.Convert(from, to, evalAlPos);
                                                evalValue = Convert.ChangeType(evalValue, propType);
                                            }
                                            else if (propType == typeof(Color) || propType == typeof(Brush))
                                            {
                                                Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component.IBindingValueConverter cConverter = factory.Create(DataLinkConstants.COLOR_CONVERTER);
                                                // Color and brush properties use the color converter
                                                // with the configured endpoints.
                                                evalValue = cConverter.Convert(advDataLink.TransformFrom, advDataLink.TransformTo, evalAlPos);
                                            }
                                            else if (propType == typeof(Point))
                                            {
                                                // Point properties: NaN, NaN marks no value yet. A
                                                // Point already buffered for this property in this
                                                // pass is used first, so X and Y links on the same
                                                // Point combine; otherwise the current property
                                                // value is read.
                                                Point newPoint = new Point(Double.NaN, Double.NaN);
                                                UpdateAction existingAction = null;
                                                lock (repository.UpdateActionBuffer)
                                                {
                                                    if (repository.UpdateActionBuffer.ContainsKey(element) && repository.UpdateActionBuffer[element].TryGetValue(actualPropertyName, out existingAction))
                                                    {
                                                        newPoint = (Point)existingAction.Value;
                                                    }
                                                }
                                                if (Double.IsNaN(newPoint.X) && Double.IsNaN(newPoint.Y))
                                                {
                                                    newPoint = (Point)DataLinkThreadHelper.GetPropertyValue(element, actualPropertyName, repository);
                                                }
                                                Double from = Convert.ToDouble(advDataLink.TransformFrom);
                                                Double to;

                                                // Only the coordinate named by the axis suffix is
                                                // replaced, with the same end-point rule as
                                                // Canvas.Left and Canvas.Top.
                                                if (advDataLink.PropertyName.EndsWith(DataLinkConstants.ADL_XAXIS))
                                                {
                                                    //for XAxis
                                                    if (advDataLink.OffSet != null || (advDataLink.OffSet == null && advDataLink.OriginalFrom != null && advDataLink.OriginalTo != null))
                                                    {
                                                        double length = (double)DataLinkThreadHelper.GetPropertyValue(element, "ActualWidth", repository);
                                                        if (length == 0)
                                                        {
                                                            length = DataLinkConstants.ADL_MINWIDTH;
                                                        }
                                                        if (!modifier.MovableArea.LastMoveXPosition.HasValue)
                                                        {
                                                            if (modifier.MovableArea.OriginalComponentWidth.HasValue)
                                                            {
                                                                length = modifier.MovableArea.OriginalComponentWidth.Value;
                                                            }
                                                            double offset = GetOffset(advDataLink, length);
                                                            to = from + length * offset;
                                                            modifier.MovableArea.LastMoveXPosition = to;
                                                        }
                                                        else
                                                        {
                                                            to = modifier.MovableArea.LastMoveXPosition.Value;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        to = Convert.ToDouble(advDataLink.TransformTo);
                                                    }

                                                    Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component.IBindingValueConverter nConverter = factory.Create(DataLinkConstants.NUMERIC_CONVERTER);
                                                    evalValue = nConverter.Convert(from, to, evalAlPos);
                                                    newPoint.X = Convert.ToDouble(evalValue);
                                                }
                                                else if (advDataLink.PropertyName.EndsWith(DataLinkConstants.ADL_YAXIS))
                                                {
                                                    //For YAxis
                                                    if (advDataLink.OffSet != null || (advDataLink.OffSet == null && advDataLink.OriginalFrom != null && advDataLink.OriginalTo != null))
                                                    {
                                                        double length = (double)DataLinkThreadHelper.GetPropertyValue(element, "ActualHeight", repository);
                                                        if (length == 0)
                                                        {
                                                            length = DataLinkConstants.ADL_MINHEIGHT;
                                                        }
                                                        if (!modifier.MovableArea.LastMoveYPosition.HasValue)
                                                        {
                                                            if (modifier.MovableArea.OriginalComponentHeight.HasValue)
                                                            {
                                                                length = modifier.MovableArea.OriginalComponentHeight.Value;
                                                            }
                                                            double offset = GetOffset(advDataLink, length);
                                                            to = from + length * offset;
                                                            modifier.MovableArea.LastMoveYPosition = to;
                                                        }
                                                        else
                                                        {
                                                            to = modifier.MovableArea.LastMoveYPosition.Value;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        to = Convert.ToDouble(advDataLink.TransformTo);
                                                    }

                                                    Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component.IBindingValueConverter nConverter = factory.Create(DataLinkConstants.NUMERIC_CONVERTER);
                                                    evalValue = nConverter.Convert(from, to, evalAlPos);
                                                    newPoint.Y = Convert.ToDouble(evalValue);
                                                }
                                                // The whole Point, with the other coordinate
                                                // unchanged, becomes the value.
                                                evalValue = newPoint;
                                            }
                                        }
                                        // The value is assigned even if a limit evaluation failed,
                                        // but the check below keeps such an action from being
                                        // queued.
                                        action.Value = evalValue;
                                    }
                                    else
                                    {
                                        // Plain links: color and brush properties get the value
                                        // converted to a color, other types pass through
                                        // unchanged.
                                        action.Value = TryChangeToColor(evalValue, propType, element);
                                    }
                                    // The original value is saved before the action is queued, so
                                    // ResetDataLinkProperties can restore it when the subscriber
                                    // stops.
                                    if (controller.ContinueDataLinkProcess(errorCode))
                                    {
                                        //Save original property value
                                        controller.SaveOriginalDataLinkProperty(element, propertyNameOnly, subElement, actualPropertyName);
                                        //Queue the action
                                        QueueUpdateAction(action);
                                    }
                                }
                            }
                            catch (InvalidCastException ice)
                            {
                                // Conversion failures drop this link's update and are logged at
                                // debug level; other exceptions reach
                                // ProcessDataUpdatesOnAffectedComponents.
                                Logger.Instance.Debug("DataSourceSubscriber:ProcessDataUpdateOnDataLink", ice);
                            }
                            catch (FormatException fe)
                            {
                                Logger.Instance.Debug("DataSourceSubscriber:ProcessDataUpdateOnDataLink", fe);
                            }
                            catch (OverflowException oe)
                            {
                                Logger.Instance.Debug("DataSourceSubscriber:ProcessDataUpdateOnDataLink", oe);
                            }
                        }
                    }
                }
            }
            Logger.WriteTrace("DataSourceSubscriber:ProcessDataUpdateOnDataLink - Exit");
        }

        private void ProcessDataUpdateOnModifierConditions(FrameworkElement element, DataLinkModifier modifier)
        {
            Logger.WriteTrace("DataSourceSubscriber:ProcessDataUpdateOnModifierConditions - Entry");
            // Nothing is done for a component with no conditions in either modifier.
            if (modifier.Modifier.Conditions.Count > 0 || (modifier.MandatoryModifier != null && modifier.MandatoryModifier.Conditions.Count > 0))
            {
                // Per-component scratch state is reset before the conditions fill it.
                modifierInvertColor = null;
                visibilitySetAction = null;
                modifierBlinkingActions = null;

                // Process Non Mandatory Modifier Actions
                if (modifier.Modifier.ExecutionMode == TYPE_EXECUTIONMODE.SINGLEEXECUTION || 
                    (modifier.Modifier.ExecutionMode == TYPE_EXECUTIONMODE.REACTIVATION && !modifier.Modifier.IsExecuted))
                {
                    // SINGLEEXECUTION conditions run every pass, REACTIVATION ones only until
                    // IsExecuted is set below. Conditions run in order until a non-continuous one
                    // is satisfied; continuous ones never stop the loop. Example: C1 continuous
                    // and satisfied, C2 normal and satisfied, C3 normal: C1 and C2 run, C3 does
                    // not.
                    foreach (Condition condition in modifier.Modifier.Conditions)
                    {
                        bool isConditionSatisfied = ProcessDataUpdateOnCondition(condition, element, modifier.Modifier.ExecutionMode);
                        // process all conditions for Continuous
                        if (!condition.Continuous)
                        {
                            // if first normal/continuous condition is satisfied, continue to Mandatory
                            if (isConditionSatisfied)
                            {
                                break;
                            }
                        }
                    }
                    modifier.Modifier.IsExecuted = true;
                }

                // Process Mandatory Modifier Actions
                if (modifier.MandatoryModifier != null)
                {
                    // Every mandatory condition runs on every pass, treated as SINGLEEXECUTION.
                    foreach (Condition condition in modifier.MandatoryModifier.Conditions)
                    {
                        //Mandatory Modifier does not execute only once
                        ProcessDataUpdateOnCondition(condition, element, TYPE_EXECUTIONMODE.SINGLEEXECUTION);
                    }
                }

                // Deferred actions are created only after all conditions have run: the last
                // satisfied invert color, then the remaining visibility set, then the collected
                // blinking actions.
                if (modifierInvertColor != null)
                    CreateInvertColorAction(modifierInvertColor, element);

                if (visibilitySetAction != null)
                    CreateSetAction(visibilitySetAction, element);

                if (modifierBlinkingActions != null)
                {
                    foreach (KeyValuePair<Condition, Dictionary<string, Blinking>> kvp in modifierBlinkingActions)
                    {
                        Condition blinkingCondition = kvp.Key;
                        Dictionary<string, Blinking> blinkingMap = kvp.Value;
                        foreach (KeyValuePair<string, Blinking> kv in blinkingMap)
                        {
                            // A clone is changed so the configured blinking action keeps its own
                            // property; with invert blink allowed and an invert color active, a
                            // blink on the first property moves to the second and the reverse,
                            // matched case-insensitively.
                            Blinking blinking = kv.Value.Clone() as Blinking;
                            //Flipping the property if invert color exists
                            if (controller.CompatibilityController.AllowInvertBlink() && modifierInvertColor != null)
                            {
                                if (string.Compare(blinking.PropertyName, modifierInvertColor.FirstProperty, true) == 0)
                                {
                                    blinking.PropertyName = modifierInvertColor.SecondProperty;
                                }
                                else if (string.Compare(blinking.PropertyName, modifierInvertColor.SecondProperty, true) == 0)
                                {
                                    blinking.PropertyName = modifierInvertColor.FirstProperty;
                                }
                            }

                            CreateBlinkingAction(blinking, element, blinkingCondition);
                        }
                    }
                }
            }
            Logger.WriteTrace("DataSourceSubscriber:ProcessDataUpdateOnModifierConditions - Exit");
        }

        private bool ProcessDataUpdateOnCondition(Condition condition, FrameworkElement element, TYPE_EXECUTIONMODE executionMode)
        {
            Logger.WriteTrace("DataSourceSubscriber:ProcessDataUpdateOnCondition - Entry");
            // Without a parsed token for the element or for this expression, no action runs and
            // the condition counts as not satisfied, and condition.IsSatisfied is left untouched.
            if (!repository.ConditionTokenList.ContainsKey(element))
            {
                Logger.Instance.Debug("DataSourceSubscriber:ProcessDataUpdateOnCondition - Exit");
                return false;
            }
            string tag = condition.Expression;
            CommonTree conditionToken = null;
            if (!repository.ConditionTokenList[element].TryGetValue(tag, out conditionToken))
            {
                Logger.Instance.Debug("DataSourceSubscriber:ProcessDataUpdateOnCondition - Exit");
                return false;
            }

            bool conditionSatisfied = false;
            ConditionType conditionType = DataLinkStaticHelper.GetConditionType(condition);

            // not blinking for mandatory
            bool blinking = false;
            // Blinking state is evaluated only for normal or continuous conditions; others, such
            // as mandatory ones, pass false.
            if ((conditionType & ConditionType.Normal) == ConditionType.Normal || (conditionType & ConditionType.Continuous) == ConditionType.Continuous)
            {
                blinking = ExpressionEvaluator.IsBlinking(element, conditionToken, repository, true);
            }

            // color tag expressions are always satisfied
            if (conditionToken.Type == TOKEN_FORMAT || conditionToken.Type == TOKEN_COLOR_BITSTATUS)
            {
                // Color tag expressions, FORMAT and color BITSTATUS tokens, count as satisfied
                // without evaluation.
                conditionSatisfied = true;
            }
            else
            {
                conditionSatisfied = ExpressionEvaluator.IsSatisfied(element, conditionToken, repository, true);
            }

            condition.IsSatisfied = conditionSatisfied;

            ColorChange firstSatisfiedColorChange = null;
            bool hasSetAction = false;
            // Each action type goes to its own handler; most act only when the condition is
            // satisfied, while blinking also reacts to the expression's blinking state.
            foreach (ActionType action in condition.ActionTypes)
            {
                if (action is Blinking)
                {
                    Blinking blinkAction = (Blinking)action;
                    ProcessBlinkingAction(condition, element, executionMode, conditionSatisfied, blinking, blinkAction);
                }
                else if (action is ColorChange)
                {
                    ColorChange colorChange = (ColorChange)action;

                    bool colorChangeSatisfied = false;
                    ProcessColorChangeAction(condition, element, executionMode, conditionSatisfied, colorChange, out colorChangeSatisfied);
                    // Remembers the first color change in this condition that actually queued a
                    // color.
                    if (firstSatisfiedColorChange == null)
                    {
                        if (colorChangeSatisfied)
                        {
                            firstSatisfiedColorChange = colorChange;
                        }
                    }
                }
                else if (action is InvertColor)
                {
                    InvertColor invertColor = (InvertColor)action;
                    ProcessInvertColorAction(condition, element, executionMode, conditionSatisfied, invertColor);
                }
                else if (action is ReplaceFile)
                {
                    ReplaceFile repFile = (ReplaceFile)action;
                    ProcessReplaceFileAction(condition, element, executionMode, conditionSatisfied, repFile);
                }
                else if (action is ReplaceText)
                {
                    ReplaceText repText = (ReplaceText)action;
                    ProcessReplaceTextAction(condition, element, executionMode, conditionSatisfied, repText);
                }
                else if (action is Set)
                {
                    Set set = (Set)action;
                    ProcessSetAction(condition, element, executionMode, conditionSatisfied, set, ref hasSetAction);
                }
            }
            // A condition that applied a tagged color change without a visibility set of its own
            // cancels any visibility set collected so far, including one from an earlier
            // condition.
            if (!hasSetAction)
            {
                if (firstSatisfiedColorChange != null && firstSatisfiedColorChange.ColorChangeType != TYPE_COLORCHANGE.NO_TAG_INSIDE)
                {
                    visibilitySetAction = null;
                }
            }

            Logger.WriteTrace("DataSourceSubscriber:ProcessDataUpdateOnCondition - Exit");
            return conditionSatisfied;
        }

        private void ProcessSetAction(Condition condition, FrameworkElement element, TYPE_EXECUTIONMODE executionMode, bool isSatisfied, Set set, ref bool hasVisibilitySetAction)
        {
            Logger.WriteTrace("DataSourceSubscriber:ProcessSetAction - Entry");
            if (isSatisfied)
            {
                // Debug mode, or an element implementing IManageDelayedData, uses the real
                // visibility property, otherwise the intermediate one; a set on that property is
                // deferred to the end of the pass, and a later satisfied one replaces an earlier
                // one.
                string intermediateVisibilityProperty = DataLinkConstants.VISIBILITY_PROPERTY;
                if (controller.Mode != DataLinkMode.DebugMode && !(element is IManageDelayedData))
                {
                    intermediateVisibilityProperty = DataLinkConstants.IntermediateVisibilityProperty;
                }
                if (set.AttributeName == intermediateVisibilityProperty)
                {
                    visibilitySetAction = set;
                    hasVisibilitySetAction = true;
                }
                else
                {
                    // Any other property is queued at once.
                    CreateSetAction(set, element);
                }
            }
            Logger.WriteTrace("DataSourceSubscriber:ProcessSetAction - Exit");
        }

        private void ProcessReplaceTextAction(Condition condition, FrameworkElement element, TYPE_EXECUTIONMODE executionMode, bool isSatisfied, ReplaceText repText)
        {
            Logger.WriteTrace("DataSourceSubscriber:ProcessReplaceTextAction - Entry");
            if (isSatisfied)
            {
                CreateReplaceTextAction(repText, element);
            }
            Logger.WriteTrace("DataSourceSubscriber:ProcessReplaceTextAction - Exit");
        }

        private void ProcessReplaceFileAction(Condition condition, FrameworkElement element, TYPE_EXECUTIONMODE executionMode, bool isSatisfied, ReplaceFile repFile)
        {
            Logger.WriteTrace("DataSourceSubscriber:ProcessReplaceFileAction - Entry");
            if (isSatisfied)
            {
                CreateReplaceFileAction(repFile, element);
            }
            Logger.WriteTrace("DataSourceSubscriber:ProcessReplaceFileAction - Exit");
        }

        private void ProcessInvertColorAction(Condition condition, FrameworkElement element, TYPE_EXECUTIONMODE executionMode, bool isSatisfied, InvertColor iColor)
        {
            Logger.WriteTrace("DataSourceSubscriber:ProcessInvertColorAction - Entry");
            if (isSatisfied)
            {
                // The last satisfied invert color in the pass is the one applied.
                modifierInvertColor = iColor;
            }
            Logger.WriteTrace("DataSourceSubscriber:ProcessInvertColorAction - Exit");
        }

        private void ProcessColorChangeAction(Condition condition, FrameworkElement element, TYPE_EXECUTIONMODE executionMode, bool isSatisfied, ColorChange colorChange, out bool hasColorChangeAction)
        {
            Logger.WriteTrace("DataSourceSubscriber:ProcessColorChangeAction - Entry");
            hasColorChangeAction = false;
            if (isSatisfied)
            {
                // Tagged colors pass the condition expression as the tag used to find the color
                // item; DEFAULT_COLOR needs none. Other types queue nothing and report false.
                if (colorChange.ColorChangeType == TYPE_COLORCHANGE.DEFINE_INSIDE ||
                   colorChange.ColorChangeType == TYPE_COLORCHANGE.ORDER_NUMBER)
                {
                    CreateColorChangeAction(colorChange, element, condition.Expression);
                    hasColorChangeAction = true;
                }
                else if (colorChange.ColorChangeType == TYPE_COLORCHANGE.DEFAULT_COLOR)
                {
                    CreateColorChangeAction(colorChange, element, null);
                    hasColorChangeAction = true;
                }
            }
            Logger.WriteTrace("DataSourceSubscriber:ProcessColorChangeAction - Exit");
        }

        private void ProcessBlinkingAction(Condition condition, FrameworkElement element, TYPE_EXECUTIONMODE executionMode, bool isSatisfied, bool isBlinking, Blinking blink)
        {
            Logger.WriteTrace("DataSourceSubscriber:ProcessBlinkingAction - Entry");
            // Screen blinking latches: once the condition is satisfied while unacknowledged,
            // ContinueScreenBlinking stays true and is not cleared here.
            if (blink.TypeBlinking == TYPE_BLINKING.SCREEN_BLINKING)
            {
                if (isSatisfied && !condition.IsAcknowledged)
                {
                    condition.ContinueScreenBlinking = true;
                }
            }

            //This happens in Mandatory
            bool blinkingSatisfied = (blink.TypeBlinking == TYPE_BLINKING.COMPONENT_BLINKING && isSatisfied) ? true : false;
            // Component blinking needs the condition satisfied; alarm-specific and OFF blinking
            // need the expression to be blinking, whatever its satisfied state.
            bool blinkingOn = (blink.TypeBlinking == TYPE_BLINKING.ALARM_SPECIFIC_BLINKING && isBlinking) ? true : false;
            bool blinkingOff = (blink.TypeBlinking == TYPE_BLINKING.OFF && isBlinking) ? true : false;

            if (condition.ContinueScreenBlinking || blinkingSatisfied || blinkingOn || blinkingOff)
            {
                // Without invert color on the component the blink is created now; with it,
                // creation waits until this pass's invert color is known.
                if (!repository.GraphicComponentsWithInvertColor.Contains(element))
                {
                    CreateBlinkingAction(blink, element, condition);
                }
                else
                {
                    //Do not perform invert color right away.
                    //Check whether other actions require invert color
                    if (modifierBlinkingActions == null)
                    {
                        modifierBlinkingActions = new Dictionary<Condition, Dictionary<string, Blinking>>();
                    }
                    Dictionary<string, Blinking> blinkingMap;
                    if (!modifierBlinkingActions.TryGetValue(condition, out blinkingMap))
                    {
                        blinkingMap = new Dictionary<string, Blinking>();
                        modifierBlinkingActions[condition] = blinkingMap;
                    }
                    // An empty property name is filled in on the configured action with the
                    // default blinking property.
                    if (string.IsNullOrEmpty(blink.PropertyName))
                    {
                        blink.PropertyName = DataLinkConstants.DefaultBlinkingProperty;
                    }
                    // Dictionary.Add throws if one condition brings two blinking actions for the
                    // same property in a pass.
                    blinkingMap.Add(blink.PropertyName, blink);
                }
            }
            else if (blink.TypeBlinking == TYPE_BLINKING.SCREEN_BLINKING)
            {
                // An unsatisfied screen-blinking condition that is not latched clears its
                // acknowledgement, so its next satisfaction blinks again.
                if (!isSatisfied)
                {
                    condition.IsAcknowledged = false;
                }
            }
            Logger.WriteTrace("DataSourceSubscriber:ProcessBlinkingAction - Exit");
        }

        private void UnhideCompletedComponents()
        {
            lock (repository.ItemMissingList)
            {
                foreach (KeyValuePair<FrameworkElement, bool> kvp in repository.ItemMissingList)
                {
                    // False means no item was found missing for the component in this iteration;
                    // components marked true stay hidden.
                    if (!kvp.Value)
                    {
                        controller.UnHideComponent(kvp.Key);
                    }
                }
            }
        }

        /// <summary>
        /// Reset the properties of each graphic element to their original values.
        /// Used when subscription is being stopped.
        /// </summary>
        private void ResetComponentProperties()
        {
            Logger.WriteTrace("DataSourceSubscriber:ResetComponentProperties - Entry");
            // Resets every graphic component of the controller, condition values first, then data
            // link values; the actions are only buffered, and callers move them with
            // SyncronizeUpdateActions.
            if (controller != null)
            {
                foreach (FrameworkElement element in controller.GraphicComponents)
                {
                    ResetConditionProperties(element);
                    ResetDataLinkProperties(element);
                }
            }

            Logger.WriteTrace("DataSourceSubscriber:ResetComponentProperties - Exit");
        }

        /// <summary>
        /// Reset the condition based properties of a graphic element to their original values.
        /// </summary>
        /// <param name="element">Graphic element</param>
        private void ResetConditionProperties(FrameworkElement element)
        {
            Logger.WriteTrace("DataSourceSubscriber:ResetConditionProperties - Entry");
            // Actions are collected first and queued afterwards.
            List<UpdateAction> actions = new List<UpdateAction>();
            if (repository.OriginalPropertyList.ContainsKey(element))
            {
                foreach (KeyValuePair<string, object> kvp in repository.OriginalPropertyList[element])
                {
                    UpdateAction action = new UpdateAction();
                    action.WholePropertyName = kvp.Key;
                    action.Element = element;
                    if (element is IUsePropertyPath)
                    {
                        // Whether a stored name is a property path is asked of the element again,
                        // since only the name was kept.
                        action.IsUsePropertyPath = ((IUsePropertyPath)element).IsSupportedPropertyPath(kvp.Key);
                    }
                    bool isDrawingObjectProp = false;
                    string actualPropertyName = null;
                    object subElement = controller.GetSubElement(kvp.Key, element, element, action.IsUsePropertyPath, out actualPropertyName, out isDrawingObjectProp);
                    if (!string.IsNullOrEmpty(actualPropertyName))
                    {
                        if (!isDrawingObjectProp && !action.IsUsePropertyPath)
                        {
                            //This is a workaround for setting the value into the drawing object of the element
                            StoreSubElementContent(element, action.WholePropertyName, subElement, actualPropertyName);
                        }
                        action.PropertyName = actualPropertyName;
                        action.SubElement = subElement;
                        action.Value = kvp.Value;
                        // Stored originals already have the property's type, so no conversion is
                        // applied.
                        action.SuppressTypeConversion = true;
                        actions.Add(action);
                    }
                }
            }
            foreach (UpdateAction action in actions)
            {
                QueueUpdateAction(action);
            }

            DataLinkModifier modifier = null;
            lock (repository.DataLinkModifierList)
            {
                if (repository.DataLinkModifierList.ContainsKey(element))
                {
                    modifier = repository.DataLinkModifierList[element];
                }
            }
            if (modifier != null)
            {
                // All flashing for the element's conditions, mandatory ones included, is stopped;
                // the entries stay in FlashingActionList and can resume.
                foreach (Condition condition in modifier.Modifier.Conditions)
                {
                    TurnOffBlinking(element, condition);
                }
                if (modifier.MandatoryModifier != null)
                {
                    foreach (Condition condition in modifier.MandatoryModifier.Conditions)
                    {
                        TurnOffBlinking(element, condition);
                    }
                }

            }
            Logger.WriteTrace("DataSourceSubscriber:ResetConditionProperties - Exit");
        }

        /// <summary>
        /// Reset the data link defined properties of a graphic element to their original values.
        /// </summary>
        /// <param name="element">Graphic element</param>
        private void ResetDataLinkProperties(FrameworkElement element)
        {
            Logger.WriteTrace("DataSourceSubscriber:ResetDataLinkProperties - Entry");
            List<UpdateAction> actions = new List<UpdateAction>();
            // Same as ResetConditionProperties but for values saved by
            // SaveOriginalDataLinkProperty, and without touching blinking.
            if (repository.OriginalDataLinkPropertyList.ContainsKey(element))
            {
                foreach (KeyValuePair<string, object> kvp in repository.OriginalDataLinkPropertyList[element])
                {
                    UpdateAction action = new UpdateAction();
                    action.WholePropertyName = kvp.Key;
                    action.Element = element;
                    if (element is IUsePropertyPath)
                    {
                        action.IsUsePropertyPath = ((IUsePropertyPath)element).IsSupportedPropertyPath(kvp.Key);
                    }
                    bool isDrawingObjectProp = false;
                    string actualPropertyName = string.Empty;
                    object subElement = controller.GetSubElement(kvp.Key, element, element, action.IsUsePropertyPath, out actualPropertyName, out isDrawingObjectProp);
                    if (!string.IsNullOrEmpty(actualPropertyName))
                    {
                        if (!isDrawingObjectProp && !action.IsUsePropertyPath)
                        {
                            //This is a workaround for setting the value into the drawing object of the element
                            StoreSubElementContent(element, action.WholePropertyName, subElement, actualPropertyName);
                        }
                        action.PropertyName = actualPropertyName;
                        action.SubElement = subElement;
                        action.Value = kvp.Value;
                        action.SuppressTypeConversion = true;
                        actions.Add(action);
                        
                    }
                }
            }

            foreach (UpdateAction action in actions)
            {
                QueueUpdateAction(action);
            }
            Logger.WriteTrace("DataSourceSubscriber:ResetDataLinkProperties - Exit");
        }

        /// <summary>
        /// Prepares a Set object to be updated to the UI when conditions change.
        /// This method is executed when no DataItems is used in the expression of
        /// Set condition.
        /// </summary>
        /// <param name="set">Set object</param>
        /// <param name="element">Graphic element</param>
        private void CreateSetAction(Set set, FrameworkElement element)
        {
            Logger.WriteTrace("DataSourceSubscriber:CreateSetAction - Entry");
            UpdateAction action = new UpdateAction();
            action.WholePropertyName = set.AttributeName;
            action.Element = element;
            bool isSubElementContent = false;
            string actualPropertyName;
            object subElement = null;

            action.IsUsePropertyPath = set.IsUsingPropertyPath;
            // Resolves the attribute to its actual property and optional sub element; an
            // unresolved name ends here without an action.
            subElement = controller.GetSubElement(set.AttributeName, element, element, set.IsUsingPropertyPath, out actualPropertyName, out isSubElementContent);

            //These are workarounds for invalid ActiveDoc states
            if (string.IsNullOrEmpty(actualPropertyName))
            {
                return;
            }
            if (!isSubElementContent && !action.IsUsePropertyPath)
            {
                //This is a workaround for setting the value into the drawing object of the element
                StoreSubElementContent(element, action.WholePropertyName, subElement, actualPropertyName);
            }
            action.PropertyName = actualPropertyName;
            action.SubElement = subElement;

            CommonTree setExpTree = null;
            object invertVal = null;
            // Read before any change, which also records the original value for the reset on stop.
            object originalPropertyValue = GetOriginalPropertyValue(element, set.AttributeName, subElement, actualPropertyName, set.IsUsingPropertyPath);
            //If the original value is p_<num> evaluate it
            if (set.To is string && repository.ExpressionTokenList.ContainsKey(element) && repository.ExpressionTokenList[element].ContainsKey((string)set.To))
            {
                // If To names a parsed expression for the element, that expression gives the
                // value.
                setExpTree = repository.ExpressionTokenList[element][(string)set.To];
            }
            else
            {
                // Boolean changes are relative to the original value, not the current one, so
                // INVERT gives the same result every pass: an original true always yields false.
                if (set.To is TYPE_BOOLEANCHANGE && (originalPropertyValue is Boolean))
                {
                    TYPE_BOOLEANCHANGE boolType = (TYPE_BOOLEANCHANGE)set.To;
                    switch (boolType)
                    {
                        case TYPE_BOOLEANCHANGE.INVERT:
                            invertVal = !((Boolean)originalPropertyValue);
                            break;
                        case TYPE_BOOLEANCHANGE.TRUE:
                            invertVal = true;
                            break;
                        case TYPE_BOOLEANCHANGE.FALSE:
                            invertVal = false;
                            break;
                    }
                }
            }

            EvaluationErrorCode evalErrCode = EvaluationErrorCode.Success;
            if (setExpTree != null)
            {
                action.Value = ExpressionEvaluator.Evaluate(element, setExpTree, repository, out evalErrCode, true);
            }
            else if (invertVal != null)
            {
                action.Value = invertVal;
            }
            else
            {
                // Otherwise To is assigned as is, including a boolean change on a non-boolean
                // property.
                action.Value = set.To;
            }
            // An expression that referenced a missing item queues nothing; other evaluation errors
            // still queue the value.
            if (evalErrCode != EvaluationErrorCode.ItemNotFound)
            {
                QueueUpdateAction(action);
            }

            Logger.WriteTrace("DataSourceSubscriber:CreateSetAction - Exit");
        }

        private void CreateReplaceTextAction(ReplaceText replaceText, FrameworkElement element)
        {
            Logger.WriteTrace("DataSourceSubscriber:CreateReplaceTextAction - Entry");
            UpdateAction action = new UpdateAction();
            action.WholePropertyName = replaceText.PropertyName;
            action.Element = element;
            bool isSubElementContent = false;
            string actualPropertyName;
            object subElement = null;

            action.IsUsePropertyPath = replaceText.IsUsingPropertyPath;
            // Resolves the property; an unresolved name ends here without an action.
            subElement = controller.GetSubElement(replaceText.PropertyName, element, element, replaceText.IsUsingPropertyPath, out actualPropertyName, out isSubElementContent);

            //These are workarounds for invalid ActiveDoc states
            if (string.IsNullOrEmpty(actualPropertyName))
            {
                return;
            }
            if (!isSubElementContent && !action.IsUsePropertyPath)
            {
                //This is a workaround for setting the value into the drawing object of the element
                StoreSubElementContent(element, action.WholePropertyName, subElement, actualPropertyName);
            }
            action.PropertyName = actualPropertyName;
            action.SubElement = subElement;
            CommonTree expTree = null;
            // IsTreatAsText forces the text to be used literally even if it matches an expression.
            if (!replaceText.IsTreatAsText && repository.ExpressionTokenList.ContainsKey(element) && repository.ExpressionTokenList[element].ContainsKey(replaceText.Text))
            {
                expTree = repository.ExpressionTokenList[element][replaceText.Text];
            }
            EvaluationErrorCode evalErrCode = EvaluationErrorCode.Success;
            if (expTree != null)
            {
                action.Value = ExpressionEvaluator.Evaluate(element, expTree, repository, out evalErrCode, true);
            }
            else
            {
                action.Value = replaceText.Text;
            }

            // Called so the original value is recorded and can be restored on stop.
            GetOriginalPropertyValue(element, action.PropertyName, subElement, actualPropertyName, replaceText.IsUsingPropertyPath);

            // Same missing-item rule as CreateSetAction.
            if (evalErrCode != EvaluationErrorCode.ItemNotFound)
            {
                QueueUpdateAction(action);
            }
            Logger.WriteTrace("DataSourceSubscriber:CreateReplaceTextAction - Exit");
        }

        private void CreateReplaceFileAction(ReplaceFile replaceFile, FrameworkElement element)
        {
            Logger.WriteTrace("DataSourceSubscriber:CreateReplaceFileAction - Entry");
            UpdateAction action = new UpdateAction();
            action.WholePropertyName = replaceFile.PropertyName;
            action.Element = element;
            bool isSubElementContent = false;
            string actualPropertyName;
            object subElement = null;

            action.IsUsePropertyPath = replaceFile.IsUsingPropertyPath;
            subElement = controller.GetSubElement(replaceFile.PropertyName, element, element, replaceFile.IsUsingPropertyPath, out actualPropertyName, out isSubElementContent);

            //These are workarounds for invalid ActiveDoc states
            if (string.IsNullOrEmpty(actualPropertyName))
            {
                return;
            }
            if (!isSubElementContent && !action.IsUsePropertyPath)
            {
                //This is a workaround for setting the value into the drawing object of the element
                StoreSubElementContent(element, action.WholePropertyName, subElement, actualPropertyName);
            }
            action.SubElement = subElement;
            action.PropertyName = actualPropertyName;
            // Without an image source, Value keeps the UpdateAction default and the action is
            // still queued.
            if (replaceFile.ImageSource != null)
            {
                action.Value = replaceFile.ImageSource;
            }
            GetOriginalPropertyValue(element, replaceFile.PropertyName, subElement, actualPropertyName, replaceFile.IsUsingPropertyPath);
            QueueUpdateAction(action);

            Logger.WriteTrace("DataSourceSubscriber:CreateReplaceFileAction - Exit");
        }

        /// <summary>
        /// Creates a screen or Yes blinking action for a graphic component's
        /// property.
        /// </summary>
        /// <param name="blinking">Blinking</param>
        /// <param name="element">FrameworkElement</param>
        /// <param name="condition">Condition</param>
        private void CreateBlinkingAction(Blinking blinking, FrameworkElement element, Condition condition)
        {
            Logger.WriteTrace("DataSourceSubscriber:CreateScreenOrYesBlinkingAction - Entry");
            FlashingAction flash = null;
            string actualPropertyName;
            object subElement = null;
            string wholePropertyName = blinking.PropertyName;
            // An empty property name falls back to the default blinking property.
            if (string.IsNullOrEmpty(wholePropertyName))
            {
                wholePropertyName = DataLinkConstants.DefaultBlinkingProperty;
            }
            bool isSubElementProp = false;

            subElement = controller.GetSubElement(wholePropertyName, element, element, blinking.IsUsingPropertyPath, out actualPropertyName, out isSubElementProp);

            //Do not proceed for the invalid propertyPath
            if (string.IsNullOrEmpty(actualPropertyName))
            {
                return;
            }
            if (!isSubElementProp && !blinking.IsUsingPropertyPath)
            {
                //This is a workaround for setting the value into the drawing object of the element
                StoreSubElementContent(element, wholePropertyName, subElement, actualPropertyName);
            }
            // The original value decides whether blinking is allowed and which brush shows in the
            // off phase.
            object fillObj = GetOriginalPropertyValue(element, wholePropertyName, subElement, actualPropertyName, blinking.IsUsingPropertyPath);
            bool isBlinkingAllowed = true;
            // A transparent original blocks blinking on shapes unless the compatibility setting
            // allows transparent changes, and on other elements when an invert color is active in
            // this pass.
            if (IsTransparentColor(element, fillObj))
            {
                if (element is Shape)
                {
                    if (!controller.CompatibilityController.AllowTransparentChange())
                    {
                        isBlinkingAllowed = false;
                    }
                }
                else if (modifierInvertColor != null)
                {
                    isBlinkingAllowed = false;
                }
            }

            Brush flashOffBrush = CreateFlashOffBrush(element, fillObj);
            // FlashingActionList is nested by element, condition and property name; missing levels
            // are created.
            lock (repository.FlashingActionList)
            {
                if (!repository.FlashingActionList.ContainsKey(element))
                {
                    repository.FlashingActionList.Add(element, new Dictionary<Condition, Dictionary<string, FlashingAction>>());
                }
                if (!repository.FlashingActionList[element].ContainsKey(condition))
                {
                    repository.FlashingActionList[element].Add(condition, new Dictionary<string, FlashingAction>());
                }

                // An existing entry is reused as is: only StopBlinking is cleared, while its
                // allowed flag, off brush and sub element keep the values from when it was
                // created.
                if (!repository.FlashingActionList[element][condition].TryGetValue(wholePropertyName, out flash))
                {
                    flash = new FlashingAction();
                    repository.FlashingActionList[element][condition].Add(wholePropertyName, flash);
                    flash.PropertyName = actualPropertyName;
                    flash.Element = element;
                    flash.SubElement = subElement;
                    flash.BlinkingType = blinking.TypeBlinking;
                    flash.IsBlinkingAllowed = isBlinkingAllowed;
                    flash.IsUsePropertyPath = blinking.IsUsingPropertyPath;
                    flash.FlashOffBrush = flashOffBrush;
                }
                //resume a previously halted blinking
                if (flash.StopBlinking)
                {
                    flash.StopBlinking = false;
                }
            }
            Logger.WriteTrace("DataSourceSubscriber:CreateScreenOrYesBlinkingAction - Exit");
        }

        private void CreateColorChangeAction(ColorChange colorChange, FrameworkElement element, string tag)
        {
            Logger.WriteTrace("DataSourceSubscriber:CreateColorChangeAction - Entry");
            UpdateAction action = new UpdateAction();
            action.WholePropertyName = colorChange.PropertyName;
            action.Element = element;
            bool isSubElementContent = false;
            string actualPropertyName;
            object subElement = null;

            action.IsUsePropertyPath = colorChange.IsUsingPropertyPath;
            subElement = controller.GetSubElement(colorChange.PropertyName, element, element, colorChange.IsUsingPropertyPath, out actualPropertyName, out isSubElementContent);

            //These are workarounds for invalid ActiveDoc states
            if (string.IsNullOrEmpty(actualPropertyName))
            {
                return;
            }
            if (!isSubElementContent && !action.IsUsePropertyPath)
            {
                //This is a workaround for setting the value into the drawing object of the element
                StoreSubElementContent(element, action.WholePropertyName, subElement, actualPropertyName);
            }

            action.PropertyName = actualPropertyName;
            action.SubElement = subElement;

            //original Property could be either Brush or Color
            object originalPropertyValue = null;
            //currentPropertyValue could be either DataItemValue or Color (TypedColor)
            object currentPropertyValue = null;

            // Current values are keyed by the sub element when the property lives on one,
            // otherwise by the element.
            object targetSubElement = element;
            object currentValue = null;
            if (subElement != null)
            {
                targetSubElement = subElement;
            }


            lock (repository.CurrentPropertyValue)
            {
                if (repository.HasCurrentPropertyValue(targetSubElement, actualPropertyName, out currentValue))
                {
                    currentPropertyValue = currentValue;
                }
            }
            // With no current value the original value is used, and if that is null a fully
            // transparent color of the property's type is created; otherwise the current value is
            // recorded as the original when none is stored yet.
            if (currentPropertyValue == null)
            {
                //currentValue System initialized
                originalPropertyValue = GetOriginalPropertyValue(element, colorChange.PropertyName, subElement, actualPropertyName, colorChange.IsUsingPropertyPath);
                if (originalPropertyValue == null)
                {
                    string propertyName = action.PropertyName;
                    originalPropertyValue = CreateColor(element, propertyName, subElement, actualPropertyName, Color.FromArgb(0x00, 0x00, 0x00, 0x00), colorChange.IsUsingPropertyPath);
                }
                currentPropertyValue = originalPropertyValue;
            }
            else
            {
                //currentValue is updated (use original valu as a expected type)
                StoreOriginalPropertyValue(element, currentPropertyValue, colorChange.PropertyName);
            }

            // Makes sure the original value is known for the transparency check.
            if (originalPropertyValue == null)
            {
                originalPropertyValue = GetOriginalPropertyValue(element, colorChange.PropertyName, subElement, actualPropertyName, colorChange.IsUsingPropertyPath);
            }

            // A shape whose original color is transparent is left unchanged unless the
            // compatibility setting allows transparent changes.
            if (!controller.CompatibilityController.AllowTransparentChange() && element is Shape && IsTransparentColor(element, originalPropertyValue))
            {
                return;
            }

            // DEFAULT_COLOR puts the configured brush on brush properties and the color of a
            // configured SolidColorBrush on color properties; a color property with any other
            // configured brush gets no value but is still queued.
            if (currentPropertyValue != null)
            {
                //A: ColorChangeType = DefaultColor =>  we apply Color.Color as a Brush or Color
                if (colorChange.ColorChangeType == TYPE_COLORCHANGE.DEFAULT_COLOR)
                {
                    if (currentPropertyValue is Brush)
                    {
                        action.Value = colorChange.Color;
                    }
                    else if (currentPropertyValue is Color && colorChange.Color is SolidColorBrush)
                    {
                        if (DataLinkThreadHelper.IsInUIThread(element))
                        {
                            action.Value = GetSolidColorBrushColor(colorChange.Color as SolidColorBrush);
                        }
                        else
                        {
                            action.Value = (Color)DataLinkThreadHelper.Invoke(element, System.Windows.Threading.DispatcherPriority.Normal, getSolidBrushColor, colorChange.Color);
                        }
                    }

                    QueueUpdateAction(action);
                }
                //B: ColorChangeType = TagAndColor (ORDER_NUMBER) or TagAndColor (DEFINE_INSIDE)
                else if (colorChange.ColorChangeType == TYPE_COLORCHANGE.DEFINE_INSIDE ||
                        colorChange.ColorChangeType == TYPE_COLORCHANGE.ORDER_NUMBER)
                {
                    //searching token of the color change expression: "tag"
                    Dictionary<string, CommonTree> conditionTokenList = null;
                    CommonTree conditionToken = null;
                    string functionContent = null;
                    // Only tags whose token is a FORMAT or color BITSTATUS call are supported; the
                    // call's content names the item whose value holds the color.
                    if (repository.ConditionTokenList.TryGetValue(element, out conditionTokenList) &&
                        conditionTokenList.TryGetValue(tag, out conditionToken))
                    {
                        //In order to offset performance,
                        //currently we only support direct expression of FORMAT and BITSTATUS
                        if (conditionToken.Type == TOKEN_FORMAT ||
                            conditionToken.Type == TOKEN_COLOR_BITSTATUS)
                        {
                            functionContent = DataLinkStaticHelper.GetFunctionContent(conditionToken.Text);
                        }
                    }

                    //i). search "tag" value from ItemColorTable
                    object currentColorValue = null;
                    bool isColorTagResolved = false;

                    //Function content is item name of color change
                    if (functionContent != null)
                    {
                        // The value comes from ItemColorTable, which UpdateTableValuesInRepository
                        // fills.
                        lock (repository.ItemColorTable)
                        {
                            isColorTagResolved = repository.ItemColorTable.TryGetValue(functionContent, out currentColorValue);
                        }
                        if (isColorTagResolved)
                        {
                            //ii). convert : RGB value(uint) => Color object
                            try
                            {
                                Color convertedColor;
                                // A value that converts to a non-zero RGB is applied; brush
                                // properties get a variant of the original brush so pattern or
                                // gradient styles keep their other color, and color properties get
                                // the color itself.
                                if (currentColorValue != null && TryConvertFromRGB(currentColorValue, out convertedColor))
                                {
                                    // Setting the colors keeping in account the destination types.
                                    if (currentPropertyValue is Brush)
                                    {
                                        object orgColor = null;
                                        if (repository.OriginalPropertyList.ContainsKey(element))
                                        {
                                            if (repository.OriginalPropertyList[element].TryGetValue(action.PropertyName, out orgColor))
                                            {
                                                Brush orgBrush = orgColor as Brush;
                                                if (orgBrush != null)
                                                {
                                                    if (DataLinkThreadHelper.IsInUIThread(element))
                                                    {
                                                        action.Value = CreateBrush(orgBrush, convertedColor, false);
                                                    }
                                                    else
                                                    {
                                                        action.Value = DataLinkThreadHelper.Invoke(element, System.Windows.Threading.DispatcherPriority.Normal, createBrush, orgBrush, convertedColor, false) as Brush;
                                                    }
                                                }
                                            }
                                        }
                                        // Without an original brush, a plain solid brush is used.
                                        if ((orgColor == null) || !(orgColor is Brush))
                                        {
                                            if (DataLinkThreadHelper.IsInUIThread(element))
                                            {
                                                action.Value = CreateSolidBrush(convertedColor);
                                            }
                                            else
                                            {
                                                action.Value = DataLinkThreadHelper.Invoke(element, System.Windows.Threading.DispatcherPriority.Normal, createSolidColorBrush, convertedColor) as SolidColorBrush;
                                            }
                                        }
                                    }
                                    //override the old value
                                    else
                                    {
                                        action.Value = convertedColor;
                                    }
                                }
                                //customized color value equals 0
                                else
                                {
                                    // Null, non-numeric or zero values, and any failure while
                                    // converting, give the default brush or color.
                                    action.Value = GetDefaultColorChangeColor(currentPropertyValue);
                                }
                            }
                            catch (Exception e)
                            {
                                Logger.Instance.Debug("DataSourceSubscriber:CreateColorChangeAction - " + e.ToString(), e);
                                action.Value = GetDefaultColorChangeColor(currentPropertyValue);
                            }
                            QueueUpdateAction(action);
                        }
                        else if (!(element is IManageDelayedData))
                        {
                            // An unresolved tag marks the component as missing an item, which
                            // keeps it from being unhidden at the end of the iteration; elements
                            // implementing IManageDelayedData are not marked.
                            repository.ItemMissingList[element] = true;
                        }
                    }
                }
            }
            Logger.WriteTrace("DataSourceSubscriber:CreateColorChangeAction - Exit");
        }

        /// <summary>
        /// Tries to convert the object value into Color object
        /// </summary>
        private bool TryConvertFromRGB(object rgbValue, out Color color)
        {
            bool couldConvert = false;
            color = new Color();

            if (rgbValue != null)
            {
                // Only DataItemValue inputs can convert; any other object returns false.
                DataItemValue colorValue = rgbValue as DataItemValue;
                bool convRGB = false;
                uint value = 0;

                //Treat null and empty string data as blank
                if (colorValue != null)
                {
                    object val = colorValue.DataValue;
                    if (val != null)
                    {
                        // The value's text must parse as a decimal uint.
                        convRGB = uint.TryParse(val.ToString(), out value);
                    }
                }

                // Zero counts as no color. Bytes are taken from the high end: 4281558681 is
                // 0xFF336699, giving alpha FF, red 33, green 66, blue 99, while 16711680,
                // 0x00FF0000, gives a fully transparent red.
                if (convRGB && value != 0)
                {
                    byte scA = (byte)(value >> 24);
                    byte scR = (byte)(value >> 16);
                    byte scG = (byte)(value >> 8);
                    byte scB = (byte)(value);
                    color = Color.FromArgb(scA, scR, scG, scB);
                    couldConvert = true;
                }
            }

            return couldConvert;
        }

        private void CreateInvertColorAction(InvertColor invertColor, FrameworkElement element)
        {
            Logger.WriteTrace("DataSourceSubscriber:CreateInvertColorAction - Entry");
            bool firstSubElement = false;
            bool secondSubElement = false;
            string firstActualPropertyName;
            string secondActualPropertyName;
            object firstSubElementObj = null;
            object secondSubElementObj = null;
            UpdateAction invertAction1 = new UpdateAction();
            UpdateAction invertAction2 = new UpdateAction();

            invertAction1.IsUsePropertyPath = invertColor.IsUsingPropertyPath;
            // Both properties must resolve; if either name cannot be resolved nothing is queued.
            firstSubElementObj = controller.GetSubElement(invertColor.FirstProperty, element, element, invertColor.IsUsingPropertyPath, out firstActualPropertyName, out firstSubElement);

            //This is a workaround for an invalid ActiveDoc's configuration
            if (string.IsNullOrEmpty(firstActualPropertyName))
            {
                return;
            }
            if (!firstSubElement && !invertAction1.IsUsePropertyPath)
            {
                //This is a workaround for setting the value into the drawing object of the element
                StoreSubElementContent(element, invertColor.FirstProperty, firstSubElementObj, firstActualPropertyName);
            }

            invertAction2.IsUsePropertyPath = invertColor.IsSecondPropertyPath;
            secondSubElementObj = controller.GetSubElement(invertColor.SecondProperty, element, element, invertColor.IsSecondPropertyPath, out secondActualPropertyName, out secondSubElement);

            //This is a workaround for an invalid ActiveDoc's configuration
            if (string.IsNullOrEmpty(secondActualPropertyName))
            {
                return;
            }
            if (!secondSubElement && !invertAction2.IsUsePropertyPath)
            {
                //This is a workaround for setting the value into the drawing object of the element
                StoreSubElementContent(element, invertColor.SecondProperty, secondSubElementObj, secondActualPropertyName);
            }

            bool firstTransparent = false;
            bool secondTransparent = false;

            object firstValue = null;
            object secondValue = null;

            invertAction1.WholePropertyName = invertColor.FirstProperty;
            invertAction2.WholePropertyName = invertColor.SecondProperty;

            invertAction1.Element = element;
            invertAction1.PropertyName = firstActualPropertyName;
            invertAction1.SubElement = firstSubElementObj;

            invertAction2.Element = element;
            invertAction2.PropertyName = secondActualPropertyName;
            invertAction2.SubElement = secondSubElementObj;

            // Each side's value comes from the first source that has one: an action already
            // buffered in this pass, then CurrentPropertyValue, then the stored original value.
            lock (repository.UpdateActionBuffer)
            {
                //target = element; bufferedAction is Key (original position)
                Dictionary<string, UpdateAction> changeValues = null;
                object target = element;
                UpdateAction bufferedAction = null;
                //target is sub element if not null (DrawingObject)
                if (firstSubElementObj != null)
                {
                    target = firstSubElementObj;
                }
                //Check the change values in the buffer
                if (repository.UpdateActionBuffer.TryGetValue(target, out changeValues) && changeValues.TryGetValue(firstActualPropertyName, out bufferedAction))
                {
                    firstValue = bufferedAction.Value;
                }
                changeValues = null;
                target = element;
                bufferedAction = null;
                //target is sub element if not null (DrawingObject)
                if (secondSubElementObj != null)
                {
                    target = secondSubElementObj;
                }
                //Check the change values in the buffer
                if (repository.UpdateActionBuffer.TryGetValue(target, out changeValues) && changeValues.TryGetValue(secondActualPropertyName, out bufferedAction))
                {
                    secondValue = bufferedAction.Value;
                }
            }

            //retrieve base color

            if (firstValue == null)
            {
                lock (repository.CurrentPropertyValue)
                {
                    Dictionary<string, object> changeValues = null;
                    //target is element (outside of DrawingObject) or sub element if not null (DrawingObject)                    
                    object target = element;
                    object currentValue = null;
                    //target is sub element if not null (DrawingObject)
                    if (firstSubElementObj != null)
                    {
                        target = firstSubElementObj;
                    }
                    //Check the current values
                    if (repository.CurrentPropertyValue.TryGetValue(target, out changeValues) && changeValues.TryGetValue(firstActualPropertyName, out currentValue))
                    {
                        firstValue = currentValue;
                    }
                }
            }

            if (secondValue == null)
            {
                lock (repository.CurrentPropertyValue)
                {
                    Dictionary<string, object> changeValues = null;
                    //target is element (outside of DrawingObject) or sub element if not null (DrawingObject)                    
                    object target = element;
                    object currentValue = null;
                    //target is sub element if not null (DrawingObject)
                    if (secondSubElementObj != null)
                    {
                        target = secondSubElementObj;
                    }
                    //Check the current values
                    if (repository.CurrentPropertyValue.TryGetValue(target, out changeValues) && changeValues.TryGetValue(secondActualPropertyName, out currentValue))
                    {
                        secondValue = currentValue;
                    }
                }
            }

            // With no buffered or current value the original is used; otherwise the found value is
            // recorded as the original when none is stored yet.
            if (firstValue == null)
            {
                firstValue = GetOriginalPropertyValue(element, invertColor.FirstProperty, firstSubElementObj, firstActualPropertyName, invertColor.IsUsingPropertyPath);
            }
            else
            {
                StoreOriginalPropertyValue(element, firstValue, invertColor.FirstProperty);
            }

            if (secondValue == null)
            {
                secondValue = GetOriginalPropertyValue(element, invertColor.SecondProperty, secondSubElementObj, secondActualPropertyName, invertColor.IsSecondPropertyPath);
            }
            else
            {
                StoreOriginalPropertyValue(element, secondValue, invertColor.SecondProperty);
            }


            // Transparent sides are replaced with the repository's invert background color, as a
            // brush or color to match the property type.
            firstTransparent = IsTransparentColor(element, firstValue);
            if (firstTransparent)
            {
                firstValue = CreateColor(element, invertColor.FirstProperty, firstSubElementObj, firstActualPropertyName, repository.TransparentInvertBackgroundColor, invertColor.IsUsingPropertyPath);
            }

            secondTransparent = IsTransparentColor(element, secondValue);
            if (secondTransparent)
            {
                secondValue = CreateColor(element, invertColor.SecondProperty, secondSubElementObj, secondActualPropertyName, repository.TransparentInvertBackgroundColor, invertColor.IsSecondPropertyPath);
            }

            // The two values are swapped.
            invertAction1.Value = secondValue;
            invertAction2.Value = firstValue;

            // A side whose source was transparent is not written itself: with an opaque first
            // property and a transparent second, only the first property is set, to the invert
            // background color, and if both are transparent nothing is queued.
            if (!firstTransparent && !secondTransparent)
            {
                QueueUpdateAction(invertAction1);
                QueueUpdateAction(invertAction2);
            }
            else if (secondTransparent && !firstTransparent)
            {
                QueueUpdateAction(invertAction1);
            }
            else if (firstTransparent && !secondTransparent)
            {
                QueueUpdateAction(invertAction2);
            }

            Logger.WriteTrace("DataSourceSubscriber:CreateInvertColorAction - Exit");
        }

        /// <summary>
        /// Retrieves the original value of the graphic element from local memory.
        /// </summary>
        /// <param name="element">Graphic Element</param>
        /// <param name="propertyName">Property name</param>
        /// <returns>Original Value</returns>
        private object GetOriginalPropertyValue(FrameworkElement element, string propertyName, object subElement, string subPropertyName, bool isUsePropertyPath)
        {
            Logger.WriteTrace("DataSourceSubscriber:GetOriginalPropertyValue - Entry");
            Dictionary<string, object> originalPropertyList = null;
            object value = null;
            //target is element (outside of DrawingObject) or sub element if not null (DrawingObject)
            object target = element;
            // The value is read from the sub element with its own property name when there is one,
            // but cached under the element and the whole property name.
            string targetPropertyName = propertyName;
            if (subElement != null)
            {
                target = subElement;
                targetPropertyName = subPropertyName;
            }
            // The first read for an element and property is cached, and later calls return it even
            // if the property has changed since, which is what makes it the original value.
            if (repository.OriginalPropertyList.TryGetValue(element, out originalPropertyList))
            {
                if (!originalPropertyList.TryGetValue(propertyName, out value))
                {
                    if (isUsePropertyPath)
                    {
                        value = UsePropertyPath.GetPropertyValue(element as IUsePropertyPath, propertyName);
                    }
                    else
                    {
                        value = DataLinkThreadHelper.GetNonDOPropertyValue(element, target, targetPropertyName, repository);
                    }
                    originalPropertyList[propertyName] = value;
                }
            }
            else
            {
                // First property seen for this element: its dictionary is created before the value
                // is read.
                repository.OriginalPropertyList.Add(element, new Dictionary<string, object>());
                if (isUsePropertyPath)
                {
                    value = UsePropertyPath.GetPropertyValue(element as IUsePropertyPath, propertyName);
                }
                else
                {
                    value = DataLinkThreadHelper.GetNonDOPropertyValue(element, target, targetPropertyName, repository);
                }
                repository.OriginalPropertyList[element][propertyName] = value;
            }
            Logger.WriteTrace("DataSourceSubscriber:GetOriginalPropertyValue - Exit");
            return value;
        }

        /// <summary>
        /// Tries to convert the object value into Color object
        /// </summary>
        /// <param name="evalValue"></param>
        /// <returns></returns>
        private object TryChangeToColor(object evalValue, Type propertyType, FrameworkElement element)
        {
            Logger.WriteTrace("DataSourceSubscriber:TryChangeToColor - Entry");
            object resultValue = evalValue;

            // Only Color and Brush properties are converted; any other value is returned
            // unchanged.
            if (propertyType == typeof(Color) || propertyType == typeof(Brush))
            {
                // A value that converts becomes a Color, or a cached SolidColorBrush for brush
                // properties; one that does not gives the repository's default brush or color.
                object colorValue = DataLinkStaticHelper.CreateColorFromUInt64(evalValue);
                if (colorValue != null)
                {
                    resultValue = colorValue;
                    if (propertyType == typeof(Brush))
                    {
                        resultValue = GetSolidColorBrush(element, (Color)resultValue);
                    }
                }
                else
                {
                    if (propertyType == typeof(Brush))
                    {
                        resultValue = repository.DefaultBrush;
                    }
                    else
                    {
                        resultValue = repository.DefaultColor;
                    }
                }
            }
            Logger.WriteTrace("DataSourceSubscriber:TryChangeToColor - Exit");
            return resultValue;
        }

        /// <summary>
        /// Finds whether the expression includes the given DataItem.
        /// </summary>
        /// <param name="dataItem">DataItem to find in the token</param>
        /// <param name="tree">Expression token</param>
        /// <returns>True if DataItem found</returns>
        private bool IsTreeAffected(string dataItem, ITree tree)
        {
            Logger.WriteTrace("DataSourceSubscriber:IsTreeAffected - Entry");
            bool isAffected = false;
            string tokenDataItem = null;
            // An empty item name or a null tree is never affected.
            if (!string.IsNullOrEmpty(dataItem))
            {
                if (tree != null)
                {
                    bool searchChildren = false;
                    // Leaf tokens are compared by the item name they refer to; any other token is
                    // searched through its children, stopping at the first match.
                    switch (tree.Type)
                    {
                        case TOKEN_ITEM_NAME:
                            if (tree.Text == dataItem)
                            {
                                isAffected = true;
                            }
                            break;
                        case TOKEN_FORMAT:
                            // FORMAT compares its call content directly; quoted strings and string
                            // indexers strip the quotes from it first.
                            tokenDataItem = DataLinkStaticHelper.GetFunctionContent(String.Copy(tree.Text));
                            if (tokenDataItem == dataItem)
                            {
                                isAffected = true;
                            }
                            break;
                        case TOKEN_QUOTED_STRING:
                            tokenDataItem = DataLinkStaticHelper.RemoveStartEndQuotes(DataLinkStaticHelper.GetFunctionContent(tree.Text));
                            if (tokenDataItem == dataItem)
                            {
                                isAffected = true;
                            }
                            break;
                        case TOKEN_STRING_INDEXER:
                            tokenDataItem = DataLinkStaticHelper.RemoveStartEndQuotes(DataLinkStaticHelper.GetFunctionContent(tree.Text));
                            if (tokenDataItem == dataItem)
                            {
                                isAffected = true;
                            }
                            break;
                        case TOKEN_STRING_INDEXERINDEX:
                            // Indexer-with-index tokens compare item, separator, index: parameters
                            // P and 2 give P, the separator, then 2.
                            string[] resultList = DataLinkStaticHelper.ExtractFunctionParameter(DataLinkStaticHelper.GetFunctionContent(tree.Text), DataLinkConstants.FunctionParameterSeparator);
                            tokenDataItem = resultList[0] + itemSeparator + resultList[1];
                            if (tokenDataItem == dataItem)
                            {
                                isAffected = true;
                            }
                            break;
                        case TOKEN_GRAPH:
                        case TOKEN_GRAPH_RELATIVE:
                            // Graph tokens compare item, separator, the configured dialog-status
                            // suffix and, for the relative form, the status parameter.
                            tokenDataItem = DataLinkStaticHelper.GetFunctionContent(tree.Text);
                            string status = "";
                            if (tree.Type == TOKEN_GRAPH_RELATIVE)
                            {
                                string[] graphParameters = DataLinkStaticHelper.ExtractFunctionParameter(tokenDataItem, DataLinkConstants.FunctionParameterSeparator);
                                tokenDataItem = graphParameters[0];
                                status = graphParameters[1];
                            }
                            else
                            {
                                tokenDataItem = DataLinkStaticHelper.RemoveStartEndQuotes(tokenDataItem);
                            }
                            string widthSuffix = DataLinkConfigurationManager.GetConfigItem(DataLinkConstants.ConfigsDataItemFormats, DataLinkConstants.ConfigsDialogStatusSuffix).Data;
                            tokenDataItem = tokenDataItem + itemSeparator + widthSuffix + status;
                            if (tokenDataItem == dataItem)
                            {
                                isAffected = true;
                            }
                            break;
                        case TOKEN_DIALOGSTATUS:
                            // Dialog status tokens always count as affected.
                            isAffected = true;
                            break;
                        case TOKEN_GN:
                            // Generic name tokens compare their trimmed call content.
                            tokenDataItem = DataLinkStaticHelper.GetFunctionContent(tree.Text).Trim();
                            if (tokenDataItem == dataItem)
                            {
                                isAffected = true;
                            }
                            break;
                        case TOKEN_STRING:
                            tokenDataItem = String.Copy(tree.Text);
                            // Plain strings count only when they name a generic name data item.
                            tokenDataItem = DataLinkStaticHelper.GetDataItemFromStringGN(tokenDataItem);
                            if (!string.IsNullOrEmpty(tokenDataItem))
                            {
                                if (tokenDataItem == dataItem)
                                {
                                    isAffected = true;
                                }
                            }
                            break;
                        case TOKEN_BITSTATUS:
                            string[] resultList1 = DataLinkStaticHelper.ExtractFunctionParameter(DataLinkStaticHelper.GetFunctionContent(tree.Text), DataLinkConstants.FunctionParameterSeparator);
                            // BITSTATUS compares its trimmed first parameter.
                            tokenDataItem = resultList1[0].Trim();
                            if (tokenDataItem == dataItem)
                            {
                                isAffected = true;
                            }
                            break;
                        default:
                            searchChildren = true;
                            break;
                    }
                    //Default
                    if (searchChildren)
                    {
                        for (int i = 0; i < tree.ChildCount; i++)
                        {
                            isAffected = isAffected || IsTreeAffected(dataItem, tree.GetChild(i));
                            if (isAffected)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            Logger.WriteTrace("DataSourceSubscriber:IsTreeAffected - Exit");
            return isAffected;
        }

        /// <summary>
        /// Finds whether the expression includes any of the given DataItems.
        /// </summary>
        /// <param name="updatedDataItemList">DataItems to find in the token</param>
        /// <param name="tree">Expression token</param>
        /// <returns>True if any one of the dataItems are found in the token.</returns>
        private bool IsTreeAffected(List<UpdatedDataItem> updatedDataItemList, ITree tree)
        {
            Logger.WriteTrace("DataSourceSubscriber:IsTreeAffected(List<UpdatedDataItem>) - Entry");
            bool result = false;
            // True as soon as one updated item is used by the tree; an empty list gives false.
            foreach (var item in updatedDataItemList)
            {
                result = IsTreeAffected(item.itemName, tree);
                if (result)
                {
                    break;
                }
            }
            Logger.WriteTrace("DataSourceSubscriber:IsTreeAffected(List<UpdatedDataItem>) - Entry");
            return result;
        }

        /// <summary>
        /// Turns off acknowledged blinking unless expression changed to blinking.
        /// </summary>
        /// <param name="element"></param>
        /// <param name="condition"></param>
        private void TurnOffAcknowledgedBlink(FrameworkElement element, Condition condition)
        {
            Dictionary<String, CommonTree> conditionTokenList = null;
            if (repository.ConditionTokenList.TryGetValue(element, out conditionTokenList))
            {
                CommonTree conditionToken = null;
                if (conditionTokenList.TryGetValue(condition.Expression, out conditionToken))
                {
                    // Once the expression no longer blinks, flashing for the condition stops if it
                    // has an alarm-specific or OFF blinking action; other blinking types are left
                    // alone.
                    if (!ExpressionEvaluator.IsBlinking(element, conditionToken, repository))
                    {
                        foreach (ActionType action in condition.ActionTypes)
                        {
                            Blinking blinking = action as Blinking;
                            if (blinking != null)
                            {
                                if (blinking.TypeBlinking == TYPE_BLINKING.ALARM_SPECIFIC_BLINKING || blinking.TypeBlinking == TYPE_BLINKING.OFF)
                                {
                                    TurnOffBlinking(element, condition);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stores the original value of the graphic element in local memory.
        /// </summary>
        /// <param name="element"></param>
        /// <param name="value"></param>
        /// <param name="propName"></param>
        private void StoreOriginalPropertyValue(FrameworkElement element, object value, string propName)
        {
            Logger.WriteTrace("DataSourceSubscriber:StoreOriginalPropertyValue - Entry");
            Dictionary<string, object> originalPropertyList = null;
            object originalValue = null;
            // First value wins: an existing original for the element and property is never
            // overwritten.
            if (repository.OriginalPropertyList.TryGetValue(element, out originalPropertyList))
            {
                if (!originalPropertyList.TryGetValue(propName, out originalValue))
                {
                    originalPropertyList[propName] = value;
                }
            }
            else
            {
                repository.OriginalPropertyList.Add(element, new Dictionary<string, object>());
                repository.OriginalPropertyList[element][propName] = value;
            }
            Logger.WriteTrace("DataSourceSubscriber:StoreOriginalPropertyValue - Exit");
        }

        /// <summary>
        /// Prepares an action to be updated against a graphic component
        /// which has to be synchronized with the UI thread.
        /// </summary>
        /// <param name="action"></param>
        private void QueueUpdateAction(UpdateAction action)
        {
            Logger.WriteTrace("DataSourceSubscriber:QueueUpdateAction - Entry");
            // Buffered by the sub element when the property lives on one, otherwise by the
            // element, then by actual property name; a later action for the same target and
            // property replaces the earlier one, so the last action queued in a pass is the one
            // applied.
            if (action.SubElement == null)
            {
                lock (repository.UpdateActionBuffer)
                {
                    if (!repository.UpdateActionBuffer.ContainsKey(action.Element))
                    {
                        repository.UpdateActionBuffer.Add(action.Element, new Dictionary<string, UpdateAction>());
                    }
                    repository.UpdateActionBuffer[action.Element][action.PropertyName] = action;
                }
            }
            else
            {
                lock (repository.UpdateActionBuffer)
                {
                    if (!repository.UpdateActionBuffer.ContainsKey(action.SubElement))
                    {
                        repository.UpdateActionBuffer.Add(action.SubElement, new Dictionary<string, UpdateAction>());
                    }

                    repository.UpdateActionBuffer[action.SubElement][action.PropertyName] = action;
                }
            }
            Logger.WriteTrace("DataSourceSubscriber:QueueUpdateAction - Exit");
        }

        private void InitializeItemMissingList(FrameworkElement element)
        {
            // Adds the component as not missing unless it is already listed, so a true set earlier
            // in the iteration is kept; IManageDelayedData elements are never listed.
            if (!(element is IManageDelayedData) && !repository.ItemMissingList.ContainsKey(element))
            {
                repository.ItemMissingList[element] = false;
            }
        }

        private void StoreSubElementContent(FrameworkElement element, string wholePropertyName, Object subElement, string actualPropertyName)
        {
            Logger.WriteTrace("DataSourceSubscriber:StoreSubElementContent - Entry");
            Dictionary<string, SubElementContent> subElementDictionary = null;
            SubElementContent subElementContent;
            lock (repository.SubElementList)
            {
                // Keyed by element and whole property name; the first sub element and actual name
                // recorded for a pair are kept.
                if (!repository.SubElementList.TryGetValue(element, out subElementDictionary))
                {
                    subElementDictionary = new Dictionary<string, SubElementContent>();
                    repository.SubElementList.Add(element, subElementDictionary);
                }
                if (!subElementDictionary.TryGetValue(wholePropertyName, out subElementContent))
                {
                    subElementContent = new SubElementContent();
                    subElementContent.actualPropertyName = actualPropertyName;
                    subElementContent.subElement = subElement;
                    subElementDictionary[wholePropertyName] = subElementContent;
                }
            }
            Logger.WriteTrace("DataSourceSubscriber:StoreSubElementContent - Exit");
        }

        private void TurnOffBlinking(FrameworkElement element, Condition condition)
        {
            Logger.WriteTrace("DataSourceSubscriber:TurnOffBlinking - Entry");
            Dictionary<string, FlashingAction> flashingProperties = null;
            lock (repository.FlashingActionList)
            {
                // Only flags the condition's flashing actions to stop; the entries remain and
                // CreateBlinkingAction can restart them.
                if (repository.FlashingActionList.ContainsKey(element) && repository.FlashingActionList[element].TryGetValue(condition, out flashingProperties))
                {
                    foreach (FlashingAction flash in flashingProperties.Values)
                    {
                        flash.StopBlinking = true;
                    }
                }
            }
            Logger.WriteTrace("DataSourceSubscriber:TurnOffBlinking - Exit");
        }

        private bool IsPropertyForRenderedState(string propertyName)
        {
            // Always false after the post-render step; before it, the size-like names ShapeHeight,
            // ShapeWidth, Height, Width, Size, Length and FontSize return true in any letter case.
            bool result = false;
            //To prevent that Controller's redundant process is done again and again after rendering
            if (!repository.AfterRenderProcessed)
            {
                if ("ShapeHeight".Equals(propertyName, StringComparison.OrdinalIgnoreCase) || "ShapeWidth".Equals(propertyName, StringComparison.OrdinalIgnoreCase) ||
                    "Height".Equals(propertyName, StringComparison.OrdinalIgnoreCase) || "Width".Equals(propertyName, StringComparison.OrdinalIgnoreCase) || "Size".Equals(propertyName, StringComparison.OrdinalIgnoreCase) ||
                    "Length".Equals(propertyName, StringComparison.OrdinalIgnoreCase) || "FontSize".Equals(propertyName, StringComparison.OrdinalIgnoreCase))
                {
                    result = true;
                }
            }
            return result;
        }

        private void SetOriginalComponentWidthAndHeight(FrameworkElement element, DataLinkModifier modifier)
        {
            if (modifier == null || modifier.MovableArea == null)
            {
                return;
            }
            // Each dimension is captured only once, from ActualWidth and ActualHeight; the first
            // move of a Canvas or axis link prefers these values over the live size.
            if (!modifier.MovableArea.OriginalComponentWidth.HasValue)
            {
                modifier.MovableArea.OriginalComponentWidth = (double)DataLinkThreadHelper.GetPropertyValue(element, "ActualWidth", repository);
            }
            //Height
            if (!modifier.MovableArea.OriginalComponentHeight.HasValue)
            {
                modifier.MovableArea.OriginalComponentHeight = (double)DataLinkThreadHelper.GetPropertyValue(element, "ActualHeight", repository);
            }
        }
        #endregion

        #endregion
    }
}
