/*
 * Reads, writes and validates the DataLinkModifier that a component attaches to WPF elements
 * through the DataLinkComponent.DataLinkModifiers property. GetData walks the component's control
 * container through nested Panel children and, for each element, picks the modifier whose Name
 * equals the component's Name. SetData puts a modifier into the element's list under that same
 * name, replacing any earlier entry for it, and validates it first unless the controller is a
 * DataLinkRuntimeController. Validation gathers expression strings from links, condition
 * expressions and actions, and parses them with GNParser when the component has a generic name. It
 * then either hands them to ModifierValidationService or strips the invalid links and conditions
 * from the modifier in place.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Exceptions;
using Welbetor.IA.iPCS.Platform.View.Graphic.GenericName;
using Condition = Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel.Condition;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink
{
    public class DataLinkController
    {
        /// <summary>
        /// Shared by every member: its Name selects which modifier in an element's list belongs to
        /// this controller, and GetGenericName decides whether expressions are parsed at all.
        /// </summary>
        protected DataLinkComponent component;

        #region Constructors

        /// <summary>
        /// A null component is accepted here, but GetData, SetData and Validate all dereference
        /// Component later.
        /// </summary>
        public DataLinkController(DataLinkComponent dataLinkComponent)
            : base()
        {
            this.component = null;
            this.component = dataLinkComponent;
        }
        #endregion

        #region Properties

        public DataLinkComponent Component
        {
            get { return component; }
            // Replacing the component changes which named modifier later lookups find and replace.
            set { this.component = value; }
        }
        #endregion

        #region Retrieve
        /// <summary>
        /// Retrieve the Expression within the Condition.
        /// </summary>
        protected void RetrieveConditionExpression(Condition condition, List<string> expressions)
        {
            // Collect each handled control expression.
            expressions.Add(condition.Expression);
            // The return flag of GetActionExpressions is discarded here; only the collected
            // strings matter for validation.
            GetActionExpressions(expressions, condition);
        }

        /// <summary>
        /// Appends the expression strings held by a condition's actions and returns true once a
        /// ColorChange of type INVISIBLE or ReplaceFile, or a Blinking of type ReplaceFile, is met.
        /// After the flag is set, further ColorChange and Blinking items are skipped, but
        /// ReplaceText and Set items are still collected. Example: actions
        /// [ColorChange(ReplaceFile), ReplaceText "A.B" not treated as text] add "A.B" and return
        /// true.
        /// </summary>
        protected bool GetActionExpressions(List<string> list, Condition condition)
        {
            bool isFileManipulated = false;
            foreach (ActionType item in condition.ActionTypes)
            {
                if (item is ReplaceText)
                {
                    // Text marked as literal is not an expression, so it is left out of generic
                    // name parsing.
                    if (!(item as ReplaceText).IsTreatAsText)
                    {
                        list.Add((item as ReplaceText).Text);
                    }
                }
                else if (item is Set && (item as Set).To is string)
                {
                    // Only string targets are collected; the empty-string concatenation turns the
                    // object into a string, and non-string To values are ignored.
                    list.Add((item as Set).To + "");
                }
                else if (!isFileManipulated && item is ColorChange)
                {
                    ColorChange tempItem = item as ColorChange;
                    if (tempItem.ColorChangeType == TYPE_COLORCHANGE.INVISIBLE || tempItem.ColorChangeType == TYPE_COLORCHANGE.ReplaceFile)
                    {
                        isFileManipulated = true;
                    }
                }
                else if (!isFileManipulated && item is Blinking)
                {
                    Blinking tempItem = item as Blinking;
                    if (tempItem.TypeBlinking == TYPE_BLINKING.ReplaceFile)
                    {
                        isFileManipulated = true;
                    }
                }
            }
            return isFileManipulated;
        }

        /// <summary>
        /// Retrieve the Expression within the IDataLink.
        /// </summary>
        protected void RetrieveDataLinkExpressions(DataModel.DataLink dataLink, List<string> expressions)
        {
            // Check if DataLinkArrayType.
            if (dataLink is DataLinkGroup)
            {
                // Groups are flattened recursively, so nested groups contribute their leaf
                // expressions in declaration order.
                Logger.Instance.Debug("DataLinkController::RetrieveDataLinkExpressions - Group Processing");
                var dataLinkArray = (dataLink as DataLinkGroup);
                foreach (var array in dataLinkArray.DataLinks)
                {
                    RetrieveDataLinkExpressions(array, expressions);
                }
            }
            else
            {
                // Treat the DataLink.Value as a string and retrieve. For normal DataLinks and AdvanceDataLink.
                if (dataLink.Value != null)
                {
                    // A null Value contributes nothing, but the limits below are still checked.
                    expressions.Add(dataLink.Value.ToString());
                }
                GetAdvanceDataLinkHLExpression(dataLink, expressions);
            }
        }

        protected void GetAdvanceDataLinkHLExpression(DataModel.DataLink dataLink, List<string> expressions)
        {
            var adl = dataLink as AdvanceDataLink;
            if (adl != null)
            {
                // Limits are added only when held as strings; numeric limits carry no expression
                // to parse.
                if (adl.LowLimit is string) expressions.Add(adl.LowLimit + "");
                if (adl.HighLimit is string) expressions.Add(adl.HighLimit + "");
            }
        }
        #endregion

        #region Get Data
        /// <summary>
        /// Gets the Data of all elements in the control container.
        /// </summary>
        public Dictionary<UIElement, DataLinkModifier> GetData()
        {
            // Keyed by element; each element appears once because it is reached only through its
            // single parent Panel.
            var modifierTable = new Dictionary<UIElement, DataLinkModifier>();
            // With no container the result is an empty table.
            var container = this.Component.GetControlContainer();
            if (container != null)
            {
                foreach (var element in container.Children)
                {
                    FrameworkElement fElement = element as FrameworkElement;
                    if (fElement != null)
                    {
                        // Recursive. The modifiers are stored as attached property. This means they are never paired with a parent element in the Component - But the Modifier include the name of the element.
                        GetData(fElement, modifierTable);
                    }
                }
            }
            return modifierTable;
        }
        
        /// <summary>
        /// Retrieve the DataLinkModifier Instance from the given UIElement.
        /// </summary>
        public DataLinkModifier GetData(UIElement element)
        {
            // The attached list may hold modifiers of several components; only this component's
            // one is returned.
            DataLinkModifiers modifierList = DataLinkComponent.GetDataLinkModifiers(element);
            DataLinkModifier associatedModifier = FindAssociatedModifier(modifierList);
            if (associatedModifier != null)
            {
                Logger.Instance.Debug("DataLinkController::GetData(UIElement element) - Cloning Modifier");
                // Only the design controller works on what Clone() returns; other controllers hand
                // back the attached instance itself, so changes made to it act on the element.
                if (this is DataLinkDesignController)
                {
                    associatedModifier = associatedModifier.Clone() as DataLinkModifier;
                }
            }
            return associatedModifier;
        }

        /// <summary>
        /// Driver for Getting the properties. This function will go undertake sub controls or children elements.
        /// </summary>
        protected void GetData(FrameworkElement element, Dictionary<UIElement, DataLinkModifier> modifierTable)
        {
            // An element without a matching modifier is left out of the table, but its children
            // are still walked.
            DataLinkModifier modifier = GetData(element);

            // Add to the modifier table.
            if (modifier != null)
            {
                modifierTable.Add(element, modifier);
            }

            // Recursive.
            var elementAsPanel = element as Panel;
            if (elementAsPanel != null)
            {
                foreach (UIElement child in elementAsPanel.Children)
                {
                    FrameworkElement fChild = child as FrameworkElement;
                    if (fChild != null)
                    {
                        GetData(fChild, modifierTable);
                    }
                }
            }
        }
        #endregion Get Data

        #region Set Data

        /// <summary>
        /// Returns the first modifier whose Name equals the component's Name, or null when the list
        /// is null or has no match.
        /// </summary>
        protected DataLinkModifier FindAssociatedModifier(DataLinkModifiers modifierList)
        {
            DataLinkModifier modifier = null;
            if (modifierList != null)
            {
                foreach (var modi in modifierList)
                {
                    if (modi.Name == this.Component.Name)
                    {
                        modifier = modi;
                        break;
                    }
                }
            }
            return modifier;
        }

        /// <summary>
        /// Configures the given element with the give DataLink data.
        /// </summary>
        public bool SetData(UIElement element, DataLinkModifier data)
        {
            // Keeps invalid links in place; validation only reports.
            return SetData(element, data, false);
        }

        /// <summary>
        /// Configures the given element with the give DataLink data.
        /// </summary>
        public bool SetData(UIElement element, DataLinkModifier data, bool removeInvalid)
        {
            if (element != null)
            {
                bool setComplete = false;
                // Read directly from the dependency property, unlike GetData which goes through
                // DataLinkComponent.GetDataLinkModifiers.
                DataLinkModifiers modifierList = element.GetValue(DataLinkComponent.DataLinkModifiers) as DataLinkModifiers;
                if (modifierList == null)
                {
                    // An element with no list yet gets a fresh one that is attached further down.
                    modifierList = new DataLinkModifiers();
                }
                else if (this is DataLinkDesignController)
                {
                    // The design controller edits what Clone() returns and attaches that, instead
                    // of changing the list already on the element.
                    modifierList = modifierList.Clone() as DataLinkModifiers;
                }
                if (data == null)
                {
                    // A null modifier does not remove the component's entry; it is replaced by an
                    // empty modifier carrying the component's name.
                    var clearDlc = new DataLinkModifier(this.Component.Name);
                    var oldMat = FindAssociatedModifier(modifierList);
                    if (oldMat != null)
                    {
                        modifierList.Remove(oldMat);
                    }
                    modifierList.Add(clearDlc);
                    element.SetValue(DataLinkComponent.DataLinkModifiers, modifierList);
                    setComplete = true;
                }
                else
                {
                    // Runtime controllers skip validation. If Validate throws, the lines below do
                    // not run and the element keeps its previous list.
                    DataLinkRuntimeController isRuntime = this as DataLinkRuntimeController;
                    if (isRuntime == null)
                    {
                        Validate(element, data, removeInvalid);
                    }
                    // Only the first entry with this component's name is removed before the new
                    // data is added.
                    var oldMat = FindAssociatedModifier(modifierList);
                    if (oldMat != null)
                    {
                        modifierList.Remove(oldMat);
                    }
                    modifierList.Add(data);
                    if (isRuntime != null)
                    {
                        element.SetValue(DataLinkComponent.DataLinkModifiers, modifierList);
                    }
                    else
                    {
                        // The design path sets the list through the TypeDescriptor property named
                        // "DataLinkComponent.DataLinkModifiers" when the element exposes one, and
                        // falls back to SetValue otherwise.
                        PropertyDescriptorCollection elementProperties = TypeDescriptor.GetProperties(element);
                        PropertyDescriptor p1 = elementProperties.Find("DataLinkComponent.DataLinkModifiers", false);
                        if (p1 != null)
                        {
                            p1.SetValue(element, modifierList);
                        }
                        else
                        {
                            element.SetValue(DataLinkComponent.DataLinkModifiers, modifierList);
                        }

                    }
                    setComplete = true;
                }
                return setComplete;
            }
            // A null element is ignored and reported as not set.
            return false;
        }

        #endregion Set Data

        #region Validation
        /// <summary>
        /// Performs the Validation of the DataLink settings and applies or removes erroneous Datalinks.
        /// </summary>
        /// <param name="element">the framework element to which the DataLink Modifications will be applied</param>
        /// <param name="data">the DataLink modifier</param>
        public void Validate(UIElement element, DataLinkModifier data)
        {
            Validate(element, data, false);
        }

        /// <summary>
        /// Performs the Validation of the DataLink settings and applies or removes erroneous Datalinks.
        /// </summary>
        /// <param name="element">the framework element to which the DataLink Modifications will be applied</param>
        /// <param name="data">the DataLink modifier</param>
        /// <param name="removeInvalid">if true invalid DataLinks will be removed</param>
        public void Validate(UIElement element, DataLinkModifier data, bool removeInvalid)
        {
            var deconstructedExpressions = new List<string>();
            // Stays null when the component has no generic name, and is passed on as null to the
            // validation service.
            ICollection<string> parsedGN = null;

            if (this.Component.GetGenericName() != null)
            {
                foreach (var dataLink in data.DataLinks)
                {
                    RetrieveDataLinkExpressions(dataLink, deconstructedExpressions);
                }

                foreach (var condition in data.Modifier.Conditions)
                {
                    RetrieveConditionExpression(condition, deconstructedExpressions);
                }

                if (data.MandatoryModifier != null)
                {
                    foreach (var condition in data.MandatoryModifier.Conditions)
                    {
                        RetrieveConditionExpression(condition, deconstructedExpressions);
                    }
                }
                // Expressions are parsed in the order links, then conditions, then mandatory
                // conditions.
                parsedGN = GNParser.ParseGN(deconstructedExpressions, true);
            }

            
            // Validate DataLinks.
            if (!removeInvalid)
            {
                // Without removal the modifier is passed on unchanged for the service to check.
                ModifierValidationService.Validate(element, data, parsedGN, null);
                return;
            }
            // With removal the modifier is changed in place: failing links and conditions are
            // dropped.
            RemoveInvalidData(data, parsedGN, null); 
        }

        /// <summary>
        /// Each data link, then each condition of Modifier and of MandatoryModifier if present, is
        /// validated on its own. Failures are gathered first and removed after the loop, since
        /// removing while foreach is enumerating would break the enumeration. Only
        /// DataLinkValidationException marks an item invalid; any other exception propagates.
        /// Example: three links where the second fails leaves the first and third.
        /// </summary>
        protected void RemoveInvalidData(DataLinkModifier data, ICollection<string> parsedGN, Dictionary<string, string> resolvedGN)
        {
            List<DataModel.DataLink> invalidLink = new List<DataModel.DataLink>();
            foreach (var dataLink in data.DataLinks)
            {
                try
                {
                    ModifierValidationService.ValidateDataLink(dataLink, parsedGN, resolvedGN);
                }
                catch (DataLinkValidationException)
                {
                    invalidLink.Add(dataLink);
                }
            }
            foreach (var dataLink in invalidLink)
            {
                data.DataLinks.Remove(dataLink);
            }

            {
                // Validate Conditions.
                List<Condition> invalidCond = new List<Condition>();
                foreach (var condition in data.Modifier.Conditions)
                {
                    try
                    {
                        ModifierValidationService.ValidateCondition(condition, parsedGN, resolvedGN);
                    }
                    catch (DataLinkValidationException)
                    {
                        invalidCond.Add(condition);
                    }
                }
                foreach (var cond in invalidCond)
                {
                    data.Modifier.Conditions.Remove(cond);
                }

                // The mandatory modifier is optional; when present its conditions get the same
                // treatment.
                if (data.MandatoryModifier != null)
                {
                    invalidCond = new List<Condition>();
                    foreach (var condition in data.MandatoryModifier.Conditions)
                    {
                        try
                        {
                            ModifierValidationService.ValidateCondition(condition, parsedGN, resolvedGN);
                        }
                        catch (DataLinkValidationException)
                        {
                            invalidCond.Add(condition);
                        }
                    }
                    foreach (var cond in invalidCond)
                    {
                        data.MandatoryModifier.Conditions.Remove(cond);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Checks one link with names parsed from that link's own expressions. It never returns
        /// false: it returns true when the service throws nothing, and otherwise the service's
        /// exception reaches the caller.
        /// </summary>
        public bool ValidateDataLink(DataModel.DataLink dataLink)
        {
            var deconstructedExpressions = new List<string>();
            ICollection<string> parsedGN = null;
            IGenericName gn = this.Component.GetGenericName();
            if (gn != null)
            {
                RetrieveDataLinkExpressions(dataLink, deconstructedExpressions);
                parsedGN = GNParser.ParseGN(deconstructedExpressions, true);
            }
            // No resolved generic-name values are supplied, so only the parsed names are available
            // to the check.
            ModifierValidationService.ValidateDataLink(dataLink, parsedGN, null);
            return true;
        }
    }

}
