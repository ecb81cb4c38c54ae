/*
 * Applies queued property updates from the repository's UpdateActionList, a map from element to
 * property name to UpdateAction, to UI elements. The periodic timer created by Start only raises
 * RefreshElapsed. The queue is drained by Refresh, which is reached through RefreshNow (either
 * directly or through a one-shot timer) and through StopRefresher's final flush. Refresh takes the
 * whole queue under a lock and holds back rendered-state actions until the next pass. It then
 * writes each value unless a blinking FlashingAction owns that property or the cached value is the
 * same object. It shares CurrentPropertyValue and FlashingActionList with FlashingSourceSubscriber
 * and takes the same locks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common;
using System.Windows;
using System.Runtime.CompilerServices;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Exceptions;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common.Properties;
using Condition = Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel.Condition;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Runtime.Subscriber
{
    /// <summary>
    /// UpdateRefresher,which refreshes all the elements
    /// </summary>
    public class UpdateRefresher
    {
        /// <summary>
        /// Refresh Elapsed event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void RefreshElapsedEventHandler(object sender, EventArgs e);
        
        /// <summary>
        /// Refresh Elapsed event
        /// </summary>
        public event RefreshElapsedEventHandler RefreshElapsed;

        /// <summary>
        /// Fire refresh elapsed event
        /// </summary>
        /// <param name="args">event argument</param>
        private void FireRefreshElapsedEvent(EventArgs args)
        {
            Logger.Instance.Debug("UpdateRefresher::FireRefreshElapsedEvent - Entry");
            if (this.RefreshElapsed != null)
            {
                // Handlers run on the calling thread, which for the periodic timer is a
                // thread-pool thread, so they may need to marshal to the UI thread themselves.
                this.RefreshElapsed(this, args);
            }
            Logger.Instance.Debug("UpdateRefresher::FireRefreshElapsedEvent - Exit");
        }

        #region --- Private Variables ---
        /// <summary>
        /// Used by Start and StopRefresher. RefreshNow takes its own repository argument instead.
        /// </summary>
        private DataLinkRuntimeRepository repository;
        /// <summary>
        /// Period in milliseconds. Start creates the periodic timer only when this is at least 100.
        /// </summary>
        private uint refreshRate;
        /// <summary>
        /// Periodic timer. It is changed and disposed under lockForTimer.
        /// </summary>
        private Timer timer;
        private TimerCallback timerDelegate;
        /// <summary>
        /// One-shot timer that RefreshNow reuses for asynchronous refreshes. It is guarded by
        /// lockForOnceTimer.
        /// </summary>
        private Timer onceTimer;
        private TimerCallback onceTimerDelegate;
        /// <summary>
        /// Signalled by Timer.Dispose(WaitHandle) in StopRefresher once every pending periodic
        /// callback has finished.
        /// </summary>
        private AutoResetEvent autoResetEvent;
        /// <summary>
        /// Only Refresh checks this flag. After Stop and until the next Start, both RefreshNow and StopRefresher's final
        /// flush return without applying anything.
        /// </summary>
        private volatile bool isStopped;
        /// <summary>
        /// Separate locks let the periodic and one-shot timers be changed independently.
        /// </summary>
        private object lockForTimer = new object();
        private object lockForOnceTimer = new object();
        #endregion    

        #region --- Constructor ---
        /// <summary>
        /// UpdateRefresher constructor
        /// </summary>
        /// <param name="repository">the data link runtime repository</param>
        /// <param name="refreshRate">the refresh rate (ms)</param>
        public UpdateRefresher(DataLinkRuntimeRepository repository, uint refreshRate)
        {
            this.repository = repository;
            this.refreshRate = refreshRate;
            // Delegates are created once, so every timer created later uses the same instances.
            this.timerDelegate = new TimerCallback(this.RefreshThread);
            this.onceTimerDelegate = new TimerCallback(this.RefreshOnceAsync);
            this.autoResetEvent = new AutoResetEvent(false);
            this.isStopped = false;
        }
        #endregion

        /// <summary>
        /// Change the refresh rate without stopping and starting the runtime.
        /// This method can be called when a real time refresh rate is changed in platform
        /// </summary>
        /// <param name="newRefreshRate">the new refresh rate (ms)</param>
        public void ChangeRefreshRate(uint newRefreshRate)
        {
            Logger.WriteTrace("UpdateRefresher::ChangeRefreshRate - Entry");
            // Stored even when no timer exists, so a later Start uses the new rate. No minimum is
            // checked here.
            this.refreshRate = newRefreshRate;
            lock (this.lockForTimer)
            {
                if (this.timer != null)
                {
                    // A due time of 0 fires the timer at once and then at the new period. Example:
                    // changing from 1000 to 250 gives a tick now, then one every 250 ms.
                    this.timer.Change(0, newRefreshRate);
                }
            }
            Logger.WriteTrace("UpdateRefresher::ChangeRefreshRate - Exit");
        }
        
        /// <summary>
        /// Start DataLinkUpdateRefresher
        /// </summary>
        public bool Start()
        {
            this.isStopped = false;
            // Invoke timer call back procedure for every refresh rate interval.
            if (this.repository != null && this.refreshRate >= 100)
            {
                // A due time of 0 gives an immediate first tick. A rate below 100, such as 50,
                // creates no timer, yet Start still returns true, and no RefreshElapsed events
                // follow.
                this.timer = new Timer(this.timerDelegate, this.repository, 0, (int)this.refreshRate);
            }
            return true;
        }

        /// <summary>
        /// Refresh thread
        /// </summary>
        /// <param name="rep">the data link runtime repository</param>
        private void RefreshThread(object rep)
        {
            Logger.WriteTrace("UpdateRefresher:RefreshThread - Entry");
            // The tick only raises the event. The queue is not drained here, so subscribers decide
            // when to call RefreshNow.
            this.FireRefreshElapsedEvent(new EventArgs());
            Logger.WriteTrace("UpdateRefresher:RefreshThread - Exit");
        }
        
        private void Refresh(object rep)
        {
            if (this.isStopped == true)
            {
                return;
            }
            DataLinkRuntimeRepository repository = rep as DataLinkRuntimeRepository;
            // An argument that is not a repository is traced and ignored.
            if (repository == null)
            {
                Logger.Instance.Trace("UpdateRefresher:Refresh - Parameter is not DataLinkRuntimeRepository");
                return;
            }
            // Snapshot of all queued actions. The writes below happen after the queue lock is
            // released.
            List<UpdateAction> listOfUpdateAction = new List<UpdateAction>();
            lock (repository.UpdateActionList)
            {
                if (repository.UpdateActionList.Count > 0)
                {
                    foreach (KeyValuePair<object, Dictionary<string, UpdateAction>> item in repository.UpdateActionList)
                    {
                        listOfUpdateAction.AddRange(item.Value.Values);
                    }

                    List<UpdateAction> updateActionsToRemove = new List<UpdateAction>();
                    // Rendered-state actions are taken out of this pass, and their flag is cleared
                    // so they are not held back a second time.
                    var updateActionListForRenderedState = this.PrepareUpdateActionForRenderedState(repository, out updateActionsToRemove);
                    this.RemoveUpdateActions(listOfUpdateAction, updateActionsToRemove);

                    // The whole queue is cleared, so each action is applied at most once, apart
                    // from the rendered-state ones requeued next.
                    repository.UpdateActionList.Clear();

                    // Example: an action on element E flagged for rendered state is left out of
                    // pass 1 and requeued; pass 2 applies it like any other. Because the queue was
                    // just cleared, every held-back element is transferred.
                    TransferUpdateActionsForRenderedState(repository.UpdateActionList, updateActionListForRenderedState);

                   // Clearing the outer dictionary leaves its inner dictionaries untouched, and
                   // those are now referenced by the queue.
                   updateActionsToRemove.Clear();
                   updateActionListForRenderedState.Clear();
                }
            }

            foreach (UpdateAction action in listOfUpdateAction)
            {
                #region --- Update Rule For without Flashing Functionality ---
                try
                {
                    bool isUpdatedByFlashing = false;
                    // A property counts as owned by flashing when any condition for the element
                    // has a non-stopped FlashingAction under the action's WholePropertyName. In
                    // that case only the cache is updated, so FlashComponent blinks with the new
                    // value and restores it later.
                    lock (repository.FlashingActionList)
                    {
                        Dictionary<Condition, Dictionary<string, FlashingAction>> conditionActionList = null;
                        if (repository.FlashingActionList.TryGetValue(action.Element, out conditionActionList))
                        {
                            foreach (Condition condition in conditionActionList.Keys)
                            {
                                if (repository.FlashingActionList[action.Element][condition].ContainsKey(action.WholePropertyName) &&
                                    repository.FlashingActionList[action.Element][condition][action.WholePropertyName].StopBlinking == false)
                                {
                                    isUpdatedByFlashing = true;
                                    break;
                                }
                            }
                        }
                    }
                    // The cache key matches FlashingSourceSubscriber: the sub-element when set,
                    // otherwise the element.
                    object curElement = null;
                    if (action.SubElement != null)
                    {
                        curElement = action.SubElement;
                    }
                    else
                    {
                        curElement = action.Element;
                    }

                    bool isValueSame = false;
                    object propertyValueStore = null;
                    lock (repository.CurrentPropertyValue)
                    {
                        if (!repository.HasCurrentPropertyValue(curElement, action.PropertyName, out propertyValueStore))
                        {
                            // The first value seen for a key is cached and, because isValueSame
                            // stays false, also written.
                            repository.AddCurrentPropertyValue(curElement, action.PropertyName, action.Value);
                        }
                        else
                        {
                            // The == operator on object compares references, so only the same
                            // instance counts as unchanged. An equal value held in a different
                            // boxed object is written again.
                            isValueSame = (propertyValueStore == action.Value);
                            if (!isValueSame)
                            {
                                repository.CurrentPropertyValue[curElement][action.PropertyName] = action.Value;
                            }
                        }
                    }
                    if (isUpdatedByFlashing == false && isValueSame == false)
                    {
                        // Writes follow the same split as in FlashComponent: property path, plain
                        // dependency property, or a sub-element through DataLinkThreadHelper.
                        if (action.SubElement == null)
                        {
                            if (action.IsUsePropertyPath)
                            {
                                UsePropertyPath.SetPropertyValue(action.Element as IUsePropertyPath, action.PropertyName, action.Value);
                            }
                            else
                            {
                                DataLinkThreadHelper.SetPropertyValue(action.Element, action.PropertyName, action.Value, repository,action.SuppressTypeConversion);
                            }
                        }
                        else
                        {
                            DataLinkThreadHelper.SetNonDOPropertyValue(action.Element, action.SubElement, action.PropertyName, action.Value, repository, action.SuppressTypeConversion);
                        }
                    }
                }
                catch (FormatException e)
                {
                    // When a value cannot be converted, the element's entry in
                    // OriginalPropertyList is written instead, with type conversion suppressed. If
                    // there is no such entry, the property is left as it was.
                    Logger.Instance.Debug("UpdateRefresher:Refresh - ", e);
                    object origValue = null;
                    if (repository.OriginalPropertyList.ContainsKey(action.Element) &&
                        repository.OriginalPropertyList[action.Element].TryGetValue(action.PropertyName, out origValue))
                    {
                        // The actual value could not be set on this object, so the original value is restored
                        if (action.SubElement == null)
                        {
                            DataLinkThreadHelper.SetPropertyValue(action.Element, action.PropertyName, origValue, repository,true);
                        }
                        else
                        {
                            DataLinkThreadHelper.SetNonDOPropertyValue(action.Element, action.SubElement, action.PropertyName, origValue, repository,true);
                        }
                    }
                }
                #endregion
            }            
        }
        
        /// <summary>
        /// Stops the refresh thread
        /// </summary>
        public void Stop()
        {
            Logger.WriteTrace("UpdateRefresher:Stop - Entry");
            // Stop does not wait for running callbacks. A Refresh already past its flag check
            // finishes its pass.
            this.isStopped = true;
            lock (this.lockForTimer)
            {
                if (this.timer != null)
                {
                    this.timer.Dispose();
                    this.timer = null;
                }
            }
            lock (this.lockForOnceTimer)
            {
                if (this.onceTimer != null)
                {
                    this.onceTimer.Dispose();
                    this.onceTimer = null;
                }
            }
            Logger.WriteTrace("UpdateRefresher:Stop - Exit");
        }

        /// <summary>
        /// Do refresh immediately
        /// </summary>
        /// <param name="repository">the data link runtime repository</param>
        /// <param name="isAsynchronous">when true, start a new thread a call Refresh, else call Refresh directly</param>
        public void RefreshNow(DataLinkRuntimeRepository repository, bool isAsynchronous)
        {
            // In the asynchronous case, a period of Infinite makes the timer fire once on a
            // thread-pool thread. Change rearms the same timer for the next call instead of
            // creating a new one.
            if (isAsynchronous)
            {
                lock (this.lockForOnceTimer)
                {
                    if (this.onceTimer == null)
                    {
                        this.onceTimer = new Timer(this.onceTimerDelegate, repository, 0, System.Threading.Timeout.Infinite);
                    }
                    else
                    {
                        this.onceTimer.Change(0, System.Threading.Timeout.Infinite);
                    }
                }
            }
            else
            {
                // In the synchronous case, the refresh runs on the caller's thread before
                // RefreshNow returns.
                this.Refresh(repository);
            }
        }

        /// <summary>
        /// Method to be called when RefreshNow is called
        /// </summary>
        private void RefreshOnceAsync(object rep)
        {
            Logger.WriteTrace("UpdateRefresher:RefreshOnce - Entry");
            this.Refresh(rep);
            Logger.WriteTrace("UpdateRefresher:RefreshOnce - Exit");
        }

        /// <summary>
        /// StopRefresher
        /// </summary>
        public void StopRefresher()
        {
            int count = 0;
            lock (this.lockForTimer)
            {
                if (this.timer != null)
                {
                    // Unlike Stop, this waits: Dispose(WaitHandle) signals autoResetEvent after
                    // pending callbacks complete, and WaitOne blocks the caller, still holding
                    // lockForTimer, until then.
                    this.timer.Dispose(this.autoResetEvent);
                    this.autoResetEvent.WaitOne();
                    this.timer = null;
                }
            }
            lock (this.lockForOnceTimer)
            {
                if (this.onceTimer != null)
                {
                    // The one-shot timer is disposed without waiting for a callback in progress.
                    this.onceTimer.Dispose();
                    this.onceTimer = null;
                }
            }
            count = 0;
            // The count is read under the queue lock, and the flush below runs only if actions
            // remain.
            lock (repository.UpdateActionList)
            {
                count = repository.UpdateActionList.Count;
            }
            if (count > 0)
            {
                // This final flush runs synchronously on the caller's thread. It changes nothing
                // if Stop was called earlier, because Refresh returns at its flag check.
                Refresh(repository);
            }
        }

        /// <summary>
        /// Synchronize refresh
        /// </summary>
        /// <param name="refreshedDiff">the interval between player ticks</param>
        public void SyncRefresh(long refreshedDiff)
        {
            lock (this.lockForTimer)
            {
                // Example: with a rate of 500 and refreshedDiff of 120, the next tick comes in 120
                // ms and then every 500 ms. Negative values, or values of at least the rate, are
                // ignored.
                if (this.timer != null && refreshedDiff >= 0 && refreshedDiff < refreshRate)
                {
                    this.timer.Change(refreshedDiff, refreshRate);
                }
            }
        }

        /// <summary>
        /// Prepares the action for rendered state, selects the actions that are for rendered state and associated properties
        /// like IsMouseOver. It stores the updateAction for rendered state to a dictionary
        /// </summary>
        /// <param name="repository">The data link runtime repository to get update actions.</param>
        /// <param name="updateActionsToRemove">the actions selected for rendered state</param>
        /// <returns>the update actions for rendered state</returns>
        private Dictionary<object, Dictionary<String, UpdateAction>> PrepareUpdateActionForRenderedState(DataLinkRuntimeRepository repository, out List<UpdateAction> updateActionsToRemove)
        {
            Dictionary<object, Dictionary<String, UpdateAction>> updateActionList = new Dictionary<object, Dictionary<string, UpdateAction>>();
            updateActionsToRemove = new List<UpdateAction>();
            foreach (KeyValuePair<object, Dictionary<string, UpdateAction>> item in repository.UpdateActionList)
            {
                foreach (KeyValuePair<string, UpdateAction> property in item.Value)
                {
                    if (property.Value.IsPropertyForRenderedState)
                    {
                        // The flag is cleared here, so the requeued action is applied on the next
                        // pass.
                        property.Value.IsPropertyForRenderedState = false;
                        updateActionsToRemove.Add(property.Value);                      
                        AddUpdateAction(updateActionList, item.Key, property.Key, property.Value);
                    }
                }
            }
            return updateActionList;
        }

        /// <summary>
        /// Adds the UpdateAction to the given update action list
        /// </summary>
        private static void AddUpdateAction(Dictionary<Object, Dictionary<String, UpdateAction>> updateActionList, Object element, String property, UpdateAction action)
        {
            Dictionary<String, UpdateAction> actionCollection = null;

            // The inner dictionary is created when an element is first seen.
            if (!updateActionList.TryGetValue(element, out actionCollection))
            {
                actionCollection = new Dictionary<String, UpdateAction>();
                updateActionList.Add(element, actionCollection);
            }

            // For a duplicate property, the first action added stays.
            if (!actionCollection.ContainsKey(property))
            {
                actionCollection.Add(property, action);
            }
        }

        /// <summary>
        /// Remove update actions from source list.
        /// </summary>
        /// <param name="updateActions">Source List</param>
        /// <param name="updateActionsToRemove">List of update action to remove.</param>
        private void RemoveUpdateActions(
            List<UpdateAction> updateActions,
            List<UpdateAction> updateActionsToRemove)
        {
            // If either list is null, nothing is removed.
            if (updateActions == null || updateActionsToRemove == null)
            {
                return;
            }

            foreach (var item in updateActionsToRemove)
            {
                // List.Remove removes the first match. UpdateAction does not override Equals, so
                // the match is that same instance.
                updateActions.Remove(item);
            }
        }

        /// <summary>
        /// Transfers the update actions for rendered state.
        /// </summary>
        /// <param name="updateActionList">The update action list.</param>
        /// <param name="updateActionListForRenderedState">The update action list for rendered state.</param>
        private void TransferUpdateActionsForRenderedState(
            Dictionary<Object, Dictionary<String, UpdateAction>> updateActionList,
            Dictionary<Object, Dictionary<String, UpdateAction>> updateActionListForRenderedState)
        {
            foreach (KeyValuePair<object, Dictionary<string, UpdateAction>> item in updateActionListForRenderedState)
            {
                // An element already present in the target keeps its own actions, and the
                // held-back ones for it are not added. In Refresh the target has just been
                // cleared, so every element is added.
                if (!updateActionList.ContainsKey(item.Key))
                {
                    updateActionList.Add(item.Key, item.Value);
                }
            }
        }       
    }
}
