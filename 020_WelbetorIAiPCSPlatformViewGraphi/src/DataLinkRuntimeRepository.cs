using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Reflection;
using System.ComponentModel;

using Antlr.Runtime.Tree;

using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Runtime;
using DataLinkCommon = Welbetor.IA.iPCS.Platform.View.Graphic.DataLink;
using DataLinkSourceCommon = Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkSourceProvider.Common;
using IGD =  Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Runtime;
using DataLinkRuntime = Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Runtime;
using DataLinkDataModel = Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel;
using DataLinkAddinIf = Welbetor.IA.iPCS.Platform.View.Graphic.DataLink;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink
{
    /// <summary>
    /// Repository that is in charge in holding data structure that will be needed by Data Link.
    /// </summary>
    public class DataLinkRuntimeRepository
    {
        #region Private members

        /// <summary>
        /// Keyed by component. The inner map holds the replaced alternate-value text per generic
        /// name, so the original text can be put back later.
        /// </summary>
        private Dictionary<FrameworkElement, Dictionary<String, String>> replacedAlternateValue;
        private Dictionary<FrameworkElement, Dictionary<string, List<String>>> requestedEngineeringInfoCache;
        private Dictionary<FrameworkElement, Dictionary<string, String>> gnReplacedConditionList;
        private Dictionary<FrameworkElement, Boolean> itemMissingList;
        
        private List<FrameworkElement> withDataItem;

        private List<FrameworkElement> componentsWithData;
        private Dictionary<Color, SolidColorBrush> solidColorBrushes;
        
        private bool afterRenderProcessed;
        private List<PendingAdvanceDataLinkParam> pendingAdvanceDataLink;
        private Dictionary<FrameworkElement, Dictionary<string, SubElementContent>> subElementList;

        private Color defaultColor;
        private Brush defaultBrush;

        private Color canvasBackground;
        private Color transparentInvertBackgroundColor;

        private Dictionary<FrameworkElement, List<DataLinkDataModel.AdvanceDataLink>> constantAdvanceDataLink;

        private Dictionary<FrameworkElement, DataLinkDataModel.DataLinkModifier> originalModifierList;

        private Brush flashOffBrush;
       
        /// <summary>
        /// Keyed by object rather than FrameworkElement, so entries may belong to sub-parts as well
        /// as whole components. Only a full clear empties it.
        /// </summary>
        private Dictionary<object, Dictionary<string, DataLinkRuntime.UpdateAction>> updateActionBuffer;
        private Dictionary<object, Dictionary<string, object>> currentPropertyValue;

        private List<FrameworkElement> graphicComponentsWithInitData;
        private List<object> initDataRetrieval;

        private Dictionary<object, string> initBlinkingStatusItems;
        private Dictionary<object, string> initColorChangeItems;

        private List<FrameworkElement> noDataItemGraphicComponentList;

        /// <summary>
        /// Per-object reflection lookups keyed by property name. Only a full clear empties it, so
        /// entries outlive a normal Clear.
        /// </summary>
        private Dictionary<object, Dictionary<string, PropertyInfo>> propertyInfoCache;

        private List<Object> subscribedDataItems;
        private Dictionary<Object, String> subscribedBlinkingStatusItems;
        private Dictionary<Object, String> subscribedColorChangeItems;
        private List<Object> subscribedEngInfo;
        private List<Object> subscribedInitData;

        private Dictionary<object, Dictionary<string, PropertyDescriptor>> propertyDescriptorCache;

        private Dictionary<FrameworkElement, Dictionary<string, Component.GenericNameBindingValue>> constantGNList;

        /// <summary>
        /// Keyed by data item name. Emptied on every Clear.
        /// </summary>
        private Dictionary<string, object> blinkingStatusTable;
        private Dictionary<string, object> itemColorTable;
        private Dictionary<FrameworkElement, List<string>> associatedItemList;
        private Dictionary<FrameworkElement, List<string>> simpleDataLinkList;
        private Dictionary<FrameworkElement, List<string>> advanceDataLinkList;
        private Dictionary<FrameworkElement, List<string>> conditionExpressionList;
        private Dictionary<FrameworkElement, List<string>> actionExpressionList;
        private Dictionary<FrameworkElement, List<string>> alarmBlinkingConditionExpression;
        private Dictionary<FrameworkElement, List<string>> alarmColorChangeConditionExpression;
        private Dictionary<FrameworkElement, List<string>> overviewBlinkConditionExpression;
        private Dictionary<FrameworkElement, List<string>> overviewColorChangeConditionExpression;
        private Dictionary<FrameworkElement, Dictionary<string, object>> originalPropertyList;
        private Dictionary<FrameworkElement, Dictionary<string, object>> originalDataLinkPropertyList;
        /// <summary>
        /// Incoming item changes wait here in arrival order. Only a full clear drops them.
        /// </summary>
        private Queue<DataLinkSourceCommon.DataItemChangedEventArgs> dataUpdateList;
        private Dictionary<string, object> dataItemValueTable;
        private Dictionary<string, object> initialDataValueTable;
        private Dictionary<FrameworkElement, DataLinkDataModel.DataLinkModifier> dataLinkModifierList;
        private Dictionary<FrameworkElement, Dictionary<string, CommonTree>> expressionTokenList;
        /// <summary>
        /// Reverse index from a data item name to the components bound to it. A single component
        /// can appear under several item names.
        /// </summary>
        private Dictionary<string, List<FrameworkElement>> dataItemGraphicComponentList;
        private Dictionary<object, Dictionary<string, UpdateAction>> updateActionList;
        private Dictionary<FrameworkElement, Dictionary<DataLinkDataModel.Condition, Dictionary<string, FlashingAction>>> flashingActionList;
        private List<FrameworkElement> graphicComponentsWithInvertColor;
        /// <summary>
        /// Three levels: data item name, then component, then that component's bit status trees.
        /// AddBitStatusExpression keeps each innermost list free of duplicates.
        /// </summary>
        private Dictionary<string, Dictionary<FrameworkElement, List<ITree>>> dataItemBitStatusExpressionList;
        private Dictionary<string, CommonTree> uniqueTreeList;
        private Dictionary<FrameworkElement, Dictionary<string, CommonTree>> conditionTokenList;

        /// <summary>
        /// The only member not rebuilt or reset by Clear; it lives as long as the repository.
        /// </summary>
        private IGD.ComponentQueryManager queryManager;
        #endregion

        /// <summary>
        /// Constructs a DataLinkRuntimeRepository object.
        /// </summary>
        public DataLinkRuntimeRepository()
        {
            dataUpdateList = new Queue<DataLinkSourceCommon.DataItemChangedEventArgs>();
            dataItemValueTable = new Dictionary<string, object>();
            initialDataValueTable = new Dictionary<string, object>();
            dataLinkModifierList = new Dictionary<FrameworkElement, DataLinkDataModel.DataLinkModifier>();
            expressionTokenList = new Dictionary<FrameworkElement, Dictionary<string, CommonTree>>();
            dataItemGraphicComponentList = new Dictionary<string, List<FrameworkElement>>();
            originalPropertyList = new Dictionary<FrameworkElement, Dictionary<string, object>>();
            originalDataLinkPropertyList = new Dictionary<FrameworkElement, Dictionary<string, object>>();
            updateActionList = new Dictionary<object, Dictionary<string, UpdateAction>>();
            flashingActionList = new Dictionary<FrameworkElement, Dictionary<DataLinkDataModel.Condition, Dictionary<string, FlashingAction>>>();
            simpleDataLinkList = new Dictionary<FrameworkElement, List<string>>();
            advanceDataLinkList = new Dictionary<FrameworkElement, List<string>>();
            conditionExpressionList = new Dictionary<FrameworkElement, List<string>>();
            actionExpressionList = new Dictionary<FrameworkElement, List<string>>();
            associatedItemList = new Dictionary<FrameworkElement, List<string>>();
            alarmBlinkingConditionExpression = new Dictionary<FrameworkElement, List<string>>();
            alarmColorChangeConditionExpression = new Dictionary<FrameworkElement, List<string>>();
            overviewBlinkConditionExpression = new Dictionary<FrameworkElement, List<string>>();
            overviewColorChangeConditionExpression = new Dictionary<FrameworkElement, List<string>>();
            blinkingStatusTable = new Dictionary<string, object>();
            itemColorTable = new Dictionary<string, object>();
            constantGNList = new Dictionary<FrameworkElement, Dictionary<string, Component.GenericNameBindingValue>>();
            propertyDescriptorCache = new Dictionary<object, Dictionary<string, PropertyDescriptor>>();
            propertyInfoCache = new Dictionary<object, Dictionary<string, PropertyInfo>>();
            subscribedDataItems = new List<Object>();
            subscribedBlinkingStatusItems = new Dictionary<Object, String>();
            subscribedColorChangeItems = new Dictionary<Object, String>();
            subscribedEngInfo = new List<object>();
            subscribedInitData = new List<Object>();
            noDataItemGraphicComponentList = new List<FrameworkElement>();
            initDataRetrieval = new List<object>();
            initBlinkingStatusItems = new Dictionary<object, string>();
            initColorChangeItems = new Dictionary<object, string>();
            graphicComponentsWithInitData = new List<FrameworkElement>();
            currentPropertyValue = new Dictionary<object, Dictionary<string, object>>();
            updateActionBuffer = new Dictionary<object, Dictionary<string, IGD.UpdateAction>>();
            originalModifierList = new Dictionary<FrameworkElement, DataLinkDataModel.DataLinkModifier>();
            constantAdvanceDataLink = new Dictionary<FrameworkElement, List<DataLinkDataModel.AdvanceDataLink>>();
            subElementList = new Dictionary<FrameworkElement, Dictionary<string, SubElementContent>>();
            graphicComponentsWithInvertColor = new List<FrameworkElement>();
            dataItemBitStatusExpressionList = new Dictionary<string, Dictionary<FrameworkElement, List<ITree>>>();
            pendingAdvanceDataLink = new List<PendingAdvanceDataLinkParam>();
            solidColorBrushes = new Dictionary<Color, SolidColorBrush>();
            uniqueTreeList = new Dictionary<string, CommonTree>();
            // Starts false. Clear never resets it, so it keeps its value across activations until
            // a caller sets it.
            afterRenderProcessed = false;
            componentsWithData = new List<FrameworkElement>();
            conditionTokenList = new Dictionary<FrameworkElement, Dictionary<string, CommonTree>>();
            withDataItem = new List<FrameworkElement>();

            itemMissingList = new Dictionary<FrameworkElement, Boolean>();
            gnReplacedConditionList = new Dictionary<FrameworkElement, Dictionary<String, String>>();
            requestedEngineeringInfoCache = new Dictionary<FrameworkElement, Dictionary<String, List<String>>>();
            replacedAlternateValue = new Dictionary<FrameworkElement, Dictionary<string, string>>();
            queryManager = new DataLinkRuntime.ComponentQueryManager();
        }

        /// <summary>
        /// Log the datas in the repository
        /// </summary>
        public void Log()
        {
        }

        /// <summary>
        /// Clears all the data in repository
        /// </summary>
        public void Clear(bool clearAll)
        {
            // Clear empties collections in place rather than creating new ones, so references that
            // callers already hold stay valid and simply become empty.
            DataLinkCommon.Common.Logger.Instance.Debug("DataLinkRuntimeRepository:Clear - Entry");
            // Each collection is locked on its own instance, obtained through its property, so a
            // caller that locks the same instance elsewhere is held off while that one collection
            // is emptied. The locks are taken one after another and never nested, so Clear never
            // holds two of them at once. Another thread can still see some collections already
            // emptied while others still hold their old contents.
            lock (this.AdvanceDataLinkList)
            {
                this.AdvanceDataLinkList.Clear();
            }
            lock (this.AlarmBlinkingConditionExpression)
            {
                this.AlarmBlinkingConditionExpression.Clear();
            }
            lock (this.AssociatedItemList)
            {
                this.AssociatedItemList.Clear();
            }
            lock (this.ConditionExpressionList)
            {
                this.ConditionExpressionList.Clear();
            }
            lock (this.ActionExpressionList)
            {
                this.ActionExpressionList.Clear();
            }
            lock (this.DataItemGraphicComponentList)
            {
                this.DataItemGraphicComponentList.Clear();
            }
            lock (this.DataItemValueTable)
            {
                this.DataItemValueTable.Clear();
            }
            lock (this.DataLinkModifierList)
            {
                this.DataLinkModifierList.Clear();
            }
            lock (this.ExpressionTokenList)
            {
                this.ExpressionTokenList.Clear();
            }
            lock (this.InitialDataValueTable)
            {
                this.InitialDataValueTable.Clear();
            }
            lock (this.BlinkingStatusTable)
            {
                this.BlinkingStatusTable.Clear();
            }
            lock (this.ItemColorTable)
            {
                this.ItemColorTable.Clear();
            }
            lock (this.SimpleDataLinkList)
            {
                this.SimpleDataLinkList.Clear();
            }
            // Since subscribed blinkg status is dynamically build, it need to be cleared
            // before activation.
            lock (this.SubscribedBlinkingStatusItems)
            {
                this.SubscribedBlinkingStatusItems.Clear();
            }
            // Since subscribed color change status is dynamically build, it need to be cleared
            // before activation.
            lock (this.SubscribedColorChangeItems)
            {
                this.SubscribedColorChangeItems.Clear();
            }
            lock (this.SubscribedDataItems)
            {
                this.SubscribedDataItems.Clear();
            }
            lock (this.SubscribedEngInfo)
            {
                this.SubscribedEngInfo.Clear();
            }
            lock (this.SubscribedInitData)
            {
                this.SubscribedInitData.Clear();
            }
            lock (this.InitBlinkingStatusItems)
            {
                this.InitBlinkingStatusItems.Clear();
            }
            lock (this.InitColorChangeItems)
            {
                this.InitColorChangeItems.Clear();
            }
            lock (this.InitDataRetrieval)
            {
                this.InitDataRetrieval.Clear();
            }
            lock (this.GraphicComponentsWithInitData)
            {
                this.GraphicComponentsWithInitData.Clear();
            }
            lock (this.ConstantGNList)
            {
                this.ConstantGNList.Clear();
            }
            lock (this.OverviewBlinkConditionExpression)
            {
                this.OverviewBlinkConditionExpression.Clear();
            }
            lock (this.OverviewColorChangeConditionExpression)
            {
                this.OverviewColorChangeConditionExpression.Clear();
            }
            lock (this.AlarmColorChangeConditionExpression)
            {
                this.AlarmColorChangeConditionExpression.Clear();
            }
            lock (this.NoDataItemGraphicComponentList)
            {
                this.NoDataItemGraphicComponentList.Clear();
            }
            lock (this.CurrentPropertyValue)
            {
                this.CurrentPropertyValue.Clear();
            }
            lock (this.ConstantAdvanceDataLink)
            {
                this.ConstantAdvanceDataLink.Clear();
            }
            lock (this.SubElementList)
            {
                this.SubElementList.Clear();
            }
            lock (this.GraphicComponentsWithInvertColor)
            {
                this.GraphicComponentsWithInvertColor.Clear();
            }
            lock (this.DataItemBitStatusExpressionList)
            {
                this.DataItemBitStatusExpressionList.Clear();
            }
            lock (this.UniqueTreeList)
            {
                this.UniqueTreeList.Clear();
            }
            lock (this.ConditionTokenList)
            {
                this.ConditionTokenList.Clear();
            }
            lock (this.WithDataItem)
            {
                this.WithDataItem.Clear();
            }
            lock (this.GNReplacedConditionList)
            {
                this.GNReplacedConditionList.Clear();
            }
            lock (this.RequestedEngineeringInfoCache)
            {
                this.RequestedEngineeringInfoCache.Clear();
            }
            lock (this.ReplacedAlternateValue)
            {
                this.ReplacedAlternateValue.Clear();
            }
            // With clearAll false, the pending update queue, update actions, reflection caches,
            // the brush cache, flashing actions, original modifiers, pending advance links,
            // ComponentsWithData, ItemMissingList and both brushes survive into the next
            // activation. Only a full clear drops them as well.
            if (clearAll)
            {
                // Dropping the queue discards any data changes that arrived but were not yet
                // applied.
                lock (this.DataUpdateList)
                {
                    this.DataUpdateList.Clear();
                }
                lock (this.UpdateActionList)
                {
                    this.UpdateActionList.Clear();
                }
                // Both reflection caches are keyed by object, so after a full clear, later lookups
                // rebuild their entries from scratch.
                lock (this.PropertyDescriptorCache)
                {
                    this.PropertyDescriptorCache.Clear();
                }
                lock (this.PropertyInfoCache)
                {
                    this.PropertyInfoCache.Clear();
                }
                lock (this.UpdateActionBuffer)
                {
                    this.UpdateActionBuffer.Clear();
                }
                lock (this.OriginalModifierList)
                {
                    this.OriginalModifierList.Clear();
                }
                lock (this.FlashingActionList)
                {
                    this.FlashingActionList.Clear();
                }
                lock (this.PendingAdvanceDataLink)
                {
                    this.PendingAdvanceDataLink.Clear();
                }
                // Emptying the brush cache means later lookups create new brush instances instead
                // of reusing the earlier ones.
                lock (this.SolidColorBrushes)
                {
                    this.SolidColorBrushes.Clear();
                }
                lock (this.ComponentsWithData)
                {
                    this.ComponentsWithData.Clear();
                }
                lock (this.ItemMissingList)
                {
                    this.ItemMissingList.Clear();
                }

                // The two brushes are plain fields rather than collections, so they are reset by
                // assignment and need no lock. Readers of FlashOffBrush and DefaultBrush must
                // handle null after a full clear.
                this.flashOffBrush = null;
                this.defaultBrush = null;
            }
            DataLinkCommon.Common.Logger.Instance.Debug("DataLinkRuntimeRepository:Clear - Exit");
        }        

        #region Public Members

        /// <summary>
        /// Store the replaced `alternate value bound GN to new value per `graphic component`
        /// to easily return back to GN string when graphic control is deselected.
        /// Stored GN here is based on before binding resolution of alternate value.
        /// </summary>
        public Dictionary<FrameworkElement, Dictionary<string, String>> ReplacedAlternateValue
        {
            get
            {
                return replacedAlternateValue;
            }
            set
            {
                replacedAlternateValue = value;
            }
        }

        /// <summary>
        /// Store the requested engineering info for each component.
        /// </summary>
        public Dictionary<FrameworkElement, Dictionary<string, List<String>>> RequestedEngineeringInfoCache
        {
            get
            {
                return requestedEngineeringInfoCache;
            }
            set
            {
                requestedEngineeringInfoCache = value;
            }
        }
        /// <summary>
        /// Key : FrameworkElement
        ///  Value : Dictionary<string, string>  : Dictionary to hold the Generic name and bound GN string
        ///                                         when replaced on custom expression
        /// </summary>
        public Dictionary<FrameworkElement, Dictionary<string, string>> GNReplacedConditionList
        {
            get
            {
                return gnReplacedConditionList;
            }
            set
            {
                gnReplacedConditionList = value;
            }
        }

        /// <summary>
        /// Keyed by component. Only a full clear empties it.
        /// </summary>
        public Dictionary<FrameworkElement, Boolean> ItemMissingList
        {
            get
            {
                return itemMissingList;
            }
            set
            {
                itemMissingList = value;
            }
        }

        /// <summary>
        /// Emptied on every Clear, unlike ComponentsWithData, which only a full clear empties.
        /// </summary>
        public List<FrameworkElement> WithDataItem
        {
            get
            {
                return withDataItem;
            }
            set
            {
                withDataItem = value;
            }
        }

        /// <summary>
        /// Gets or sets the components with data.
        /// </summary>
        /// <value>The components with data.</value>
        public List<FrameworkElement> ComponentsWithData
        {
            // Only a full clear empties this list, so its contents survive a normal Clear.
            get { return componentsWithData; }
            set { componentsWithData = value; }
        }

        /// <summary>
        /// Pre-stored solid color brushes
        /// </summary>
        public Dictionary<Color, SolidColorBrush> SolidColorBrushes
        {
            // Keyed by Color, so two equal colours share one cached brush. Only a full clear
            // empties it.
            get
            {
                return solidColorBrushes;
            }
            set
            {
                solidColorBrushes = value;
            }
        }

        /// <summary>
        /// Gets or sets the after render processed.
        /// </summary>
        /// <value>The after render processed.</value>
        public bool AfterRenderProcessed
        {
            // A plain field with no lock, and Clear leaves it alone.
            get { return afterRenderProcessed; }
            set { afterRenderProcessed = value; }
        }

        /// <summary>
        /// Gets or sets the pending advance data link.
        /// </summary>
        /// <value>The pending advance data link.</value>
        public List<PendingAdvanceDataLinkParam> PendingAdvanceDataLink
        {
            // Only a full clear empties this list, so pending entries survive a normal Clear.
            get { return pendingAdvanceDataLink; }
            set { pendingAdvanceDataLink = value; }
        }

        /// <summary>
        /// Gets or sets the sub element list.
        /// </summary>
        /// <value>The sub element list.</value>
        public Dictionary<FrameworkElement, Dictionary<string, SubElementContent>> SubElementList
        {
            get { return subElementList; }
            set { subElementList = value; }
        }
        
        /// <summary>
        /// Gets or sets the default color.
        /// </summary>
        /// <value>The default color.</value>
        public Color DefaultColor
        {
            get { return defaultColor; }
            set { defaultColor = value; }
        }

        /// <summary>
        /// Gets or sets the default brush.
        /// </summary>
        /// <value>The default brush.</value>
        public Brush DefaultBrush
        {
            get { return defaultBrush; }
            set { defaultBrush = value; }
        }

        /// <summary>
        /// Gets or sets the canvas background color.
        /// </summary>
        /// <value>The color.</value>
        public Color CanvasBackground
        {
            get
            {
                return this.canvasBackground;
            }
            set
            {
                this.canvasBackground = value;
            }
        }

        /// <summary>
        /// Gets or sets the transparent invert background color.
        /// </summary>
        /// <value>The transparent invert background color.</value>
        public Color TransparentInvertBackgroundColor
        {
            get
            {
                return this.transparentInvertBackgroundColor;
            }
            set
            {
                this.transparentInvertBackgroundColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the constant advance data link.
        /// </summary>
        /// <value>The constant advance data link.</value>
        public Dictionary<FrameworkElement, List<DataLinkDataModel.AdvanceDataLink>> ConstantAdvanceDataLink
        {
            get { return constantAdvanceDataLink; }
            set { constantAdvanceDataLink = value; }
        }

        /// <summary>
        /// Gets or sets the list of modified element previously changed by Data Link Modifier.
        /// </summary>
        /// <value>The list of element.</value>
        public Dictionary<FrameworkElement, DataLinkDataModel.DataLinkModifier> OriginalModifierList
        {
            get
            {
                return this.originalModifierList;
            }
            set
            {
                this.originalModifierList = value;
            }
        }

        /// <summary>
        /// Gets or sets the flash off brush.
        /// </summary>
        /// <value>The flash off brush.</value>
        public Brush FlashOffBrush
        {
            // Set to null by a full clear only.
            get { return flashOffBrush; }
            set { flashOffBrush = value; }
        }
        
        /// <summary>
        /// Gets or sets the update action buffer.
        /// </summary>
        /// <value>The update action buffer.</value>
        public Dictionary<object, Dictionary<string, DataLinkRuntime.UpdateAction>> UpdateActionBuffer
        {
            get
            {
                return updateActionBuffer;
            }
            set
            {
                updateActionBuffer = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the current property value.
        /// </summary>
        /// <value>The current property value.</value>
        public Dictionary<object, Dictionary<string, object>> CurrentPropertyValue
        {
            get
            {
                return currentPropertyValue;
            }
            set
            {
                currentPropertyValue = value;
            }
        }

        /// <summary>
        /// Gets or sets the graphic components with init data.
        /// </summary>
        /// <value>The graphic components with init data.</value>
        public List<FrameworkElement> GraphicComponentsWithInitData
        {
            get { return graphicComponentsWithInitData; }
            set { graphicComponentsWithInitData = value; }
        }

        /// <summary>
        /// Stores engineering info and initial data retrieval
        /// </summary>
        public List<Object> InitDataRetrieval
        {
            get
            {
                return initDataRetrieval;
            }
            set
            {
                initDataRetrieval = value;
            }
        }

        /// <summary>
        /// Stores initial blinking status of data item
        /// </summary>
        public Dictionary<object, String> InitBlinkingStatusItems
        {
            get
            {
                return initBlinkingStatusItems;
            }
            set
            {
                initBlinkingStatusItems = value;
            }
        }

        /// <summary>
        /// Stores initial color change status of data item
        /// </summary>
        public Dictionary<object, String> InitColorChangeItems
        {
            get
            {
                return initColorChangeItems;
            }
            set
            {
                initColorChangeItems = value;
            }
        }

        /// <summary>
        /// Gets or sets the no data item graphic component list.
        /// </summary>
        /// <value>The no data item graphic component list.</value>
        public List<FrameworkElement> NoDataItemGraphicComponentList
        {
            get { return noDataItemGraphicComponentList; }
            set { noDataItemGraphicComponentList = value; }
        }

        /// <summary>
        /// Gets or sets the property info cache.
        /// </summary>
        /// <value>The property info cache.</value>
        public Dictionary<object, Dictionary<string, PropertyInfo>> PropertyInfoCache
        {
            get { return propertyInfoCache; }
            set { propertyInfoCache = value; }
        }

        /// <summary>
        /// Gets or sets the subscribed data items.
        /// </summary>
        /// <value>The subscribed data items.</value>
        public List<Object> SubscribedDataItems
        {
            get
            {
                return subscribedDataItems;
            }
            set
            {
                subscribedDataItems = value;
            }
        }

        /// <summary>
        /// Gets or sets the subscribed blinking status items.
        /// </summary>
        /// <value>The subscribed blinking status items.</value>
        public Dictionary<Object, String> SubscribedBlinkingStatusItems
        {
            get
            {
                return subscribedBlinkingStatusItems;
            }
            set
            {
                subscribedBlinkingStatusItems = value;
            }
        }

        /// <summary>
        /// Gets or sets the subscribed color change items.
        /// </summary>
        /// <value>The subscribed color change items.</value>
        public Dictionary<Object, String> SubscribedColorChangeItems
        {
            get
            {
                return subscribedColorChangeItems;
            }
            set
            {
                subscribedColorChangeItems = value;
            }
        }

        /// <summary>
        /// Gets or sets the subscribed eng info.
        /// </summary>
        /// <value>The subscribed eng info.</value>
        public List<Object> SubscribedEngInfo
        {
            get
            {
                return subscribedEngInfo;
            }
            set
            {
                subscribedEngInfo = value;
            }
        }

        /// <summary>
        /// Gets or sets the subscribed init data.
        /// </summary>
        /// <value>The subscribed init data.</value>
        public List<Object> SubscribedInitData
        {
            get
            {
                return subscribedInitData;
            }
            set
            {
                subscribedInitData = value;
            }
        }

        /// <summary>
        /// Gets or sets the property descriptor cache.
        /// </summary>
        /// <value>The property descriptor cache.</value>
        public Dictionary<object, Dictionary<string, PropertyDescriptor>> PropertyDescriptorCache
        {
            get { return propertyDescriptorCache; }
            set { propertyDescriptorCache = value; }
        }

        /// <summary>
        /// Gets or sets the constant GN list.
        /// </summary>
        /// <value>The constant GN list.</value>
        public Dictionary<FrameworkElement, Dictionary<string, Component.GenericNameBindingValue>> ConstantGNList
        {
            get
            {
                return constantGNList;
            }
            set
            {
                constantGNList = value;
            }
        }

        /// <summary>
        /// Stored the engineering info for blinkinkg processing.
        /// </summary>
        /// <value>Blinking status table.</value>
        public Dictionary<string, Object> BlinkingStatusTable
        {
            get
            {
                return blinkingStatusTable;
            }
            set
            {
                blinkingStatusTable = value;
            }
        }
        /// <summary>
        /// Stored the engineering info for color change processing.
        /// </summary>
        /// <value>Item color table.</value>
        public Dictionary<string, Object> ItemColorTable
        {
            get
            {
                return itemColorTable;
            }
            set
            {
                itemColorTable = value;
            }
        }

        /// <summary>
        /// Gets or sets the associated item list.
        /// </summary>
        /// <value>The associated item list.</value>
        public Dictionary<FrameworkElement, List<string>> AssociatedItemList
        {
            get { return associatedItemList; }
            set { associatedItemList = value; }
        }

        /// <summary>
        /// Gets or sets the simple data link list.
        /// </summary>
        /// <value>The simple data link list.</value>
        public Dictionary<FrameworkElement, List<string>> SimpleDataLinkList
        {
            get { return simpleDataLinkList; }
            set { simpleDataLinkList = value; }
        }

        /// <summary>
        /// Gets or sets the advance data link list.
        /// </summary>
        /// <value>The advance data link list.</value>
        public Dictionary<FrameworkElement, List<string>> AdvanceDataLinkList
        {
            get { return advanceDataLinkList; }
            set { advanceDataLinkList = value; }
        }

        /// <summary>
        /// Gets or sets the condition expression list.
        /// </summary>
        /// <value>The condition expression list.</value>
        public Dictionary<FrameworkElement, List<string>> ConditionExpressionList
        {
            get { return conditionExpressionList; }
            set { conditionExpressionList = value; }
        }

        /// <summary>
        /// Gets or sets the action expression list.
        /// </summary>
        /// <value>The action expression list.</value>
        public Dictionary<FrameworkElement, List<string>> ActionExpressionList
        {
            get { return actionExpressionList; }
            set { actionExpressionList = value; }
        }

        /// <summary>
        /// Gets or sets the alarm blinking condition expressions.
        /// </summary>
        /// <value>The alarm blinking condition expressions.</value>
        public Dictionary<FrameworkElement, List<string>> AlarmBlinkingConditionExpression
        {
            get { return alarmBlinkingConditionExpression; }
            set { alarmBlinkingConditionExpression = value; }
        }

        /// <summary>
        /// Gets or sets the alarm color change condition expressions.
        /// </summary>
        /// <value>The alarm color change condition expressions.</value>
        public Dictionary<FrameworkElement, List<string>> AlarmColorChangeConditionExpression
        {
            get { return alarmColorChangeConditionExpression; }
            set { alarmColorChangeConditionExpression = value; }
        }

        /// <summary>
        /// Gets or sets the overview blink condition expression.
        /// </summary>
        /// <value>The overview blink condition expression.</value>
        public Dictionary<FrameworkElement, List<string>> OverviewBlinkConditionExpression
        {
            get { return overviewBlinkConditionExpression; }
            set { overviewBlinkConditionExpression = value; }
        }

        /// <summary>
        /// Gets or sets the overview color change condition expression.
        /// </summary>
        /// <value>The overview color change condition expression.</value>
        public Dictionary<FrameworkElement, List<string>> OverviewColorChangeConditionExpression
        {
            get { return overviewColorChangeConditionExpression; }
            set { overviewColorChangeConditionExpression = value; }
        }

        /// <summary>
        /// Gets or sets the list of modified element previously changed by Data Link.
        /// </summary>
        /// <value>The list of element.</value>
        public Dictionary<FrameworkElement, Dictionary<string, object>> OriginalPropertyList
        {
            get
            {
                return originalPropertyList;
            }
            set
            {
                originalPropertyList = value;
            }
        }

        /// <summary>
        /// Gets or sets the list of modified element previously changed by Data Link.
        /// </summary>
        /// <value>The list of element.</value>
        public Dictionary<FrameworkElement, Dictionary<string, object>> OriginalDataLinkPropertyList
        {
            get
            {
                return originalDataLinkPropertyList;
            }
            set
            {
                originalDataLinkPropertyList = value;
            }
        }

        /// <summary>
        /// Stores updated data items in queue
        /// </summary>
        public Queue<DataLinkSourceCommon.DataItemChangedEventArgs> DataUpdateList
        {
            get
            {
                return dataUpdateList;
            }
            set
            {
                dataUpdateList = value;
            }
        }

        /// <summary>
        /// Stores data items as table and bind with its data value
        /// </summary>
        public Dictionary<string, Object> DataItemValueTable
        {
            get
            {
                return dataItemValueTable;
            }
            set
            {
                dataItemValueTable = value;
            }
        }

        /// <summary>
        /// Store previous initialized data value(returns back to original)
        /// </summary>
        public Dictionary<string, Object> InitialDataValueTable
        {
            get
            {
                return initialDataValueTable;
            }
            set
            {
                initialDataValueTable = value;
            }
        }

        /// <summary>
        /// Gets or sets the data link modifier list.
        /// </summary>
        /// <value>The data link modifier list.</value>
        public Dictionary<FrameworkElement, DataLinkDataModel.DataLinkModifier> DataLinkModifierList
        {
            get { return dataLinkModifierList; }
            set { dataLinkModifierList = value; }
        }

        /// <summary>
        /// Gets or sets the expression token list.
        /// </summary>
        /// <value>The expression token list.</value>
        public Dictionary<FrameworkElement, Dictionary<string, CommonTree>> ExpressionTokenList
        {
            get { return expressionTokenList; }
            set { expressionTokenList = value; }
        }

        /// <summary>
        /// Grahpic component that binds on specific data item
        /// </summary>
        public Dictionary<string, List<FrameworkElement>> DataItemGraphicComponentList
        {
            get
            {
                return dataItemGraphicComponentList;
            }
            set
            {
                dataItemGraphicComponentList = value;
            }
        }

        /// <summary>
        /// Stores property UpdateAction per component  
        /// </summary>
        public Dictionary<object, Dictionary<string, UpdateAction>> UpdateActionList
        {
            get
            {
                return updateActionList;
            }
            set
            {
                updateActionList = value;
            }
        }

        /// <summary>
        /// Gets or sets the flashing action list.
        /// </summary>
        /// <value>The flashing action list.</value>
        public Dictionary<FrameworkElement, Dictionary<DataLinkDataModel.Condition, Dictionary<string, FlashingAction>>> FlashingActionList
        {
            get { return flashingActionList; }
            set { flashingActionList = value; }
        }

        /// <summary>
        /// Gets or sets the graphic components with invert color.
        /// </summary>
        /// <value>The graphic components with invert color.</value>
        public List<FrameworkElement> GraphicComponentsWithInvertColor
        {
            get { return graphicComponentsWithInvertColor; }
            set { graphicComponentsWithInvertColor = value; }
        }

        /// <summary>
        /// Gets or sets the data item bit status expression list.
        /// </summary>
        /// <value>The data item bit status expression list.</value>
        public Dictionary<string, Dictionary<FrameworkElement, List<ITree>>> DataItemBitStatusExpressionList
        {
            get { return dataItemBitStatusExpressionList; }
            set { dataItemBitStatusExpressionList = value; }
        }

        /// <summary>
        /// Gets or sets the unique tree list.
        /// </summary>
        /// <value>The unique tree list.</value>
        public Dictionary<string, CommonTree> UniqueTreeList
        {
            get { return uniqueTreeList; }
            set { uniqueTreeList = value; }
        }

        /// <summary>
        /// Keyed by component, with the inner map keyed by string. Emptied on every Clear.
        /// </summary>
        public Dictionary<FrameworkElement, Dictionary<string, CommonTree>> ConditionTokenList
        {
            get { return conditionTokenList; }
            set { conditionTokenList = value; }
        }

        /// <summary>
        /// Internal, so the query manager is reachable only from this assembly.
        /// </summary>
        internal IGD.ComponentQueryManager QueryManager
        {
            get
            {
                return queryManager;
            }
            set
            {
                queryManager = value;
            }
        }

        /// <summary>
        /// Determines whether a current value is stored for the specified property.
        /// </summary>
        /// <param name="currentElement">The element.</param>
        /// <param name="actualPropertyName">Name of the property.</param>
        /// <param name="currentValue">The current value.</param>
        internal bool HasCurrentPropertyValue(object currentElement, string actualPropertyName, out object currentValue)
        {
            // Must be assigned before any early return, because out parameters have to be set on
            // every path.
            currentValue = null;
            Dictionary<string, object> properties = null;
            // No lock is taken here. Callers that share CurrentPropertyValue across threads must
            // lock it themselves, the way Clear does. A null element throws ArgumentNullException
            // from the dictionary.
            if (this.CurrentPropertyValue.TryGetValue(currentElement, out properties))
            {
                if (properties.TryGetValue(actualPropertyName, out currentValue))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Adds the current property value.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="currentValue">The current value.</param>
        internal void AddCurrentPropertyValue(Object element, String propertyName, Object currentValue)
        {
            Dictionary<string, object> properties = null;
            if (this.CurrentPropertyValue.TryGetValue(element, out properties))
            {
                // The indexer overwrites, where Add would throw on a repeated property name.
                properties[propertyName] = currentValue;
            }
            else
            {
                // The inner map is created only on the first property for an element, so an
                // element with no stored properties has no entry at all.
                properties = new Dictionary<string, object>();
                properties.Add(propertyName, currentValue);
                this.CurrentPropertyValue.Add(element, properties);
            }
        }

        /// <summary>
        /// Determines whether [has binding value] [the specified element].
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="item">The item.</param>
        /// <param name="result">The result.</param>
        /// <returns>
        /// 	<c>true</c> if [has binding value] [the specified element]; otherwise, <c>false</c>.
        /// </returns>
        internal bool HasBindingValue(FrameworkElement element, string item, out Component.GenericNameBindingValue result)
        {
            Dictionary<string, Component.GenericNameBindingValue> bindValue = null;
            if (this.ConstantGNList.TryGetValue(element, out bindValue))
            {
                // TryGetValue sets result to null when the item is missing, so both false paths
                // leave result in the same state.
                return bindValue.TryGetValue(item, out result);
            }
            else
            {
                result = null;
                return false;
            }              
        }

        /// <summary>
        /// Adds the update action.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="property">The property.</param>
        /// <param name="action">The action.</param>
        internal void AddUpdateAction(object element, string property, IGD.UpdateAction action)
        {
            Dictionary<string, IGD.UpdateAction> propertyAction = null;
            if (this.UpdateActionList.TryGetValue(element, out propertyAction))
            {
                // The indexer overwrites without error, so re-registering the same property is
                // allowed.
                propertyAction[property] = action;
            }
            else
            {
                propertyAction = new Dictionary<string, IGD.UpdateAction>();
                propertyAction.Add(property, action);
                this.UpdateActionList.Add(element, propertyAction);
            }
        }
        
        /// <summary>
        /// Adds the bit status expression.
        /// </summary>
        /// <param name="dataItem">The data item.</param>
        /// <param name="element">The element.</param>
        /// <param name="expressionTree">The expression tree.</param>
        internal void AddBitStatusExpression(string dataItem, FrameworkElement element, ITree expressionTree)
        {
            Dictionary<FrameworkElement, List<ITree>> componentExpression = null;
            if (this.DataItemBitStatusExpressionList.TryGetValue(dataItem, out componentExpression))
            {
                List<ITree> expressionList = null;
                if (componentExpression.TryGetValue(element, out expressionList))
                {
                    // Duplicates are detected with the tree's Equals, so adding the same tree
                    // twice for the same item and component stores it once. Order of first
                    // addition is kept.
                    if (!expressionList.Contains(expressionTree))
                    {
                        expressionList.Add(expressionTree);
                    }
                }
                else
                {
                    expressionList = new List<ITree>();
                    expressionList.Add(expressionTree);
                    componentExpression.Add(element, expressionList);
                }
            }
            else
            {
                // First tree for this data item: both inner levels start here with just this one
                // entry.
                List<ITree> expressionList = new List<ITree>();
                expressionList.Add(expressionTree);
                componentExpression = new Dictionary<FrameworkElement, List<ITree>>();
                componentExpression.Add(element, expressionList);
                this.DataItemBitStatusExpressionList.Add(dataItem, componentExpression);
            }
        }

        /// <summary>
        /// Adds the action expression that is declared for BitAction testing.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="expression">The expression.</param>
        internal void AddActionExpression(FrameworkElement element, string expression)
        {
            // Goes through AddExpression, so identical expression text for the same element is
            // stored only once.
            AddExpression(element, expression, this.ActionExpressionList);
        }

        /// <summary>
        /// Adds the condition expression.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="expression">The expression.</param>
        internal void AddConditionExpression(FrameworkElement element, string expression)
        {
            AddExpression(element, expression, this.ConditionExpressionList);
        }

        /// <summary>
        /// Adds the alarm color change condition.
        /// </summary>
        /// <param name="elelment">The elelment.</param>
        /// <param name="expression">The expression.</param>
        internal void AddAlarmColorChangeCondition(FrameworkElement elelment, string expression)
        {
            AddExpression(elelment, expression, this.AlarmColorChangeConditionExpression);
        }

        /// <summary>
        /// Adds the alarm blink condition.
        /// </summary>
        /// <param name="elelment">The elelment.</param>
        /// <param name="expression">The expression.</param>
        internal void AddAlarmBlinkCondition(FrameworkElement elelment, string expression)
        {
            AddExpression(elelment, expression, this.AlarmBlinkingConditionExpression);
        }

        /// <summary>
        /// Adds the overview blink condition.
        /// </summary>
        /// <param name="elelment">The elelment.</param>
        /// <param name="expression">The expression.</param>
        internal void AddOverviewBlinkCondition(FrameworkElement elelment, string expression)
        {
            AddExpression(elelment, expression, this.OverviewBlinkConditionExpression);
        }

        /// <summary>
        /// Adds the overview color change condition.
        /// </summary>
        /// <param name="elelment">The elelment.</param>
        /// <param name="expression">The expression.</param>
        internal void AddOverviewColorChangeCondition(FrameworkElement elelment, string expression)
        {
            AddExpression(elelment, expression, this.OverviewColorChangeConditionExpression);
        }

        /// <summary>
        /// Adds the expression.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="expression">The expression.</param>
        /// <param name="dictionary">The dictionary.</param>
        private static void AddExpression(FrameworkElement element, string expression, Dictionary<FrameworkElement, List<string>> dictionary)
        {
            List<string> expressions = null;
            // A missing element gets a new one-item list. An existing element's list only grows
            // and is never re-created here.
            if (dictionary.TryGetValue(element, out expressions))
            {
                // Contains scans the list, so each add costs time in proportion to the number of
                // expressions already stored for that element.
                if (!expressions.Contains(expression))
                {
                    expressions.Add(expression);
                }
            }
            else
            {
                expressions = new List<string>();
                expressions.Add(expression);
                dictionary.Add(element, expressions);
            }
        }
        #endregion
    }
}
