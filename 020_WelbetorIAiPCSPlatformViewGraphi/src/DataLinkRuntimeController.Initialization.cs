/*
 * Builds the runtime model for one display. Start creates a fresh DataLinkRuntimeRepository, the
 * data provider and the compatibility settings. InitializeRepository then walks every graphic
 * component, resolves its GN bindings, parses its data link, condition and action expressions into
 * cached ANTLR trees, and records which data items, engineering info, blinking and colour-change
 * items it needs; InitializeSubscribers then starts the subscribers and refresher. Within one
 * element the steps share the fields withDataItem and advanceDataLinkConstantFlag, so their order
 * matters. Expressions that fail parsing or validation are logged and removed from the model
 * rather than aborting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
using Antlr.Runtime;
using Antlr.Runtime.Tree;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.ComponentIterator;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Interfaces;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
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

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink {
    /// <summary>
    /// A class containing the implementation of the overall controller of the DataLink system. 
    /// This implementation class orchestrates the interactions between the different IDataLink implementation classes: Renderer, EventManager, Modifier. 
    /// </summary>
    public partial class DataLinkRuntimeController
    {
        #region Private Methods

        /// <summary>
        /// Initialize the Repository with the new Graphic Components
        /// </summary>
        /// <exception cref="GNParseException">Failed to create an instance of IGenericName.</exception>
        private void InitializeRepository()
        {
            // The count is read once before the loop. isStopped is volatile and is tested before
            // every element, so a Stop from another thread ends the pass at the next element, and
            // the repository then holds only the elements already processed.
            int graphicComponentCount = graphicComponents.Count;
            for (int index = 0; index < graphicComponentCount; index++)
            {
                if (isStopped)
                {
                    Logger.WriteTrace("DataLinkRuntimeController:InitializeRepository - DLC is stopped, Exit");
                    return;
                }
                var element = graphicComponents[index];
                // debugMode stays true outside debug mode. In debug mode it comes from the
                // element's debugger property, and a false value makes the element be dropped
                // again further down once it turns out to reference data items.
                var debugMode = true;

                if (this.mode == DataLinkMode.DebugMode)
                {
                    debugMode = DebuggerProperties.GetSetDebugData(element);
                }

                // A fresh map for each element. GenerateDataItemComponentList fills it with each
                // advance data link expression, mapped to true when that expression references no
                // data item. GetConstantAdvanceDataLink reads it, and it is cleared when the
                // element is done.
                this.advanceDataLinkConstantFlag = new Dictionary<string, bool>();
                // The modifier comes from the file accessor given to Run. A null result means the
                // element carries no runtime data, and every step below is skipped for it.
                DataLinkModifier modifier = this.GetRuntimeData(element);        

                if (modifier != null)
                {
                    try
                    {
                        Dictionary<string, string> resolvedGN;
                        ICollection<string> expressionGN;
                        Dictionary<string, GenericNameBindingInfo> resolvedBindingInfo = null;
                        DataLinkModifier resolvedIntialValueModifier = null;

                        // Custom-initializing elements, whether they implement the interface
                        // directly or host such a control in a WindowsFormsHostEx, receive the
                        // loaded modifier through Component.SetData, and a clone of it is kept as
                        // the element's original modifier.
                        if (element is IDataLinkCustomInitialize ||
                            (element is WindowsFormsHostEx &&
                             (element as WindowsFormsHostEx).Control is IDataLinkCustomInitialize))
                        {
                            this.Component.SetData(element, modifier);

                            lock (repository.OriginalModifierList)
                            {
                                // The clone is stored only when the element has no entry yet. When
                                // one already exists it comes back in resolvedIntialValueModifier,
                                // and GN resolution below reads that stored original instead of
                                // the modifier just loaded.
                                if (!this.repository.OriginalModifierList.TryGetValue(element, out resolvedIntialValueModifier))
                                {
                                    repository.OriginalModifierList[element] = modifier.Clone() as DataLinkModifier;
                                }
                            }
                        }

                        // Get Resolve Generic Name Binding Information
                        if (resolvedIntialValueModifier == null)
                        {
                            // GetResolvedGN also sets canResolveDataInBindings, which
                            // ReplaceCurrentData consults in every later step for this element, so
                            // resolution has to come before tokenizing.
                            this.GetResolvedGN(element, modifier, out resolvedGN, out expressionGN, out resolvedBindingInfo);
                        }
                        else
                        {
                            this.GetResolvedGN(element, resolvedIntialValueModifier, out resolvedGN, out expressionGN, out resolvedBindingInfo);
                        }

                        // Group panels stop after GN resolution. Nothing below runs for them, so
                        // they are never added to DataLinkModifierList, never tokenized and never
                        // hidden.
                        bool isGroup = (element is Panel && DesignerHelper.IsGroup(element));
                        if (!isGroup)
                        {
                            // The binding info is turned into a list ordered by
                            // ExpressionHelper.SortDescending. That ordered list, not the
                            // dictionary, is what every GN replacement below receives.
                            List<KeyValuePair<string, GenericNameBindingInfo>> sortedDescResolvedBindingInfo = ExpressionHelper.SortDescending(resolvedBindingInfo);

                            // The boolean result is not needed here. The call matters for its side
                            // effects: it fills SubscribedEngInfo, RequestedEngineeringInfoCache
                            // and ReplacedAlternateValue for the element before its expressions
                            // are tokenized.
                            this.CreateEngineeringInfoRequest(element, modifier, sortedDescResolvedBindingInfo);

                            // When the element's own initializer ran, it may have pushed a new
                            // modifier through the component, so the modifier is read back with
                            // GetData before use.
                            if (this.RunGraphicComponentCustomInitializer(element, resolvedGN))
                            {
                                modifier = this.Component.GetData(element);
                            }

                            // The modifier that is stored and tokenized is the Clone() result.
                            // TokenizeExpressions later removes invalid data links, conditions and
                            // actions from this instance.
                            modifier = modifier.Clone() as DataLinkModifier;
                            lock (repository.DataLinkModifierList)
                            {
                                repository.DataLinkModifierList.Add(element, modifier);
                            }

                            // ComponentsWithData, which HasData reads, is only filled while the
                            // view has not been rendered. Once ProcessPostRender sets
                            // viewRendered, this step is skipped.
                            if (!viewRendered)
                            {
                                this.IsWithData(element, modifier);
                            }

                            // Order matters here. TokenizeExpressions fills the token and
                            // expression lists that GenerateDataItemComponentList reads by
                            // indexer. withDataItem must be false before that call so it reflects
                            // only this element. GetConstantAdvanceDataLink depends on the flags
                            // the generator writes.
                            this.TokenizeExpressions(element, sortedDescResolvedBindingInfo, modifier);
                            this.withDataItem = false;
                            this.GenerateDataItemComponentList(element);
                            this.GetConstantAdvanceDataLink(element, modifier);

                            // In debug mode an element whose debugger property is off is removed
                            // from processing, but only when it references data items; elements
                            // without data items stay registered.
                            if (mode == DataLinkMode.DebugMode && !debugMode && withDataItem)
                            {
                                this.RemoveGraphicComponentProcessing(element);
                            }
                            this.advanceDataLinkConstantFlag.Clear();

                            // Uses withDataItem, still set from this element's generation pass, to
                            // decide whether the element is hidden until data arrives.
                            this.InitializeForDelayData(element);
                        }
                    }
                    catch (GNParseException ex)
                    {
                        // Only GN parse failures are caught here. The element is logged, its
                        // partial registration is removed and the loop goes on; any other
                        // exception leaves the method and stops initialization.
                        Logger.Instance.Debug(Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common.Properties.DataLink.ERROR_GENERIC_NAME_RESOLVE, ex);
                        RemoveGraphicComponentProcessing(element);
                    }
                }
            }
        }

        private void InitializeForDelayData(FrameworkElement element)
        {
            // Elements implementing IManageDelayedData are neither hidden nor prepared with the
            // intermediate visibility property here.
            if (!(element is IManageDelayedData))
            {
                //Check the list of Graphic Component with Data Item
                if (withDataItem)
                {
                    // Each data-bound element is recorded once in WithDataItem, the list
                    // UnhideComponents later unfreezes, and is then hidden.
                    lock (this.repository.WithDataItem)
                    {
                        if (!this.repository.WithDataItem.Contains(element))
                        {
                            this.repository.WithDataItem.Add(element);
                        }
                    }
                    this.HideComponent(element);
                }
                else
                {
                    // Elements without data items are not hidden; IntermediatePropertyManager only
                    // prepares their intermediate visibility property.
                    IntermediatePropertyManager.InitializeIntermediateVisibilityProperty(element);
                }
            }
        }

        private string ExtractTagFromDataItem(string item)
        {
            // Drops the last separator and everything after it. If itemSeparator were '.',
            // 'TAG1.PV.HI' would give 'TAG1.PV'. A string with no separator, or whose last
            // separator is at index 0, is returned unchanged because the index must be above zero.
            int index = item.LastIndexOf(itemSeparator);
            string result = item;
            if (index > 0)
            {
                result = item.Substring(0, index);
            }

            return result;
        }

        private object GetFirstTag(ITree tree)
        {
            object firstTag = null;
            // Searches depth-first, left to right, and returns the tag of the first node that has
            // one of the data-item token types, or null when the tree has none. For these types
            // the text is first rebuilt into a full data item name and then cut back by
            // ExtractTagFromDataItem.
            switch (tree.Type)
            {
            case DataLinkExpressionParser.IPCSDLCTAG:
            case DataLinkExpressionParser.BITSTATUS:
            case DataLinkExpressionParser.BITSTATUSEX:
            case DataLinkExpressionParser.VALUEATTRIBUTE:
            case DataLinkExpressionParser.ALMATTRIBUTE:
            case DataLinkExpressionParser.ALMSUPPRESSEDATTRIBUTE:
                string text = string.Copy(tree.Text);
                if (tree.Type == DataLinkExpressionParser.ALMATTRIBUTE)
                {
                    // The alarm attribute functions carry the data item as their quoted argument.
                    text = DataLinkStaticHelper.RemoveStartEndQuotes(DataLinkStaticHelper.GetFunctionContent(text));
                }
                else if (tree.Type == DataLinkExpressionParser.BITSTATUS || tree.Type == DataLinkExpressionParser.BITSTATUSEX)
                {
                    text = DataLinkStaticHelper.GetFunctionContent(text);

                    string attribute = "";

                    // BITSTATUS and BITSTATUSEX get the separator and the configured status suffix
                    // appended, which is the same name GenerateDataItem subscribes. BITSTATUSEX
                    // also appends its second parameter, so parameters 'TAG1' and '2' give TAG1,
                    // separator, suffix and 2 in a row.
                    string defaultGetAttribute = DataLinkConfigurationManager.GetConfigItem(DataLinkConstants.ConfigsDataItemFormats, DataLinkConstants.ConfigsDialogStatusSuffix).Data;
                    if (tree.Type == DataLinkExpressionParser.BITSTATUSEX)
                    {
                        string[] parameters = DataLinkStaticHelper.ExtractFunctionParameter(text, DataLinkConstants.FunctionParameterSeparator);
                        text = parameters[0];
                        attribute = parameters[1];
                    }
                    else
                    {
                        text = DataLinkStaticHelper.RemoveStartEndQuotes(text);
                    }

                    // ExtractTagFromDataItem then removes everything from the last separator, so
                    // the appended attribute is cut off again. Unless the parts themselves contain
                    // separators, only the tag remains.
                    text = text + itemSeparator + defaultGetAttribute + attribute;
                }
                else if (tree.Type == DataLinkExpressionParser.ALMSUPPRESSEDATTRIBUTE)
                {
                    text = DataLinkStaticHelper.RemoveStartEndQuotes(DataLinkStaticHelper.GetFunctionContent(text));
                }
                else if (tree.Type == DataLinkExpressionParser.VALUEATTRIBUTE)
                {
                    string[] parameters = DataLinkStaticHelper.ExtractFunctionParameter(DataLinkStaticHelper.GetFunctionContent(text), DataLinkConstants.FunctionParameterSeparator);
                    // VALUEATTRIBUTE joins its two parameters with the separator, and the final
                    // cut removes the second one again.
                    text = parameters[0] + itemSeparator + parameters[1];
                }

                text = text.Trim();
                text = ExtractTagFromDataItem(text);

                firstTag = text;
                break;
            default:

                // Any other node is searched through its children in order, and the first non-null
                // tag wins. A leaf of another type yields null.
                for (int i = 0; i < tree.ChildCount; i++)
                {
                    firstTag = GetFirstTag(tree.GetChild(i));
                    if (firstTag != null)
                    {
                        break;
                    }
                }

                break;
            }

            return firstTag;
        }

        private void Start()
        {
            // initialized stays false for the whole build, so RetrieveAssociatedDataItems returns
            // null until the end of this method.
            this.initialized = false;

            // The repository is replaced on every Start. It must exist before the provider, the
            // container settings and the repository pass use it.
            this.CreateRepository();
            // CreateProvider rethrows provider failures, which ends Start before any subscriber
            // exists.
            this.CreateProvider();
            this.CreateCompatibilityController();

            // The default colour is read from configuration here, and a brush of that colour is
            // stored alongside it.
            this.repository.DefaultColor = CreateDefaultColor();
            this.repository.DefaultBrush = new SolidColorBrush(this.repository.DefaultColor);
            // Reads compatibilityController, so it has to follow CreateCompatibilityController.
            this.InitializeContainerLevelSettings();

            // isStopped is tested again between the stages because Stop can arrive from another
            // thread while they run.
            if (!isStopped)
            {
                this.InitializeRepository();
            }

            if (!isStopped)
            {
                this.InitializeSubscribers();                
            }


            // Only debug mode raises Initialized, here and again after each GN set rebuild.
            if (this.mode == DataLinkMode.DebugMode)
            {
                this.FireInitializedEvent(new EventArgs());
            }

            // Set even when a stop cut the build short.
            this.initialized = true;
        }

        private void CreateRepository()
        {
            this.repository = new DataLinkRuntimeRepository();
        }

        private void CreateCompatibilityController()
        {
            // The controller instance is reused across starts, but its configuration is reloaded
            // every time.
            if (compatibilityController == null)
            {
                compatibilityController = new CompatibilityController();
            }

            compatibilityController.LoadCompatibilityConfiguration();
        }

        private void CreateProvider()
        {
            // Without a configured provider name no provider is created, and dataProvider keeps
            // whatever value it already has.
            if (!string.IsNullOrEmpty(this.dataProviderName))
            {
                try
                {
                    DataProviderFactory creator = new DataProviderFactory();
                    this.dataProvider = creator.Create(this.dataProviderName);
                    // The rate is captured before Initialize, which receives it as a value. If
                    // ChangeRefreshRate changes the field while Initialize runs, the newer rate is
                    // copied to the provider afterwards.
                    uint previousRefreshRate = refreshRate;
                    if (!this.dataProvider.Initialize(this.dataProviderArgument, this.refreshRate))
                    {
                        // A provider whose Initialize returns false is discarded and
                        // isProviderInitialized is not set, so ChangeRefreshRate and
                        // SetWindowActive leave it alone.
                        this.dataProvider = null;
                    }
                    else
                    {
                        this.isProviderInitialized = true;
                        if (previousRefreshRate != this.refreshRate)
                        {
                            // Copy over the refershRate in the case the component was hidden when ChangeRefreshRate was called.
                            this.dataProvider.RefreshRate = this.refreshRate;
                        }
                    }
                }
                catch (Exception exp)
                {
                    // The failure is logged, the half-built provider is dropped and the exception
                    // is rethrown out of Start to the caller of Run.
                    Logger.Instance.Error(exp.ToString(), exp);
                    this.dataProvider = null;
                    throw exp;
                }
            }
        }

        private void InitializeContainerLevelSettings()
        {
            // Defaults used when the container has no solid background: a transparent canvas
            // colour and a transparent flash-off brush.
            repository.FlashOffBrush = new SolidColorBrush(Brushes.Transparent.Color);
            repository.CanvasBackground = Brushes.Transparent.Color;

            var container = this.Component.GetControlContainer();

            if (container != null)
            {
                // Only a SolidColorBrush background is used; any other brush keeps the transparent
                // defaults. The container's own brush instance becomes the flash-off brush.
                var solidColorBrush = container.Background as SolidColorBrush;

                if (solidColorBrush != null)
                {
                    repository.CanvasBackground = solidColorBrush.Color;
                    repository.FlashOffBrush = solidColorBrush;
                }
            }

            // Inverting against a transparent background uses transparent, unless the
            // compatibility settings ask for the canvas colour found above.
            repository.TransparentInvertBackgroundColor = Brushes.Transparent.Color;
            if (compatibilityController.UseCanvasForInvertTransparent())
            {
                repository.TransparentInvertBackgroundColor = repository.CanvasBackground;
            }

        }

        /// <summary>
        /// Hide the display of the graphic component during Runtime without raising any LostFocus event.
        /// </summary>
        /// <param name="element">Graphic component</param>
        private void HideComponent(FrameworkElement element)
        {
            // Nothing is hidden in debug mode. Off the UI thread, the call is sent synchronously
            // to the element's dispatcher, where it re-enters this method and takes the UI-thread
            // branch.
            if (mode != DataLinkMode.DebugMode)
            {
                if (DataLinkThreadHelper.IsInUIThread(element))
                {
                    if (!(element is IManageDelayedData))
                    {
                        // IManageDelayedData elements are never frozen here.
                        IntermediatePropertyManager.HideAndFreeze(element);
                    }
                }
                else
                {
                    element.Dispatcher.Invoke(DispatcherPriority.Normal, new HideComponentDelegate(HideComponent), element);   
                }
            }
        }

        /// <summary>
        /// Check if the Graphic Component has Data Item
        /// </summary>
        /// <param name="element">Graphic Component.</param>
        /// <param name="modifier">Runtime Data.</param>
        private void IsWithData(FrameworkElement element, DataLinkModifier modifier)
        {
            // An element counts as having data when it has any data link, or any condition in
            // either its modifier or its mandatory modifier.
            bool withData = false;
            if (modifier.DataLinks.Count > 0)
            {
                withData = true;
            }
            else if (modifier.Modifier.Conditions.Count > 0)
            {
                withData = true;
            }
            else if (modifier.MandatoryModifier != null && modifier.MandatoryModifier.Conditions.Count > 0)
            {
                withData = true;
            }

            if (withData)
            {
                lock (this.repository.ComponentsWithData)
                {
                    this.repository.ComponentsWithData.Add(element);
                }
            }
        }

        private static Color CreateDefaultColor()
        {
            // Uses the configured general default colour, or DataLinkConstants.DefaultColor when
            // the entry is missing, and parses it with the WPF ColorConverter.
            DataLinkConfigItem configItem = DataLinkConfigurationManager.GetConfigItem(DataLinkConstants.ConfigsGeneral, DataLinkConstants.ConfigDefaultColor);
            string color = null;

            if (configItem != null)
            {
                color = configItem.Data;
            }
            else
            {
                color = DataLinkConstants.DefaultColor;
            }

            Color brushColor;
            ColorConverter converter = new ColorConverter();
            try
            {
                brushColor = (Color)converter.ConvertFrom(color);
            }
            catch (Exception e)
            {
                // Any conversion failure, such as text that is neither a colour name nor a hex
                // value, falls back to opaque grey with red, green and blue all at 192.
                Logger.Instance.Info("Unable to convert default color.", e);
                brushColor = Color.FromArgb(255, 192, 192, 192);
            }

            return brushColor;
        }

        private void GetConstantAdvanceDataLink(FrameworkElement element, DataLinkModifier modifier)
        {
            // Nothing is checked when the element produced no advance data link flags.
            if (advanceDataLinkConstantFlag.Count > 0)
            {
                // Only top-level advance data links are examined here; links inside a
                // DataLinkGroup are not.
                foreach (DataModel.DataLink dataLink in modifier.DataLinks)
                {
                    if (dataLink is AdvanceDataLink)
                    {
                        AdvanceDataLink advanceDataLink = dataLink as AdvanceDataLink;
                        bool constant = false;
                        string highLimit;
                        string lowLimit;

                        // Appending an empty string turns a null Value or limit into '', so the
                        // emptiness test works. The flags are keyed by the same raw texts, before
                        // GN replacement, that TokenizeDataLink added to AdvanceDataLinkList.
                        string valueExp = advanceDataLink.Value + "";
                        lowLimit = advanceDataLink.LowLimit + "";
                        highLimit = advanceDataLink.HighLimit + "";
                        if (!string.IsNullOrEmpty(lowLimit) && !string.IsNullOrEmpty(highLimit))
                        {
                            // A link is constant only when its value and both limits reference no
                            // data item. For example, value '50', low '0' and high '100' with no
                            // tags make all three flags true, and the link is listed in
                            // ConstantAdvanceDataLink.
                            if (advanceDataLinkConstantFlag[valueExp] && advanceDataLinkConstantFlag[lowLimit]
                              && advanceDataLinkConstantFlag[highLimit])
                            {
                                constant = true;
                            }

                            if (constant)
                            {
                                List<AdvanceDataLink> constAdvDataLinkList = null;
                                lock (repository.ConstantAdvanceDataLink)
                                {
                                    // The per-element list is created on first use, and each
                                    // constant link is appended to it.
                                    if (!repository.ConstantAdvanceDataLink.TryGetValue(element, out constAdvDataLinkList))
                                    {
                                        constAdvDataLinkList = new List<AdvanceDataLink>();
                                        repository.ConstantAdvanceDataLink.Add(element, constAdvDataLinkList);
                                    }

                                    constAdvDataLinkList.Add(advanceDataLink);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Get the Resolved Generic Name
        /// </summary>
        /// <param name="element">Graphic Component.</param>
        /// <param name="modifier">Runtime Data.</param>
        /// <param name="resolvedGN">Resolved Generic Name.</param>
        /// <param name="genericNames">List of Generic Names.</param>
        /// <param name="resolvedBindingInfo">Resolved Generic Name Binding Information.</param>
        private void GetResolvedGN(FrameworkElement element, DataLinkModifier modifier, out Dictionary<string, string> resolvedGN, out ICollection<string> genericNames, out Dictionary<string, GenericNameBindingInfo> resolvedBindingInfo)
        {
            // The list holds data link values, condition expressions and action expressions,
            // duplicates included, and it is what the GN parser scans.
            List<string> expressionCollection = this.GetExpressions(modifier);
            // resolvedGN is at least an empty dictionary. genericNames and resolvedBindingInfo
            // stay null when the generic name does not implement IGenericNameUtility.
            resolvedGN = new Dictionary<string, string>();
            resolvedBindingInfo = null;
            genericNames = null;

            var gnUtil = this.genericName as IGenericNameUtility;
            if (gnUtil != null)
            {
                // This instance field is overwritten for every element and is read by
                // ReplaceCurrentData.
                this.canResolveDataInBindings = gnUtil.CanResolveDataInBindings();
                genericNames = GNParser.ParseGN(expressionCollection, true);
                resolvedBindingInfo = gnUtil.ResolveGN(element, genericNames);
                // Only each binding's initial resolved value is copied, keyed by GN, for the
                // custom initializers; the full binding info goes back to the caller separately.
                foreach (KeyValuePair<string, GenericNameBindingInfo> gnValuePair in resolvedBindingInfo)
                {
                    string key = gnValuePair.Key;
                    string value = gnValuePair.Value.InitialResolvedValue;
                    resolvedGN[key] = value;
                }
            }
        }

        /// <summary>
        /// Run the IDataLinkCustomInitialize from the Graphic Component
        /// </summary>
        /// <param name="element">Graphic Component.</param>
        /// <param name="resolvedGN">Resolved Generic Name.</param>
        private bool RunGraphicComponentCustomInitializer(FrameworkElement element, Dictionary<string, string> resolvedGN)
        {
            // The hosted control and the element itself are each initialized when they implement
            // the interface, so both can run for one element.
            bool processed = false;

            if (element is WindowsFormsHostEx)
            {
                WindowsFormsHostEx host = element as WindowsFormsHostEx;
                if (host.Control is IDataLinkCustomInitialize)
                {
                    // processed is set before the call, so the caller re-reads the modifier even
                    // when the initializer threw; the exception is only logged.
                    processed = true;
                    try
                    {
                        (host.Control as IDataLinkCustomInitialize).DataLinkInitialize(this.Component, resolvedGN);
                    }
                    catch(Exception ex)
                    {
                        Logger.Instance.Debug(ex.ToString(), ex);
                    }
                }
            }

            if (element is IDataLinkCustomInitialize)
            {
                processed = true;
                try
                {
                    (element as IDataLinkCustomInitialize).DataLinkInitialize(this.Component, resolvedGN);
                }
                catch(Exception ex)
                {
                    Logger.Instance.Debug(ex.ToString(), ex);
                }
            }

            return processed;
        }

        private void InitializeSubscribers()
        {
            if (isStopped)
            {
                Logger.WriteTrace("DataLinkRuntimeController:InitializeSubscribers - DLC is stopped, Exit");
                return;
            }

            // The data subscriber receives the provider, which may be null. The GN subscriber,
            // refresher and flash subscriber follow, and each event is hooked before its source
            // starts.
            this.dataSubscriber = new DataSourceSubscriber(this, this.dataProvider);
            this.dataSubscriber.EvaluateElapsed += this.DataSubscriber_EvaluateElapsed;

            this.gnSubscriber = new GenericNameSubscriber(this);

            this.refresher = new UpdateRefresher(this.repository, this.refreshRate);
            this.refresher.RefreshElapsed += this.Refresher_RefreshElapsed;

            this.flashSubscriber = new FlashingSourceSubscriber(this.repository);

            // Data, GN and refresher are started in that order. The drift baseline is then reset,
            // so the first refresh tick only records a timestamp.
            this.dataSubscriber.Start();
            this.gnSubscriber.Start();
            this.refresher.Start();

            this.previousRefreshTicks = 0;

            // An immediate refresh and flashing are started only if no stop arrived while the
            // subscribers were starting.
            if (!isStopped)
            {
                this.refresher.RefreshNow(this.repository, false);
                this.flashSubscriber.Start();
            }

            // The acknowledgement manager is created last, whether or not a stop arrived.
            this.ackManager = new RuntimeAckManager(this);
        }

        private CommonTree ParseExpression(string expression)
        {
            CommonTree tree = null;
            // The cache is keyed by the exact expression text and shared by all elements, so equal
            // texts share one tree instance. The lock is held while parsing, which serializes
            // parses.
            lock (this.repository.UniqueTreeList)
            {
                if (!this.repository.UniqueTreeList.TryGetValue(expression, out tree))
                {
                    // Only expressions not yet cached are lexed and parsed; parser.expression()
                    // parses the whole string as one expression.
                    var lexer = new DataLinkExpressionLexer(new ANTLRStringStream(expression));
                    var tokens = new CommonTokenStream(lexer);
                    var parser = new DataLinkExpressionParser(tokens);

                    try
                    {
                        var parseResult = parser.expression();
                        tree = parseResult.Tree;
                        this.repository.UniqueTreeList.Add(expression, tree);
                    }
                    catch (RecognitionException recException)
                    {
                        Logger.Instance.Debug(Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common.Properties.DataLink.ERROR_PARSING + expression, recException);
                        // A RecognitionException is logged with the text and rethrown without
                        // caching anything, so each caller decides whether to drop its data link,
                        // condition or action.
                        throw;
                    }
                }
            }

            return tree;
        }

        private List<string> GetExpressions(DataLinkModifier modifier)
        {
            var expressions = new List<string>();

            // Data links come first. Then, for the modifier and after it the mandatory modifier,
            // each condition expression is followed by its action expressions.
            foreach (var dataLink in modifier.DataLinks)
            {
                this.GetDataLinkValue(dataLink, expressions);
            }

            foreach (var condition in modifier.Modifier.Conditions)
            {
                expressions.Add(condition.Expression);
                this.GetActionExpressions(expressions, condition);
            }

            if (modifier.MandatoryModifier != null)
            {
                foreach (var condition in modifier.MandatoryModifier.Conditions)
                {
                    expressions.Add(condition.Expression);
                    this.GetActionExpressions(expressions, condition);
                }
            }

            return expressions;
        }

        private void GetDataLinkValue(DataModel.DataLink dataLink, List<string> expressions)
        {
            // Groups are flattened recursively. Only leaf links contribute: their Value as text
            // when not null, plus whatever GetAdvanceDataLinkHLExpression adds.
            if (dataLink is DataLinkGroup)
            {
                foreach (var subDataLink in (dataLink as DataLinkGroup).DataLinks)
                {
                    this.GetDataLinkValue(subDataLink, expressions);
                }
            }
            else
            {
                if (dataLink.Value != null)
                {
                    expressions.Add(dataLink.Value.ToString());
                }
                this.GetAdvanceDataLinkHLExpression(dataLink, expressions);
            }
        }

        /// <summary>
        /// Undoes an element's registration in the modifier list, the expression and condition
        /// token lists, the associated item list and every data item's component list. Data item
        /// keys stay in the map even when their list becomes empty.
        /// </summary>
        private void RemoveGraphicComponentProcessing(FrameworkElement element)
        {
            lock (this.repository.DataLinkModifierList)
            {
                if (this.repository.DataLinkModifierList.ContainsKey(element))
                {
                    this.repository.DataLinkModifierList.Remove(element);
                }
            }

            lock (this.repository.ExpressionTokenList)
            {
                if (this.repository.ExpressionTokenList.ContainsKey(element))
                {
                    this.repository.ExpressionTokenList.Remove(element);
                }
            }

            lock (this.repository.DataItemGraphicComponentList)
            {
                // Only the lists are changed inside the loop, not the dictionary being enumerated,
                // so removing from them is allowed.
                foreach (var item in this.repository.DataItemGraphicComponentList)
                {
                    if (item.Value.Contains(element))
                    {
                        item.Value.Remove(element);
                    }
                }
            }

            lock (this.repository.AssociatedItemList)
            {
                if (this.repository.AssociatedItemList.ContainsKey(element))
                {
                    this.repository.AssociatedItemList.Remove(element);
                }
            }

            lock (this.repository.ConditionTokenList)
            {
                if (this.repository.ConditionTokenList.ContainsKey(element))
                {
                    this.repository.ConditionTokenList.Remove(element);
                }
            }
        }

        private static string ExtractDataItemFromTree(CommonTree tree)
        {
            string dataItem = null;
            string[] parameters = null;

            // Looks only at the root node. It returns the tag when the whole expression is a
            // single data item reference, and null for anything else, such as arithmetic around a
            // tag; in that case no default limits are derived.
            switch (tree.Type)
            {
                case DataLinkExpressionParser.IPCSDLCTAG:
                    dataItem = tree.Text;
                    break;
                case DataLinkExpressionParser.ALMATTRIBUTE:
                case DataLinkExpressionParser.ALMSUPPRESSEDATTRIBUTE:
                case DataLinkExpressionParser.BITSTATUS:
                    // These functions carry the data item as their quoted argument.
                    dataItem = DataLinkStaticHelper.RemoveStartEndQuotes(DataLinkStaticHelper.GetFunctionContent(tree.Text));
                    break;
                case DataLinkExpressionParser.VALUEATTRIBUTE:
                case DataLinkExpressionParser.BITSTATUSEX:
                case DataLinkExpressionParser.VALUEATTRIBUTEEX:
                    // These take the data item as their first parameter, split on
                    // FunctionParameterSeparator.
                    parameters = DataLinkStaticHelper.ExtractFunctionParameter(DataLinkStaticHelper.GetFunctionContent(tree.Text), DataLinkConstants.FunctionParameterSeparator);
                    dataItem = parameters[0];
                    break;
            }

            return dataItem;
        }

        #region EngineeringInfo

        /// <summary>
        /// Builds the engineering information request.
        /// </summary>
        /// <param name="element">The graphic component.</param>
        /// <param name="modifier">The data link modifier.</param>
        /// <param name="resolvedBindingInfo">Resolved generic names.</param>
        private bool CreateEngineeringInfoRequest(FrameworkElement element, DataLinkModifier modifier, List<KeyValuePair<string, GenericNameBindingInfo>> resolvedBindingInfo)
        {
            List<string> requestList = null;
            var value = "";
            bool engInfoSuccessfullyCreated = false;

            // A null modifier returns false before anything is recorded.
            if (modifier == null)
            {
                Logger.Instance.Debug("Element Modifier is null, SetEngineeringInfo exiting");
                return false;
            }

            Dictionary<string, string> replacedExpression = new Dictionary<string, string>();

            // Runs for every element, not only for engineering-info consumers. Alternate-only
            // simple links get their alternate expressions resolved and subscribed, and advance
            // links without limits get their tag's limit properties subscribed.
            this.GetUnassignedDataLink(modifier, element, replacedExpression, resolvedBindingInfo);

            // The map from original alternate text to resolved item is stored only when non-empty,
            // and it replaces any earlier map for the element. CreateUpdateActions takes a map of
            // this shape to look up incoming values.
            if (replacedExpression.Count > 0)
            {
                lock (this.repository.ReplacedAlternateValue)
                {
                    this.repository.ReplacedAlternateValue[element] = replacedExpression;
                }
            }

            // Only elements implementing INeedEngineeringInfo whose request list is not null get a
            // request.
            INeedEngineeringInfo eleEngInfo = element as INeedEngineeringInfo;
            if (eleEngInfo != null)
            {
                string[] input = null;
                input = eleEngInfo.GetRequestList();

                if (input != null)
                {
                    requestList = new List<string>(input);

                    string bindingProperty = null;
                    bindingProperty = eleEngInfo.GetBindingProperty();

                    // The chosen data item text is also handed to the element through
                    // ValueDataItem.
                    value = this.GetDataLinkValueItem(modifier, element, bindingProperty, resolvedBindingInfo);
                    eleEngInfo.ValueDataItem = value;

                    try
                    {
                        // Parsing only validates the item text and puts its tree in the shared
                        // cache; the tree is not used here. A parse failure leaves the request
                        // unrecorded, and the method returns false.
                        this.ParseExpression(value);
                        this.CreateRequestList(value, requestList);

                        // Each element gets a new one-entry cache mapping its value item to the
                        // request list, replacing any earlier entry for that element.
                        var cacheItem = new Dictionary<string, List<string>>();
                        lock (this.repository.RequestedEngineeringInfoCache)
                        {
                            this.repository.RequestedEngineeringInfoCache[element] = cacheItem;
                            cacheItem[value] = requestList;
                        }
                        engInfoSuccessfullyCreated = true;
                    }
                    catch (RecognitionException recException)
                    {
                        var errorMessage = string.Format(Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common.Properties.DataLink.ERROR_PARSE_EXPRESSION, value);
                        Logger.Instance.Debug(errorMessage, recException);
                    }
                }
            }

            return engInfoSuccessfullyCreated;
        }

        private void CreateRequestList(string value, List<string> requestList)
        {
            // Each request is subscribed once, as the value item, the separator and the request
            // name. With separator '.' as an example, value 'TAG1' and requests 'EU' and 'DESC'
            // become 'TAG1.EU' and 'TAG1.DESC'.
            if (requestList != null)
            {
                foreach (var requestItem in requestList)
                {
                    var item = value + this.itemSeparator + requestItem;

                    lock (this.repository.SubscribedEngInfo)
                    {
                        if (!this.repository.SubscribedEngInfo.Contains(item))
                        {
                            this.repository.SubscribedEngInfo.Add(item);
                        }
                    }
                }
            }
        }

        private string GetDataLinkValueItem(DataLinkModifier dataLinkModifier, FrameworkElement element, string bindingProperty, List<KeyValuePair<string, GenericNameBindingInfo>> resolvedBindingInfo)
        {
            string tagName = "";
            string retVal = "";
            bool byPassBindingProperty = false;
            List<KeyValuePair<string, GenericNameBindingValue>> constGN;

            // Candidates are top-level simple links with a value and no alternate value. Each
            // value is GN-replaced and current-data-replaced, then reduced to a bare item name.
            foreach (DataModel.DataLink simpleDataLinkTmp in dataLinkModifier.DataLinks)
            {
                if (simpleDataLinkTmp is SimpleDataLink)
                {
                    var simpleDataLink = simpleDataLinkTmp as SimpleDataLink;
                    var valueExp = simpleDataLink.Value + "";
                    var alternateExp = simpleDataLink.AlternateValue + "";

                    if (!string.IsNullOrEmpty(valueExp) && string.IsNullOrEmpty(alternateExp))
                    {
                        tagName = this.ReplaceCurrentData(ExpressionHelper.ReplaceGN(valueExp, resolvedBindingInfo, false, out constGN), resolvedBindingInfo);

                        // A data function call is reduced to its unquoted argument, and a call of
                        // the other data function to its first parameter.
                        if (tagName.StartsWith(DataLinkConstants.DATA_FUNCTION_HEADER))
                        {
                            tagName = DataLinkStaticHelper.RemoveStartEndQuotes(DataLinkStaticHelper.GetFunctionContent(tagName));
                        }
                        else if (tagName.StartsWith(DataLinkConstants.IPCSDLCDATA_FUNCTION))
                        {
                            string[] parameters = DataLinkStaticHelper.ExtractFunctionParameter(DataLinkStaticHelper.GetFunctionContent(tagName), DataLinkConstants.FunctionParameterSeparator);
                            tagName = parameters[0];
                        }

                        // The first candidate is kept as the fallback.
                        if (string.IsNullOrEmpty(retVal))
                        {
                            retVal = tagName;
                        }

                        // The loop stops at the first candidate whose property matches
                        // bindingProperty, or at the very first candidate when bindingProperty is
                        // empty. Example: links Text='TAG1' and Value='TAG2' give 'TAG2' for
                        // bindingProperty 'Value'; for 'Size' no link matches and the fallback
                        // 'TAG1' is returned.
                        if (string.IsNullOrEmpty(bindingProperty) || simpleDataLink.PropertyName == bindingProperty)
                        {
                            byPassBindingProperty = true;
                            break;
                        }
                    }
                }
            }

            // Without a match, tagName holds the last candidate processed, so it is reset to the
            // first one. With no candidate at all the result is ''.
            if (!byPassBindingProperty)
            {
                tagName = retVal;
            }

            return tagName;
        }

        private void GetUnassignedDataLink(DataLinkModifier dataLinkModifier, FrameworkElement element, Dictionary<string,string> replacedExpression, List<KeyValuePair<string, GenericNameBindingInfo>> resolvedBindingInfo)
        {
            SimpleDataLink simpleLink;
            AdvanceDataLink advLink;
            // Only top-level simple and advance data links are examined; groups and other link
            // types are passed over.
            foreach (var dataLink in dataLinkModifier.DataLinks)
            {
                if ((simpleLink = dataLink as SimpleDataLink) != null)
                {
                    GetUnassignedSimpleDataLink(simpleLink, replacedExpression, resolvedBindingInfo);
                }
                else if((advLink = dataLink as AdvanceDataLink) != null)
                {
                    GetUnassignedAdvancedDataLink(advLink, resolvedBindingInfo);
                }
            }
        }

        private void GetUnassignedAdvancedDataLink(AdvanceDataLink advDataLink, List<KeyValuePair<string, GenericNameBindingInfo>> resolvedBindingInfo)
        {
            var advDLValue = advDataLink.Value + "";
            // Only advance links that have a value and neither limit need their tag's own limit
            // properties.
            if (string.IsNullOrEmpty(advDataLink.HighLimit + "") && string.IsNullOrEmpty(advDataLink.LowLimit + "") && !string.IsNullOrEmpty(advDLValue))
            {
                string valueExp = advDLValue;
                List<KeyValuePair<string, GenericNameBindingValue>> constGN;
                // GN replacement happens only when a generic name is present; otherwise the raw
                // text is parsed.
                if (genericName != null)
                {
                    valueExp = this.ReplaceCurrentData(ExpressionHelper.ReplaceGN(valueExp, resolvedBindingInfo, false, out constGN), resolvedBindingInfo);
                }

                try
                {
                    var tree = this.ParseExpression(valueExp);
                    // A tag found at the root is subscribed as engineering info twice: once joined
                    // with the separator to the high-limit property name and once to the low-limit
                    // name.
                    var tagName = ExtractDataItemFromTree(tree);
                    if (tagName != null)
                    {
                        string highLimit = tagName.Trim() + this.itemSeparator + DataConstants.PROPERTY_HIGH_LIMIT;
                        string lowLimit = tagName.Trim() + this.itemSeparator + DataConstants.PROPERTY_LOW_LIMIT;

                        lock (this.repository.SubscribedEngInfo)
                        {
                            if (!this.repository.SubscribedEngInfo.Contains(highLimit))
                            {
                                this.repository.SubscribedEngInfo.Add(highLimit);
                            }
                            if (!this.repository.SubscribedEngInfo.Contains(lowLimit))
                            {
                                this.repository.SubscribedEngInfo.Add(lowLimit);
                            }
                        }
                    }
                }
                catch (RecognitionException recException)
                {
                    string errMsg = string.Format(Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common.Properties.DataLink.ERROR_PARSE_EXPRESSION, valueExp);
                    // A parse failure is logged and skipped; the link itself stays in the model.
                    Logger.Instance.Debug(errMsg, recException);
                }
            }
        }

        private void GetUnassignedSimpleDataLink(SimpleDataLink simpleLink, Dictionary<string, string> replacedExpression, List<KeyValuePair<string, GenericNameBindingInfo>> resolvedBindingInfo)
        {
            string valueExp = simpleLink.Value + "";
            var alternateExp = simpleLink.AlternateValue + "";

            // Only simple links with an alternate value and no value are handled.
            if (!string.IsNullOrEmpty(alternateExp) && string.IsNullOrEmpty(valueExp))
            {
                string tempAlternateValue = alternateExp;
                // The part from the last separator on is split off and uppercased; only the part
                // before it is GN-replaced, and then the two are rejoined. With separator '.',
                // 'TAG1.desc' becomes 'TAG1.DESC'. Without a separator past index 0, the whole
                // text is treated as the head.
                var set = tempAlternateValue.LastIndexOf(itemSeparator);
                string tempExt = string.Empty;
                if (set > 0)
                {
                    tempExt = tempAlternateValue.Substring(set).ToUpper();
                    tempAlternateValue = tempAlternateValue.Substring(0,set);
                }

                List<KeyValuePair<string, GenericNameBindingValue>> constGN;
                if (genericName != null)
                {
                    tempAlternateValue = this.ReplaceCurrentData(ExpressionHelper.ReplaceGN(tempAlternateValue, resolvedBindingInfo, false, out constGN), resolvedBindingInfo);
                }

                var final = set > 0 ? tempAlternateValue + tempExt : tempAlternateValue;

                try
                {
                    // Parsing validates the final text; a failure skips both the mapping and the
                    // subscription for this link.
                    this.ParseExpression(final);
                    // endFuncIndex is the first closing parenthesis anywhere in the text, so only
                    // a call at the very start is unwrapped, and whatever follows it is kept.
                    var endFuncIndex = final.IndexOf(DataLinkConstants.FUNCTION_CLOSE_PAREN);

                    var dataFuncNameWithParen = DataLinkConstants.DATA_FUNCTION_HEADER + DataLinkConstants.FUNCTION_OPEN_PAREN;
                    // A leading data function call is replaced by its unquoted argument, or a
                    // leading call of the other data function by its first parameter, with the
                    // trailing text appended in both cases.
                    if (final.StartsWith(dataFuncNameWithParen) && endFuncIndex != -1)
                    {
                        var parameter = final.Substring(0, endFuncIndex + 1);
                        var content = DataLinkStaticHelper.RemoveStartEndQuotes(DataLinkStaticHelper.GetFunctionContent(parameter));
                        final = content + final.Substring(endFuncIndex + 1);
                    }
                    else
                    {
                        dataFuncNameWithParen = DataLinkConstants.IPCSDLCDATA_FUNCTION + DataLinkConstants.FUNCTION_OPEN_PAREN;
                        if (final.StartsWith(dataFuncNameWithParen) && endFuncIndex != -1)
                        {
                            var parameter = final.Substring(0, endFuncIndex + 1);
                            var parameters = DataLinkStaticHelper.ExtractFunctionParameter(DataLinkStaticHelper.GetFunctionContent(parameter), DataLinkConstants.FunctionParameterSeparator);
                            var gn = parameters[0];
                            final = gn + final.Substring(endFuncIndex + 1);
                        }
                    }

                    // Within one element, the first resolution for a given alternate text wins.
                    if (!replacedExpression.ContainsKey(alternateExp))
                    {
                        replacedExpression.Add(alternateExp, final);
                    }

                    // The final item name is subscribed as engineering info once.
                    lock (this.repository.SubscribedEngInfo)
                    {
                        if (!this.repository.SubscribedEngInfo.Contains(final))
                        {
                            this.repository.SubscribedEngInfo.Add(final);
                        }
                    }
                }
                catch (RecognitionException recException)
                {
                    var errMsg = string.Format(Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common.Properties.DataLink.ERROR_PARSE_EXPRESSION, final);
                    Logger.Instance.Debug(errMsg, recException);
                }
            }
        }
        #endregion EngineeringInfo

        private void TokenizeExpressions(FrameworkElement element, List<KeyValuePair<string, GenericNameBindingInfo>> resolvedBindingInfo, DataLinkModifier modifier)
        {
            // treeDictionary maps raw data link and action texts, before GN replacement, to parsed
            // trees, and conditionTreeDictionary does the same for raw condition texts. Both are
            // stored for the element at the end.
            var treeDictionary = new Dictionary<string, CommonTree>();
            var conditionTreeDictionary = new Dictionary<string, CommonTree>();
            var invalidDataLinks = new List<DataModel.DataLink>();

            foreach (var dataLink in modifier.DataLinks)
            {
                try
                {
                    // The property-path flag is set on top-level links before tokenizing, since
                    // QueueExplicitSimpleDataLink reads it.
                    if (element is IUsePropertyPath)
                    {
                        dataLink.IsUsingPropertyPath = (element as IUsePropertyPath).IsSupportedPropertyPath(dataLink.PropertyName);
                    }

                    // A parse or validation failure anywhere inside a link, including inside a
                    // group's child, marks the whole top-level link invalid.
                    this.TokenizeDataLink(dataLink, resolvedBindingInfo, treeDictionary, element);
                }
                catch (RecognitionException recException)
                {
                    Logger.Instance.Debug(Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common.Properties.DataLink.ERROR_PARSING_DATALINK, recException);

                    invalidDataLinks.Add(dataLink);
                }
                catch (DataLinkValidationException dataLinkEx)
                {
                    Logger.Instance.Debug(Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common.Properties.DataLink.ERROR_VALIDATION, dataLinkEx);

                    invalidDataLinks.Add(dataLink);
                }
            }

            // Invalid links are removed after the loop because the collection cannot change during
            // foreach.
            foreach (var invalidDataLink in invalidDataLinks)
            {
                modifier.DataLinks.Remove(invalidDataLink);
            }

            // The regular modifier's conditions are tokenized before the mandatory modifier's.
            // Both share the same dictionaries, so a condition text used in both is stored once.
            this.TokenizeModifierConditions(element, resolvedBindingInfo, conditionTreeDictionary, treeDictionary, modifier.Modifier, false);

            if (modifier.MandatoryModifier != null)
            {
                this.TokenizeModifierConditions(element, resolvedBindingInfo, conditionTreeDictionary, treeDictionary, modifier.MandatoryModifier, true);
            }

            // The dictionaries are published only after every link and condition has been
            // processed.
            lock (this.repository.ExpressionTokenList)
            {
                this.repository.ExpressionTokenList.Add(element, treeDictionary);
            }

            lock (this.repository.ConditionTokenList)
            {
                this.repository.ConditionTokenList.Add(element, conditionTreeDictionary);
            }
        }

        private void TokenizeDataLink(DataModel.DataLink dataLink, List<KeyValuePair<string, GenericNameBindingInfo>> resolvedBindingInfo, Dictionary<string, CommonTree> treeDictionary, FrameworkElement element)
        {
            // Groups are tokenized child by child into the same dictionary; the group link itself
            // contributes no expression.
            if (dataLink is DataLinkGroup)
            {
                var group = dataLink as DataLinkGroup;
                foreach (var subDataLink in group.DataLinks)
                {
                    this.TokenizeDataLink(subDataLink, resolvedBindingInfo, treeDictionary, element);
                }
            }
            else
            {
                // Links with an empty value are skipped.
                var valueExp = dataLink.Value + "";

                if (!string.IsNullOrEmpty(valueExp))
                {
                    List<KeyValuePair<string, GenericNameBindingValue>> constGN;
                    // GN references are replaced with resolved text, constant GNs are collected in
                    // constGN, and current-data GNs are rewritten by ReplaceCurrentData. The
                    // constants are stored so later binding changes can update them.
                    string dataLinkExpression = ExpressionHelper.ReplaceGN(valueExp, resolvedBindingInfo, false, out constGN);
                    dataLinkExpression = this.ReplaceCurrentData(dataLinkExpression, resolvedBindingInfo);
                    if (constGN.Count > 0)
                    {
                        this.StoreConstGNsToRepository(element, constGN);
                    }

                    // Short Cut handling
                    var simpleDataLink = dataLink as SimpleDataLink;
                    // Shortcut for a plain string literal: the text starts and ends with a double
                    // quote, has no other quote, and contains no GN call. Such a value is queued
                    // once with the quotes removed and is never parsed or subscribed. "Hello"
                    // queues Hello, while a lone quote or "a"+"b" goes to the parser.
                    if (simpleDataLink != null
                    && dataLinkExpression.StartsWith("\"")
                    && dataLinkExpression.EndsWith("\"")
                    && dataLinkExpression.IndexOf("\"", 1) == dataLinkExpression.LastIndexOf("\"")
                    && !dataLinkExpression.Contains(DataLinkConstants.GN_FUNCTION))
                    {
                        this.QueueExplicitSimpleDataLink(element, simpleDataLink, dataLinkExpression.Replace("\"", string.Empty));
                        return;
                    }
                    else
                    {
                        var tree = (CommonTree)null;
                        var dataLinkExprCached = false;

                        // The tree is keyed by the raw value text but parsed from the replaced
                        // text. When another link of this element already used the same raw text,
                        // its tree is reused and dataLinkExprCached stays false, which tells the
                        // limit handlers below not to remove it on failure.
                        if (!treeDictionary.TryGetValue(valueExp, out tree))
                        {
                            tree = this.ParseExpression(dataLinkExpression);

                            // Data link values must not have a conditional root; a rejected tree
                            // throws before it is cached.
                            ValidateNonConditional(tree); // validate again. (because it should be nonconditional)
                            treeDictionary.Add(valueExp, tree);

                            dataLinkExprCached = true;
                        }

                        // Check if SimpleDataLink
                        if (simpleDataLink != null)
                        {
                            // The simple link is registered, then evaluated once right away and
                            // its result queued as an initial update. An item-not-found or
                            // GN-not-defined result queues nothing.
                            this.AddToSimpleDataLinkList(element, valueExp, simpleDataLink);

                            EvaluationErrorCode errorCode;
                            var result = Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Expressions.ExpressionEvaluator.Evaluate(element, tree, this.repository, out errorCode);
                            if (this.ContinueDataLinkProcess(errorCode))
                            {
                                this.QueueExplicitSimpleDataLink(element, simpleDataLink, result);
                            }
                        }
                        // Check if AdvancedDataLink
                        else if (dataLink is AdvanceDataLink)
                        {
                            // For advance links, the root tag, present when the value is a single
                            // data item reference, supplies default limits.
                            string tagName = ExtractDataItemFromTree(tree);
                            AdvanceDataLink advDataLink = dataLink as AdvanceDataLink;

                            var highLimitExp = advDataLink.HighLimit + "";

                            var altHighLimitPropertyExpressionAddedToCache = false;
                            var altHighLimitExpressionAddedToCache = false;
                            var altHighLimitExpression = (String)null;

                            // An explicit high limit is parsed and cached under its raw text. If
                            // it fails, the value tree this call added is removed before
                            // rethrowing, so the dictionary keeps no trees of a link that
                            // TokenizeExpressions will drop.
                            if (!string.IsNullOrEmpty(highLimitExp))
                            {
                                try
                                {
                                    altHighLimitPropertyExpressionAddedToCache = this.AddExpressionToTreeList(
                                                                                            resolvedBindingInfo, 
                                                                                            treeDictionary, 
                                                                                            element, 
                                                                                            highLimitExp);
                                }
                                catch (RecognitionException re)
                                {
                                    if (dataLinkExprCached)
                                    {
                                        treeDictionary.Remove(valueExp);
                                    }

                                    throw re;
                                }
                                catch (DataLinkValidationException dataLinkEx)
                                {
                                    if (dataLinkExprCached)
                                    {
                                        treeDictionary.Remove(valueExp);
                                    }

                                    throw dataLinkEx;
                                }
                            }
                            else if (tagName != null)
                            {
                                // Without a high limit, a property-function call that reads the
                                // tag's high-limit property becomes AltHighLimit, and its tree is
                                // cached under that generated text.
                                altHighLimitExpression = DataLinkConstants.PROPERTY_FUNCTION_HEADER + DataLinkConstants.FUNCTION_OPEN_PAREN
                                    + tagName.Trim() + DataLinkConstants.FunctionParameterSeparator
                                    + DataConstants.PROPERTY_HIGH_LIMIT + DataLinkConstants.FUNCTION_CLOSE_PAREN;
                                advDataLink.AltHighLimit = altHighLimitExpression;

                                if (!treeDictionary.ContainsKey(altHighLimitExpression))
                                {
                                    tree = this.ParseExpression(altHighLimitExpression);
                                    treeDictionary.Add(altHighLimitExpression, tree);
                                    altHighLimitExpressionAddedToCache = true;
                                }
                            }

                            var altLowLimitExpression = (String)null;

                            var lowLimitExp = advDataLink.LowLimit + "";

                            // The low limit follows the same rules. A failure also undoes the
                            // high-limit entry this call added, whether explicit or generated.
                            if (!string.IsNullOrEmpty(lowLimitExp))
                            {
                                try
                                {
                                    this.AddExpressionToTreeList(
                                            resolvedBindingInfo, 
                                            treeDictionary,
                                            element, 
                                            lowLimitExp);
                                }
                                catch (RecognitionException re)
                                {
                                    if (dataLinkExprCached)
                                    {
                                        treeDictionary.Remove(valueExp);
                                    }

                                    if (altHighLimitPropertyExpressionAddedToCache)
                                    {
                                        treeDictionary.Remove(highLimitExp);
                                    }
                                    else if (altHighLimitExpressionAddedToCache)
                                    {
                                        treeDictionary.Remove(altHighLimitExpression);
                                    }

                                    throw re;
                                }
                                catch (DataLinkValidationException dataLinkEx)
                                {
                                    if (dataLinkExprCached)
                                    {
                                        treeDictionary.Remove(valueExp);
                                    }

                                    if (altHighLimitPropertyExpressionAddedToCache)
                                    {
                                        treeDictionary.Remove(highLimitExp);
                                    }
                                    else if (altHighLimitExpressionAddedToCache)
                                    {
                                        treeDictionary.Remove(altHighLimitExpression);
                                    }

                                    throw dataLinkEx;
                                }
                            }
                            else if (tagName != null)
                            {
                                altLowLimitExpression = DataLinkConstants.PROPERTY_FUNCTION_HEADER + DataLinkConstants.FUNCTION_OPEN_PAREN
                                    + tagName.Trim() + DataLinkConstants.FunctionParameterSeparator
                                    + DataConstants.PROPERTY_LOW_LIMIT + DataLinkConstants.FUNCTION_CLOSE_PAREN;
                                advDataLink.AltLowLimit = altLowLimitExpression;

                                if (!treeDictionary.ContainsKey(altLowLimitExpression))
                                {
                                    tree = this.ParseExpression(altLowLimitExpression);
                                    treeDictionary.Add(altLowLimitExpression, tree);
                                }
                            }

                            // For position properties, the design-time from/to values are saved
                            // while OffSet is still null, and TransformFrom is then replaced by
                            // the element's current position.
                            if (advDataLink.PropertyName == DataLinkConstants.CANVASLEFT_PROPERTY)
                            {
                                // This to ensure that CanvasLeft / Canvas.Top overwites position set in DesignTime only once, 
                                // this part to be done only once inside the EA.
                                if (advDataLink.OffSet == null)
                                {
                                    StoreOriginalFromAndTo(advDataLink);
                                }

                                advDataLink.TransformFrom = Canvas.GetLeft(element);
                            }
                            else if (advDataLink.PropertyName == DataLinkConstants.CANVASTOP_PROPERTY)
                            {
                                // This to ensure that CanvasLeft / Canvas.Top overwites position set in DesignTime only once, 
                                // this part to be done only once inside the EA.
                                if (advDataLink.OffSet == null)
                                {
                                    StoreOriginalFromAndTo(advDataLink);
                                }

                                advDataLink.TransformFrom = Canvas.GetTop(element);
                            }
                            else if (advDataLink.PropertyName.EndsWith(DataLinkConstants.ADL_XAXIS))
                            {
                                // This to ensure that X-Axis Position / Y-Axis Position overwites position set in DesignTime only once, 
                                // this part to be done only once inside the EA.
                                if (advDataLink.OffSet == null)
                                {
                                    StoreOriginalFromAndTo(advDataLink);
                                }

                                // Axis properties are named after a Point property followed by
                                // ADL_XAXIS or ADL_YAXIS. The suffix is removed to read that
                                // Point, and its X or Y becomes TransformFrom.
                                var strPoint = advDataLink.PropertyName.Replace(DataLinkConstants.ADL_XAXIS, string.Empty);
                                var point = (Point)DataLinkThreadHelper.GetPropertyValue(element, strPoint, repository);
                                advDataLink.TransformFrom = point.X;
                            }
                            else if (advDataLink.PropertyName.EndsWith(DataLinkConstants.ADL_YAXIS))
                            {
                                // This to ensure that X-Axis Position / Y-Axis Position overwites position set in DesignTime only once, 
                                // this part to be done only once inside the EA.
                                if (advDataLink.OffSet == null)
                                {
                                    StoreOriginalFromAndTo(advDataLink);
                                }

                                string strPoint = advDataLink.PropertyName.Replace(DataLinkConstants.ADL_YAXIS, string.Empty);
                                Point point = (Point)DataLinkThreadHelper.GetPropertyValue(element, strPoint, repository);
                                advDataLink.TransformFrom = point.Y;
                            }

                            // The raw value and limit texts are listed for the element.
                            // GenerateDataItemComponentList looks each one up in the tree
                            // dictionary, and GetConstantAdvanceDataLink reads flags under the
                            // same keys. Generated default limits are not listed.
                            this.AddToAdvanceDataLinkList(element, valueExp);

                            if (!string.IsNullOrEmpty(highLimitExp))
                            {
                                this.AddToAdvanceDataLinkList(element, highLimitExp);
                            }

                            if (!string.IsNullOrEmpty(lowLimitExp))
                            {
                                this.AddToAdvanceDataLinkList(element, lowLimitExp);
                            }
                        }
                    }
                }
            }
        }

        private void TokenizeModifierConditions(FrameworkElement element, List<KeyValuePair<string, GenericNameBindingInfo>> resolvedBindingInfo, Dictionary<string, CommonTree> conditionTreeDictionary, Dictionary<string, CommonTree> treeDictionary, Modifier conditionModifier, bool isMandatoryModifier)
        {
            string conditionExp = null;
            string conditionExpKey;
            CommonTree tree = null;
            List<DataModel.Condition> invalidConditions = new List<DataModel.Condition>();

            // Invalid conditions are collected during the loop and removed only after it.
            for (int i = 0, count = conditionModifier.Conditions.Count; i < count; i++)
            {
                var condition = conditionModifier.Conditions[i];
                conditionExpKey = condition.Expression;

                try
                {
                    // The condition type is a flag set, so one condition can carry several
                    // overview and alarm flags at once.
                    ConditionType cType = DataLinkStaticHelper.GetConditionType(condition);

                    bool isOverview = (ConditionType.OverviewBlink == (cType & ConditionType.OverviewBlink))
                    || (ConditionType.OverviewColorChange == (cType & ConditionType.OverviewColorChange));

                    bool isAlarm = (ConditionType.AlarmColorChange == (cType & ConditionType.AlarmColorChange));

                    // In the mandatory modifier, a condition whose actions are all overview alarm
                    // blinking is handled like an alarm condition.
                    bool isAlarmMandatoryFromCreator = isMandatoryModifier ? IsFromNewOverviewTagMark(condition) : false;

                    // Overview takes precedence over alarm. Overview expressions have their GNs
                    // resolved by OverviewTagHelper from the initial values, must pass overview
                    // validation and are wrapped in the window function. Alarm ones are
                    // GN-replaced, validated as tags and wrapped in the tag function.
                    if (isOverview)
                    {
                        var overviewGN = new Dictionary<string, string>();
                        foreach (var item in resolvedBindingInfo)
                        {
                            overviewGN[item.Key] = item.Value.InitialResolvedValue;
                        }

                        conditionExp = ValidateOverview(conditionExpKey, overviewGN);
                        conditionExp = DataLinkConstants.iPCSWndFuncName + DataLinkConstants.FUNCTION_OPEN_PAREN + conditionExp.Trim() + DataLinkConstants.FUNCTION_CLOSE_PAREN;
                    }
                    else if (isAlarm || isAlarmMandatoryFromCreator)
                    {
                        List<KeyValuePair<string, GenericNameBindingValue>> constGN;
                        conditionExp = ExpressionHelper.ReplaceGN(conditionExpKey, resolvedBindingInfo, true, out constGN);
                        ValidateTag(conditionExp);
                        conditionExp = DataLinkConstants.iPCSTagFuncName + DataLinkConstants.FUNCTION_OPEN_PAREN + conditionExp.Trim() + DataLinkConstants.FUNCTION_CLOSE_PAREN;
                    }
                    else
                    {
                        // Ordinary conditions get GN and current-data replacement. The replaced
                        // text is recorded per element under the original text, so
                        // StoreDataItemComponentList can check it for bit-status references, and
                        // constant GNs are stored.
                        List<KeyValuePair<string, GenericNameBindingValue>> constGN;
                        conditionExp = ExpressionHelper.ReplaceGN(conditionExpKey, resolvedBindingInfo, true, out constGN);
                        conditionExp = this.ReplaceCurrentData(conditionExp, resolvedBindingInfo);

                        lock (repository.GNReplacedConditionList)
                        {
                            Dictionary<string, string> replacedGNConditionList;
                            if (!repository.GNReplacedConditionList.TryGetValue(element, out replacedGNConditionList))
                            {
                                replacedGNConditionList = new Dictionary<string, string>();
                                repository.GNReplacedConditionList[element] = replacedGNConditionList;
                            }

                            replacedGNConditionList[conditionExpKey] = conditionExp;
                        }

                        if (constGN.Count > 0)
                        {
                            this.StoreConstGNsToRepository(element, constGN);
                        }
                    }

                    // Every condition is parsed after rewriting, but only ordinary ones must have
                    // a conditional root; the wrapped overview and alarm expressions skip that
                    // check.
                    tree = this.ParseExpression(conditionExp);

                    if (!isOverview && !isAlarm && !isAlarmMandatoryFromCreator)
                    {
                        ValidateConditional(tree);
                    }

                    // Actions are tokenized only after the condition itself parsed. An invalid
                    // action is removed from the condition; it does not invalidate the condition.
                    this.TokenizeConditionActions(element, resolvedBindingInfo, treeDictionary, condition);

                    // The tree is stored under the original condition text, and the first
                    // occurrence is kept.
                    if (!conditionTreeDictionary.ContainsKey(conditionExpKey))
                    {
                        conditionTreeDictionary.Add(conditionExpKey, tree);
                    }

                    lock (this.repository.ConditionExpressionList)
                    {
                        this.repository.AddConditionExpression(element, conditionExpKey);
                    }

                    // Registration follows each type flag on its own, so a condition carrying both
                    // an overview and an alarm flag is rewritten as overview but still lands in
                    // the alarm lists.
                    if (ConditionType.AlarmColorChange == (cType & ConditionType.AlarmColorChange))
                    {
                        lock (this.repository.AlarmColorChangeConditionExpression)
                        {
                            this.repository.AddAlarmColorChangeCondition(element, conditionExpKey);
                        }
                    }

                    if (ConditionType.AlarmSpecificBlinking == (cType & ConditionType.AlarmSpecificBlinking))
                    {
                        lock (this.repository.AlarmBlinkingConditionExpression)
                        {
                            this.repository.AddAlarmBlinkCondition(element, conditionExpKey);
                        }
                    }

                    if (ConditionType.OverviewBlink == (cType & ConditionType.OverviewBlink))
                    {
                        lock (repository.OverviewBlinkConditionExpression)
                        {
                            this.repository.AddOverviewBlinkCondition(element, conditionExpKey);
                        }
                    }

                    if(ConditionType.OverviewColorChange == (cType & ConditionType.OverviewColorChange))
                    {
                        lock (repository.OverviewColorChangeConditionExpression)
                        {
                            this.repository.AddOverviewColorChangeCondition(element, conditionExpKey);
                        }
                    }
                }
                catch (RecognitionException recException)
                {
                    Logger.Instance.Debug(Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common.Properties.DataLink.ERROR_PARSING + conditionExpKey, recException);

                    invalidConditions.Add(condition);
                }
                catch (DataLinkValidationException dataLinkEx)
                {
                    Logger.Instance.Debug(Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common.Properties.DataLink.ERROR_VALIDATION, dataLinkEx);

                    invalidConditions.Add(condition);
                }
            }

            // Removed conditions no longer count toward the check that decides initial data below.
            foreach (DataModel.Condition condition in invalidConditions)
            {
                conditionModifier.Conditions.Remove(condition);
            }

            // Always-executed modifiers with surviving conditions mark the element to fetch initial data.
            if (conditionModifier.Conditions.Count > 0 && conditionModifier.ExecutionMode == TYPE_EXECUTIONMODE.SINGLEEXECUTION)
            {
                lock (this.repository.GraphicComponentsWithInitData)
                {
                    if (!this.repository.GraphicComponentsWithInitData.Contains(element))
                    {
                        this.repository.GraphicComponentsWithInitData.Add(element);
                    }
                }
            }
        }

        private static bool IsFromNewOverviewTagMark(DataModel.Condition condition)
        {
            // True only for a non-empty action list in which every action is a Blinking of type
            // ALARM_OVERVIEW_BLINKING; the loop stops at the first other action, so the count
            // falls short. Two such blinkings give true, one blinking plus a ColorChange gives
            // false, and null or no actions give false.
            if (condition != null
               && condition.ActionTypes != null
               && condition.ActionTypes.Count > 0)
            {
                var blinkingCount = 0;

                foreach (var action in condition.ActionTypes)
                {                  
                    Blinking blinking;

                    if (!((blinking = action as Blinking) != null && blinking.TypeBlinking == TYPE_BLINKING.ALARM_OVERVIEW_BLINKING))
                    {
                        break;
                    }
                    else
                    {
                        blinkingCount++;
                    }
                }

                return (blinkingCount == condition.ActionTypes.Count);
            }
            else
            {
                return false;
            }
        }

        private void TokenizeConditionActions(FrameworkElement element, List<KeyValuePair<string, GenericNameBindingInfo>> resolvedBindingInfo, Dictionary<string, CommonTree> treeDictionary, DataModel.Condition condition)
        {
            // list of actions to be removed from the condition
            var invalidActions = new List<ActionType>();
            // Each action is classified. Expression-carrying actions are parsed and registered,
            // ColorChange and Blinking of type LogicTrue are removed, and an InvertColor registers
            // the element.
            foreach (ActionType action in condition.ActionTypes)
            {
                string actionExp = null;
                try
                {
                    var preCreatedAction = false;

                    if (action is ReplaceText)
                    {
                        // A ReplaceText treated as text skips everything, including InitAction and
                        // the visibility rename.
                        if ((action as ReplaceText).IsTreatAsText)
                        {
                            continue;
                        }
                        else
                        {
                            actionExp = (action as ReplaceText).Text;
                        }
                    }
                    else if (action is Set
                        && ((action as Set).To is string))
                    {                       
                        // A Set contributes an expression only when its To value is a string.
                        actionExp = (action as Set).To + "";
                    }
                    else if (action is ColorChange
                        && (action as ColorChange).ColorChangeType == TYPE_COLORCHANGE.LogicTrue)
                    {
                        preCreatedAction = true;                        
                    }
                    else if (action is Blinking
                        && (action as Blinking).TypeBlinking == TYPE_BLINKING.LogicTrue)
                    {
                        preCreatedAction = true;
                    }
                    else if (action is InvertColor
                        && !this.repository.GraphicComponentsWithInvertColor.Contains(element))
                    {
                        // The element is recorded once in GraphicComponentsWithInvertColor; the
                        // action then goes on to InitAction like any other.
                        this.repository.GraphicComponentsWithInvertColor.Add(element);
                    }

                    if (preCreatedAction)
                    {
                        // this is the default valeus of iPCS controls (Red and blinking)
                        invalidActions.Add(action);
                    }
                    else
                    {
                        if (actionExp != null)
                        {
                            List<KeyValuePair<string, GenericNameBindingValue>> constGN;

                            // Action texts get the same GN and current-data replacement as data
                            // links and must be non-conditional. They are cached under their raw
                            // text and registered as the element's action expressions.
                            var datalinkExpression = ExpressionHelper.ReplaceGN(actionExp, resolvedBindingInfo, false, out constGN);
                            datalinkExpression = this.ReplaceCurrentData(datalinkExpression, resolvedBindingInfo);
                            if (constGN.Count > 0)
                            {
                                this.StoreConstGNsToRepository(element, constGN);
                            }

                            var tree = this.ParseExpression(datalinkExpression);

                            ValidateNonConditional(tree);  // validate again. (because it should be nonconditional)
                            if (!treeDictionary.ContainsKey(actionExp))
                            {
                                treeDictionary.Add(actionExp, tree);
                            }

                            // store identity for this evaluation and evaluate in upon received event
                            lock (repository.ActionExpressionList)
                            {
                                repository.AddActionExpression(element, actionExp);                              
                            }
                        }

                        // InitAction runs before the visibility rename, so property-path support
                        // is checked against the name the action was loaded with. Both also run
                        // for actions without an expression, such as a ColorChange that is not
                        // LogicTrue.
                        InitAction(element, action);
                        ChangeVisibilityProperty(element, action);
                    }
                }
                catch (RecognitionException ex)
                {
                    // A parse or validation failure removes only this action.
                    Logger.Instance.Debug(Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common.Properties.DataLink.ERROR_PARSING + actionExp, ex);

                    // Action is invalid, case it to be removed from the condition
                    invalidActions.Add(action);
                }
                catch (DataLinkValidationException validException)
                {
                    Logger.Instance.Debug(Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common.Properties.DataLink.ERROR_VALIDATION, validException);
                    
                    // Action is invalid, case it to be removed from the condition
                    invalidActions.Add(action);
                }
            }

            // Remove the invalid actions
            foreach (var action in invalidActions)
            {
                condition.ActionTypes.Remove(action);
            }
        }

        private bool AddExpressionToTreeList(List<KeyValuePair<string, GenericNameBindingInfo>> resolvedBindingInfo, Dictionary<string, CommonTree> treeDictionary, FrameworkElement element, string expression)
        {
            // Returns true only when this call added the raw expression, so callers can undo
            // exactly their own additions. An expression already present is neither re-parsed nor
            // re-validated.
            var addedToCache = false;

            if (!treeDictionary.ContainsKey(expression))
            {
                List<KeyValuePair<string, GenericNameBindingValue>> constGN;
                var dataLinkExpression = ExpressionHelper.ReplaceGN(expression, resolvedBindingInfo, false, out constGN);
                dataLinkExpression = this.ReplaceCurrentData(dataLinkExpression, resolvedBindingInfo);
                if (constGN.Count > 0)
                {
                    this.StoreConstGNsToRepository(element, constGN);
                }

                var tree = this.ParseExpression(dataLinkExpression);
                ValidateNonConditional(tree); // validate again. (because it should be nonconditional)
                treeDictionary.Add(expression, tree);

                addedToCache = true;
            }

            return addedToCache;
        }

        private void AddToAdvanceDataLinkList(FrameworkElement element, string expression)
        {
            List<string> advDLList = null;
            lock (this.repository.AdvanceDataLinkList)
            {
                // The per-element list is created on first use, and each expression is kept once
                // in first-seen order.
                if (!this.repository.AdvanceDataLinkList.TryGetValue(element, out advDLList))
                {
                    advDLList = new List<string>();
                    this.repository.AdvanceDataLinkList.Add(element, advDLList);
                }

                if (!advDLList.Contains(expression))
                {
                    advDLList.Add(expression);
                }
            }
        }

        private void AddToSimpleDataLinkList(FrameworkElement element, string expression, SimpleDataLink simpleDataLink)
        {
            lock (this.repository.SimpleDataLinkList)
            {
                if (!this.repository.SimpleDataLinkList.ContainsKey(element))
                {
                    this.repository.SimpleDataLinkList.Add(element, new List<string>());
                }

                // Each expression is listed once. Links without an alternate value are inserted at
                // index 0, so their order is reversed: links A then B, both without alternate
                // values, give B, A, and any alternate-value links follow them.
                if (!this.repository.SimpleDataLinkList[element].Contains(expression))
                {
                    if (simpleDataLink.AlternateValue == null || simpleDataLink.AlternateValue.ToString() == string.Empty)
                    // Insert the datalink with empty alternative value in the front so that it will be evaluate before the one with alternate value automatic
                    {
                        this.repository.SimpleDataLinkList[element].Insert(0, expression);
                    }
                    else
                    {
                        this.repository.SimpleDataLinkList[element].Add(expression);
                    }
                }
            }
        }

        private void QueueExplicitSimpleDataLink(FrameworkElement element, SimpleDataLink simpleDataLink, object result)
        {
            var updateAction = new UpdateAction();
            updateAction.WholePropertyName = simpleDataLink.PropertyName;
            updateAction.Element = element;
            var actualPropertyName = (String)null;
            var fromCache = false;
            var subElement = (object)null;
            updateAction.IsUsePropertyPath = simpleDataLink.IsUsingPropertyPath;
            // Resolves the object and property the value is written to; property-path links use
            // the property name as is, with no sub element.
            subElement = this.GetSubElement(simpleDataLink.PropertyName, element, element, simpleDataLink.IsUsingPropertyPath, out actualPropertyName, out fromCache);

            // When no actual property name was found, for example because of an out-of-range
            // collection index, nothing is queued.
            if (!string.IsNullOrEmpty(actualPropertyName))
            {
                updateAction.PropertyName = actualPropertyName;
                updateAction.SubElement = subElement;
                updateAction.Value = result;
                // The value is converted to a Color or brush when the target property needs one,
                // the property's original value is saved once, and the action is queued under its
                // target.
                this.TryConvertValueToColor(element, result, updateAction, actualPropertyName, subElement, simpleDataLink.IsUsingPropertyPath);

                this.SaveOriginalDataLinkProperty(element, simpleDataLink.PropertyName, subElement, actualPropertyName);
                this.QueueUpdateAction(updateAction);
            }
        }

        private void StoreConstGNsToRepository(FrameworkElement element, List<KeyValuePair<string, GenericNameBindingValue>> constGNList)
        {
            lock (repository.ConstantGNList)
            {
                // Constants are kept per element, and the first binding value per key wins.
                if (!repository.ConstantGNList.ContainsKey(element))
                {
                    repository.ConstantGNList[element] = new Dictionary<string, GenericNameBindingValue>();
                }

                foreach (var item in constGNList)
                {
                    if (!repository.ConstantGNList[element].ContainsKey(item.Key))
                    {
                        // If the BindingValue is an empty string, set it to null.  
                        // Keep the prior behavior of t3hat when a binding was not found this
                        // was treated as an empty string and not as if it were literally missing for *SetEngineeringInfo
                        var sourceValue = item.Value;
                        if (sourceValue.BindingValue is string && String.IsNullOrEmpty(sourceValue.BindingValue as string))
                        {
                            sourceValue.BindingValue = null;
                        }

                        repository.ConstantGNList[element].Add(item.Key, sourceValue);
                    }
                }
            }
        }

        private void TryConvertValueToColor(FrameworkElement element, object result, UpdateAction action, string actualPropertyName, object subElement, bool isUsePropertyPath)
        {
            Type propType = null;

            // The property type comes from the property-path helper, from the element itself when
            // there is no sub element, or otherwise from the sub element.
            if (isUsePropertyPath)
            {
                propType = UsePropertyPath.GetPropertyType(element as IUsePropertyPath, actualPropertyName);
            }
            else if (subElement == null)
            {
                propType = DataLinkThreadHelper.GetPropertyType(element, actualPropertyName, repository);
            }
            else
            {
                propType = DataLinkThreadHelper.GetNonDOPropertyType(element, subElement, actualPropertyName, repository);
            }

            if (propType != null
                && (propType == typeof(Color) || propType == typeof(Brush)))
            {
                object colorObject = null;

                // Strings such as 'Red' or '#FF00FF00' are parsed with ColorConverter; other
                // values go through CreateColorFromUInt64. If no colour results, the action keeps
                // its unconverted value.
                if (result is String)
                {
                    ColorConverter converter = new ColorConverter();
                    try
                    {
                        colorObject = converter.ConvertFrom(result);
                    }
                    catch (Exception e)
                    {
                        Logger.Instance.Debug("TryConvertValueToColor - Unable to convert " + result.ToString() + " to Color.", e);
                    }
                }
                else
                {
                    colorObject = DataLinkStaticHelper.CreateColorFromUInt64(result);
                }

                if (colorObject != null)
                {
                    Color color = (Color)colorObject;
                    // Brush properties get a new SolidColorBrush of the colour, and Color
                    // properties get the colour itself.
                    if (propType == typeof(Brush))
                    {
                        SolidColorBrush solidColorBrush = new SolidColorBrush(color);
                        action.Value = solidColorBrush;
                    }
                    else
                    {
                        action.Value = color;
                    }
                }
            }
        }

        private static void StoreOriginalFromAndTo(AdvanceDataLink aDL)
        {
            try
            {
                aDL.OriginalFrom = Convert.ToDouble(aDL.TransformFrom);
                aDL.OriginalTo = Convert.ToDouble(aDL.TransformTo);
            }
            catch (FormatException ex)
            {
                Logger.Instance.Debug("DataLinkRuntimeController:StoreOriginalFromAndTo", ex);
                aDL.OriginalFrom = null;
                aDL.OriginalTo = null;
            }
            catch (OverflowException ex)
            {
                Logger.Instance.Debug("DataLinkRuntimeController:StoreOriginalFromAndTo", ex);
                aDL.OriginalFrom = null;
                aDL.OriginalTo = null;
            }
        }

        private void ChangeVisibilityProperty(FrameworkElement element, ActionType action)
        {
            // In runtime mode, visibility driven by a Blinking (on Visibility or with no property)
            // or by a Set on Visibility is redirected to IntermediateVisibilityProperty. Debug
            // mode and IManageDelayedData elements keep the real property.
            if (mode != DataLinkMode.DebugMode && !(element is IManageDelayedData))
            {
                Blinking blink = action as Blinking;
                Set set = action as Set;
                if (blink != null)
                {
                    if (blink.PropertyName == DataLinkConstants.VISIBILITY_PROPERTY || string.IsNullOrEmpty(blink.PropertyName))
                    {
                        blink.PropertyName = DataLinkConstants.IntermediateVisibilityProperty;
                    }
                }
                else if (set != null)
                {
                    if (set.AttributeName == DataLinkConstants.VISIBILITY_PROPERTY)
                    {
                        set.AttributeName = DataLinkConstants.IntermediateVisibilityProperty;
                    }
                }
            }
        }

        private void InitAction(FrameworkElement element, ActionType action)
        {
            this.SetIsPropertyPath(element, action);

            // Only shapes are adjusted. A ColorChange or Blinking aimed at Fill is moved to Stroke
            // when the fill is missing or a fully transparent solid colour, and a Blinking with no
            // property targets Stroke. Non-solid fills stay on Fill.
            if (element is Shape)
            {
                if (action is ColorChange
                    || action is Blinking)
                {
                    Shape shape = element as Shape;
                    ColorChange colorAction = action as ColorChange;
                    Blinking blinkingAction = action as Blinking;

                    if (colorAction != null)
                     {
                         if (colorAction.PropertyName == DataLinkConstants.FillProperty)
                         {
                            if (shape.Fill == null
                                || (shape.Fill is SolidColorBrush && (shape.Fill as SolidColorBrush).Color.A == 0))
                            {
                                colorAction.PropertyName = DataLinkConstants.StrokeProperty;
                                if (Logger.Instance.IsTraceEnabled)
                                {
                                    Logger.Instance.Trace("Changed Color Change Action Property From Fill To Stroke.");
                                }
                            }
                        }
                     }
                     else if (blinkingAction != null)
                     {
                         if (blinkingAction.PropertyName == DataLinkConstants.FillProperty)
                         {
                            if (shape.Fill == null
                                || (shape.Fill is SolidColorBrush && (shape.Fill as SolidColorBrush).Color.A == 0))
                            {
                                 blinkingAction.PropertyName = DataLinkConstants.StrokeProperty;
                                 if (Logger.Instance.IsTraceEnabled)
                                 {
                                    Logger.Instance.Trace("Changed Blinking Property From Fill To Stroke.");
                                 }
                            }
                        }
                        else if (string.IsNullOrEmpty(blinkingAction.PropertyName))
                        {
                            blinkingAction.PropertyName = DataLinkConstants.StrokeProperty;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Set IsSupportedPropertyPath for each of the IBGCPropertyPath actions and conditions.
        /// Also set IsSecondPropertyPath for InvertColor actions.
        /// </summary>
        /// <param name="element"></param>
        /// <param name="action"></param>
        private void SetIsPropertyPath(FrameworkElement element, ActionType action)
        {
            // Only elements implementing IUsePropertyPath are affected. The property name is taken
            // according to the action type; action types not listed are checked with an empty
            // name.
            if (element is IUsePropertyPath)
            {
                IUsePropertyPath iElement = element as IUsePropertyPath;
                string propertyName = string.Empty;
                string secondPropertyName = string.Empty;

                if (action is Blinking)
                {
                    propertyName = (action as Blinking).PropertyName;
                }
                else if (action is ColorChange)
                {
                    propertyName = (action as ColorChange).PropertyName;
                }
                else if (action is InvertColor)
                {
                    propertyName = (action as InvertColor).FirstProperty;
                    secondPropertyName = (action as InvertColor).SecondProperty;
                    (action as InvertColor).IsSecondPropertyPath = (iElement.IsSupportedPropertyPath(secondPropertyName));
                }
                else if (action is ReplaceFile)
                {
                    propertyName = (action as ReplaceFile).PropertyName;
                }
                else if (action is ReplaceText)
                {
                    propertyName = (action as ReplaceText).PropertyName;
                }
                else if (action is Set)
                {
                    propertyName = (action as Set).AttributeName;
                }

                action.IsUsingPropertyPath = (iElement.IsSupportedPropertyPath(propertyName));
            }
        }

        private static string ValidateOverview(string expression, Dictionary<string, string> resolvedGN)
        {
            // Returns the expression with its GNs replaced by OverviewTagHelper. When the result
            // fails overview validation, a DataLinkValidationException naming the original
            // expression is logged and thrown.
            var overviewTagHelper = new OverviewTagHelper();
            var replacedExpression = overviewTagHelper.ReplaceGNView(expression, resolvedGN);
            if (!ExpressionHelper.ValidateOverview(replacedExpression))
            {
                string errMsg = string.Format(Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common.Properties.DataLink.INVALID_TAG_NAME, expression);
                var validEx = new DataLinkValidationException(errMsg);
                Logger.Instance.Debug("DataLinkRuntimeController:ValidateOverview - " + errMsg, validEx);
                throw validEx;
            }

            return replacedExpression;
        }

        private static void ValidateTag(string expression)
        {
            // Throws a logged DataLinkValidationException when the text is not a valid tag.
            if (!ExpressionHelper.ValidateTag(expression))
            {
                string errMsg = string.Format(Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common.Properties.DataLink.INVALID_TAG_NAME, expression);
                var validEx = new DataLinkValidationException(errMsg);
                Logger.Instance.Debug("DataLinkRuntimeController:ValidateTag - " + errMsg, validEx);
                throw validEx;
            }
        }

        private static void ValidateConditional(CommonTree tree)
        {
            // Accepts the expression only when its root token type is one of the listed parser
            // types; any other root is rejected, with the printed tree in the message.
            switch (tree.Type)
            {
                case 6:
                case 7:
                case 9:
                case 12:
                case 13:
                case 14:
                case 15:
                case 16:
                case 17:
                case 18:
                case 19:
                case 27:
                case 33:
                case 34:
                    break;
                default:
                    string errMsg = string.Format(Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common.Properties.DataLink.INVALID_CONDITIONAL_EXPRESSION, tree.ToStringTree());
                    var validEx = new DataLinkValidationException(errMsg);
                    Logger.Instance.Debug("DataLinkRuntimeController:ValidateConditional - " + errMsg, validEx);
                    throw validEx;
            }
        }

        private static void ValidateNonConditional(CommonTree tree)
        {
            // Rejects exactly the root types ValidateConditional accepts, plus type 8. A root of
            // type 8 therefore passes neither check, and every other unlisted type is allowed
            // here.
            switch (tree.Type)
            {
                case 6:
                case 7:
                case 8:
                case 9:
                case 12:
                case 13:
                case 14:
                case 15:
                case 16:
                case 17:
                case 18:
                case 19:
                case 27:
                case 33:
                case 34:
                    string errMsg = string.Format(Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common.Properties.DataLink.INVALID_NONCONDITIONAL_EXPRESSION, tree.ToStringTree());
                    var validEx = new DataLinkValidationException(errMsg);
                    Logger.Instance.Debug("DataLinkRuntimeController:ValidateNonConditional - " + errMsg, validEx);
                    throw validEx;
                default:
                    break;
            }
        }
        #endregion Private Methods
    }
}
