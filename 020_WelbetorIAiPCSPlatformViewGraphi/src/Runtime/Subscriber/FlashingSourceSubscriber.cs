/*
 * Drives blinking for the elements recorded in the repository's FlashingActionList, a map from
 * element to condition to property name to FlashingAction. Start must run first to create the
 * delegate. After that, each Flash call launches one background pass through BeginInvoke, unless
 * the previous pass is still running, the list is empty, or the subscriber is stopped. A pass
 * snapshots every action and prunes those marked StopBlinking under a lock on the list, then
 * writes either the stored value (on phase) or an off value to each property. Stored values live
 * in the repository's CurrentPropertyValue cache, which UpdateRefresher also reads and writes
 * under the same lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common;
using System.Windows;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Exceptions;
using System.Runtime.CompilerServices;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common.Properties;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Runtime;
using System.Windows.Media;
using Condition = Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel.Condition;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Runtime.Subscriber
{    
    /// <summary>
    /// FlashingSourceSubscriber,which manages the flashing behaviors in the DataLink component    
    /// </summary>
    public class FlashingSourceSubscriber
    {
        /// <summary>
        /// StartFlashing Delegate
        /// </summary>
        /// <param name="repository">the data link runtime repository</param>
        /// <param name="flashOn">flash state</param>
        private delegate void StartFlashing(DataLinkRuntimeRepository repository, bool flashOn);

        #region --- Private Variables ---
        /// <summary>
        /// Shared repository. Its FlashingActionList and CurrentPropertyValue are locked here and
        /// are also locked by UpdateRefresher when it applies updates.
        /// </summary>
        private DataLinkRuntimeRepository repository;
        /// <summary>
        /// Delegate bound to StartFlash. It stays null until Start is called, and Flash does
        /// nothing while it is null.
        /// </summary>
        private StartFlashing thread;
        /// <summary>
        /// Handle of the most recent background pass. Flash starts a new pass only when this is
        /// null or completed, so a tick that arrives during a running pass is dropped rather than
        /// queued.
        /// </summary>
        IAsyncResult asyncResult;
        /// <summary>
        /// Volatile because Stop, StopFlashing and RestartFlashing set it on one thread while Flash
        /// reads it on another.
        /// </summary>
        private volatile bool isStopped = false;
        #endregion    

        #region --- Constructor ---
        /// <summary>
        /// FlashingSouceSubscriber constructor
        /// </summary>
        /// <param name="repository">the data link runtime repository</param>
        public FlashingSourceSubscriber(DataLinkRuntimeRepository repository)
        {
            this.repository = repository;
            asyncResult = null;
        }
        #endregion

        /// <summary>
        /// Start to flash
        /// </summary>
        public void Start()
        {
            isStopped = false;
            // Start only resets the stop flag and creates the delegate. No pass runs until Flash
            // is called.
            thread = new StartFlashing(StartFlash);
        }

        /// <summary>
        /// Flash method- FlashingSourceSubscriber ,It will call the startflashing for each interval.
        /// </summary>
        public void Flash(bool flashOn)
        {
            Logger.WriteTrace("FlashingSourceSubscriber:Flash - Entry");
            if (thread != null)
            {
                // This check keeps passes from overlapping, so two StartFlash calls never prune or
                // write the same actions at the same time.
                if (asyncResult == null || asyncResult.IsCompleted)
                {          
                    // Flash only when the List contains element
                    if (repository != null && repository.FlashingActionList.Count > 0 && isStopped == false)                        
                    {
                        // Runs StartFlash on a thread-pool thread. The delegate itself is passed
                        // as the state object so FlashThreadCallback can call EndInvoke on it.
                        asyncResult = thread.BeginInvoke(repository, flashOn, new AsyncCallback(FlashThreadCallback), thread);
                    }
                }
            }
            Logger.WriteTrace("FlashingSourceSubscriber:Flash - Exit");
        }

        #region --- Private Methods ---

        /// <summary> 
        /// StartFlash
        /// </summary>
        private void StartFlash(DataLinkRuntimeRepository repository, bool flashOn)
        {
            Logger.WriteTrace("FlashingSourceSubscriber:StartFlash - Entry");
            // The snapshot is filled under the lock so that the property writes further down can
            // happen after the lock is released.
            List<FlashingAction> flashingActions = new List<FlashingAction>();

            lock (repository.FlashingActionList)
            {
                List<FrameworkElement> elementsToRemove = new List<FrameworkElement>();
                // Keys to remove are gathered in lists and removed only after each loop, because a
                // dictionary cannot be changed while it is being enumerated.
                foreach (KeyValuePair<FrameworkElement, Dictionary<Condition, Dictionary<string, FlashingAction>>> item in repository.FlashingActionList)
                {
                    List<Condition> conditionsToRemove = new List<Condition>();
                    foreach (KeyValuePair<Condition, Dictionary<string, FlashingAction>> actionList in repository.FlashingActionList[item.Key])
                    {
                        List<string> actionsToRemove = new List<string>();
                        // Every action, including those marked StopBlinking, enters the snapshot
                        // before pruning. A stopped action therefore gets one last FlashComponent
                        // call, and that call writes its stored value back.
                        flashingActions.AddRange(actionList.Value.Values);

                        foreach (KeyValuePair<string, FlashingAction> action in actionList.Value)
                        {
                            if (action.Value.StopBlinking)
                            {
                                actionsToRemove.Add(action.Key);
                            }
                        }
                        // Clearing when every action is stopped gives the same result as removing
                        // them one by one. Example: a condition with A stopped and B blinking
                        // loses only A; B stays and the condition is kept.
                        if (actionsToRemove.Count == repository.FlashingActionList[item.Key][actionList.Key].Count)
                        {
                            repository.FlashingActionList[item.Key][actionList.Key].Clear();
                        }
                        else
                        {
                            foreach (string actionName in actionsToRemove)
                            {
                                repository.FlashingActionList[item.Key][actionList.Key].Remove(actionName);
                            }
                        }

                        // A condition left with no actions is dropped, and further down an element
                        // left with no conditions is dropped, so empty levels never remain in the
                        // list.
                        if (repository.FlashingActionList[item.Key][actionList.Key].Count == 0)
                        {
                            conditionsToRemove.Add(actionList.Key);
                        }
                    }
                    if (conditionsToRemove.Count == repository.FlashingActionList[item.Key].Count)
                    {
                        repository.FlashingActionList[item.Key].Clear();
                    }
                    else
                    {
                        foreach (Condition condition in conditionsToRemove)
                        {
                            repository.FlashingActionList[item.Key].Remove(condition);
                        }
                    }

                    if (repository.FlashingActionList[item.Key].Count == 0)
                    {
                        elementsToRemove.Add(item.Key);
                    }
                }
                foreach (FrameworkElement e in elementsToRemove)
                {
                    repository.FlashingActionList.Remove(e);
                }
            }
            // Writes happen outside the lock, so threads waiting on FlashingActionList are not
            // held while properties are set.
            foreach (FlashingAction i in flashingActions)
            {
                // The Function Flashcomponent is invoked to change the state of the sub components in this elements     
                FlashComponent(i, flashOn, repository);
            }
            Logger.WriteTrace("FlashingSourceSubscriber:StartFlash - Exit");
        }



        /// <summary>
        /// FlashComponent
        /// </summary>
        /// <param name="action">flashing action</param>
        /// <param name="flashOn">flash state</param>
        /// <param name="repository">the data link runtime repository</param>
        private void FlashComponent(FlashingAction action, bool flashOn, DataLinkRuntimeRepository repository)
        {
            Logger.WriteTrace("FlashingSourceSubscriber:FlashComponent - Entry");
            object objElement = action.Element as FrameworkElement;

            string propertyName = action.PropertyName;
            // An empty or whitespace property name falls back to
            // DataLinkConstants.DefaultBlinkingProperty.
            if (propertyName.Trim() == string.Empty)
            {
                propertyName = DataLinkConstants.DefaultBlinkingProperty;
            }
            object originalValue = null;
            object curElement = null;
            // The value restored in the on phase comes from the CurrentPropertyValue cache, which
            // is seeded from the element on first use. If that value is null, nothing is written.
            GetCurrentValue(action, repository, propertyName, out originalValue, out curElement);
            if (originalValue != null)
            {
                try
                {
                    if (action.IsBlinkingAllowed)
                    {
                        object flashonOffValue = null;

                        // The on phase, and any action being stopped, get the stored value back;
                        // otherwise the off value depends on the stored value's type. Example: a
                        // stored 0.8 alternates with 0.0, a brush with FlashOffBrush, a Color with
                        // the canvas background, and any other type is treated as visibility and
                        // set to Hidden.
                        if (action.StopBlinking || flashOn)
                        {
                            // A stored bool is written as true in the on phase whatever its stored
                            // value.
                            flashonOffValue = (originalValue is bool == true) ? true : originalValue;
                        }
                        else if (originalValue is Brush)
                        {
                            flashonOffValue = action.FlashOffBrush;
                        }
                        else if (originalValue is Color)
                        {
                            flashonOffValue = repository.CanvasBackground;
                        }
                        else if (originalValue is bool)
                        {
                            flashonOffValue = false;
                        }
                        else if (originalValue is double)
                        {
                            flashonOffValue = 0.0;
                        }
                        else
                        {
                            flashonOffValue = Visibility.Hidden;
                        }

                        // Property-path actions write through IUsePropertyPath; others go through
                        // DataLinkThreadHelper with the element and the resolved sub-element.
                        if (action.IsUsePropertyPath)
                        {
                            UsePropertyPath.SetPropertyValue(objElement as IUsePropertyPath, propertyName, flashonOffValue);
                        }
                        else
                        {
                            DataLinkThreadHelper.SetNonDOPropertyValue(objElement as DependencyObject, curElement, propertyName, flashonOffValue, repository);
                        }
                    }
                }
                catch (FormatException e)
                {
                    // Only FormatException is caught here. Other exceptions leave the pass: in the
                    // background they reach FlashThreadCallback through EndInvoke, and in
                    // StopFlashing they reach its caller.
                    Logger.Instance.Debug("FlashingSourceSubscriber:FlashComponent - ", e);
                }
            }
            Logger.WriteTrace("FlashingSourceSubscriber:FlashComponent - Exit");
        }

        /// <summary>
        /// Gets the current value
        /// </summary>
        private static void GetCurrentValue(FlashingAction action, DataLinkRuntimeRepository repository, string propertyName, out object currentValue, out object currentElement)
        {
            Logger.WriteTrace("FlashingSourceSubscriber:GetCurrentValue - Entry");
            // The cache key is the sub-element when one is set, otherwise the element itself;
            // UpdateRefresher uses the same key.
            currentElement = action.Element;
            if (action.SubElement != null)
            {
                currentElement = action.SubElement;
            }
            bool hasCurrentValue = false;
            lock (repository.CurrentPropertyValue)
            {
                hasCurrentValue = repository.HasCurrentPropertyValue(currentElement, propertyName, out currentValue);
            }
            if (!hasCurrentValue)
            {
                // The property is read outside the lock, so other cache users are not blocked
                // during the read.
                object originalValue = null;
                if (action.IsUsePropertyPath)
                {
                    originalValue = UsePropertyPath.GetPropertyValue(action.Element as IUsePropertyPath, propertyName);
                }
                else
                {                    
                    originalValue = DataLinkThreadHelper.GetNonDOPropertyValue(action.Element as DependencyObject, currentElement, propertyName, repository);
                }

                // Second check: another thread may have cached a value for the same key while the
                // property was being read. In that case the cached value is returned and the one
                // just read is discarded.
                lock (repository.CurrentPropertyValue)
                {
                    if (!repository.HasCurrentPropertyValue(currentElement, propertyName, out currentValue))
                    {
                        currentValue = originalValue;
                        repository.AddCurrentPropertyValue(currentElement, propertyName, currentValue);
                    }
                }
            }
            Logger.WriteTrace("FlashingSourceSubscriber:GetCurrentValue - Exit");
        }

        /// <summary>
        /// Completes the asynchronous flashing call
        /// </summary>
        private static void FlashThreadCallback(IAsyncResult ar)
        {
            Logger.WriteTrace("FlashingSourceSubscriber:FlashThreadCallback - Entry");
            StartFlashing thread = (StartFlashing)ar.AsyncState;
            try
            {
                // EndInvoke completes the call and rethrows any exception StartFlash raised. It is
                // logged as a warning here so it does not escape on the thread-pool thread.
                thread.EndInvoke(ar);
            }
            catch (Exception e)
            {
                Logger.Instance.Warn("FlashingSourceSubscriber:FlashThreadCallback - ", e);
            }
            Logger.WriteTrace("FlashingSourceSubscriber:FlashThreadCallback - Exit");
        }
        #endregion
        #region --- Public Methods ---

        /// <summary>
        /// Used to stop FlashingSourceSubscriber thread by setting isStopped to true that will cancel callback
        /// </summary>
        public void Stop()
        {
            Logger.WriteTrace("FlashingSourceSubscriber:Stop - Entry");
            // Stop only sets the flag. A pass already running continues, and each property keeps
            // whatever on or off value it last received.
            isStopped = true;
            Logger.WriteTrace("FlashingSourceSubscriber:Stop - Exit");
        }

        /// <summary>
        /// StopFlashing
        /// </summary>
        public void StopFlashing()
        {
            Logger.WriteTrace("FlashingSourceSubscriber:StopFlashing - Entry");
            // The flag is set first so Flash starts no new pass while the list is being drained.
            isStopped = true;
            // Blocks the caller until the running background pass ends, so the final pass below
            // cannot run alongside it.
            if (asyncResult != null && !asyncResult.IsCompleted && asyncResult.AsyncWaitHandle != null)
            {
                // Wait till FlashThread finishes and then stop blinking.
                asyncResult.AsyncWaitHandle.WaitOne();
            }
            lock (repository.FlashingActionList)
            {
                foreach (KeyValuePair<FrameworkElement, Dictionary<Condition, Dictionary<string, FlashingAction>>> item in repository.FlashingActionList)
                {
                    foreach (KeyValuePair<Condition, Dictionary<string, FlashingAction>> actionList in repository.FlashingActionList[item.Key])
                    {
                        foreach(FlashingAction action in actionList.Value.Values)
                        {
                            // Marking every action makes the following StartFlash prune the whole
                            // list.
                            action.StopBlinking = true;
                        }
                    }
                }
            }
            // This final pass runs synchronously with flashOn true. It writes each stored value
            // back and empties the list, so Flash finds nothing to do until new actions are added.
            StartFlash(repository, true);
            Logger.WriteTrace("FlashingSourceSubscriber:StopFlashing - Exit");
        }

        /// <summary>
        /// Clears the stop flag only. The delegate created by Start is reused, so Start must
        /// already have been called for Flash to resume.
        /// </summary>
        public void RestartFlashing()
        {
            Logger.WriteTrace("FlashingSourceSubscriber:RestartFlashing");
            isStopped = false;
        }
       
        #endregion
    }
}
