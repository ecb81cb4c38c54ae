using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Media;
using System.Windows;
using System.Windows.Controls;
using Antlr.Runtime;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.PropertyPages;
using Welbetor.IA.iPCS.Platform.View.Graphic.GenericName;
using Welbetor.IA.iPCS.Platform.View.Graphic.GenericName.Common.Exceptions;
using System.Collections;
using Condition = Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel.Condition;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink
{
    /// <summary>
    /// Design-time controller that registers the generic names used in an element's data links and
    /// conditions, copies a group's conditions onto its children, and renames generic names inside
    /// stored expressions.
    /// </summary>
    public class DataLinkDesignController : DataLinkController
    {
        /// <summary>
        /// Configurable Symbol to Escape Generic Name.
        /// </summary>
        private readonly string gnSymbol;

        /// <summary>
        /// Constructs DataLinkDesignController which controls DataLink linkages during design time.
        /// </summary>
        /// <param name="component">Design component instance.</param>
        public DataLinkDesignController(DataLinkComponent component)
            : base(component)
        {
            //Getting GN escape symbol from data link configuration file.
            DataLink.DataLinkConfiguration.DataLinkConfigItem
            gnEscapeSymbol = DataLink.DataLinkConfiguration.DataLinkConfigurationManager.GetConfigItem
                   (ComponentConstants.ConfigReplaceGN, ComponentConstants.ConfigGenericNameSymbol);

            // If the configuration has no entry, the escape symbol defaults to "$".
            if (gnEscapeSymbol != null)
            {
                gnSymbol = gnEscapeSymbol.Data;
            }
            else
            {
                gnSymbol = "$";
            }
        }

        /// <summary>
        /// Registers the expressions in GN dictionary in DesignTimeResolveMap.
        /// </summary>
        /// <param name="element">WinFormsHostEx or FrameworkElement.Cannot be Null</param>
        public void RegisterGenericNames(object element)
        {
            Logger.WriteDebugBuildOnly("DataLinkDesignController::RegisterGenericNames - Entry");

            // Accepts either a FrameworkElement or a WinForms control that already has a host in
            // WinformContainers. Any other object is silently ignored.
            if (element == null)
            {
                throw new ArgumentNullException("Element");
            }

            WindowsFormsHostEx winformsHost = null;
            FrameworkElement actualElement = null;

            if (element is FrameworkElement)
            {
                actualElement = element as FrameworkElement;
            }
            //If winforms control, Create winformshost and set it as actual element.
            else if (DataLinkAPIHelper.WinformContainers.TryGetValue(element, out winformsHost))
            {
                actualElement = winformsHost;
            }

            if (actualElement != null)
            {
                //Group GN handling
                bool isGroup = DesignerHelper.IsGroup(actualElement) && actualElement is Panel;
                // Group conditions are pushed down to the children before registration, so the
                // children's names include the group's conditions.
                if (isGroup)
                {
                    NormalizeGroup(actualElement as Panel, this.Component.GetData(actualElement));
                }

                RegisterGenericNameRecursively(actualElement);
            }

            Logger.WriteDebugBuildOnly("DataLinkDesignController::RegisterGenericNames - Exit");
        }

        /// <summary>
        /// Normalizes Group's data link modifier against each of its children.
        /// 
        /// Scenario:
        /// While a group is getting created, reference action should be created in Group's child elements.
        /// At time of creation, tooltip of child control executes a dummy/unwanted action before the actual reference action.
        /// To suppress spurious action-create, normalization is called by the data link engine.
        /// 
        /// N.B. - Setting modifier on the group-child, lets you to Add GN.
        /// </summary>
        /// <param name="panel">Group Panel control instance. Cannot Be Null!.</param>
        /// <param name="data">Group DataLink Modifier instance.</param>
        private void NormalizeGroup(Panel panel, DataLinkModifier data)
        {
            Logger.WriteDebugBuildOnly("DataLinkDesignController::NormalizeGroup - Entry");

            if (data != null)
            {
                // Prefers the group-level conditions when present, so nested groups hand down what
                // they themselves received.
                Modifier modifier = data.Modifier;

                //Check GN availability and on Groups.
                if (data.GroupModifier != null)
                {
                    modifier = data.GroupModifier;
                }

                foreach (UIElement child in panel.Children)
                {
                    if (child is FrameworkElement)
                    {
                        Type elementType = child.GetType();

                        //Reference need not be generated on elements, which are not supposed to be referenced / referring.
                        //These are - extension controls, where we decide that shape-color-change, text, should not have reference, but we do a SetValue to it.
                        SupressDataLinkPropertyPage pages = SupressDataLinkPropertyPage.None;

                        //Check to stop associating DataLink Modifier if DataModifier Supression attribute is specified.
                        WindowsFormsHostEx windowsFormsHost;
                        if (child is WindowsFormsHostEx)
                        {
                            windowsFormsHost = child as WindowsFormsHostEx;

                            // For a WinForms host, the hosted control's attributes decide the
                            // suppression, not the host's own.
                            if (windowsFormsHost.Control != null)
                            {
                                elementType = windowsFormsHost.Control.GetType();
                            }
                        }

                        //Loop thro the attributes to check whether the page is supresses.
                        foreach (Attribute attribute in elementType.GetCustomAttributes(false))
                        {
                            if (attribute is SuppressDataLinkPropertyPageAttribute)
                            {
                                pages = (attribute as SuppressDataLinkPropertyPageAttribute).SuppressedPage;
                                // Only the first suppression attribute found is honoured.
                                break;
                            }
                        }

                        if ((pages & SupressDataLinkPropertyPage.DataLink) != SupressDataLinkPropertyPage.DataLink)
                        {
                            //Get Existing Modifier
                            DataLinkModifier dataLinkModifierClone = GetDataLinkModifier(child as FrameworkElement);
                            //If null then create new instance of DataLink modifier, which will only have any group GN.
                            if (dataLinkModifierClone == null)
                            {
                                dataLinkModifierClone = new DataLinkModifier(this.Component.Name);
                            }

                            //Add Group Modifier, only if there are any conditions set on Group modifier.
                            if (modifier.Conditions.Count > 0)
                            {
                                AddGroupModifier(child as FrameworkElement, dataLinkModifierClone, modifier);
                            }
                            else
                            {
                                dataLinkModifierClone.GroupModifier = null;
                            }
                            SetData(child, dataLinkModifierClone);
                        }

                        // Nested groups are normalised after this child's data is set, so GetData
                        // returns the modifier just written.
                        if (DesignerHelper.IsGroup(child) && child is Panel)
                        {
                            NormalizeGroup(child as Panel, this.Component.GetData(child));
                        }
                    }
                }
            }

            Logger.WriteDebugBuildOnly("DataLinkDesignController::NormalizeGroup - Exit");
        }

        /// <summary>
        /// Adds group modifier to data link modifier.
        /// </summary>
        /// <param name="element">FrameworkElement. Cannot be null!</param>
        /// <param name="modifier">DataLinkModifier. Cannot be null!</param>
        /// <param name="groupModifier">Group Modifier instance. Cannot be null!</param>
        private void AddGroupModifier(FrameworkElement element, DataLinkModifier modifier, Modifier groupModifier)
        {
            Logger.WriteDebugBuildOnly("DataLinkDesignController::AddGroupModifier - Entry");

            if (modifier != null && groupModifier != null)
            {
                // A fresh Modifier with the same execution mode is created, and each condition is
                // cloned. Edits made for this child therefore never reach the group's original
                // conditions or a sibling's copy.
                modifier.GroupModifier = new Modifier(groupModifier.ExecutionMode);

                foreach (Condition orgCondition in groupModifier.Conditions)
                {
                    Condition conditionClone = orgCondition.Clone() as Condition;

                    // Renames or drops the cloned actions so they target this child's own
                    // properties.
                    NormalizeActionTypes(element, conditionClone);
                    modifier.GroupModifier.Conditions.Add(conditionClone);
                }
            }

            Logger.WriteDebugBuildOnly("DataLinkDesignController::AddGroupModifier - Exit");
        }

        /// <summary>
        /// - Updates action types' property name with element's specific property so that DataLink from Group will get applied
        ///   appropriately on the corresponding child elements.
        /// </summary>
        /// <param name="element">Child FrameworkElement instance. Cannot be null!.</param>
        /// <param name="condition">Condition which needs to be updated.</param>
        public void NormalizeActionTypes(FrameworkElement element, Condition condition)
        {
            Logger.WriteDebugBuildOnly("DataLinkDesignController::NormalizeActionTypes - Entry");

            Dictionary<string, string> defaultElementProperties = GetDefaultProperties(element);
            ActionTypeList actionTypesToBeRemoved = new ActionTypeList();

            foreach (ActionType actionType in condition.ActionTypes)
            {
                // An action type is kept only if the element exposes a matching target property.
                // Otherwise it is dropped from this child's copy.
                if (actionType is Blinking && defaultElementProperties.ContainsKey(DataLinkConstants.BlinkingProperty))
                {
                    (actionType as Blinking).PropertyName = defaultElementProperties[DataLinkConstants.BlinkingProperty];
                }
                else if (actionType is ColorChange && defaultElementProperties.ContainsKey(DataLinkConstants.ColorChangeProperty))
                {
                    ColorChange colorChange = actionType as ColorChange;
                    colorChange.PropertyName = defaultElementProperties[DataLinkConstants.ColorChangeProperty];

                    //Change this ColorChange to constant type, if dataLinkProperty is empty,
                    //or color-change type is ConstantColor with a non solid brush on a property of type color.
                    if (string.IsNullOrEmpty(defaultElementProperties[DataLinkConstants.ColorChangeProperty]))
                    {
                        colorChange.ColorChangeType = TYPE_COLORCHANGE.CONSTANT;
                    }
                    else if (colorChange.ColorChangeType == TYPE_COLORCHANGE.SET_COLOR_CHANGE && colorChange.Color != null && !(colorChange.Color is SolidColorBrush))
                    {
                        PropertyDescriptorCollection elementProperties = TypeDescriptor.GetProperties(element);
                        PropertyDescriptor propToBeApplied = elementProperties.Find(colorChange.PropertyName, true);

                        //Change the Type as CONSTANT, if the propertyType is Color else Keep ConstantColor Type.
                        if (propToBeApplied != null && propToBeApplied.PropertyType == typeof(System.Windows.Media.Color))
                        {
                            colorChange.ColorChangeType = TYPE_COLORCHANGE.CONSTANT;
                        }
                    }
                }
                else if (actionType is ReplaceText && defaultElementProperties.ContainsKey(DataLinkConstants.ReplaceTextProperty))
                {
                    (actionType as ReplaceText).PropertyName = defaultElementProperties[DataLinkConstants.ReplaceTextProperty];
                }
                else if (actionType is ReplaceFile && defaultElementProperties.ContainsKey(DataLinkConstants.ReplaceFileProperty))
                {
                    (actionType as ReplaceFile).PropertyName = defaultElementProperties[DataLinkConstants.ReplaceFileProperty];
                }
                else if (actionType is InvertColor && defaultElementProperties.ContainsKey(DataLinkConstants.InvertColorFirstProperty) &&
                    defaultElementProperties.ContainsKey(DataLinkConstants.InvertColorSecondProperty))
                {
                    (actionType as InvertColor).FirstProperty = defaultElementProperties[DataLinkConstants.InvertColorFirstProperty];
                    (actionType as InvertColor).SecondProperty = defaultElementProperties[DataLinkConstants.InvertColorSecondProperty];
                }
                else if(actionType is Set && (actionType as Set).AttributeName == DataLinkConstants.VISIBILITY_PROPERTY)
                {
                    // Group container should not be affected when setting visibility
                }
                else
                {
                    actionTypesToBeRemoved.Add(actionType);
                }
            }

            // Removal happens after the loop because changing ActionTypes while it is being
            // enumerated would throw.
            foreach (ActionType actionType in actionTypesToBeRemoved)
            {
                condition.ActionTypes.Remove(actionType);
            }

            Logger.WriteDebugBuildOnly("DataLinkDesignController::NormalizeActionTypes - Exit");
        }

        /// <summary>
        /// Gets default properties supported by given element. The properties are DataLink, StaticTooltip and StaticColorChange.
        /// If an element does not support DataLink, then the default value is Forecolor for color change.
        /// </summary>
        /// <param name="element">Instance from which default properties needs to be obtained. Cannot be null.</param>
        /// <returns>Hash table containing the default properties. The string key contains name of the supported property 
        /// and the value contains name of corresponding property for the elements. The value field can be empty or null.
        /// </returns>
        private Dictionary<string, string> GetDefaultProperties(FrameworkElement element)
        {
            Logger.WriteDebugBuildOnly("DataLinkDesignController::GetDefaultProperties - Entry");

            Dictionary<string, string> retValue = new Dictionary<string, string>();
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(element);

            // Properties tagged with ActionTargetAttribute choose which property each action
            // drives.
            foreach (PropertyDescriptor descriptor in properties)
            {
                foreach (Attribute attr in descriptor.Attributes)
                {
                    ActionTargetAttribute actionAttribute = attr as ActionTargetAttribute;

                    // If an element has ActionTargetAttribute as an attribute, then it means that
                    // element is actually a dummy one and will know which property of the actual element to use for
                    // the required action
                    if (actionAttribute != null)
                    {
                        if ((actionAttribute.ActionType & ActionTargetTypes.Blinking) == ActionTargetTypes.Blinking)
                        {
                            retValue[DataLinkConstants.BlinkingProperty] = descriptor.Name;
                        }

                        if ((actionAttribute.ActionType & ActionTargetTypes.ColorChange) == ActionTargetTypes.ColorChange)
                        {
                            retValue[DataLinkConstants.ColorChangeProperty] = descriptor.Name;
                        }

                        if ((actionAttribute.ActionType & ActionTargetTypes.InvertColor) == ActionTargetTypes.InvertColor)
                        {
                            // The first property tagged for InvertColor becomes the first target
                            // and any later one the second, so descriptor order decides the pair.
                            // A third tagged property overwrites the second.
                            if (!retValue.ContainsKey(DataLinkConstants.InvertColorFirstProperty))
                            {
                                retValue[DataLinkConstants.InvertColorFirstProperty] = descriptor.Name;
                            }
                            else
                            {
                                retValue[DataLinkConstants.InvertColorSecondProperty] = descriptor.Name;
                            }
                        }

                        if ((actionAttribute.ActionType & ActionTargetTypes.ReplaceFile) == ActionTargetTypes.ReplaceFile)
                        {
                            retValue[DataLinkConstants.ReplaceFileProperty] = descriptor.Name;
                        }

                        if ((actionAttribute.ActionType & ActionTargetTypes.ReplaceText) == ActionTargetTypes.ReplaceText)
                        {
                            retValue[DataLinkConstants.ReplaceTextProperty] = descriptor.Name;
                        }

                        // Only the first ActionTargetAttribute on a property is read.
                        break;
                    }
                }
            }

            //If there is no tag for color change, then use the element's default color change property.
            if (!retValue.ContainsKey(DataLinkConstants.ColorChangeProperty))
            {
                string colorChangeProperty = PropertyPageCommon.GetDefaultColorChangeProperty(element);
                retValue.Add(DataLinkConstants.ColorChangeProperty, colorChangeProperty);
            }

            //If there is no tag for blinking, then use the element's default blinking property.
            if (!retValue.ContainsKey(DataLinkConstants.BlinkingProperty))
            {
                string blinkingProperty = PropertyPageCommon.GetDefaultBlinkingProperty(element);
                retValue.Add(DataLinkConstants.BlinkingProperty, blinkingProperty);
            }

            //Set reset property for Group Element.
            if (DesignerHelper.IsGroup(element))
            {
                if (!retValue.ContainsKey(DataLinkConstants.ReplaceTextProperty))
                {
                    retValue.Add(DataLinkConstants.ReplaceTextProperty, string.Empty);
                }

                if (!retValue.ContainsKey(DataLinkConstants.InvertColorFirstProperty))
                {
                    retValue.Add(DataLinkConstants.InvertColorFirstProperty, string.Empty);
                }

                if (!retValue.ContainsKey(DataLinkConstants.InvertColorSecondProperty))
                {
                    retValue.Add(DataLinkConstants.InvertColorSecondProperty, string.Empty);
                }
            }

            Logger.WriteDebugBuildOnly("DataLinkDesignController::GetDefaultProperties - Exit");

            return retValue;
        }

        /// <summary>
        /// Gets a clone of the data link modifier from the given element.
        /// </summary>
        /// <param name="element">Framework element. Cannot be null</param>
        /// <returns>The cloned instance of data link modifier.</returns>
        private DataLinkModifier GetDataLinkModifier(FrameworkElement element)
        {
            Logger.WriteDebugBuildOnly("DataLinkDesignController::GetDataLinkModifier - Entry");

            DataLinkModifiers modifiers = element.GetValue(DataLinkComponent.DataLinkModifiers) as DataLinkModifiers;
            DataLinkModifier retValue = null;

            // Only the first stored modifier is cloned. The clone is renamed to this component so
            // that it is attributed here.
            if ((modifiers != null) && (modifiers.Count > 0))
            {
                retValue = modifiers[0];
                retValue = retValue.Clone() as DataLinkModifier;
                retValue.Name = this.Component.Name;
            }

            Logger.WriteDebugBuildOnly("DataLinkDesignController::GetDataLinkModifier - Exit");

            return retValue;
        }

        /// <summary>
        /// Get data link values from Data Link Group recursively.
        /// </summary>
        /// <param name="dataLink">Cannot be null.</param>
        /// <param name="list"></param>
        private void GetDataLinkValues(DataModel.DataLink dataLink, List<string> list)
        {
            Logger.WriteDebugBuildOnly("DataLinkDesignController::GetDataLinkValues - Entry");

            // Groups are flattened recursively, and only leaf values are collected.
            if (dataLink is DataLinkGroup)
            {
                DataLinkGroup linkGroup = dataLink as DataLinkGroup;

                foreach (DataModel.DataLink link in linkGroup.DataLinks)
                {
                    GetDataLinkValues(link, list);
                }
            }
            else
            {
                // A link without a value adds no expression.
                if (dataLink.Value != null)
                {
                    list.Add(dataLink.Value.ToString());
                }

                //Get HL Expression for Advance DataLink and add it to list, for GN resolution purpose.
                GetAdvanceDataLinkHLExpression(dataLink, list);
            }

            Logger.WriteDebugBuildOnly("DataLinkDesignController::GetDataLinkValues - Exit");
        }

        #region Data Link Modifier RegisterGN

        /// <summary>
        /// Registers the expressions in GN dictionary in DesignTimeResolveMap for all elements
        /// in the component recursively.
        /// </summary>
        public void RegisterGenericNames()
        {
            Logger.WriteDebugBuildOnly("DataLinkDesignController::RegisterGenericNames - Entry");

            // Only direct children of the control container are visited. Groups are handled
            // through RegisterGenericNames.
            foreach (UIElement child in this.Component.GetControlContainer().Children)
            {
                if (child is FrameworkElement)
                {
                    RegisterGenericNames(child as FrameworkElement);
                }
            }

            Logger.WriteDebugBuildOnly("DataLinkDesignController::RegisterGenericNames - Exit");
        }

        /// <summary>
        /// Registers expressions on the GN dictionary.
        /// </summary>
        /// <param name="element">FrameworkElement .Cannot be Null</param>
        private void RegisterGenericNameRecursively(FrameworkElement element)
        {
            Logger.WriteDebugBuildOnly("DataLinkDesignController::RegisterGenericNameRecursively - Entry");

            bool isGroup = DesignerHelper.IsGroup(element) && element is Panel;

            // Without a generic-name manager nothing is registered, but group children are still
            // walked.
            if (this.Component.GetGenericName() != null)
            {
                DataLinkModifier dataLinkModifier = FindAssociatedModifier(element.GetValue(DataLinkComponent.DataLinkModifiers)
                as DataLinkModifiers);

                //Do not register GN expressions on Group-parents,
                //Use recursive call, to take care of register GN on all children which are part of group.
                if (!isGroup && dataLinkModifier != null)
                {
                    List<string> expressions = new List<string>();
                    List<string> tagExpressions = new List<string>();
                    foreach (DataModel.DataLink link in dataLinkModifier.DataLinks)
                    {
                        GetDataLinkValues(link, expressions);
                    }

                    //Handle Group cases.
                    //Modifier- already appended with group modifier clone.
                    //GroupModifier - Original Group Modifier instance is swapped with dataLinkModifier.
                    if (dataLinkModifier.GroupModifier == null)
                    {
                        GetModifierExpressions(dataLinkModifier.Modifier, expressions, tagExpressions);
                    }
                    else
                    {
                        GetModifierExpressions(dataLinkModifier.GroupModifier, expressions, tagExpressions);
                    }

                    //Mandatory to get its conditions.
                    if (dataLinkModifier.MandatoryModifier != null)
                    {
                        GetModifierExpressions(dataLinkModifier.MandatoryModifier, expressions, tagExpressions);
                    }

                    try //catch if there is an invalid generic name found.
                    {
                        expressions = ReplaceEscapedGenericNames(expressions);
                        // Tag expressions are added after the escape stripping on purpose, so they
                        // are parsed as they stand.
                        expressions.AddRange(tagExpressions);

                        ICollection<string> result = GNParser.ParseGN(expressions, true);
                        // A null parse result registers nothing.
                        if (result != null)
                        {
                            //Register generic name with GenericName manager.
                            this.Component.GetGenericName().RegisterGN(this.Component, element, result);
                        }
                    }
                    catch (GNParseException gnParseException)
                    {
                        throw gnParseException;
                    }
                }
            }

            if (isGroup)
            {
                foreach (UIElement child in (element as Panel).Children)
                {
                    if (child is FrameworkElement)
                    {
                        RegisterGenericNameRecursively(child as FrameworkElement);
                    }
                }
            }

            Logger.WriteDebugBuildOnly("DataLinkDesignController::RegisterGenericNameRecursively - Exit");
        }

        #endregion

        #region Data Link Modifier RemoveGN

        /// <summary>
        /// This method removes data link from child elements as well as data link registry for all elements
        /// In control container
        /// </summary>
        public void RemoveData()
        {
            Logger.WriteDebugBuildOnly("DataLinkDesignController::RemoveData - Entry");

            Panel controlContainer = this.Component.GetControlContainer();

            if (controlContainer != null)
            {
                foreach (UIElement child in controlContainer.Children)
                {
                    FrameworkElement element = child as FrameworkElement;

                    if (element != null)
                    {
                        RemoveDataRecursively(element);
                    }
                }
            }

            Logger.WriteDebugBuildOnly("DataLinkDesignController::RemoveData - Exit");
        }

        /// <summary>
        /// This method removes data link from child elements as well as data link registry for all
        /// elements in a FrameworkElement tree.
        /// </summary>
        /// <param name="element">The root element.</param>
        private void RemoveDataRecursively(FrameworkElement element)
        {
            Logger.WriteDebugBuildOnly("DataLinkDesignController::RemoveDataRecursively - Entry");

            // The element's own data is removed before its group children are visited.
            RemoveData(element);

            Panel panel = element as Panel;

            if (DesignerHelper.IsGroup(element) && (panel != null))
            {
                foreach (UIElement child in panel.Children)
                {
                    FrameworkElement childElement = child as FrameworkElement;

                    if (childElement != null)
                    {
                        RemoveDataRecursively(childElement);
                    }
                }
            }

            Logger.WriteDebugBuildOnly("DataLinkDesignController::RemoveDataRecursively - Exit");
        }

        /// <summary>
        /// This method removes data link modifier from its associated element.
        /// </summary>
        /// <param name="element">FrameworkElement instance which should be removed. Cannot be null.</param>
        public void RemoveData(FrameworkElement element)
        {
            Logger.WriteDebugBuildOnly("DataLinkDesignController::RemoveData(FrameworkElement element) - Entry");

            // Works on a clone, so the stored collection is replaced as a whole rather than
            // changed in place.
            DataLinkModifiers dataLinkModifiers = DataLinkComponent.GetDataLinkModifiers(element);
            if (dataLinkModifiers != null)
            {
                dataLinkModifiers = dataLinkModifiers.Clone() as DataLinkModifiers;
            }
            DataLinkModifier removalCandidate = FindAssociatedModifier(dataLinkModifiers);

            //Find the element with same symbol. If it is already present modify it else add it
            //to DataLinkModifiers collection.
            if (removalCandidate != null)
            {
                dataLinkModifiers.Remove(removalCandidate);

                //Set the property and store
                PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(element);
                // Setting the value through the property descriptor, rather than assigning it
                // directly, routes the change through the designer's property system.
                PropertyDescriptor descriptor = properties.Find("DataLinkComponent.DataLinkModifiers", false);
                descriptor.SetValue(element, dataLinkModifiers);

                // Re-registers the element so its names reflect the remaining data links.
                RegisterGenericNames(element);
            }

            Logger.WriteDebugBuildOnly("DataLinkDesignController::RemoveData(FrameworkElement element) - Exit");
        }

        #endregion

        #region Data Link Modifier ChangeGN

        /// <summary>
        /// Called on GN Change event from GN Builder.
        /// </summary>
        /// <param name="element">Element where GN Name is changed.</param>
        /// <param name="oldGenericName">Old GN string.</param>
        /// <param name="newGenericName">New GN String.</param>
        /// <param name="isCaseSensitive">Whether the GN Evaluation is case Sensitive.</param>
        public void OnGNNameChangedEvent(FrameworkElement element, string oldGenericName, string newGenericName,
            bool isCaseSensitive, Dictionary<string, string> changedExpression)
        {
            Logger.WriteDebugBuildOnly("DataLinkDesignController::OnGenericNameChanged - Entry");

            if (this.Component.GetGenericName() != null)
            {
                //Get the data-link modifiers from component.
                DataLinkModifier dataLinkModifier = this.Component.GetData(element);

                if (dataLinkModifier != null)
                {
                    foreach (DataModel.DataLink dataLink in dataLinkModifier.DataLinks)
                    {
                        UpdateDataLinkExpressionRecursively(dataLink, oldGenericName, newGenericName, isCaseSensitive, changedExpression);
                    }

                    // Renames in the same modifier set that registration reads: the group copy if
                    // present, otherwise the own modifier, plus the mandatory modifier.
                    if (dataLinkModifier.GroupModifier != null)
                    {
                        ChangeGNNameOnConditions(oldGenericName, newGenericName, isCaseSensitive, changedExpression, dataLinkModifier.GroupModifier);
                    }
                    else
                    {
                        ChangeGNNameOnConditions(oldGenericName, newGenericName, isCaseSensitive, changedExpression, dataLinkModifier.Modifier);
                    }
                    if (dataLinkModifier.MandatoryModifier != null)
                    {
                        ChangeGNNameOnConditions(oldGenericName, newGenericName, isCaseSensitive, changedExpression, dataLinkModifier.MandatoryModifier);
                    }

                    // Stores the edited modifier back so the renamed expressions persist.
                    this.Component.SetData(element, dataLinkModifier);
                }
            }

            Logger.WriteDebugBuildOnly("DataLinkDesignController::OnGenericNameChanged - Exit");
        }

        /// <summary>
        /// Changes the GN name on respective modifier's conditions.
        /// </summary>
        /// <param name="oldGenericName">Old GN string.</param>
        /// <param name="newGenericName">New GN String.</param>
        /// <param name="isCaseSensitive">Whether the GN Evaluation is case Sensitive.</param>
        /// <param name="modifier">Modifier instance. Cannot be null.</param>
        private void ChangeGNNameOnConditions(string oldGenericName, string newGenericName, bool isCaseSensitive,
             Dictionary<string, string> changedExpression, Modifier modifier)
        {
            Logger.WriteDebugBuildOnly("DataLinkDesignController::ChangeGNNameOnConditions - Entry");
            bool includeEscapedGenericName;

            foreach (Condition condition in modifier.Conditions)
            {
                // The flag is reset for each condition, so one condition's colour actions do not
                // affect another condition's expression.
                includeEscapedGenericName = false;

                foreach (ActionType actionType in condition.ActionTypes)
                {
                    if (actionType is ReplaceText)
                    {
                        ReplaceText replaceText = actionType as ReplaceText;
                        //Escaped Generic Function will be performed only if Treat as text is false
                        if (!replaceText.IsTreatAsText)
                        {
                            replaceText.Text = UpdateExpression(replaceText.Text, oldGenericName, newGenericName, isCaseSensitive, changedExpression);
                        }
                    }
                    else if (actionType is Set && (actionType as Set).To is string)
                    {
                        Set set = actionType as Set;
                        set.To = UpdateExpression(set.To.ToString(), oldGenericName, newGenericName, isCaseSensitive, changedExpression);
                    }
                    else if (!includeEscapedGenericName && actionType is ColorChange)
                    {
                        ColorChange colorChange = actionType as ColorChange;
                        if (colorChange.ColorChangeType == TYPE_COLORCHANGE.TEXTCOLOR ||
                            colorChange.ColorChangeType == TYPE_COLORCHANGE.STROKECOLOR)
                        {
                            includeEscapedGenericName = true;
                        }
                    }
                    else if (!includeEscapedGenericName && actionType is Blinking)
                    {
                        Blinking blink = actionType as Blinking;
                        if (blink.TypeBlinking == TYPE_BLINKING.OUTLINECOLOR)
                        {
                            includeEscapedGenericName = true;
                        }
                    }
                }

                // When a condition has a text-colour or stroke-colour change, or an outline-colour
                // blink, its expression is updated without honouring the backslash escape. Every
                // other condition keeps escaped names unchanged.
                if(includeEscapedGenericName)
                {
                    condition.Expression = UpdateExpression(condition.Expression, oldGenericName, newGenericName, isCaseSensitive, changedExpression, false);
                }
                else
                {
                    condition.Expression = UpdateExpression(condition.Expression, oldGenericName, newGenericName, isCaseSensitive, changedExpression);
                }
            }

            Logger.WriteDebugBuildOnly("DataLinkDesignController::ChangeGNNameOnConditions - Exit");
        }

        /// <summary>
        /// Recursive method, which handles the DataLinkGroup types and updates the expression when the 
        /// Generic Name change event happens.
        /// </summary>
        /// <param name="dataLink">DataLink instance (can Be DataLink/DataLinkGroup). Cannot be null.</param>
        /// <param name="oldGenericName">Old GenericName</param>
        /// <param name="newGenericName">New GenericName</param>
        /// <param name="isCaseSensitive">Whether the expression is Case Sensitive or not.</param>
        private void UpdateDataLinkExpressionRecursively(DataModel.DataLink dataLink, string oldGenericName, string newGenericName,
            bool isCaseSensitive, Dictionary<string, string> changedExpression)
        {
            Logger.WriteDebugBuildOnly("DataLinkDesignController::UpdateDataLinkExpressionRecursively - Entry");

            if (dataLink is DataLinkGroup)
            {
                foreach (DataModel.DataLink link in (dataLink as DataLinkGroup).DataLinks)
                {
                    UpdateDataLinkExpressionRecursively(link, oldGenericName, newGenericName, isCaseSensitive, changedExpression);
                }
            }
            else
            {
                // A value is rewritten as a string even if it was another type; a missing one stays.
                if (dataLink.Value != null)
                {
                    dataLink.Value = UpdateExpression(dataLink.Value.ToString(), oldGenericName, newGenericName, isCaseSensitive, changedExpression);
                }

                if (dataLink is SimpleDataLink)
                {
                    SimpleDataLink simpleDataLink = dataLink as SimpleDataLink;

                    // Only non-empty string alternate values can contain names.
                    if (simpleDataLink.AlternateValue != null && simpleDataLink.AlternateValue is string &&
                        simpleDataLink.AlternateValue.ToString() != "")
                    {
                        simpleDataLink.AlternateValue = UpdateExpression(simpleDataLink.AlternateValue.ToString(),
                            oldGenericName, newGenericName, isCaseSensitive, changedExpression);
                    }
                }
                else if (dataLink is AdvanceDataLink)
                {
                    AdvanceDataLink advanceDataLink = dataLink as AdvanceDataLink;

                    // Limits that are numbers rather than strings are left as they are.
                    if (advanceDataLink.LowLimit != null && advanceDataLink.LowLimit is string)
                    {
                        advanceDataLink.LowLimit = UpdateExpression(advanceDataLink.LowLimit.ToString(), oldGenericName,
                            newGenericName, isCaseSensitive, changedExpression);
                    }

                    if (advanceDataLink.HighLimit != null && advanceDataLink.HighLimit is string)
                    {
                        advanceDataLink.HighLimit = UpdateExpression(advanceDataLink.HighLimit.ToString(), oldGenericName,
                            newGenericName, isCaseSensitive, changedExpression);
                    }
                }
            }

            Logger.WriteDebugBuildOnly("DataLinkDesignController::UpdateDataLinkExpressionRecursively - Exit");
        }


        /// <summary>
        /// Method which verifies the GN symbol occurance in the expression and updates the expression.
        /// </summary>
        /// <param name="expression">String expression of type TYPE_STRING_EXPANS/TYPE_FILE_PATH.Cannot be null.</param>
        /// <param name="oldGenericName">Old GenericName</param>
        /// <param name="newGenericName">New GenericName</param>
        /// <param name="isCaseSensitive">Whether to check case-sensitivity or not.</param>
        /// <returns>The parsed string expression</returns>
        private string UpdateExpression(string expression, string oldGenericName, string newGenericName,
            bool isCaseSensitive, Dictionary<string, string> changedExpression)
        {
            return UpdateExpression(expression, oldGenericName, newGenericName, isCaseSensitive, changedExpression, true);
        }

        /// <summary>
        /// Method which verifies the GN symbol occurance in the expression and updates the expression.
        /// </summary>
        /// <param name="expression">String expression of type TYPE_STRING_EXPANS/TYPE_FILE_PATH.Cannot be null.</param>
        /// <param name="oldGenericName">Old GenericName</param>
        /// <param name="newGenericName">New GenericName</param>
        /// <param name="isCaseSensitive">Whether to check case-sensitivity or not.</param>
        /// <param name="handleEscapedGenericName">Whether to handle escaped generic name</param>
        /// <returns>The parsed string expression</returns>
        private string UpdateExpression(string expression, string oldGenericName, string newGenericName,
            bool isCaseSensitive, Dictionary<string, string> changedExpression, bool handleEscapedGenericName)
        {
            Logger.WriteDebugBuildOnly("DataLinkDesignController::UpdateExpression - Entry");

            string originalExpression = expression;
            string updatedExpression = expression;

            // A null or empty expression is returned unchanged and never recorded.
            if (!string.IsNullOrEmpty(expression))
            {
                ICollection<string> uniqueGNCollection = null;

                //Checks and converts strings to upper. We want Case INSENSITIVE as many people use it in ANY case during design.
                if (!isCaseSensitive)
                {
                    // For case-insensitive matching, both the searched text and the old name are
                    // upper-cased. The new name is inserted exactly as given.
                    expression = expression.ToUpper();
                    oldGenericName = oldGenericName.ToUpper();
                }

                uniqueGNCollection = GetSortedGNList(expression, isCaseSensitive);
                if (uniqueGNCollection != null && uniqueGNCollection.Count > 0)
                {
                    //If collection has the old generic name
                    if (uniqueGNCollection.Contains(oldGenericName))
                    {
                        // The builder starts from the unmodified text, not from the upper-cased
                        // copy, so the original casing survives. Indexes found in the upper-cased
                        // copy are applied to it, which relies on ToUpper keeping the string
                        // length.
                        StringBuilder transGNBuilder = new StringBuilder(updatedExpression);
                        List<int> updatedGNIndexList = new List<int>();
                        List<int> otherGNIndexList = new List<int>();
                        int currentIndex = -1;
                        int indexShift = 0;

                        //Gets all the start-indexes of generic names from the expression string
                        GetGNIndexesFromExpression(expression, oldGenericName, uniqueGNCollection, updatedGNIndexList, otherGNIndexList, handleEscapedGenericName);

                        //Replace each occurrence of the old generic name; the indexes after a replacement
                        //are shifted by the length difference of the names already replaced.
                        foreach (int index in updatedGNIndexList)
                        {
                            // Each replacement shifts later indexes by the length difference of
                            // the names. For example, renaming "AB" (2 chars) to "ABCD" (4 chars)
                            // in "AB+AB" gives indexes 0 and 3. After the first replacement the
                            // shift is +2, so the second replacement lands at 5 and the result is
                            // "ABCD+ABCD". This only works because the indexes arrive in ascending
                            // order.
                            currentIndex = index + indexShift;

                            transGNBuilder.Remove(currentIndex, oldGenericName.Length);
                            transGNBuilder.Insert(currentIndex, newGenericName);
                            indexShift += newGenericName.Length - oldGenericName.Length;
                        }

                        updatedExpression = transGNBuilder.ToString();

                        // Only real changes are recorded in changedExpression, keyed by the
                        // original text. A later change of the same original text overwrites the
                        // entry.
                        if (originalExpression != updatedExpression)
                        {
                            changedExpression[originalExpression] = updatedExpression;
                        }
                    }
                }
            }

            Logger.WriteDebugBuildOnly("DataLinkDesignController::UpdateExpression - Exit");

            return updatedExpression;
        }

        /// <summary>
        /// Parses the string using GN Parsers and sorts the result in descending order.
        /// </summary>
        /// <param name="expression">The string expression. Cannot be null.</param>
        /// <param name="isCaseSensitive">Whether the parsing should be caseSensitive or not.</param>
        /// <returns>Sorted List containing parsed expressions.</returns>
        private List<string> GetSortedGNList(string expression, bool isCaseSensitive)
        {
            Logger.WriteDebugBuildOnly("DataLinkDesignController::GetSortedGNList - Entry");

            List<string> retValue = null;
            ICollection<string> uniqueGNs = null;
            List<string> expressions = new List<string>();

            // Upper-cases the text before parsing so that the returned names match the upper-cased
            // old name in UpdateExpression.
            if (!isCaseSensitive)
            {
                expression = expression.ToUpper();
            }

            expressions.Add(expression);
            uniqueGNs = GNParser.ParseGN(expressions, true);

            if (uniqueGNs != null && uniqueGNs.Count > 0)
            {
                retValue = new List<string>(uniqueGNs);
                // Sort then Reverse gives descending ordinal order. GetGNIndexesFromExpression
                // depends on this so that longer names win over their prefixes.
                retValue.Sort();
                retValue.Reverse();
            }

            Logger.WriteDebugBuildOnly("DataLinkDesignController::GetSortedGNList - Entry");

            return retValue;
        }

        /// <summary>
        /// To get the indexes from the expression of each parsed GenericName.
        /// </summary>
        /// <param name="expression">Actual Expression string. Cannot be null.</param>
        /// <param name="updatedGN">GenericName which is updated. Cannot be null.</param>
        /// <param name="resolvedGN">Parsed GenericNames. Cannot be null.</param>
        /// <param name="updatedGNIndexList">Collection which will hold the valid indices for GenericName 
        /// which has been updated (old-genericname).</param>
        /// <param name="otherGNIndexList">Collection which will hold the indices for all other parsed GenericName.</param>
        /// <param name="handleEscapedGenericName">Whether to handle escaped generic name</param>
        private void GetGNIndexesFromExpression(string expression, string updatedGN, ICollection<string> resolvedGN,
            List<int> updatedGNIndexList, List<int> otherGNIndexList, bool handleEscapedGenericName)
        {
            Logger.WriteDebugBuildOnly("DataLinkDesignController::GetGNIndexesFromExpression - Entry");

            int index = -1;
            int startIndex = 0;
            bool isUpdatedGN = false;
            bool isPreviousCharacterEscapeSymbol;

            // The names come from GetSortedGNList in descending ordinal order, so a longer name
            // sorts before any name that is its prefix. For example, "TANK10" is scanned before
            // "TANK1" and claims index 0 in "TANK10". The shorter match at the same index is then
            // rejected by the Contains checks below.
            foreach (string resolvedGenericName in resolvedGN)
            {
                index = -1;
                startIndex = 0;
                isUpdatedGN = false;

                if (string.Compare(resolvedGenericName, updatedGN) == 0)
                {
                    isUpdatedGN = true;
                }

                do
                {
                    index = expression.IndexOf(resolvedGenericName, startIndex);
                    if (index != -1)
                    {
                        isPreviousCharacterEscapeSymbol = false;

                        //If the previous character is escape symbol, it should not be replaced.
                        if(handleEscapedGenericName && index > 0 && expression.Substring(index - 1, 1) == @"\")
                        {
                            isPreviousCharacterEscapeSymbol = true;
                        }

                        // A position already claimed by another name is skipped. This stops an
                        // occurrence of "TANK1" inside "TANK10" from being renamed.
                        if(!isPreviousCharacterEscapeSymbol && !updatedGNIndexList.Contains(index) && !otherGNIndexList.Contains(index))
                        {
                            if (isUpdatedGN)
                            {
                                updatedGNIndexList.Add(index);
                            }
                            else
                            {
                                otherGNIndexList.Add(index);
                            }
                        }
                        // Scanning resumes after the match, so overlapping occurrences of the same
                        // name are not counted twice.
                        startIndex = index + resolvedGenericName.Length;
                    }
                }
                while (index != -1);
            }

            Logger.WriteDebugBuildOnly("DataLinkDesignController::GetGNIndexesFromExpression - Exit");
        }

        #endregion

        #region Data Link Modifier RemoveGN

        /// <summary>
        /// Called on GenericNameRemoving - removes all GN of the element from the
        /// GenericDictionary in GN-manager.
        /// </summary>
        /// <param name="element">Element whose GN should be deleted</param>
        /// <param name="GNToDelete">List which will contain all the GN to delete</param>
        /// <param name="isCaseSensitive">Whether the expression to parse should be Case Sensitive or not.</param>
        public void OnGenericNameRemovingEvent(FrameworkElement element, ICollection<string> GNToDelete, bool isCaseSensitive)
        {
            Logger.WriteDebugBuildOnly("DataLinkDesignController::OnGenericNameRemovingEvent - Exit");

            // Does nothing unless there is a manager, an element and a non-empty delete list.
            if (this.Component.GetGenericName() != null && element != null && GNToDelete != null && GNToDelete.Count > 0)
            {
                //Get the data-link modifiers from component.
                DataLinkModifier dataLinkModifier = this.Component.GetData(element);

                if (dataLinkModifier != null)
                {
                    ICollection<string> resolvedGNs = null;
                    List<string> expressions = new List<string>();
                    List<string> tagExpressions = new List<string>();
                    
                    GetAllDataLinkExpressions(dataLinkModifier, expressions, tagExpressions);
                    expressions = ReplaceEscapedGenericNames(expressions);
                    expressions.AddRange(tagExpressions);

                    resolvedGNs = GNParser.ParseGN(expressions, true);

                    if (resolvedGNs != null && resolvedGNs.Count > 0)
                    {
                        // Names that this element still uses are taken out of GNToDelete, so the
                        // manager keeps them.
                        foreach (string gn in resolvedGNs)
                        {
                            RemoveStringFromList(gn, GNToDelete, isCaseSensitive);
                        }
                    }
                }
            }

            Logger.WriteDebugBuildOnly("DataLinkDesignController::OnGenericNameRemovingEvent - Exit");
        }

        /// <summary>
        /// Removes the given string from the other collection.
        /// </summary>
        /// <param name="genericName">Generic Name to remove from the collection</param>
        /// <param name="GNToDelete">Collection which will contain the string.</param>
        /// <param name="isCaseSensitive">Whether the comparison to be case sensitive or not.</param>
        private void RemoveStringFromList(string genericName, ICollection<string> GNToDelete, bool isCaseSensitive)
        {
            Logger.WriteDebugBuildOnly("DataLinkDesignController::RemoveStringFromList - Entry");

            bool ignoreCase = !isCaseSensitive;

            foreach (string gn in GNToDelete)
            {
                if (string.Compare(genericName, gn, ignoreCase) == 0)
                {
                    // Breaking straight after Remove is required, because continuing the foreach
                    // over the changed collection would throw. Only one matching entry is removed
                    // per name.
                    GNToDelete.Remove(gn);
                    break;
                }
            }

            Logger.WriteDebugBuildOnly("DataLinkDesignController::RemoveStringFromList - Exit");
        }

        /// <summary>
        /// Removes all escaped generic names and returns rest of the string.
        /// </summary>
        /// <param name="expressionList">List of expressions to handle.</param>
        /// <returns>list of replaces string without escaped generic names.</returns>
        private List<string> ReplaceEscapedGenericNames(List<string> expressionList)
        {
            List<string> replacedList = new List<string>();
            // Builds the pattern "backslash followed by the escape symbol". With the default "$",
            // "\$TANK" becomes "TANK", so the parser no longer sees it as a generic name.
            // Regex.Escape is needed because "$" is a regex anchor.
            string pattern = @"\\" + Regex.Escape(gnSymbol);
            string replacement;

            foreach(string expression in expressionList)
            {
                // The backslash and the symbol are both removed, but the rest of the name stays in
                // the expression.
                replacement = Regex.Replace(expression, pattern, string.Empty);
                replacedList.Add(replacement);
            }

            return replacedList;
        }

        /// <summary>
        /// Gets expressions from modifier
        /// </summary>
        /// <param name="modifier">Modifier which contains the action types. Cannot be null</param>
        /// <param name="expressionList">List which will contain all the expressions</param>
        /// <param name="tagExpressionList">List which will contain all the tag expressions</param>
        private void GetModifierExpressions(Modifier modifier, List<string> expressionList, List<string> tagExpressionList)
        {
            foreach (Condition condition in modifier.Conditions)
            {
                // Expressions that GetActionExpressions reports as carrying escaped substrings go
                // to the tag list. Callers append that list after ReplaceEscapedGenericNames, so
                // these expressions reach the parser without the escape being stripped.
                if(GetActionExpressions(expressionList, condition))
                {
                    //When the condition has substrings to escape, add the expression to tag expression so that it needs to be handled seperately.
                    tagExpressionList.Add(condition.Expression);
                }
                else
                {
                    //If the expression does not have any escaped generic name.
                    expressionList.Add(condition.Expression);
                }
            }
        }

        /// <summary>
        /// Parses DataLinkModifier and gets all DataLink's Values
        /// </summary>
        /// <param name="modifier">Modifier which contains data links</param>
        /// <param name="expressionList">List which will contain all the expressions</param>
        /// <param name="tagExpressionList">List which will contain all the tag expressions</param>
        internal void GetAllDataLinkExpressions(DataLinkModifier modifier, List<string> expressionList, List<string> tagExpressionList)
        {
            GetAllDataLinkExpressions(modifier, expressionList, tagExpressionList, false);
        }

        /// <summary>
        /// Parses DataLinkModifier and gets all DataLink's Values
        /// </summary>
        /// <param name="modifier">Modifier which contains data links</param>
        /// <param name="expressionList">List which will contain all the expressions</param>
        /// <param name="tagExpressionList">List which will contain all the tag expressions</param>
        /// <param name="ignoreModifier">Include modifier's condition value or not</param>
        internal void GetAllDataLinkExpressions(DataLinkModifier modifier, List<string> expressionList, List<string> tagExpressionList, bool ignoreModifier)
        {
            foreach (DataModel.DataLink link in modifier.DataLinks)
            {
                RetrieveDataLinkExpressions(link, expressionList);
            }

            // With ignoreModifier set and group conditions present, neither the group conditions
            // nor the element's own conditions are read. Without group conditions, the own
            // modifier is always read.
            if (modifier.GroupModifier != null && !ignoreModifier)
            {
                GetModifierExpressions(modifier.GroupModifier, expressionList, tagExpressionList);
            }
            else if (modifier.GroupModifier == null)
            {
                GetModifierExpressions(modifier.Modifier, expressionList, tagExpressionList);
            }
            if (modifier.MandatoryModifier != null)
            {
                GetModifierExpressions(modifier.MandatoryModifier, expressionList, tagExpressionList);
            }
        }
        #endregion
    }
}
