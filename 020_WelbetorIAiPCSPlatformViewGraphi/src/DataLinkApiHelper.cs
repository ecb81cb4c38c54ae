/*
 * Provides a static API that edits the data-link configuration stored on graphic elements:
 * property bindings plus conditions and the actions each condition triggers. Every public method
 * follows the same path. It resolves the caller's object to a FrameworkElement, either directly or
 * through a registered WinForms host, and reads that element's DataLinkModifier from the
 * DataLinkComponent. It then edits the modifier's lists in place and writes the modifier back with
 * SetData. Simple and advance data links sit in the DataLinks list and are keyed by property path.
 * Conditions sit either in Modifier or in a MandatoryModifier that is created on first mandatory
 * registration, and their IDs are kept as 1-based positions. Overloads without a mandatory flag
 * forward with false, and an element that resolves but has no modifier raises
 * InvalidOperationException.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common.Properties;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Condition = Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel.Condition;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink
{
    using DataLink = Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel.DataLink;

    /// <summary>
    /// Stateless apart from the shared host map: every operation reads the stored modifier, changes
    /// it and stores it back within one call. Callers therefore need no setup beyond attaching a
    /// modifier to the element through the component and, for WinForms controls, registering their
    /// host.
    /// </summary>
    public class DataLinkAPIHelper
    {
        #region [ Variables ]

        /// <summary>
        /// Shared by all calls: it maps a WinForms object to the WPF host that carries its
        /// data-link modifier. No method in this class adds entries, so callers assign or fill it
        /// through WinformContainers. It must be non-null before any object that is not a
        /// FrameworkElement is passed in, because the lookup dereferences it.
        /// </summary>
        private static Dictionary<Object, WindowsFormsHostEx> winformContainers;
        public static Dictionary<Object, WindowsFormsHostEx> WinformContainers
        {
            get { return DataLinkAPIHelper.winformContainers; }
            set { DataLinkAPIHelper.winformContainers = value; }
        }

        #endregion

        #region [ Methods ]

        /// <summary>
        /// Binds a constant value to one property of the element. It adds a SimpleDataLink for the
        /// resolved property path, or overwrites the value of the existing one, so each path keeps
        /// at most one simple link.
        /// </summary>
        public static void RegisterSimpleDataLink(DataLinkComponent component, Object element, String propertyName, Object value)
        {
            // The message is only built when tracing is on, so the string concatenation costs
            // nothing at other log levels. The same guard opens every public method below.
            if (Logger.Instance.CurrentLogLevel == Dotnet.Commons.Logging.Impl.LogLevel.TRACE)
            {
                Logger.Instance.Trace("DataLinkAPIHelper::RegisterSimpleDataLink - Element: " + String.Format("{0}", element) + " Property Name: " + propertyName + " Value: " + String.Format("{0}", value));
            }
            string propertyPath = null;
            // The path comes back prefixed when the element is a registered WinForms object, and
            // that prefixed form is what gets stored and matched.
            FrameworkElement graphicComponent = GetGraphicComponent(element, propertyName, out propertyPath);
            if (graphicComponent != null)
            {
                // A null modifier means no data-link modifier is attached to this element, and the
                // else branch throws. An element that cannot be resolved at all skips the whole
                // block silently instead.
                DataLinkModifier dataModifier = component.GetData(graphicComponent);
                if (dataModifier != null)
                {
                    DataLinkList dataLinks = dataModifier.DataLinks;
                    // Matches on both the exact path and the SimpleDataLink type, so an advance
                    // link on the same path is not touched.
                    SimpleDataLink simpleDataLink = GetSimpleDataLink(propertyPath, dataLinks);
                    if (simpleDataLink != null)
                    {
                        // Updating in place rather than appending keeps the one-link-per-path
                        // rule; a second register call for the same path changes the value only.
                        simpleDataLink.Value = value;
                    }
                    else
                    {
                        simpleDataLink = new SimpleDataLink();
                        simpleDataLink.PropertyName = propertyPath;
                        simpleDataLink.Value = value;
                        dataLinks.Add(simpleDataLink);
                    }
                    // The edited modifier is written back even when only a value changed, so the
                    // component always sees the current state after the call.
                    component.SetData(graphicComponent, dataModifier);
                }
                else
                {
                    // Only reached when the element resolved but carries no modifier; callers must
                    // attach one before registering links or conditions.
                    throw new InvalidOperationException(Common.Properties.DataLink.ERROR_DATALINK_NOT_ASSOC);
                }
            }
        }

        /// <summary>
        /// Maps the caller's object to the element that owns the modifier. A FrameworkElement is
        /// used as is with the path unchanged. A registered WinForms object is replaced by its
        /// host, and the path gets the WinForms prefix. Anything else gives null, and every caller
        /// then does nothing.
        /// </summary>
        private static FrameworkElement GetGraphicComponent(object element, String propertyName, out string propertyPath)
        {
            FrameworkElement graphicComponent = null;
            WindowsFormsHostEx winformContainer = null;
            // Default for the FrameworkElement case and the unresolved case. The "All" methods
            // pass null here because they only need the element.
            propertyPath = propertyName;
            // Checked before the dictionary lookup, so a WPF element never needs an entry in the
            // host map. A null element fails this test and reaches TryGetValue, which throws
            // ArgumentNullException for a null key.
            if (element is FrameworkElement)
            {
                graphicComponent = element as FrameworkElement;
            }
            else if (DataLinkAPIHelper.winformContainers.TryGetValue(element, out winformContainer))
            {
                // The prefix marks the path as a property of the hosted WinForms control rather
                // than of the host itself. The same prefixing has to happen in every lookup, or a
                // registered link would never be found again.
                propertyPath = DataLinkConstants.WinformPropertyPrefix + propertyName;
                graphicComponent = winformContainer;
            }
            
            // Null here makes the public callers skip all work and return without an exception.
            return graphicComponent;
        }

        /// <summary>
        /// Removes the simple link stored for the resolved path, if any. The modifier is written
        /// back even when nothing matched.
        /// </summary>
        public static void UnregisterSimpledataLink(DataLinkComponent component, Object element, String propertyName)
        {
            if (Logger.Instance.CurrentLogLevel == Dotnet.Commons.Logging.Impl.LogLevel.TRACE)
            {
                Logger.Instance.Trace("DataLinkAPIHelper::UnregisterSimpledataLink - Element: " + String.Format("{0}", element) + " Property Name: " + propertyName);
            }
            string propertyPath = null;
            FrameworkElement graphicComponent = GetGraphicComponent(element, propertyName, out propertyPath);
            if (graphicComponent != null)
            {
                DataLinkModifier dataModifier = component.GetData(graphicComponent);
                if (dataModifier != null)
                {
                    DataLinkList dataLinks = dataModifier.DataLinks;
                    SimpleDataLink simpleDataLink = GetSimpleDataLink(propertyPath, dataLinks);
                    if (simpleDataLink != null)
                    {
                        // GetSimpleDataLink returns only the first match, so this removes one link
                        // per call.
                        dataLinks.Remove(simpleDataLink);
                    }
                    component.SetData(graphicComponent, dataModifier);
                }
                else
                {
                    throw new InvalidOperationException(Common.Properties.DataLink.ERROR_DATALINK_NOT_ASSOC);
                }
            }
        }

        /// <summary>
        /// Removes every SimpleDataLink from the element and leaves advance links and all
        /// conditions in place.
        /// </summary>
        public static void UnregisterAllSimpleDataLink(DataLinkComponent component, Object element)
        {

            if (Logger.Instance.CurrentLogLevel == Dotnet.Commons.Logging.Impl.LogLevel.TRACE)
            {
                Logger.Instance.Trace("DataLinkAPIHelper::UnregisterAllSimpleDataLink - Element: " + String.Format("{0}", element));
            }
            string propertyPath = null;
            // No property name is involved, so null is passed; the returned path is unused here.
            FrameworkElement graphicComponent = GetGraphicComponent(element, null, out propertyPath);
            if (graphicComponent != null)
            {
                DataLinkModifier dataModifier = component.GetData(graphicComponent);
                if (dataModifier != null)
                {
                    DataLinkList dataLinks = dataModifier.DataLinks;
                    // Matches are collected first and removed in a second pass, so the list is
                    // never changed while it is being enumerated.
                    DataLinkList linksToRemove = new DataLinkList();
                    foreach (DataLink dataLink in dataLinks)
                    {
                        if (dataLink is SimpleDataLink)
                        {
                            linksToRemove.Add(dataLink);
                        }
                    }
                    foreach (DataLink dataLink in linksToRemove)
                    {
                        dataLinks.Remove(dataLink);
                    }
                    component.SetData(graphicComponent, dataModifier);
                }
                else
                {
                    throw new InvalidOperationException(Common.Properties.DataLink.ERROR_DATALINK_NOT_ASSOC);
                }
            }
        }

        /// <summary>
        /// Removes the simple links that belong to one item of a collection-valued property. With
        /// reorder set, it also shifts down the index of every later item so the stored indices
        /// stay contiguous with the collection.
        /// </summary>
        public static void UnregisterCollectionItemSimpledataLink(DataLinkComponent component, Object element, String propertyName, int index, bool reorder)
        {
            if (Logger.Instance.CurrentLogLevel == Dotnet.Commons.Logging.Impl.LogLevel.TRACE)
            {
                Logger.Instance.Trace("DataLinkAPIHelper::UnregisterCollectionItemSimpledataLink - Element: " + String.Format("{0}", element) + " Property Name: " + propertyName + String.Format("{0}", index));
            }
            string propertyPath = null;
            FrameworkElement graphicComponent = GetGraphicComponent(element, propertyName, out propertyPath);
            if (graphicComponent != null)
            {
                DataLinkModifier dataModifier = component.GetData(graphicComponent);
                if (dataModifier != null)
                {
                    DataLinkList dataLinks = dataModifier.DataLinks;
                    // The item prefix is the property path followed by the index formatted with
                    // PropertyNameFormat. The path was already prefixed for WinForms objects, so
                    // the item prefix matches stored names.
                    string propertyPathItem = propertyPath + String.Format(DataLinkConstants.PropertyNameFormat, index);
                    List<SimpleDataLink> dataLinksToRemove = new List<SimpleDataLink>();
                    foreach (DataLink dataLink in dataLinks)
                    {
                        SimpleDataLink simpleDataLink = dataLink as SimpleDataLink;
                        // Prefix matching also catches links on sub-properties of the item, not
                        // just the item itself.
                        if (simpleDataLink != null && simpleDataLink.PropertyName.StartsWith(propertyPathItem))
                        {
                            dataLinksToRemove.Add(simpleDataLink);
                        }
                    }
                    foreach (SimpleDataLink simpleDataLink in dataLinksToRemove)
                    {
                        dataLinks.Remove(simpleDataLink);
                    }
                    // Without reordering, links on later items keep their old indices after one
                    // item is removed.
                    if (reorder)
                    {
                        //reorder index
                        foreach (DataLink dataLink in dataLinks)
                        {
                            SimpleDataLink simpleDataLink = dataLink as SimpleDataLink;
                            // Every remaining simple link under this property is examined,
                            // including ones whose index is below the removed one; those fail the
                            // comparison further down and are left alone.
                            if (simpleDataLink != null && simpleDataLink.PropertyName.StartsWith(propertyPath))
                            {
                                string formattedPropertyName = simpleDataLink.PropertyName;
                                // IndexOf finds the first occurrence of each bracket, so only the
                                // first bracketed index in a name is read and renumbered.
                                int frontBracketIndex = formattedPropertyName.IndexOf(DataLinkConstants.PropertyCollectionFrontBracket);
                                int endBracketIndex = formattedPropertyName.IndexOf(DataLinkConstants.PropertyCollectionEndBracket);
                                int collectionIndexLength = endBracketIndex-frontBracketIndex-1;
                                // Skips names without a bracket pair, with a bracket at position
                                // 0, or with nothing between the brackets.
                                if (frontBracketIndex > 0 && endBracketIndex > 0 && collectionIndexLength > 0)
                                {
                                    string collectionIndex = formattedPropertyName.Substring(frontBracketIndex + 1, collectionIndexLength);
                                    // Text between the brackets that is not a whole number makes
                                    // Convert.ToInt32 throw FormatException, which is not caught
                                    // here.
                                    int collectionIndexInt = Convert.ToInt32(collectionIndex);
                                    // Only later items move. After removing index 1, a link with
                                    // index 3 becomes 2, a link with index 1 was already removed,
                                    // and a link with index 0 stays 0.
                                    if (collectionIndexInt > index)
                                    {
                                        collectionIndexInt--;
                                        // The name is rebuilt from everything up to and including
                                        // the front bracket, the decremented number and everything
                                        // from the end bracket on, so the text around the index is
                                        // kept unchanged.
                                        string firstPart = formattedPropertyName.Substring(0, frontBracketIndex + 1);
                                        string lastPart = formattedPropertyName.Substring(endBracketIndex, formattedPropertyName.Length - endBracketIndex);
                                        String asignPropertyPathItem = String.Format("{0}{1}{2}", firstPart, collectionIndexInt.ToString(), lastPart);
                                        simpleDataLink.PropertyName = asignPropertyPathItem;
                                    }
                                }
                            }
                        }
                    }
                    // Written back whether or not anything was removed or renumbered.
                    component.SetData(graphicComponent, dataModifier);
                }
                else
                {
                    throw new InvalidOperationException(Common.Properties.DataLink.ERROR_DATALINK_NOT_ASSOC);
                }
            }
        }

        /// <summary>
        /// Linear search that returns the first link whose name equals the path and which is a
        /// SimpleDataLink, or null. Comparison is ordinal and case-sensitive string equality.
        /// </summary>
        private static SimpleDataLink GetSimpleDataLink(String propertyName, DataLinkList dataLinks)
        {
            SimpleDataLink simpleDataLink = null;
            foreach (DataLink dataLink in dataLinks)
            {
                if (dataLink.PropertyName == propertyName && dataLink is SimpleDataLink)
                {
                    simpleDataLink = dataLink as SimpleDataLink;
                    break;
                }
            }
            return simpleDataLink;
        }

        /// <summary>
        /// Adds or updates the AdvanceDataLink for the resolved path with a value, a limit range
        /// and a transform pair. It then recomputes the link's offset from the element's current
        /// position and size.
        /// </summary>
        public static void RegisterAdvanceDataLink(DataLinkComponent component, Object element, String propertyName, Object value, Double highLimit, Double lowLimit, Object transformFrom, Object transformTo)
        {

            if (Logger.Instance.CurrentLogLevel == Dotnet.Commons.Logging.Impl.LogLevel.TRACE)
            {
                Logger.Instance.Trace("DataLinkAPIHelper::RegisterAdvanceDataLink - Element: " + String.Format("{0}", element) + 
                    " Property Name: " + propertyName + " Value: " + String.Format("{0}", value) + 
                    " High Limit: " + highLimit + " Low Limit: " + lowLimit + " Transform From: " +
                    String.Format("{0}", transformFrom) + " Transform To: " + String.Format("{0}", transformTo));
            }
            string propertyPath = null;
            FrameworkElement graphicComponent = GetGraphicComponent(element, propertyName, out propertyPath);
            if (graphicComponent != null)
            {
                DataLinkModifier dataModifier = component.GetData(graphicComponent);
                if (dataModifier != null)
                {
                    DataLinkList dataLinks = dataModifier.DataLinks;
                    AdvanceDataLink advanceDataLink = GetAdvanceDataLink(propertyPath, dataLinks);
                    if (advanceDataLink != null)
                    {
                        advanceDataLink.Value = value;
                        advanceDataLink.HighLimit = highLimit;
                        advanceDataLink.LowLimit = lowLimit;
                        advanceDataLink.TransformFrom = transformFrom;
                        advanceDataLink.TransformTo = transformTo;
                        // Runs after TransformTo is updated, because the offset is derived from
                        // the new TransformTo and the element's current layout.
                        SetOffset(graphicComponent, advanceDataLink);
                    }
                    else
                    {
                        advanceDataLink = new AdvanceDataLink();
                        // PropertyName has to be set before SetOffset, which reads it to decide
                        // whether an offset applies.
                        advanceDataLink.PropertyName = propertyPath;
                        advanceDataLink.Value = value;
                        advanceDataLink.HighLimit = highLimit;
                        advanceDataLink.LowLimit = lowLimit;
                        advanceDataLink.TransformFrom = transformFrom;
                        advanceDataLink.TransformTo = transformTo;
                        SetOffset(graphicComponent, advanceDataLink);
                        // Added only after its offset is computed, so the stored link is complete
                        // when it enters the list.
                        dataLinks.Add(advanceDataLink);
                    }
                    component.SetData(graphicComponent, dataModifier);
                }
                else
                {
                    throw new InvalidOperationException(Common.Properties.DataLink.ERROR_DATALINK_NOT_ASSOC);
                }
            }
        }

        /// <summary>
        /// For Canvas.Left and Canvas.Top links, stores how far TransformTo lies from the element's
        /// current canvas position, measured in multiples of the element's actual width or height.
        /// Any other property leaves OffSet unchanged.
        /// </summary>
        private static void SetOffset(FrameworkElement element, AdvanceDataLink dataLink)
        {
            // Trimmed so surrounding spaces do not stop the match. The comparison is exact
            // otherwise, so a name carrying the WinForms prefix does not match.
            string attribute = dataLink.PropertyName.Trim();
            try
            {
                if (attribute == "Canvas.Left")
                {
                    // A zero or NaN width skips the division, which leaves any earlier OffSet
                    // value in place instead of clearing it.
                    if (!Double.IsNaN(element.ActualWidth) && element.ActualWidth != 0.0)
                    {
                        // Example: TransformTo 200, Canvas.Left 100, ActualWidth 50 gives (200 -
                        // 100) / 50 = 2.
                        dataLink.OffSet = (Convert.ToDouble(dataLink.TransformTo) - Canvas.GetLeft(element)) / element.ActualWidth;
                    }
                }
                else if (attribute == "Canvas.Top")
                {
                    // Same rule as the Left case, applied to the height.
                    if (!Double.IsNaN(element.ActualHeight) && element.ActualHeight != 0.0)
                    {
                        // Example: TransformTo 40, Canvas.Top 100, ActualHeight 20 gives (40 -
                        // 100) / 20 = -3.
                        dataLink.OffSet = (Convert.ToDouble(dataLink.TransformTo) - Canvas.GetTop(element)) / element.ActualHeight;
                    }
                }
            }
            catch (FormatException)
            {
                // Only a TransformTo that cannot be parsed as a number is handled here. OffSet is
                // then cleared to null rather than left at a previous value.
                Logger.Instance.Debug("DataLinkAPIHelper::SetOffset - Cannot convert TransformTo value to double.");
                dataLink.OffSet = null;
            }
        }

        /// <summary>
        /// Removes the advance link stored for the resolved path. Simple links on the same path are
        /// kept, because the lookup also checks the type.
        /// </summary>
        public static void UnregisterAdvanceDataLink(DataLinkComponent component, Object element, String propertyName)
        {

            if (Logger.Instance.CurrentLogLevel == Dotnet.Commons.Logging.Impl.LogLevel.TRACE)
            {
                Logger.Instance.Trace("DataLinkAPIHelper::UnregisterAdvanceDataLink - Element: " + String.Format("{0}", element) + " Property Name: " + propertyName);
            }
            string propertyPath = null;
            FrameworkElement graphicComponent = GetGraphicComponent(element, propertyName, out propertyPath);
            if (graphicComponent != null)
            {
                DataLinkModifier dataModifier = component.GetData(graphicComponent);
                if (dataModifier != null)
                {
                    DataLinkList dataLinks = dataModifier.DataLinks;
                    AdvanceDataLink advanceDataLink = GetAdvanceDataLink(propertyPath, dataLinks);
                    if (advanceDataLink != null)
                    {
                        // Only the first advance link with this path is removed.
                        dataLinks.Remove(advanceDataLink);
                    }
                    component.SetData(graphicComponent, dataModifier);
                }
                else
                {
                    throw new InvalidOperationException(Common.Properties.DataLink.ERROR_DATALINK_NOT_ASSOC);
                }
            }
        }

        /// <summary>
        /// Removes every AdvanceDataLink from the element, using the same collect-then-remove
        /// passes as the simple-link version.
        /// </summary>
        public static void UnregisterAllAdvanceDataLink(DataLinkComponent component, Object element)
        {

            if (Logger.Instance.CurrentLogLevel == Dotnet.Commons.Logging.Impl.LogLevel.TRACE)
            {
                Logger.Instance.Trace("DataLinkAPIHelper::UnregisterAllAdvanceDataLink - Element: " + String.Format("{0}", element));
            }
            string propertyPath = null;
            // Only the element is needed here, so the property name is null.
            FrameworkElement graphicComponent = GetGraphicComponent(element, null, out propertyPath);
            if (graphicComponent != null)
            {
                DataLinkModifier dataModifier = component.GetData(graphicComponent);
                if (dataModifier != null)
                {
                    DataLinkList dataLinks = dataModifier.DataLinks;
                    DataLinkList linksToRemove = new DataLinkList();
                    foreach (DataLink dataLink in dataLinks)
                    {
                        if (dataLink is AdvanceDataLink)
                        {
                            linksToRemove.Add(dataLink);
                        }
                    }
                    foreach (DataLink dataLink in linksToRemove)
                    {
                        dataLinks.Remove(dataLink);
                    }
                    component.SetData(graphicComponent, dataModifier);
                }
                else
                {
                    throw new InvalidOperationException(Common.Properties.DataLink.ERROR_DATALINK_NOT_ASSOC);
                }
            }
        }

        /// <summary>
        /// Returns the first AdvanceDataLink whose name equals the path exactly, or null.
        /// </summary>
        private static AdvanceDataLink GetAdvanceDataLink(string propertyName, DataLinkList dataLinks)
        {
            AdvanceDataLink advancedDataLink = null;
            foreach (DataLink dataLink in dataLinks)
            {
                if (dataLink.PropertyName == propertyName && dataLink is AdvanceDataLink)
                {
                    advancedDataLink = dataLink as AdvanceDataLink;
                    break;
                }
            }
            return advancedDataLink;
        }

        /// <summary>
        /// Sets how the element's regular conditions are evaluated. MandatoryModifier is not
        /// changed and keeps the mode it was created with.
        /// </summary>
        public static void SetConditionsExecutionMode(DataLinkComponent component, Object element, TYPE_EXECUTIONMODE mode)
        {

            if (Logger.Instance.CurrentLogLevel == Dotnet.Commons.Logging.Impl.LogLevel.TRACE)
            {
                Logger.Instance.Trace("DataLinkAPIHelper::SetConditionsExecutionMode - Element: " + String.Format("{0}", element) + " Mode: " + String.Format("{0}", mode));
            }
            string propertyPath = null;
            FrameworkElement graphicComponent = GetGraphicComponent(element, null, out propertyPath);
            if (graphicComponent != null)
            {
                DataLinkModifier dataModifier = component.GetData(graphicComponent);
                if (dataModifier != null)
                {
                    dataModifier.Modifier.ExecutionMode = mode;
                    component.SetData(graphicComponent, dataModifier);
                }
                else
                {
                    throw new InvalidOperationException(Common.Properties.DataLink.ERROR_DATALINK_NOT_ASSOC);
                }
            }
        }

        /// <summary>
        /// Registers a regular (non-mandatory) condition.
        /// </summary>
        public static void RegisterCondition(DataLinkComponent component, Object element, String expression, bool continuous, IndexPosition position)
        {
            RegisterCondition(component, element, expression, continuous, position, false);
        }

        /// <summary>
        /// Adds a condition with the given expression, or reconfigures the existing one, and places
        /// it according to position. All IDs are then renumbered so each equals the condition's
        /// 1-based place in the list. Conditions are keyed by expression text, so one expression
        /// appears at most once per list.
        /// </summary>
        public static void RegisterCondition(DataLinkComponent component, Object element, String expression, bool continuous, IndexPosition position, bool mandatory)
        {
            if (Logger.Instance.CurrentLogLevel == Dotnet.Commons.Logging.Impl.LogLevel.TRACE)
            {
                Logger.Instance.Trace("DataLinkAPIHelper::RegisterCondition - Element: " + String.Format("{0}", element) + " Expression: " + expression + " Continuous: " + String.Format("{0}", continuous) + " Index Position: " + String.Format("{0}", position));
            }
            string propertyPath = null;
            FrameworkElement graphicComponent = GetGraphicComponent(element, null, out propertyPath);
            if (graphicComponent != null)
            {
                DataLinkModifier dataModifier = component.GetData(graphicComponent);
                if (dataModifier != null)
                {
                    // Regular conditions are the default; the mandatory flag swaps in the separate
                    // mandatory list.
                    ConditionsList conditions = dataModifier.Modifier.Conditions;

                    if (mandatory)
                    {
                        // The mandatory modifier is created on first use with
                        // ALLOFWHICHEVERISTRUE; unregister methods never create it.
                        if (dataModifier.MandatoryModifier == null)
                        {
                            dataModifier.MandatoryModifier = new Modifier(TYPE_EXECUTIONMODE.ALLOFWHICHEVERISTRUE);
                        }
                        conditions = dataModifier.MandatoryModifier.Conditions;
                    }

                    // Found by exact expression text, so re-registering only changes Continuous
                    // and possibly the position.
                    Condition condition = GetCondition(expression, conditions);
                    if (condition != null)
                    {
                        condition.Continuous = continuous;
                        // Taken out so the switch below can reinsert it at the new place without a
                        // duplicate. With DONT_CARE it stays where it is.
                        if (position != IndexPosition.DONT_CARE)
                        {
                            conditions.Remove(condition);
                        }
                    }
                    else
                    {
                        condition = new Condition();
                        condition.Expression = expression;
                        if (mandatory)
                        {
                            // New mandatory conditions are always continuous, whatever was passed
                            // in.
                            condition.Continuous = true;
                        }
                        else
                        {
                            condition.Continuous = continuous;
                        }
                        // A new condition with DONT_CARE is appended here, because the switch adds
                        // nothing for DONT_CARE; any other position leaves the insertion to the
                        // switch.
                        if (position == IndexPosition.DONT_CARE)
                        {
                            conditions.Add(condition);
                        }
                    }

                    // At this point the condition is in the list only in the DONT_CARE case, so
                    // the switch never inserts it twice.
                    switch (position)
                    {
                        case IndexPosition.DONT_CARE:
                            //do nothing
                            break;
                        case IndexPosition.LAST:
                            conditions.Add(condition);
                            break;
                        case IndexPosition.FIRST:
                            conditions.Insert(0, condition);
                            break;
                        default:
                            // Any other enum value is used as a 0-based index into the list as it
                            // stands. Example with three conditions: an index of 5 exceeds 2 and
                            // appends, a value below FIRST inserts at the front, and an index of 1
                            // inserts at slot 1.
                            if ((int)position > conditions.Count - 1)
                            {
                                conditions.Add(condition);
                            }
                            else if ((int)position < (int)IndexPosition.FIRST)
                            {
                                conditions.Insert(0, condition);
                            }
                            else
                            {
                                conditions.Insert((int)position, condition);
                            }
                            break;
                    }
                    // Renumbering after every register keeps IDs contiguous from 1, which
                    // UnregisterCondition relies on when it shifts later IDs down.
                    for (int index = 0; index < conditions.Count; index++)
                    {
                        conditions[index].ID = index + 1;
                    }
                    component.SetData(graphicComponent, dataModifier);
                }
                else
                {
                    throw new InvalidOperationException(Common.Properties.DataLink.ERROR_DATALINK_NOT_ASSOC);
                }
            }
        }

        /// <summary>
        /// Removes a regular (non-mandatory) condition.
        /// </summary>
        public static void UnregisterCondition(DataLinkComponent component, Object element, String expression)
        {
            UnregisterCondition(component, element, expression, false);
        }

        /// <summary>
        /// Removes the condition with the given expression, together with all its actions, and
        /// closes the gap in the IDs of later conditions.
        /// </summary>
        public static void UnregisterCondition(DataLinkComponent component, Object element, String expression, bool mandatory)
        {

            if (Logger.Instance.CurrentLogLevel == Dotnet.Commons.Logging.Impl.LogLevel.TRACE)
            {
                Logger.Instance.Trace("DataLinkAPIHelper::UnregisterCondition - Element: " + String.Format("{0}", element) + " Expression: " + expression);
            }
            string propertyPath = null;
            FrameworkElement graphicComponent = GetGraphicComponent(element, null, out propertyPath);
            if (graphicComponent != null)
            {
                DataLinkModifier dataModifier = component.GetData(graphicComponent);
                if (dataModifier != null)
                {
                    ConditionsList conditions = dataModifier.Modifier.Conditions;

                    if (mandatory)
                    {
                        // When no mandatory modifier exists there is nothing to remove, so the
                        // list stays null and the method ends without writing anything back.
                        if (dataModifier.MandatoryModifier != null)
                        {
                            conditions = dataModifier.MandatoryModifier.Conditions;
                        }
                        else
                        {
                            conditions = null;
                        }
                    }

                    if (conditions != null)
                    {
                        Condition condition = GetCondition(expression, conditions);

                        if (condition != null)
                        {
                            // Example with IDs 1 to 4, removing ID 2: Count is 4, so IDs 3 and 4
                            // become 2 and 3 before the removal. Each lookup searches by the old
                            // ID, so the temporary duplicate ID 2 does not disturb finding ID 4.
                            // Removing the last ID skips the loop.
                            if (condition.ID < conditions.Count)
                            {
                                for (int index = condition.ID + 1; index < conditions.Count + 1; index++)
                                {
                                    Condition conditionFollow = GetCondition(index, conditions);
                                    conditionFollow.ID = index - 1;
                                }
                            }
                            // Removed after renumbering; the removed condition's own ID is never
                            // changed.
                            conditions.Remove(condition);
                        }
                        // Only reached when a list was selected, so a mandatory call without a
                        // mandatory modifier stores nothing.
                        component.SetData(graphicComponent, dataModifier);
                    }
                }
                else
                {
                    throw new InvalidOperationException(Common.Properties.DataLink.ERROR_DATALINK_NOT_ASSOC);
                }
            }
        }


        /// <summary>
        /// Clears the regular conditions of the element.
        /// </summary>
        public static void UnregisterAllConditions(DataLinkComponent component, Object element)
        {
            UnregisterAllConditions(component, element, false);
        }
        
        /// <summary>
        /// Empties the chosen condition list, which also drops every action attached to those
        /// conditions. Data links and the execution mode are kept.
        /// </summary>
        public static void UnregisterAllConditions(DataLinkComponent component, Object element, bool mandatory)
        {
            if (Logger.Instance.CurrentLogLevel == Dotnet.Commons.Logging.Impl.LogLevel.TRACE)
            {
                Logger.Instance.Trace("DataLinkAPIHelper::UnregisterAllConditions - Element: " + String.Format("{0}", element));
            }
            string propertyPath = null;
            FrameworkElement graphicComponent = GetGraphicComponent(element, null, out propertyPath);
            if (graphicComponent != null)
            {
                DataLinkModifier dataModifier = component.GetData(graphicComponent);
                if (dataModifier != null)
                {
                    ConditionsList conditions = dataModifier.Modifier.Conditions;
                    
                    if (mandatory)
                    {
                        if (dataModifier.MandatoryModifier != null)
                        {
                            conditions = dataModifier.MandatoryModifier.Conditions;
                        }
                        else
                        {
                            conditions = null;
                        }
                    }

                    if (conditions != null)
                    {
                        // Nothing needs renumbering afterwards; the next registered condition gets
                        // ID 1 either way.
                        conditions.Clear();
                        component.SetData(graphicComponent, dataModifier);
                    }
                }
                else
                {
                    throw new InvalidOperationException(Common.Properties.DataLink.ERROR_DATALINK_NOT_ASSOC);
                }
            }
        }

        /// <summary>
        /// Returns the first condition whose expression equals the given text exactly, or null.
        /// </summary>
        private static Condition GetCondition(String expression, ConditionsList conditions)
        {
            Condition condition = null;
            foreach (Condition cond in conditions)
            {
                if (cond.Expression == expression)
                {
                    condition = cond;
                    break;
                }
            }
            return condition;
        }

        /// <summary>
        /// Returns the first condition with the given ID, or null; the removal renumbering depends
        /// on IDs being unique before it starts.
        /// </summary>
        private static Condition GetCondition(int id, ConditionsList conditions)
        {
            Condition condition = null;
            foreach (Condition cond in conditions)
            {
                if (cond.ID == id)
                {
                    condition = cond;
                    break;
                }
            }
            return condition;
        }

        /// <summary>
        /// Registers a blinking action under a regular condition.
        /// </summary>
        public static void RegisterBlinkingAction(DataLinkComponent component, Object element, String conditionExpression, String propertyName, TYPE_BLINKING blinkingType)
        {
            RegisterBlinkingAction(component, element, conditionExpression, propertyName, blinkingType, false);
        }

        /// <summary>
        /// Attaches a blinking action for the resolved property to the condition with the given
        /// expression. The condition is created when missing, and an existing blinking action for
        /// the same property just gets the new blinking type.
        /// </summary>
        public static void RegisterBlinkingAction(DataLinkComponent component, Object element, String conditionExpression, String propertyName, TYPE_BLINKING blinkingType, bool mandatory)
        {
            if (Logger.Instance.CurrentLogLevel == Dotnet.Commons.Logging.Impl.LogLevel.TRACE)
            {
                Logger.Instance.Trace("DataLinkAPIHelper::RegisterBlinkingAction - Element: " + String.Format("{0}", element) + " Expression: " + conditionExpression + " Property Name: " + propertyName + " TYPE_BLINKING: " + String.Format("{0}", blinkingType));
            }
            string propertyPath = null;
            FrameworkElement graphicComponent = GetGraphicComponent(element, propertyName, out propertyPath);
            if (graphicComponent != null)
            {
                DataLinkModifier dataModifier = component.GetData(graphicComponent);
                if (dataModifier != null)
                {
                    ConditionsList conditions = dataModifier.Modifier.Conditions;

                    if (mandatory)
                    {
                        if (dataModifier.MandatoryModifier == null)
                        {
                            dataModifier.MandatoryModifier = new Modifier(TYPE_EXECUTIONMODE.ALLOFWHICHEVERISTRUE);
                        }
                        conditions = dataModifier.MandatoryModifier.Conditions;
                    }

                    // Creates the condition on demand. Unlike RegisterCondition, this path appends
                    // it without repositioning or renumbering the others.
                    Condition condition = GetAndRegisterCondition(conditionExpression, conditions, mandatory);

                    // Keyed by property path within this one condition, so the same property can
                    // blink under different conditions.
                    Blinking blinking = GetBlinkingAction(propertyPath, condition);
                    if (blinking != null)
                    {
                        blinking.TypeBlinking = blinkingType;
                    }
                    else
                    {
                        blinking = new Blinking(blinkingType);
                        blinking.PropertyName = propertyPath;
                        // The path stored here carries the WinForms prefix when the element is a
                        // hosted control.
                        condition.ActionTypes.Add(blinking);
                    }
                    component.SetData(graphicComponent, dataModifier);
                }
                else
                {
                    throw new InvalidOperationException(Common.Properties.DataLink.ERROR_DATALINK_NOT_ASSOC);
                }
            }
        }

        /// <summary>
        /// Finds the condition by expression or appends a new one. A new condition gets ID Count +
        /// 1, which keeps IDs contiguous when the existing ones are 1 to Count.
        /// </summary>
        private static Condition GetAndRegisterCondition(String conditionExpression, ConditionsList conditions, bool mandatory)
        {
            Condition condition = GetCondition(conditionExpression, conditions);
            if (condition == null)
            {
                condition = new Condition();
                condition.Expression = conditionExpression;
                // Example: with two conditions present the new one gets ID 3.
                condition.ID = conditions.Count + 1; //order of condition register to button
                //force all actions to be continuous for mandatory action
                if (mandatory)
                {
                    // Non-mandatory new conditions keep whatever Continuous value the Condition
                    // constructor gives.
                    condition.Continuous = true;
                }
                conditions.Add(condition);
            }
            return condition;
        }

        /// <summary>
        /// Removes a blinking action from a regular condition.
        /// </summary>
        public static void UnregisterBlinkingAction(DataLinkComponent component, Object element, String conditionExpression, String propertyName)
        {
            UnregisterBlinkingAction(component, element, conditionExpression, propertyName, false);
        }

        /// <summary>
        /// Removes the blinking action for the resolved property from the named condition. The
        /// condition stays in the list even when it ends up with no actions.
        /// </summary>
        public static void UnregisterBlinkingAction(DataLinkComponent component, Object element, String conditionExpression, String propertyName, bool mandatory)
        {

            if (Logger.Instance.CurrentLogLevel == Dotnet.Commons.Logging.Impl.LogLevel.TRACE)
            {
                Logger.Instance.Trace("DataLinkAPIHelper::UnregisterBlinkingAction - Element: " + String.Format("{0}", element) + " Expression: " + conditionExpression + " Property Name: " + propertyName);
            }
            string propertyPath = null;
            FrameworkElement graphicComponent = GetGraphicComponent(element, propertyName, out propertyPath);
            if (graphicComponent != null)
            {
                DataLinkModifier dataModifier = component.GetData(graphicComponent);
                if (dataModifier != null)
                {
                    ConditionsList conditions = dataModifier.Modifier.Conditions;

                    if (mandatory)
                    {
                        if (dataModifier.MandatoryModifier != null)
                        {
                            conditions = dataModifier.MandatoryModifier.Conditions;
                        }
                        else
                        {
                            conditions = null;
                        }
                    }

                    if (conditions != null)
                    {
                        Condition condition = GetCondition(conditionExpression, conditions);
                        if (condition != null)
                        {
                            Blinking blinking = GetBlinkingAction(propertyPath, condition);
                            if (blinking != null)
                            {
                                // Only the instance returned by GetBlinkingAction is removed,
                                // which is the last match in the list.
                                condition.ActionTypes.Remove(blinking);
                            }           
                        }
                        // Written back whenever a list was selected, even if neither the condition
                        // nor the action was found.
                        component.SetData(graphicComponent, dataModifier);
                    }
                }
                else
                {
                    throw new InvalidOperationException(Common.Properties.DataLink.ERROR_DATALINK_NOT_ASSOC);
                }
            }
        }

        /// <summary>
        /// Removes all blinking actions from a regular condition.
        /// </summary>
        public static void UnregisterAllBlinkingAction(DataLinkComponent component, Object element, String conditionExpression)
        {
            UnregisterAllBlinkingAction(component, element, conditionExpression, false);
        }

        /// <summary>
        /// Strips every Blinking action from one condition, whatever its property. Other action
        /// types and the condition itself are kept.
        /// </summary>
        public static void UnregisterAllBlinkingAction(DataLinkComponent component, Object element, String conditionExpression, bool mandatory)
        {

            if (Logger.Instance.CurrentLogLevel == Dotnet.Commons.Logging.Impl.LogLevel.TRACE)
            {
                Logger.Instance.Trace("DataLinkAPIHelper::UnregisterAllBlinkingAction - Element: " + String.Format("{0}", element) + " Expression: " + conditionExpression);
            }
            string propertyPath = null;
            // Actions are removed by type, not by property, so no path is needed.
            FrameworkElement graphicComponent = GetGraphicComponent(element, null, out propertyPath);
            if (graphicComponent != null)
            {
                DataLinkModifier dataModifier = component.GetData(graphicComponent);
                if (dataModifier != null)
                {
                    ConditionsList conditions = dataModifier.Modifier.Conditions;

                    if (mandatory)
                    {
                        if (dataModifier.MandatoryModifier != null)
                        {
                            conditions = dataModifier.MandatoryModifier.Conditions;
                        }
                        else
                        {
                            conditions = null;
                        }
                    }

                    if (conditions != null)
                    {
                        Condition condition = GetCondition(conditionExpression, conditions);
                        if (condition != null)
                        {
                            // Collected first so the action list is not changed while it is being
                            // enumerated.
                            ActionTypeList actionTypesToRemove = new ActionTypeList();
                            foreach (ActionType actionType in condition.ActionTypes)
                            {
                                if (actionType is Blinking)
                                {
                                    actionTypesToRemove.Add(actionType);
                                }
                            }
                            foreach (ActionType actionType in actionTypesToRemove)
                            {
                                condition.ActionTypes.Remove(actionType);
                            }
                        }
                        component.SetData(graphicComponent, dataModifier);
                    }
                }
                else
                {
                    throw new InvalidOperationException(Common.Properties.DataLink.ERROR_DATALINK_NOT_ASSOC);
                }
            }
        }

        /// <summary>
        /// Scans without stopping at the first hit, so when several blinking actions share a path
        /// the last one is returned.
        /// </summary>
        private static Blinking GetBlinkingAction(string propertyName, Condition condition)
        {
            Blinking blinking = null;
            foreach (ActionType action in condition.ActionTypes)
            {
                if (action is Blinking && (action as Blinking).PropertyName == propertyName)
                {
                    blinking = action as Blinking;
                }
            }
            return blinking;
        }

        /// <summary>
        /// Registers an invert-color action under a regular condition.
        /// </summary>
        public static void RegisterInvertColorAction(DataLinkComponent component, Object element, String conditionExpression, String firstProperty, String secondProperty)
        {
            RegisterInvertColorAction(component, element, conditionExpression, firstProperty, secondProperty, false);
        }

        /// <summary>
        /// Attaches an action that inverts colors between two properties to the named condition.
        /// The condition is created when missing, and nothing is added when the same property pair
        /// is already registered.
        /// </summary>
        public static void RegisterInvertColorAction(DataLinkComponent component, Object element, String conditionExpression, String firstProperty, String secondProperty, bool mandatory)
        {
            if (Logger.Instance.CurrentLogLevel == Dotnet.Commons.Logging.Impl.LogLevel.TRACE)
            {
                Logger.Instance.Trace("DataLinkAPIHelper::RegisterInvertColorAction - Element: " + String.Format("{0}", element) + " Expression: " + conditionExpression + " First Property Name: " + firstProperty + " Second Property Name: " + secondProperty);
            }
            String firstPropertyPath;
            String secondPropertyPath;
            WindowsFormsHostEx winformContainer = null;
            FrameworkElement graphicComponent = null;
            firstPropertyPath = firstProperty;
            secondPropertyPath = secondProperty;
            // Resolved inline rather than through GetGraphicComponent because two property names
            // need the WinForms prefix, not one.
            if (element is FrameworkElement)
            {
                graphicComponent = element as FrameworkElement;
            }
            else if (DataLinkAPIHelper.winformContainers.TryGetValue(element, out winformContainer))
            {
                graphicComponent = winformContainer;
                firstPropertyPath = DataLinkConstants.WinformPropertyPrefix + firstProperty;
                secondPropertyPath = DataLinkConstants.WinformPropertyPrefix + secondProperty;
            }
            if (graphicComponent != null)
            {
                DataLinkModifier dataModifier = component.GetData(graphicComponent);
                if (dataModifier != null)
                {
                    ConditionsList conditions = dataModifier.Modifier.Conditions;

                    if (mandatory)
                    {
                        if (dataModifier.MandatoryModifier == null)
                        {
                            dataModifier.MandatoryModifier = new Modifier(TYPE_EXECUTIONMODE.ALLOFWHICHEVERISTRUE);
                        }
                        conditions = dataModifier.MandatoryModifier.Conditions;
                    }

                    Condition condition = GetAndRegisterCondition(conditionExpression, conditions, mandatory);

                    InvertColor invertColor = GetInvertColorAction(condition, firstPropertyPath, secondPropertyPath);
                    // An existing action with the same pair carries no other settings, so there is
                    // nothing to update.
                    if (invertColor == null)
                    {
                        invertColor = new InvertColor(firstPropertyPath, secondPropertyPath);
                        condition.ActionTypes.Add(invertColor);
                    }
                    component.SetData(graphicComponent, dataModifier);
                }
                else
                {
                    throw new InvalidOperationException(Common.Properties.DataLink.ERROR_DATALINK_NOT_ASSOC);
                }
            }
        }

        /// <summary>
        /// Matches on the ordered pair: the pair (A, B) does not match an action stored as (B, A).
        /// </summary>
        private static InvertColor GetInvertColorAction(Condition condition, String firstProperty, String secondProperty)
        {
            InvertColor invertColor = null;
            foreach (ActionType action in condition.ActionTypes)
            {
                if (action is InvertColor && (action as InvertColor).FirstProperty == firstProperty && (action as InvertColor).SecondProperty == secondProperty)
                {
                    invertColor = action as InvertColor;
                    break;
                }
            }
            return invertColor;
        }

        /// <summary>
        /// Removes an invert-color action from a regular condition.
        /// </summary>
        public static void UnregisterInvertColorAction(DataLinkComponent component, Object element, String conditionExpression, String firstProperty, String secondProperty)
        {
            UnregisterInvertColorAction(component, element, conditionExpression, firstProperty, secondProperty, false);
        }

        /// <summary>
        /// Removes the invert-color action for this ordered property pair from the named condition,
        /// prefixing both names for hosted WinForms controls exactly as registration did.
        /// </summary>
        public static void UnregisterInvertColorAction(DataLinkComponent component, Object element, String conditionExpression, String firstProperty, String secondProperty, bool mandatory)
        {

            if (Logger.Instance.CurrentLogLevel == Dotnet.Commons.Logging.Impl.LogLevel.TRACE)
            {
                Logger.Instance.Trace("DataLinkAPIHelper::UnregisterInvertColorAction - Element: " + String.Format("{0}", element) + " Expression: " + conditionExpression +" First Property Name: " + firstProperty + " Second Property Name: " + secondProperty);
            }
            String firstPropertyPath;
            String secondPropertyPath;
            WindowsFormsHostEx winformContainer = null;
            FrameworkElement graphicComponent = null;
            firstPropertyPath = firstProperty;
            secondPropertyPath = secondProperty;
            if (element is FrameworkElement)
            {
                graphicComponent = element as FrameworkElement;
            }
            else if (DataLinkAPIHelper.winformContainers.TryGetValue(element, out winformContainer))
            {
                graphicComponent = winformContainer;
                firstPropertyPath = DataLinkConstants.WinformPropertyPrefix + firstProperty;
                secondPropertyPath = DataLinkConstants.WinformPropertyPrefix + secondProperty;
            }

            if (graphicComponent != null)
            {
                DataLinkModifier dataModifier = component.GetData(graphicComponent);
                if (dataModifier != null)
                {
                    ConditionsList conditions = dataModifier.Modifier.Conditions;

                    if (mandatory)
                    {
                        if (dataModifier.MandatoryModifier != null)
                        {
                            conditions = dataModifier.MandatoryModifier.Conditions;
                        }
                        else
                        {
                            conditions = null;
                        }
                    }

                    if (conditions != null)
                    {
                        Condition condition = GetCondition(conditionExpression, conditions);
                        if (condition != null)
                        {
                            InvertColor invertColor = GetInvertColorAction(condition, firstPropertyPath, secondPropertyPath);
                            if (invertColor != null)
                            {
                                condition.ActionTypes.Remove(invertColor);
                            }
                        }
                        component.SetData(graphicComponent, dataModifier);
                    }
                }
                else
                {
                    throw new InvalidOperationException(Common.Properties.DataLink.ERROR_DATALINK_NOT_ASSOC);
                }
            }
        }

        /// <summary>
        /// Removes all invert-color actions from a regular condition.
        /// </summary>
        public static void UnregisterAllInvertColorAction(DataLinkComponent component, Object element, String conditionExpression)
        {
            UnregisterAllInvertColorAction(component, element, conditionExpression, false);
        }

        /// <summary>
        /// Strips every InvertColor action from one condition. No property names are involved, so
        /// the element is resolved without building any path.
        /// </summary>
        public static void UnregisterAllInvertColorAction(DataLinkComponent component, Object element, String conditionExpression, bool mandatory)
        {

            if (Logger.Instance.CurrentLogLevel == Dotnet.Commons.Logging.Impl.LogLevel.TRACE)
            {
                Logger.Instance.Trace("DataLinkAPIHelper::UnregisterAllInvertColorAction - Element: " + String.Format("{0}", element) + " Expression: " + conditionExpression);
            }
            WindowsFormsHostEx winformContainer = null;
            FrameworkElement graphicComponent = null;
            if (element is FrameworkElement)
            {
                graphicComponent = element as FrameworkElement;
            }
            else if (DataLinkAPIHelper.winformContainers.TryGetValue(element, out winformContainer))
            {
                graphicComponent = winformContainer;
            }
            if (graphicComponent != null)
            {
                DataLinkModifier dataModifier = component.GetData(graphicComponent);
                if (dataModifier != null)
                {
                    ConditionsList conditions = dataModifier.Modifier.Conditions;

                    if (mandatory)
                    {
                        if (dataModifier.MandatoryModifier != null)
                        {
                            conditions = dataModifier.MandatoryModifier.Conditions;
                        }
                        else
                        {
                            conditions = null;
                        }
                    }

                    if (conditions != null)
                    {
                        Condition condition = GetCondition(conditionExpression, conditions);
                        if (condition != null)
                        {
                            ActionTypeList actionTypesToRemove = new ActionTypeList();
                            foreach (ActionType actionType in condition.ActionTypes)
                            {
                                if (actionType is InvertColor)
                                {
                                    actionTypesToRemove.Add(actionType);
                                }
                            }
                            foreach (ActionType actionType in actionTypesToRemove)
                            {
                                condition.ActionTypes.Remove(actionType);
                            }
                        }
                        component.SetData(graphicComponent, dataModifier);
                    }
                }
                else
                {
                    throw new InvalidOperationException(Common.Properties.DataLink.ERROR_DATALINK_NOT_ASSOC);
                }
            }
        }

        /// <summary>
        /// Registers a color-change action under a regular condition.
        /// </summary>
        public static void RegisterColorChangeAction(DataLinkComponent component, Object element, String conditionExpression, String propertyName, TYPE_COLORCHANGE colorChangeType, Brush color)
        {
            RegisterColorChangeAction(component, element, conditionExpression, propertyName, colorChangeType, color, false);
        }
        /// <summary>
        /// Attaches a color-change action for the resolved property to the named condition, or
        /// updates the change type and brush of the one already there. The condition is created
        /// when missing.
        /// </summary>
        public static void RegisterColorChangeAction(DataLinkComponent component, Object element, String conditionExpression, String propertyName, TYPE_COLORCHANGE colorChangeType, Brush color, bool mandatory)
        {
            if (Logger.Instance.CurrentLogLevel == Dotnet.Commons.Logging.Impl.LogLevel.TRACE)
            {
                Logger.Instance.Trace("DataLinkAPIHelper::RegisterColorChangeAction - Element: " + String.Format("{0}", element) + " Expression: " + conditionExpression + " Property Name: " + propertyName + " TYPE_COLORCHANGE: " + String.Format("{0}", colorChangeType));
            }
            string propertyPath = null;
            FrameworkElement graphicComponent = GetGraphicComponent(element, propertyName, out propertyPath);
            if (graphicComponent != null)
            {
                DataLinkModifier dataModifier = component.GetData(graphicComponent);
                if (dataModifier != null)
                {
                    ConditionsList conditions = dataModifier.Modifier.Conditions;

                    if (mandatory)
                    {
                        if (dataModifier.MandatoryModifier == null)
                        {
                            dataModifier.MandatoryModifier = new Modifier(TYPE_EXECUTIONMODE.ALLOFWHICHEVERISTRUE);
                        }
                        conditions = dataModifier.MandatoryModifier.Conditions;
                    }

                    Condition condition = GetAndRegisterCondition(conditionExpression, conditions, mandatory);

                    // Keyed only by property path within this condition, so registering again with
                    // another change type replaces rather than adds.
                    ColorChange colorChange = GetColorChangeAction(condition, propertyPath);
                    if (colorChange != null)
                    {
                        colorChange.ColorChangeType = colorChangeType;
                        colorChange.Color = color;
                    }
                    else
                    {
                        colorChange = new ColorChange();
                        colorChange.PropertyName = propertyPath;
                        colorChange.ColorChangeType = colorChangeType;
                        colorChange.Color = color;
                        condition.ActionTypes.Add(colorChange);
                    }
                    component.SetData(graphicComponent, dataModifier);
                }
                else
                {
                    throw new InvalidOperationException(Common.Properties.DataLink.ERROR_DATALINK_NOT_ASSOC);
                }
            }
        }

        /// <summary>
        /// Returns the first ColorChange whose property name equals the path exactly, or null.
        /// </summary>
        private static ColorChange GetColorChangeAction(Condition condition, String propertyName)
        {
            ColorChange colorChange = null;
            foreach (ActionType action in condition.ActionTypes)
            {
                if (action is ColorChange && (action as ColorChange).PropertyName == propertyName)
                {
                    colorChange = action as ColorChange;
                    break;
                }
            }
            return colorChange;
        }

        /// <summary>
        /// Removes a color-change action from a regular condition.
        /// </summary>
        public static void UnregisterColorChangeAction(DataLinkComponent component, Object element, String conditionExpression, String propertyName)
        {
            UnregisterColorChangeAction(component, element, conditionExpression, propertyName, false);
        }

        /// <summary>
        /// Removes the color-change action for the resolved property from the named condition. The
        /// condition itself stays even when it is left empty.
        /// </summary>
        public static void UnregisterColorChangeAction(DataLinkComponent component, Object element, String conditionExpression, String propertyName, bool mandatory)
        {

            if (Logger.Instance.CurrentLogLevel == Dotnet.Commons.Logging.Impl.LogLevel.TRACE)
            {
                Logger.Instance.Trace("DataLinkAPIHelper::UnregisterColorChangeAction - Element: " + String.Format("{0}", element) + " Expression: " + conditionExpression + " Property Name: " + propertyName);
            }
            string propertyPath = null;
            FrameworkElement graphicComponent = GetGraphicComponent(element, propertyName, out propertyPath);
            if (graphicComponent != null)
            {
                DataLinkModifier dataModifier = component.GetData(graphicComponent);
                if (dataModifier != null)
                {
                    ConditionsList conditions = dataModifier.Modifier.Conditions;

                    if (mandatory)
                    {
                        if (dataModifier.MandatoryModifier != null)
                        {
                            conditions = dataModifier.MandatoryModifier.Conditions;
                        }
                        else
                        {
                            conditions = null;
                        }
                    }

                    if (conditions != null)
                    {
                        Condition condition = GetCondition(conditionExpression, conditions);
                        if (condition != null)
                        {
                            ColorChange colorChange = GetColorChangeAction(condition, propertyPath);
                            if (colorChange != null)
                            {
                                condition.ActionTypes.Remove(colorChange);
                            }
                        }
                        component.SetData(graphicComponent, dataModifier);
                    }
                }
                else
                {
                    throw new InvalidOperationException(Common.Properties.DataLink.ERROR_DATALINK_NOT_ASSOC);
                }
            }
        }

        /// <summary>
        /// Removes all color-change actions from a regular condition.
        /// </summary>
        public static void UnregisterAllColorChangeAction(DataLinkComponent component, Object element, String conditionExpression)
        {
            UnregisterAllColorChangeAction(component, element, conditionExpression, false);
        }

        /// <summary>
        /// Strips every ColorChange action from one condition; other action types and the condition
        /// are kept.
        /// </summary>
        public static void UnregisterAllColorChangeAction(DataLinkComponent component, Object element, String conditionExpression, bool mandatory)
        {

            if (Logger.Instance.CurrentLogLevel == Dotnet.Commons.Logging.Impl.LogLevel.TRACE)
            {
                Logger.Instance.Trace("DataLinkAPIHelper::UnregisterAllColorChangeAction - Element: " + String.Format("{0}", element) + " Expression: " + conditionExpression);
            }
            string propertyPath = null;
            FrameworkElement graphicComponent = GetGraphicComponent(element, null, out propertyPath);
            if (graphicComponent != null)
            {
                DataLinkModifier dataModifier = component.GetData(graphicComponent);
                if (dataModifier != null)
                {
                    ConditionsList conditions = dataModifier.Modifier.Conditions;

                    if (mandatory)
                    {
                        if (dataModifier.MandatoryModifier != null)
                        {
                            conditions = dataModifier.MandatoryModifier.Conditions;
                        }
                        else
                        {
                            conditions = null;
                        }
                    }

                    if (conditions != null)
                    {
                        Condition condition = GetCondition(conditionExpression, conditions);
                        if (condition != null)
                        {
                            ActionTypeList actionTypesToRemove = new ActionTypeList();
                            foreach (ActionType actionType in condition.ActionTypes)
                            {
                                if (actionType is ColorChange)
                                {
                                    actionTypesToRemove.Add(actionType);
                                }
                            }
                            foreach (ActionType actionType in actionTypesToRemove)
                            {
                                condition.ActionTypes.Remove(actionType);
                            }
                        }
                        component.SetData(graphicComponent, dataModifier);
                    }
                }
                else
                {
                    throw new InvalidOperationException(Common.Properties.DataLink.ERROR_DATALINK_NOT_ASSOC);
                }
            }
        }

        /// <summary>
        /// Registers a set action under a regular condition.
        /// </summary>
        public static void RegisterSetAction(DataLinkComponent component, Object element, String conditionExpression, String propertyName, Object value)
        {
            RegisterSetAction(component, element, conditionExpression, propertyName, value, false);
        }

        /// <summary>
        /// Attaches an action that sets the resolved property to a value under the named condition,
        /// or changes the target value of the existing one. The condition is created when missing.
        /// </summary>
        public static void RegisterSetAction(DataLinkComponent component, Object element, String conditionExpression, String propertyName, Object value, bool mandatory)
        {
            if (Logger.Instance.CurrentLogLevel == Dotnet.Commons.Logging.Impl.LogLevel.TRACE)
            {
                Logger.Instance.Trace("DataLinkAPIHelper::RegisterSetAction - Element: " + String.Format("{0}", element) + " Expression: " + conditionExpression + " Property Name: " + propertyName + " Value: " + String.Format("{0}", value));
            }
            string propertyPath = null;
            FrameworkElement graphicComponent = GetGraphicComponent(element, propertyName, out propertyPath);
            if (graphicComponent != null)
            {
                DataLinkModifier dataModifier = component.GetData(graphicComponent);
                if (dataModifier != null)
                {
                    ConditionsList conditions = dataModifier.Modifier.Conditions;

                    if (mandatory)
                    {
                        if (dataModifier.MandatoryModifier == null)
                        {
                            dataModifier.MandatoryModifier = new Modifier(TYPE_EXECUTIONMODE.ALLOFWHICHEVERISTRUE);
                        }
                        conditions = dataModifier.MandatoryModifier.Conditions;
                    }

                    Condition condition = GetAndRegisterCondition(conditionExpression, conditions, mandatory);

                    // Keyed by AttributeName, which holds the resolved and possibly prefixed path.
                    Set set = GetSetAction(condition, propertyPath);
                    if (set != null)
                    {
                        set.To = value;
                    }
                    else
                    {
                        set = new Set();
                        set.AttributeName = propertyPath;
                        set.To = value;
                        // The type name is recorded only when the action is created and the value
                        // is non-null, so a later update with a value of another type keeps the
                        // first recorded type.
                        if(value != null)
                            set.AttributeType = value.GetType().AssemblyQualifiedName;
                        condition.ActionTypes.Add(set);
                    }
                    //special for boolean value
                    if (value is bool)
                    {
                        // Applies to new and existing actions alike: a bool target is stored as
                        // the TYPE_BOOLEANCHANGE member instead of the raw bool. AttributeType
                        // still names the bool type recorded above.
                        if ((Boolean)value)
                        {
                            set.To = TYPE_BOOLEANCHANGE.TRUE;
                        }
                        else
                        {
                            set.To = TYPE_BOOLEANCHANGE.FALSE;
                        }
                    }                    
                    component.SetData(graphicComponent, dataModifier);
                }
                else
                {
                    throw new InvalidOperationException(Common.Properties.DataLink.ERROR_DATALINK_NOT_ASSOC);
                }
            }
        }

        /// <summary>
        /// Returns the first Set whose AttributeName equals the path exactly, or null.
        /// </summary>
        private static Set GetSetAction(Condition condition, String propertyName)
        {
            Set set = null;
            foreach (ActionType action in condition.ActionTypes)
            {
                if (action is Set && (action as Set).AttributeName == propertyName)
                {
                    set = action as Set;
                    break;
                }
            }
            return set;
        }

        /// <summary>
        /// Removes a set action from a regular condition and keeps the condition.
        /// </summary>
        public static void UnregisterSetAction(DataLinkComponent component, Object element, String conditionExpression, String propertyName)
        {
            UnregisterSetAction(component, element, conditionExpression, propertyName, false);
        }

        /// <summary>
        /// Removes a set action and keeps the condition even when it ends up empty.
        /// </summary>
        public static void UnregisterSetAction(DataLinkComponent component, Object element, String conditionExpression, String propertyName, bool mandatory)
        {
            UnregisterSetAction(component, element, conditionExpression, propertyName, mandatory, false);
        }

        /// <summary>
        /// Removes the set action for the resolved property from the named condition. With
        /// removeEmptyCondition set, the condition is also dropped once its last action is gone.
        /// Unlike the other unregister methods, the modifier is only written back when an action
        /// was actually removed.
        /// </summary>
        public static void UnregisterSetAction(DataLinkComponent component, Object element, String conditionExpression, String propertyName, bool mandatory, bool removeEmptyCondition)
        {

            if (Logger.Instance.CurrentLogLevel == Dotnet.Commons.Logging.Impl.LogLevel.TRACE)
            {
                Logger.Instance.Trace("DataLinkAPIHelper::UnregisterSetAction - Element: " + String.Format("{0}", element) + " Expression: " + conditionExpression + " Property Name: " + propertyName);
            }
            string propertyPath = null;
            FrameworkElement graphicComponent = GetGraphicComponent(element, propertyName, out propertyPath);
            if (graphicComponent != null)
            {
                DataLinkModifier dataModifier = component.GetData(graphicComponent);
                if (dataModifier != null)
                {
                    ConditionsList conditions = dataModifier.Modifier.Conditions;

                    if (mandatory)
                    {
                        if (dataModifier.MandatoryModifier != null)
                        {
                            conditions = dataModifier.MandatoryModifier.Conditions;
                        }
                        else
                        {
                            conditions = null;
                        }
                    }
                    if (conditions != null)
                    {
                        Condition condition = GetCondition(conditionExpression, conditions);
                        if (condition != null)
                        {
                            Set set = GetSetAction(condition, propertyPath);
                            if (set != null)
                            {
                                condition.ActionTypes.Remove(set);
                                // Stored before the follow-up call below, because
                                // UnregisterCondition reads the modifier again through GetData and
                                // has to see the action already gone.
                                component.SetData(graphicComponent, dataModifier);
                                if (removeEmptyCondition && condition.ActionTypes.Count == 0)
                                {
                                    // Looks the condition up again by expression in the same list,
                                    // removes it and shifts the IDs of the conditions after it.
                                    UnregisterCondition(component, element, conditionExpression, mandatory);
                                }
                            }
                        }
                    }
                }
                else
                {
                    throw new InvalidOperationException(Common.Properties.DataLink.ERROR_DATALINK_NOT_ASSOC);
                }
            }
        }

        /// <summary>
        /// Removes all set actions from a regular condition.
        /// </summary>
        public static void UnregisterAllSetAction(DataLinkComponent component, Object element, String conditionExpression)
        {
            UnregisterAllSetAction(component, element, conditionExpression, false);
        }

        /// <summary>
        /// Strips every Set action from one condition; other action types and the condition are
        /// kept.
        /// </summary>
        public static void UnregisterAllSetAction(DataLinkComponent component, Object element, String conditionExpression, bool mandatory)
        {

            if (Logger.Instance.CurrentLogLevel == Dotnet.Commons.Logging.Impl.LogLevel.TRACE)
            {
                Logger.Instance.Trace("DataLinkAPIHelper::UnregisterAllSetAction - Element: " + String.Format("{0}", element) + " Expression: " + conditionExpression);
            }
            string propertyPath = null;
            FrameworkElement graphicComponent = GetGraphicComponent(element, null, out propertyPath);
            if (graphicComponent != null)
            {
                DataLinkModifier dataModifier = component.GetData(graphicComponent);
                if (dataModifier != null)
                {
                    ConditionsList conditions = dataModifier.Modifier.Conditions;

                    if (mandatory)
                    {
                        if (dataModifier.MandatoryModifier != null)
                        {
                            conditions = dataModifier.MandatoryModifier.Conditions;
                        }
                        else
                        {
                            conditions = null;
                        }
                    }

                    if (conditions != null)
                    {
                        Condition condition = GetCondition(conditionExpression, conditions);
                        if (condition != null)
                        {
                            ActionTypeList actionTypesToRemove = new ActionTypeList();
                            foreach (ActionType actionType in condition.ActionTypes)
                            {
                                if (actionType is Set)
                                {
                                    actionTypesToRemove.Add(actionType);
                                }
                            }
                            foreach (ActionType actionType in actionTypesToRemove)
                            {
                                condition.ActionTypes.Remove(actionType);
                            }
                        }
                        // Written back whenever a list was selected, even when the condition was
                        // not found.
                        component.SetData(graphicComponent, dataModifier);
                    }
                }
                else
                {
                    throw new InvalidOperationException(Common.Properties.DataLink.ERROR_DATALINK_NOT_ASSOC);
                }
            }
        }

        #endregion
    }
}
