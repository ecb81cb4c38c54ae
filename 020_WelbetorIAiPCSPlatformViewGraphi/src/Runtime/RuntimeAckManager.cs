namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Runtime
{
    using System;
    using System.Collections.Generic;
    using Antlr.Runtime.Tree;  
    using System.Windows;
    using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel;
    using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkSourceProvider;
    using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkSourceProvider.Common;
    using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common;
    using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkConfiguration;
    using Condition = Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel.Condition;

    /// <summary>
    /// RuntimeAckManager class handle ack in runtime.
    /// </summary>
    public class RuntimeAckManager
    {
        /// <summary>
        /// Parser token type of a function node.
        /// </summary>
        private const int FunctionTokenType = 10;

        /// <summary>
        /// AckDelegate delegate.
        /// </summary>
        /// <param name="rep">DataLinkRuntimeController to be acknowledged.</param>
        private delegate void AckDelegate(object rep);

        /// <summary>
        /// Runtime controller object.
        /// </summary>
        private DataLinkRuntimeController controller;

        /// <summary>
        /// AckDelegate delegate.
        /// </summary>
        private AckDelegate ackDelegate;

        /// <summary>
        /// Result object created by delegate.
        /// </summary>
        private IAsyncResult asyncResult;

        /// <summary>
        /// Configured data item separator.
        /// </summary>
        private string itemSeparator;

        /// <summary>
        /// Initializes a new instance of the RuntimeAckManager class.
        /// </summary>
        /// <param name="controller">DataLinkRuntimeController object.</param>
        public RuntimeAckManager(DataLinkRuntimeController controller)
        {
            Logger.Instance.Debug("RuntimeAckManager:RuntimeAckManager - Entry");
            this.controller = controller;
            this.ackDelegate = new AckDelegate(this.ProcessAcknowledge);
            this.itemSeparator = DataLinkConfigurationManager.GetConfigItem(
                DataLinkConstants.ConfigsDataItemFormats,
                DataLinkConstants.ConfigsDataItemSeparator).Data;
            this.asyncResult = null;
            Logger.Instance.Debug("RuntimeAckManager:RuntimeAckManager - Exit");
        }

        /// <summary>
        /// Acknowledge blinking controls.
        /// </summary>
        public void AcknowledgeBlinking()
        {
            // Only one acknowledge pass runs at a time. A request made while a pass is still
            // running is dropped, not queued.
            if ((this.asyncResult == null) || (this.asyncResult.IsCompleted))
            {
                if (this.controller.Repository.FlashingActionList.Count > 0)
                {
                    // re-query the datalink
                    this.controller.Repository.QueryManager.Requery(this.controller.Iterator);
                    // The delegate is passed as the async state so the callback can call EndInvoke
                    // on it. An exception thrown during the pass comes back out there, on a
                    // thread-pool thread.
                    this.asyncResult = this.ackDelegate.BeginInvoke(this.controller, AckThreadCallback, this.ackDelegate);
                }
            }
        }

        /// <summary>
        /// Processes acknowledge.
        /// </summary>
        /// <param name="control">The runtime controller.</param>
        private void ProcessAcknowledge(object control)
        {
            Logger.WriteTrace("RuntimeAckManager:ProcessAcknowledge - Entry");
            // The argument must be a DataLinkRuntimeController; anything else gives null and fails
            // on the next line.
            DataLinkRuntimeController controller = control as DataLinkRuntimeController;
            DataLinkRuntimeRepository repository = controller.Repository;
            IDataProvider provider = controller.DataProvider;            
            Dictionary<FrameworkElement, List<Condition>> conditions = new Dictionary<FrameworkElement, List<Condition>>();

            // Acknowledge blinking on contols with blinking type as Ack and populate alarm conditions
            this.AckScreenAndGetAlarmConditions(repository, conditions);

            // Acknowledge blinking for alarm and overview items and generate list of symbol used
            this.AckAlarmAndOverviewItems(controller, repository, provider, conditions);
            Logger.WriteTrace("RuntimeAckManager:ProcessAcknowledge - Exit");
        }

        /// <summary>
        /// AckAlarmAndOverviewItems method.
        /// </summary>
        /// <param name="controller">DataLinkRuntimeController object.</param>
        /// <param name="repository">DataLinkRuntimeRepository object containing FlashingActionList.</param>
        /// <param name="provider">IDataProvider object.</param>
        /// <param name="conditions">Dictionary, key as Control and value as List of conditions blinking for the control.</param>
        private void AckAlarmAndOverviewItems(DataLinkRuntimeController controller, DataLinkRuntimeRepository repository, IDataProvider provider, Dictionary<FrameworkElement, List<Condition>> conditions)
        {
            Logger.WriteTrace("RuntimeAckManager:AckAlarmAndOverviewItems - Entry");
            Dictionary<object, DataItemValue> dataItems = new Dictionary<object, DataItemValue>();
            List<object> itemsAcknowledged = new List<object>();
            List<Condition> listConditions;
            Dictionary<string, CommonTree> conditionTokenList;
            CommonTree tree;

            // Only conditions gathered by the screen pass are handled here. A control with no
            // entry in ConditionTokenList, or an expression with no parsed tree, is skipped
            // without any message.
            foreach (KeyValuePair<FrameworkElement, List<Condition>> controlEntry in conditions)
            {
                listConditions = controlEntry.Value;
                
                //// The same condition repeated for multiple controls, acknowledge blinking at all places
                foreach (Condition condition in listConditions)
                {
                    conditionTokenList = null;
                    if (repository.ConditionTokenList.TryGetValue(controlEntry.Key, out conditionTokenList))
                    {
                        tree = null;
                        if (conditionTokenList.TryGetValue(condition.Expression, out tree))
                        {
                            ConditionType conditionType = DataLinkStaticHelper.GetConditionType(condition);
                            // The alarm flag is checked first, so a condition that has both flags
                            // is handled only as alarm items.
                            if ((conditionType & ConditionType.AlarmSpecificBlinking) == ConditionType.AlarmSpecificBlinking)
                            {
                                controller.GenerateAlarmItems(tree, itemsAcknowledged);
                                // The action is also registered with the query manager, which
                                // keeps the tree tied to the control. That registration is used by
                                // FilterActiveViewTags below and is then dropped by Clear.
                                repository.QueryManager.AddToModel(new QueryManagerAction(controller.GenerateAlarmItems), tree, controlEntry.Key);
                            }
                            else if ((conditionType & ConditionType.OverviewBlink) == ConditionType.OverviewBlink)
                            {
                                GenerateOverviewItems(tree, itemsAcknowledged);
                                repository.QueryManager.AddToModel(new QueryManagerAction(GenerateOverviewItems), tree, controlEntry.Key);
                            }
                        }
                    }
                }                
            }

            // The collected items are filtered against the active view before any ack tags are
            // built from them.
            repository.QueryManager.FilterActiveViewTags(itemsAcknowledged);
            this.CreateDataItemsForAcknowledge(dataItems, itemsAcknowledged);
            // The query model is cleared after every pass, so registrations never carry over from
            // one acknowledge to the next.
            repository.QueryManager.Clear();                      
            if (dataItems.Count > 0)
            {
                try
                {
                  provider.SetData(dataItems, PROVIDER_DATA_TYPE.PROVIDER_DATA_VALUE);                         
                }
                catch (OutOfMemoryException exceptions)
                {
                    Logger.Instance.Error("RuntimeAckManager:AckAlarmAndOverviewItems - " + exceptions.ToString());
                    throw exceptions;
                }
                catch (Exception exception)
                {
                    Logger.Instance.Debug("RuntimeAckManager:AckAlarmAndOverviewItems - ", exception);
                }
            }

            Logger.WriteTrace("RuntimeAckManager:AckAlarmAndOverviewItems - Exit");
        }

        /// <summary>
        /// AckScreenAndGetAlarmConditions method.
        /// </summary>
        /// <param name="repository">DataLinkRuntimeRepository object containing FlashingActionList.</param>
        /// <param name="conditions">Dictionary, key as Control and value as List of conditions blinking for the control.</param>
        private void AckScreenAndGetAlarmConditions(DataLinkRuntimeRepository repository, Dictionary<FrameworkElement, List<Condition>> conditions)
        {
            Logger.WriteTrace("RuntimeAckManager:AckScreenAndGetAlarmConditions - Entry");
            List<Condition> listConditions;
            // The lock must cover the whole walk, because the condition and action states are
            // changed inside it.
            lock (repository.FlashingActionList)
            {
                foreach (FrameworkElement control in repository.FlashingActionList.Keys)
                {
                    foreach (Condition condition in repository.FlashingActionList[control].Keys)
                    {
                        foreach (KeyValuePair<string, FlashingAction> faction in repository.FlashingActionList[control][condition])
                        {
                            /////0. If the flashing action is already stoped, no longer processing.
                            if (!faction.Value.StopBlinking)
                            {
                                // Only ACK-type actions are stopped on screen. Actions of every
                                // other blinking type are sent on to the item pass through the
                                // conditions map.
                                if (faction.Value.BlinkingType == TYPE_BLINKING.ACK)
                                {                                
                                    /////1. Value is "visibility" and blinking type is "ack" and the control locates within view port, then all is well.                                                  
                                    /////2. The flashing action is due to "visiblity", but for iColor, the default blinking type is "flash", it is used for alarm color.
                                    ////// So, here it will change to ack.
                                    if (repository.QueryManager.IsWithinActiveView(control))
                                    {
                                        // A condition is marked acknowledged only while it is
                                        // satisfied; blinking is stopped either way.
                                        if (condition.IsSatisfied)
                                        {
                                            condition.IsAcknowledged = true;
                                        }

                                        condition.ContinueScreenBlinking = false;
                                        faction.Value.StopBlinking = true;
                                    }
                                }
                                else
                                {
                                    /////3. The above cases is not for this case, or Value is "visibility" and blinking type is "ack" and the control does not locate within view port
                                    listConditions = null;
                                    if (!conditions.TryGetValue(control, out listConditions))
                                    {
                                        listConditions = new List<Condition>();
                                        conditions.Add(control, listConditions);
                                    }

                                    // A condition is added to a control's list only once, however
                                    // many of its actions qualify.
                                    if (!listConditions.Contains(condition))
                                    {
                                        listConditions.Add(condition);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            Logger.WriteTrace("RuntimeAckManager:AckScreenAndGetAlarmConditions - Exit");
        }

        /// <summary>
        /// Create data items for ack.
        /// </summary>
        /// <param name="dataItems">Dictionary.</param>
        /// <param name="acknowledgeItems">list.</param>
        private void CreateDataItemsForAcknowledge(Dictionary<object, DataItemValue> dataItems, List<object> acknowledgeItems)
        {
            Logger.WriteTrace("RuntimeAckManager:CreateDataItemsForAcknowledge - Entry");

            string tag;
            DataItemValue value;

            foreach (object item in acknowledgeItems)
            {
                // Items are expected to be strings. A non-string item becomes null here, and only
                // the separator and suffix are left in the tag.
                tag = item as string;

                // Tag format is item, then the configured separator, then AckSuffix. For example,
                // with separator "." the item "T1" becomes "T1." followed by the suffix.
                tag = tag + this.itemSeparator + DataLinkConstants.AckSuffix;

                // Duplicate items make one data item each, because the tag is the dictionary key.
                if (!dataItems.ContainsKey(tag))
                {
                    value = new DataItemValue(tag, DataLinkConstants.ACK);                  
                    dataItems.Add(tag, value);

                    if (Logger.Instance.CurrentLogLevel == Dotnet.Commons.Logging.Impl.LogLevel.Trace)
                    {
                        Logger.Instance.Trace("RuntimeAckManager:CreateDataItemsForAcknowledge - Adding " + tag);
                    }
                }
            }

            Logger.WriteTrace("RuntimeAckManager:CreateDataItemsForAcknowledge - Exit");
        }

        /// <summary>
        /// New Thread callback.
        /// </summary>
        /// <param name="ar">IAsyncResult object created by delegate.</param>
        private static void AckThreadCallback(IAsyncResult ar)
        {
            Logger.WriteTrace("RuntimeAckManager:AckThreadCallback - Entry");
            AckDelegate del = (AckDelegate)ar.AsyncState;
            try
            {
                del.EndInvoke(ar);
            }
            catch (Exception e)
            {
                Logger.Instance.Warn("RuntimeAckManager:AckThreadCallback - ", e);
            }
            Logger.WriteTrace("RuntimeAckManager:AckThreadCallback - Exit");
        }

        /// <summary>
        /// Generate overview Items.
        /// </summary>
        /// <param name="tree">ITree object.</param>
        /// <param name="overviewItems">List object.</param>
        private static void GenerateOverviewItems(ITree tree, List<object> overviewItems)
        {
            Logger.WriteTrace("RuntimeAckManager:GenerateOverviewItems - Entry");
            string item = tree.Text;
            // Only function nodes give overview items. Any other token type adds nothing, and its
            // tree is skipped without notice.
            if (tree.Type == FunctionTokenType)
            {
                item = DataLinkStaticHelper.GetFunctionContent(item);
                if (!overviewItems.Contains(item))
                {
                    overviewItems.Add(item);
                }              
            }

            Logger.WriteTrace("RuntimeAckManager:GenerateOverviewItems - Exit");
        }
    }
}
