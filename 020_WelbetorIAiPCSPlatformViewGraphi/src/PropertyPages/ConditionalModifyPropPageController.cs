/*
 * Backs the conditional-modify tab of a data-link property page. It fills the page's lists of
 * data-link components and conditional modifiers, copies the selected modifier's conditions and
 * actions into the page's UI-bound properties, and writes edited condition lists back to each
 * component's data link. A Maintain method runs first for each kind of owner; selecting a modifier
 * then runs SetDefaultActions, whose default* fields feed the CreateDefault* clones and the
 * matching in SetCurrentActions and IsPropertyInBasicActions. Adding, deleting, saving and
 * reordering all pass a complete condition list through SetData inside one designer transaction,
 * and renumber condition IDs from 1.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Shapes;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.ComponentIterator;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common.Properties;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Exceptions;

#endregion 

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.PropertyPages
{
    /// <summary>
    /// iPCS DataLink Controller Class for Conditional Modify Code-Behind.
    /// </summary>
    public class ConditionalModifyPropPageController
    {
        #region Private Members

        // A copy of the actual UI property page for the conditional modifier tab. This is set in the constructor.
        private ConditionalModifyPropPage propertyPage;

        // List of owner for the current property page.
        // If there is only one entry in this list, it could be either a DataLinkComponent (in case when property
        // page was opened for a diagram) or a Graphic component (in case when property page was opened for single
        // graphic component. If there are multiple entries, it means property page was opened for multple graphic
        // components
        private IList<object> propertyPageOwner;

        // Default color change action. This is set by a call to SetDefaultActions.
        private ColorChange defaultColorChangeAction;
        /// <summary>
        /// Template blinking action rebuilt by every SetDefaultActions call, which always leaves it
        /// non-null, with component blinking as its type and its PropertyName taken from an
        /// ActionTarget attribute or from PropertyPageCommon.
        /// </summary>
        private Blinking defaultBlinkingAction;
        /// <summary>
        /// Stays null unless the single selected component has an ImageSource property marked as a
        /// ReplaceFile target; while it is null, the replace-file panel remains collapsed.
        /// </summary>
        private ReplaceFile defaultReplaceFileAction;
        /// <summary>
        /// Created with empty text for groups and multi-selections (no property name), or for a
        /// single component with a string property marked as a ReplaceText target.
        /// </summary>
        private ReplaceText defaultReplaceTextAction;
        /// <summary>
        /// Created without property names for groups and multi-selections, or for a single
        /// component once a second Color or Brush InvertColor target is found: the first target
        /// becomes FirstProperty and the latest one found becomes SecondProperty.
        /// </summary>
        private InvertColor defaultInvertColorAction;
        /// <summary>
        /// One-shot Set action that hides the component through its visibility property; it is
        /// built only when visibility is available and is handed out as clones through
        /// AlternateTransparentAction.
        /// </summary>
        private Set alternateTransparentAction;
        /// <summary>
        /// Only ever assigned true, by SetDefaultActions, for groups, multi-selections and
        /// components that expose the visibility property.
        /// </summary>
        private bool isVisibilityAvailable;
        #endregion 

        #region Constants

        #endregion

        #region Constructors and Destructor

        /// <summary>
        /// Default Constructor.
        /// </summary>
        public ConditionalModifyPropPageController()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConditionalModifyPropPageController"/> class.
        /// </summary>
        /// <param name="propertyPage">Conditional Modify property page instance.</param>
        /// <param name="propertyPageOwner">Owner (DataLinkComponent or Graphic Component) for the property page.</param>
        public ConditionalModifyPropPageController(ConditionalModifyPropPage propertyPage, IList<object> propertyPageOwner)
        {
            // The constructor only stores references; nothing is populated until one of the
            // Maintain methods runs.
            this.PropertyPage = propertyPage;
            // Most methods index propertyPageOwner[0], so this list must hold at least one entry
            // before they are called.
            this.PropertyPageOwner = propertyPageOwner;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the property page that this class will be talking to.
        /// </summary>
        /// <value>ConditionalModifyPropPage instance.</value>
        public ConditionalModifyPropPage PropertyPage
        {
            set 
            { 
                propertyPage = value; 
            }
            get 
            {
                return propertyPage;
            }
        }

        /// <summary>
        /// Gets or sets the owner for the property page.
        /// </summary>
        /// <value>A Collection of Component data link or Graphic Component.</value>
        public IList<object> PropertyPageOwner
        {
            set
            {
                propertyPageOwner = value;
            }
            get
            {
                return propertyPageOwner;
            }
        }

        /// <summary>
        /// Returns current alternate transparent action
        /// </summary>
        /// <value>Current alternate transparent action</value>
        public Set AlternateTransparentAction
        {
            get
            {
                // Null until SetDefaultActions finds visibility available; otherwise a new clone
                // is returned on each read, so a caller that adds it to a condition's action list
                // never holds the template itself.
                if (alternateTransparentAction != null)
                {
                    return alternateTransparentAction.Clone() as Set;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets whether visibility property is available
        /// </summary>
        public bool IsVisibilityAvailable
        {
            get
            {
                // Reflects what the SetDefaultActions calls so far have found; it is not
                // recomputed on read.
                return isVisibilityAvailable;
            }
        }

        #endregion
        
        #region Public Methods

        /// <summary>
        /// This method is called by the property page when window is loaded and 
        /// graphic component is not selected. This updates the controls to display the current 
        /// value of data link component for the graphic page.
        /// </summary>
        /// <param name="page">The Canvas.</param>
        public void MaintainGraphicPage(Panel page)
        {
            // The order matters: the data-link list must be filled before
            // CurrentUIDataLinkComponent is chosen, and that choice must come before
            // PopulateConditionalModifierList, which reads it.
            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController:MaintainGraphicPage - Entry");
            PopulateDataLinkComponentList(PropertyPage.DataLinkComponentList);

            // A data link selected through the manager takes priority over the list.
            if (PropertyPageManager.SelectedDataLinkComponent != null)
            {
                PropertyPage.CurrentUIDataLinkComponent = PropertyPageManager.SelectedDataLinkComponent;
            }
            else if (PropertyPage.DataLinkComponentList.Count > 0)
            {
                // Indexes the collection itself, not its sorted default view, so this is the first
                // DataLinkComponent in the root canvas's child order rather than the
                // alphabetically first one.
                PropertyPage.CurrentUIDataLinkComponent = PropertyPage.DataLinkComponentList[0];
            }
            
            PopulateConditionalModifierList(PropertyPage.ConditionalModifierList);
            SetInitialModifier();
            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController:MaintainGraphicPage - Exit");
        }

        /// <summary>
        /// This method is called by the property page when window is loaded and 
        /// graphic component is not selected. This updates the controls to display the current 
        /// value of data link component for the graphic page.
        /// </summary>
        /// <param name="dataLink">GraphicPage's data link.</param>
        public void MaintainDataLinkComponent(DataLinkComponent dataLink)
        {
            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController:MaintainDataLinkComponent - Entry");
            PopulateDataLinkComponentList(PropertyPage.DataLinkComponentList);
            // The given data link is used as-is, even if it is not in the list just populated.
            PropertyPage.CurrentUIDataLinkComponent = dataLink;
            PopulateConditionalModifierList(PropertyPage.ConditionalModifierList);            
            SetInitialModifier();
            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController:MaintainDataLinkComponent - Exit");
        }

        /// <summary>
        /// This method is called by the property page when window is loaded and 
        /// graphic component(s) are selected. This updates the controls to display the current 
        /// value of data link component for the specified graphic components.
        /// </summary>
        /// <param name="components">The Graphic Components.</param>
        public void MaintainGraphicComponents(IList<object> components)
        {
            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController:MaintainGraphicComponents - Entry");
            PopulateDataLinkComponentList(PropertyPage.DataLinkComponentList);
            // Only the first selected component decides the data link; GetComponentDataLink
            // returns null when that component has no DataLinkModifiers entry or when the name is
            // not found in the just-filled list.
            PropertyPage.CurrentUIDataLinkComponent = GetComponentDataLink(components[0] as FrameworkElement);
            PopulateConditionalModifierList(PropertyPage.ConditionalModifierList);
            SetInitialModifier();
            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController:MaintainGraphicComponents - Exit");
        }        

        /// <summary>
        /// Updates the UI when the current conditional modifier selection has changed.
        /// </summary>
        /// <param name="currentModifier">The current modifier.</param>
        public void OnCurrentConditionalModifierSelectionChanged(ConditionalModifierData currentModifier)
        {
            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController:OnCurrentConditionalModifierSelectionChanged - Entry");

            // Everything is cleared first, so when the modifier is null or has no resolvable data
            // link, the property list stays empty and the three optional panels stay collapsed.
            PropertyPage.CurrentUIPropertyList = null;
            PropertyPage.InvertColorUIVisibility = Visibility.Collapsed;
            PropertyPage.ReplaceTextUIVisibility = Visibility.Collapsed;
            PropertyPage.ReplaceFileUIVisibility = Visibility.Collapsed;
            
            if (currentModifier != null)
            {
                // The first component stands for the whole modifier when the data link is
                // resolved, even when several components share it.
                FrameworkElement element = currentModifier.Components[0] as FrameworkElement;
                PropertyPage.CurrentUIDataLinkComponent = GetComponentDataLink(element);
                if (PropertyPage.CurrentUIDataLinkComponent != null)
                {
                    // Must run before GetComponentProperties, which uses the defaults to exclude
                    // basic-action properties, and before the CreateDefault* calls below, which
                    // clone these templates.
                    SetDefaultActions(currentModifier.Components);

                    // With several components, CurrentUIPropertyList stays null, so per-property
                    // advanced editing is offered only for a single component.
                    if (currentModifier.Components.Count == 1)
                    {
                        // Display all the properties for a single selected graphic component
                        PropertyPage.CurrentUIPropertyList = GetComponentProperties(element);
                    }

                    // Each basic action shown is a fresh clone of its template, so edits on the
                    // page never change the templates that later selections are cloned from.
                    PropertyPage.CurrentUIExecutionMode = currentModifier.ExecutionMode;
                    PropertyPage.CurrentUIColorChangeAction = CreateDefaultColorChangeAction();
                    PropertyPage.CurrentUIBlinkingAction = CreateDefaultBlinkingAction();

                    PropertyPage.CurrentUIReplaceTextAction = CreateDefaultReplaceTextAction();
                    // A null result means SetDefaultActions found no ReplaceText target, so the
                    // panel stays collapsed.
                    if (PropertyPage.CurrentUIReplaceTextAction != null)
                    {
                        PropertyPage.ReplaceTextUIVisibility = Visibility.Visible;
                    }

                    // Same pattern as replace text: the panel is shown only when a ReplaceFile
                    // template exists.
                    PropertyPage.CurrentUIReplaceFileAction = CreateDefaultReplaceFileAction();
                    if (PropertyPage.CurrentUIReplaceFileAction != null)
                    {
                        PropertyPage.ReplaceFileUIVisibility = Visibility.Visible;
                    }

                    // Same pattern again for invert color, whose template needs two color targets
                    // on a single component or a group or multi-selection.
                    PropertyPage.CurrentUIInvertColorAction = CreateDefaultInvertColorAction();
                    if (PropertyPage.CurrentUIInvertColorAction != null)
                    {
                        PropertyPage.InvertColorUIVisibility = Visibility.Visible;
                    }
                }
            }

            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController:OnCurrentConditionalModifierSelectionChanged - Exit");
        }

        /// <summary>
        /// This method is called when the current condition selection changes.
        /// </summary>
        /// <param name="currentCondition">The current Condition in the list.</param>
        public void OnCurrentConditionSelectionChanged(DataModel.Condition currentCondition)
        {
            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController:OnCurrentConditionSelectionChanged - Entry");
            // Conditions always belong to the modifier currently shown on the page; the condition
            // passed in is not checked against its ConditionList.
            ConditionalModifierData modifier = PropertyPage.CurrentUIConditionalModifier;
            DataModel.Condition condition = currentCondition;
            
            // Resetting first keeps actions from the previously selected condition from lingering
            // when the new condition lacks them or when the selection is cleared.
            ResetCurrentActions();

            if (modifier != null && condition != null)
            {
                PropertyPage.CurrentUIConditionExpression = condition.Expression;
                PropertyPage.CurrentUIConditionContinuousSetting = condition.Continuous;

                // SetCurrentActions copies the stored actions into the page; the checks below then
                // fill each basic slot still null with a default clone, so every available basic
                // editor has an object to bind to.
                SetCurrentActions(condition.ActionTypes);

                // Colorchange
                if (PropertyPage.CurrentUIColorChangeAction == null)
                {
                    PropertyPage.CurrentUIColorChangeAction = CreateDefaultColorChangeAction();
                }

                // Blinking
                if (PropertyPage.CurrentUIBlinkingAction == null)
                {
                    PropertyPage.CurrentUIBlinkingAction = CreateDefaultBlinkingAction();
                }

                // ReplaceFile
                if (PropertyPage.CurrentUIReplaceFileAction == null)
                {
                    PropertyPage.CurrentUIReplaceFileAction = CreateDefaultReplaceFileAction();
                }

                // ReplaceText
                if (PropertyPage.CurrentUIReplaceTextAction == null)
                {
                    PropertyPage.CurrentUIReplaceTextAction = CreateDefaultReplaceTextAction();
                }

                // InvertColor control
                if (PropertyPage.CurrentUIInvertColorAction == null)
                {
                    // DoUseCurrentInvertColorAction records whether invert color came from the
                    // stored condition; GetCurrentBasicActions saves invert color only when the
                    // flag is true, so a default shown here is not saved until the page sets the
                    // flag.
                    PropertyPage.CurrentUIInvertColorAction = CreateDefaultInvertColorAction();
                    PropertyPage.DoUseCurrentInvertColorAction = false;
                }
                else
                {
                    PropertyPage.DoUseCurrentInvertColorAction = true;
                }
            }

            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController:OnCurrentConditionSelectionChanged - Exit");
        }

        /// <summary>
        /// Occurs when ExecutionMode is changed.
        /// </summary>
        public void UpdateCurrentModifierExecutionMode()
        {
            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController:UpdateCurrentModifierExecutionMode - Entry");

            // Assumes a current modifier with at least one component; both are indexed without a
            // null check.
            ConditionalModifierData modifier = PropertyPage.CurrentUIConditionalModifier;

            // The designer is looked up through the first component only; without one, the change
            // is logged and nothing is written.
            if (!DesignerManager.Instance.HasDesigner(modifier.Components[0]))
            {
                Logger.Instance.Error("ConditionalModifyPropPageController:UpdateCurrentModifierExecutionMode - No designer exists for component");
                return;
            }

            // IsInTransaction is raised before the transaction starts and lowered in the finally
            // block, so the page sees it only while the data links are being written.
            PropertyPage.IsInTransaction = true;
            IDesignerSurface designerSurface = DesignerManager.Instance.GetDesigner(modifier.Components[0]);
            ITransaction transaction = designerSurface.TransactionManager.CreateTransaction("Set Modifiers Condition");
            try
            {
                TYPE_EXECUTIONMODE executionMode = PropertyPage.CurrentUIExecutionMode;

                // Always Fetch Immediate Parent's DataLink
                foreach (FrameworkElement element in modifier.Components)
                {
                    // When the page was opened for a data link, every element is written through
                    // that one data link; otherwise each element uses the data link named by its
                    // own first modifier entry.
                    DataLinkComponent dataLink = null;

                    if (this.propertyPageOwner[0] is DataLinkComponent)
                    {
                        dataLink = this.propertyPageOwner[0] as DataLinkComponent;
                    }
                    else
                    {
                        dataLink = GetComponentDataLink(element);
                    }

                    // Elements that have no stored modifier in their data link are skipped, not
                    // created.
                    DataLinkModifier dataLinkModifier = dataLink.GetData(element);

                    if (dataLinkModifier != null)
                    {
                        dataLinkModifier.Modifier.ExecutionMode = executionMode;
                        dataLink.SetData(element, dataLinkModifier);
                        // Groups get their generic names registered again after their data
                        // changes; plain elements do not, unlike in SetData.
                        if (DesignerHelper.IsGroup(element))
                        {
                            PropertyPageCommon.RegisterGenericNames(element);
                        }
                    }
                }

                // Commit only if everything went fine
                transaction.Commit();

                // The modifier's own ExecutionMode is updated only after a successful commit; if
                // an exception occurs, it keeps its old value while the page control already shows
                // the new one.
                PropertyPage.CurrentUIConditionalModifier.ExecutionMode = executionMode;
            }
            catch (Exception)
            {
                // Roll back in case of error
                transaction.Cancel();
                // The transaction is cancelled before the exception goes on to the caller, so
                // partly written elements are rolled back by the transaction manager.
                throw;
            }
            finally
            {
                transaction = null;
                PropertyPage.IsInTransaction = false;
            }

            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController:UpdateCurrentModifierExecutionMode - Exit");
        }

        /// <summary>
        /// Takes care of apply button event in condition UI.
        /// </summary>
        /// <param name="position">position where condition is to be added.</param>
        /// <returns>Condition to be added.</returns>
        public DataModel.Condition AddCondition(int position)
        {
            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController:AddCondition - Entry");

            // Returns null without touching anything when no modifier is selected.
            ConditionalModifierData modifier = PropertyPage.CurrentUIConditionalModifier;
            DataModel.Condition condition = null;

            if (modifier != null)
            {
                condition = new DataModel.Condition();
                // Passing false builds the condition from the full UI state: expression,
                // continuous flag, basic actions and then advanced actions.
                GetCurrentConditionSettings(condition, false);
                // A validation failure in AddModifierCondition propagates, so the caller gets an
                // exception rather than the condition.
                AddModifierCondition(modifier, condition, position);
            }

            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController:AddCondition - Exit");
            return condition;
        }

        /// <summary>
        /// Takes care of delete condition UI event.
        /// </summary>
        public void DeleteCurrentCondition()
        {
            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController:DeleteCurrentCondition - Entry");

            ConditionalModifierData modifier = PropertyPage.CurrentUIConditionalModifier;
            DataModel.Condition condition = PropertyPage.CurrentUICondition;

            // Nothing happens when no modifier or no condition is selected.
            if (modifier != null && condition != null)
            {
                RemoveModifierCondition(modifier, condition);
            }

            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController:DeleteCurrentCondition - Exit");
        }

        /// <summary>
        /// Saves the current values of the UI to the properties of the current conditional modifier selection.
        /// </summary>
        /// <param name="onlyAdvancedActionsChanged">Indictaes that only Advanced Actions have changed.</param>
        public void SaveCurrentConditionChanges(bool onlyAdvancedActionsChanged)
        {
            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController:SaveCurrentConditionChanges - Entry");

            ConditionalModifierData modifier = PropertyPage.CurrentUIConditionalModifier;
            DataModel.Condition condition = PropertyPage.CurrentUICondition;

            if (modifier != null && PropertyPage.CurrentUICondition != null)
            {
                // The snapshot is needed because a rollback restores fields on the same object;
                // UpdateModifierCondition itself edits a clone, and only a
                // DataLinkValidationException triggers this restore.
                DataModel.Condition originalCondition = condition.Clone() as DataModel.Condition;
                try
                {
                    UpdateModifierCondition(modifier, condition, onlyAdvancedActionsChanged);
                }
                catch (DataLinkValidationException ex)
                {
                    // Roll back in case of error
                    condition.Expression = originalCondition.Expression;
                    // Expression, continuous flag and action list are the fields restored; any
                    // other field of the condition is left as it is.
                    condition.Continuous = originalCondition.Continuous;
                    condition.ActionTypes = originalCondition.ActionTypes;
                    //throw error to UI
                    throw ex;
                }
            }

            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController:SaveCurrentConditionChanges - Exit");
        }

        /// <summary>
        /// Update the internal list with the conditional modifiers for the current DataLink.
        /// </summary>
        /// <param name="modifierList">The modifier list.</param>
        public void PopulateConditionalModifierList(ObservableCollection<ConditionalModifierData> modifierList)
        {
            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController:PopulateConditionalModifierList - Entry");

            // The list is cleared first; when the first owner is neither a DataLinkComponent nor a
            // FrameworkElement, it stays empty.
            modifierList.Clear();

            // Maintain the list of modifiers for the current component
            DataLinkComponent dataLinkComponent = PropertyPage.CurrentUIDataLinkComponent;
            // Holds the suppression flags of the child currently being examined; only the
            // ConditionalTab bit matters here.
            SupressDataLinkPropertyPage suppressedPage = SupressDataLinkPropertyPage.None;

            // When the page was opened for a data link, CurrentUIDataLinkComponent must already be
            // set, because every child of its control container is examined through it.
            if (this.propertyPageOwner[0] is DataLinkComponent)
            {
                // Graphic Page Active
                Panel panel = dataLinkComponent.GetControlContainer();
                foreach (UIElement childElement in ComponentIteratorFactory.CreateIterator<IComponentIterator>(panel).AllChildren)
                {
                    // Checking that child is not null and is of type FrameworkElement
                    FrameworkElement child = childElement as FrameworkElement;
                    // Non-FrameworkElement children are ignored because names and data are read
                    // through FrameworkElement.
                    if (child != null)
                    {
                        bool skipComponent = false;
                        suppressedPage = GetSuppressedAttribute(child);
                        // A bit test, not an equality test: a component suppressing several tabs,
                        // ConditionalTab among them, is also skipped.
                        if ((suppressedPage & SupressDataLinkPropertyPage.ConditionalTab) == SupressDataLinkPropertyPage.ConditionalTab)
                        {
                            skipComponent = true;
                        }
                        
                        // Checking that a child exists for which Modify Conditional Tab has not been suppressed
                        if (!skipComponent)
                        {
                            // Children with no modifier stored in this data link do not appear in
                            // the list.
                            DataLinkModifier linkModifier = dataLinkComponent.GetData(child);
                            if (linkModifier != null)
                            {
                                // Wrapping in List so that code caters to single and multiple editing cases
                                List<object> list = new List<object>();
                                // Passing true for isNameRequired drops children whose name
                                // property is missing or empty.
                                list.Add(child);
                                AddConditionalModifierData(list, linkModifier, modifierList, true);
                            }
                        }
                    }
                }                
            }
            else if (this.propertyPageOwner[0] is FrameworkElement)
            {
                // Graphic Component Active
                DataLinkModifier linkModifier = null;
                // The single-selection branch adds the component without checking suppression;
                // only the multi-selection branch below filters.
                List<object> list = new List<object>();
                // For a single component, the modifier comes from the current data link; if there
                // is no data link or no stored data, linkModifier stays null and the entry gets an
                // empty condition list.
                if (this.propertyPageOwner.Count == 1)
                {
                    // Single Graphic Component Selected
                    FrameworkElement child = this.PropertyPageOwner[0] as FrameworkElement;
                    if (dataLinkComponent != null)
                    {
                        linkModifier = dataLinkComponent.GetData(child);
                    }
                    list.Add(child);
                }
                else
                {
                    // Multiple Graphic Components Selected
                    foreach (FrameworkElement child in this.propertyPageOwner)
                    {
                        // Each selected component is checked for a suppressed conditional tab, and
                        // suppressed ones are left out of the shared modifier.
                        suppressedPage = GetSuppressedAttribute(child);
                        if ((suppressedPage & SupressDataLinkPropertyPage.ConditionalTab) != SupressDataLinkPropertyPage.ConditionalTab)
                        {
                            // Checking that a children exists for which Modify Conditional Tab has not been suppressed
                            list.Add(child);
                        }
                    }

                    // Multi-selection conditions come from the page's MultipleComponentsModifier,
                    // not from the components; when it is null, the entry has no conditions and a
                    // default execution mode.
                    if (propertyPage.MultipleComponentsModifier != null)
                    {
                        // Populating built modifier data in UI
                        linkModifier = new DataLinkModifier();
                        linkModifier.Modifier.ExecutionMode = propertyPage.MultipleComponentsModifier.ExecutionMode;
                        if (propertyPage.MultipleComponentsModifier.ConditionList != null && propertyPage.MultipleComponentsModifier.ConditionList.Count > 0)
                        {
                            linkModifier.Modifier.Conditions.AddRange(propertyPage.MultipleComponentsModifier.ConditionList);
                        }
                    }
                }

                // All selected components share one entry, named after the first element in the
                // list, and unnamed entries are allowed here.
                AddConditionalModifierData(list, linkModifier, modifierList, false);
            }

            // Sorting is applied to the default collection view only; the ObservableCollection
            // keeps its insertion order, which index-based access like ConditionalModifierList[0]
            // still sees.
            ICollectionView modifierDataView = CollectionViewSource.GetDefaultView(modifierList);
            if (modifierDataView != null)
            {
                SortDescription nameSortDescription = new SortDescription("Name", ListSortDirection.Ascending);
                modifierDataView.SortDescriptions.Clear();
                modifierDataView.SortDescriptions.Add(nameSortDescription);
            }

            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController:PopulateConditionalModifierList - Exit");
        }
       
        /// <summary>
        /// Resorts modifier conditions based on current display order
        /// </summary>
        public void ReorderModifierConditions()
        {
            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController:ReorderModifierConditions - Entry");

            // Assumes the page has already rearranged ConditionList; this method renumbers and
            // saves it in that order.
            ConditionalModifierData modifier = PropertyPage.CurrentUIConditionalModifier;

            // Unlike add and delete, IDs are renumbered on the live list before SetData, so they
            // keep the new order even if saving throws.
            UpdateConditionIds(modifier.ConditionList);

            SetData(modifier.ConditionList);

            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController:ReorderModifierConditions - Exit");
        }
        #endregion 

        #region Private Methods

        /// <summary>
        /// Builds one ConditionalModifierData entry for a group of elements and appends it;
        /// elements must hold at least one entry because the first is indexed.
        /// </summary>
        private void AddConditionalModifierData(IList<object> elements, DataLinkModifier dataLinkModifier, 
                                            ObservableCollection<ConditionalModifierData> conditionalModifierList,
                                            Boolean isNameRequired)
        {
            //Get the component name.
            //The name is taken from the first element only.
            FrameworkElement child = elements[0] as FrameworkElement;
            // The name is found through TypeDescriptor by the component-name property constant, so
            // components without that property get an empty name.
            PropertyDescriptorCollection collection = TypeDescriptor.GetProperties(child);
            PropertyDescriptor propDescriptorName = collection.Find(DataLinkConstants.COMPONENT_NAME_PROPERTY, false);
            string componentName = "";

            if (propDescriptorName != null && (propDescriptorName.GetValue(child)!=null))
            {
                componentName = propDescriptorName.GetValue(child).ToString();
            }

            // If name is not set, return
            if (isNameRequired && String.IsNullOrEmpty(componentName))
            {
                // Only the graphic-page scan requires a name; the component-selection path adds
                // unnamed entries.
                return;
            }
            // Initialize a conditional modifier with name   
            ConditionalModifierData modifier = new ConditionalModifierData();
            // The element list is stored by reference, so the caller's list becomes the modifier's
            // component list.
            modifier.Components = elements;
            modifier.Name = componentName;
            modifier.ConditionList = new ObservableCollection<DataModel.Condition>();

            // Fill in settings from datalink
            if (dataLinkModifier != null)
            {
                // Without a data-link modifier, the entry keeps the ConditionalModifierData
                // default execution mode and an empty list.
                modifier.ExecutionMode = dataLinkModifier.Modifier.ExecutionMode;

                if (dataLinkModifier.Modifier.Conditions != null && dataLinkModifier.Modifier.Conditions.Count > 0)
                {
                    // The condition objects are added by reference, not cloned, so later ID
                    // renumbering also changes the conditions held by the data-link modifier.
                    foreach (DataModel.Condition condition in dataLinkModifier.Modifier.Conditions)
                    {
                        modifier.ConditionList.Add(condition);
                    }

                    // IDs become 1..n in stored order; for example, three stored conditions get
                    // IDs 1, 2 and 3.
                    UpdateConditionIds(modifier.ConditionList);
                }
            }
            conditionalModifierList.Add(modifier);
        }
        /// <summary>
        /// save data in data link
        /// </summary>
        /// <param name="modifier">conditional modifier</param>
        /// <param name="condition">condition to be added</param>
        /// <param name="position">position to be added at</param>
        private void AddModifierCondition(ConditionalModifierData modifier, DataModel.Condition condition, int position)
        {
            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController:AddModifierCondition - Entry");
            // A scratch list is saved first, so the observable list only changes after SetData has
            // validated and written the new list.
            ConditionsList list = new ConditionsList();

            // AddRange copies references, so renumbering the scratch list also renumbers the same
            // Condition objects held by the live list.
            list.AddRange(modifier.ConditionList);
            // position must be between 0 and the current count; for example, with three conditions
            // and position 1, the new condition becomes ID 2 and the former second and third
            // become 3 and 4.
            list.Insert(position, condition);
            UpdateConditionIds(list);
            try
            {
                // If SetData throws, the insert into the observable list below never runs.
                SetData(list);
                modifier.ConditionList.Insert(position, condition);
                UpdateConditionIds(modifier.ConditionList);
            }
            catch (DataLinkValidationException ex)
            {
                // Rethrown to the caller, who shows the validation error.
                throw ex;
            }


            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController:AddModifierCondition - Exit");
        }

        /// <summary>
        /// Updates Datalink when Delete button is pressed
        /// </summary>
        /// <param name="modifier"> conditional modifier</param>
        /// <param name="condition"> condition to be removed</param>
        private void RemoveModifierCondition(ConditionalModifierData modifier, DataModel.Condition condition)
        {
            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController:RemoveModifierCondition - Entry");

            // A condition not found in this modifier is ignored.
            if (modifier.ConditionList.Contains(condition))
            {
                ConditionsList list = new ConditionsList();
                // The index is taken before any change so that the scratch list and the live list
                // remove the same position.
                int modifierIndex = modifier.ConditionList.IndexOf(condition);

                list.AddRange(modifier.ConditionList);
                list.RemoveAt(modifierIndex);
                // For example, removing the second of three conditions leaves IDs 1 and 2 in the
                // list that is saved.
                UpdateConditionIds(list);
                SetData(list);
                modifier.ConditionList.RemoveAt(modifierIndex);
                UpdateConditionIds(modifier.ConditionList);
                // Selection moves to the first remaining condition, or is cleared when none
                // remain.
                if (modifier.ConditionList.Count > 0)
                {
                    PropertyPage.CurrentUICondition = modifier.ConditionList[0];
                }
                else
                {
                    PropertyPage.CurrentUICondition = null;
                }
            }

            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController:RemoveModifierCondition - Exit");
        }

        /// <summary>
        /// update the conditional modifier.
        /// </summary>
        /// <param name="modifier">conditional modifier.</param>
        /// <param name="condition">condition data.</param>
        /// <param name="onlyAdvancedActionsChanged">Indictaes that only Advanced Actions have changed.</param>
        private void UpdateModifierCondition(ConditionalModifierData modifier, DataModel.Condition condition, bool onlyAdvancedActionsChanged)
        {
            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController:UpdateModifierCondition - Entry");

            if (modifier.ConditionList.Contains(condition))
            {
                // Creating copy of the condition so that if validation fails then we dont modify actual condition
                DataModel.Condition oldCondition = condition.Clone() as DataModel.Condition;
                // The clone receives the UI settings; the condition passed in is not changed here.
                ConditionsList list = new ConditionsList();
                // This is a list index, not the condition's ID field.
                int id = modifier.ConditionList.IndexOf(condition);

                // With onlyAdvancedActionsChanged set, the clone keeps its expression and basic
                // actions, and only the advanced actions are rebuilt.
                GetCurrentConditionSettings(oldCondition, onlyAdvancedActionsChanged);

                list.AddRange(modifier.ConditionList);
                list.RemoveAt(id);
                list.Insert(id, oldCondition);

                // Validation and writing happen before the live list changes, so a failure leaves
                // the live list as it was.
                SetData(list);

                // The edited clone replaces the original object in the live list; references to
                // the old object held elsewhere no longer point into the list.
                modifier.ConditionList.RemoveAt(id);
                modifier.ConditionList.Insert(id, oldCondition);
                PropertyPage.CurrentUICondition = oldCondition;                
            }
            else
            {
                // Reported as a validation error so that SaveCurrentConditionChanges catches it
                // and restores the condition.
                throw new DataLinkValidationException(Common.Properties.DataLink.CONDITION_IS_NOT_VALID);
            }

            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController:UpdateModifierCondition - Exit");
        }

        /// <summary>
        /// Lists the properties offered as advanced actions for one component; it must run after
        /// SetDefaultActions so that properties used by basic actions can be excluded.
        /// </summary>
        private IList<ActionTypeContainer> GetComponentProperties(FrameworkElement component)
        {
            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController:GetComponentProperties - Entry");

            if (component == null)
            {
                // A null component is rejected here, before any property lookup.
                throw new ArgumentNullException(Common.Properties.DataLink.COMPONENT_IS_NOT_VALID);
            }

            IList<ActionTypeContainer> properties;
            PropertyDescriptorCollection collection;
            object componentObject = component;
            bool isWinform = false;

            // A hosted WinForms control is inspected instead of its host, and its property names
            // get the WinForms prefix so they can be told apart from the host's own properties.
            if (component is WindowsFormsHostEx)
            {
                componentObject = ((WindowsFormsHostEx)component).Control;
                isWinform = true;
            }

            properties = new List<ActionTypeContainer>();
            collection = TypeDescriptor.GetProperties(componentObject);
            foreach (PropertyDescriptor descriptor in collection)
            {
                bool exclude = false;
                // Basic-action exclusion applies only to WPF components, because the default
                // actions name WPF properties.
                if (!isWinform)
                {
                    exclude = IsPropertyInBasicActions(descriptor);
                }

                // Only browsable, writable properties qualify; read-only ones could not be set by
                // an action.
                if (descriptor.IsBrowsable && !descriptor.IsReadOnly && !exclude)
                {
                    // Only these property types are offered; properties of other types are
                    // silently skipped.
                    if (descriptor.PropertyType == typeof(double) || descriptor.PropertyType == typeof(int) ||
                        descriptor.PropertyType == typeof(long) || descriptor.PropertyType == typeof(string) ||
                        descriptor.PropertyType == typeof(bool) || descriptor.PropertyType == typeof(Image) ||
                        descriptor.PropertyType == typeof(Color) || descriptor.PropertyType == typeof(Brush))
                    {
                        ActionType actionType = null;
                        // Color and Brush properties become ColorChange actions; every other
                        // accepted type becomes a Set action that also records the property's
                        // assembly-qualified type name.
                        if (descriptor.PropertyType == typeof(Color) || descriptor.PropertyType == typeof(Brush))
                        {
                            actionType = new ColorChange();
                            if (isWinform)
                            {
                                ((ColorChange)actionType).PropertyName = DataLinkConstants.WinformPropertyPrefix + descriptor.Name;
                            }
                            else
                            {
                                ((ColorChange)actionType).PropertyName = descriptor.Name;
                            }
                        }
                        else
                        {
                            actionType = new Set();
                            if (isWinform)
                            {
                                ((Set)actionType).AttributeName = DataLinkConstants.WinformPropertyPrefix + descriptor.Name;
                            }
                            else
                            {
                                ((Set)actionType).AttributeName = descriptor.Name;
                            }
                            ((Set)actionType).AttributeType = descriptor.PropertyType.AssemblyQualifiedName;
                        }

                        // Each action is wrapped in its own container, so the list holds a new
                        // action per property on every call.
                        ActionTypeContainer container = new ActionTypeContainer(actionType);
                        properties.Add(container);
                    }
                }
            }

            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController:GetComponentProperties - Exit");

            return properties;
        }
        
        /// <summary>
        /// Checks if the property is in basic actions
        /// </summary>
        /// <param name="descriptor">The Property Description</param>
        /// <returns>true if the property is in basic actions, false otherwise.</returns>
        private bool IsPropertyInBasicActions(PropertyDescriptor descriptor)
        {
            // All default actions are checked and any match excludes the property; since
            // SetDefaultActions always gives the color-change default a property name, that
            // property is always excluded from the advanced list.
            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController:IsPropertyInBasicActions - Entry");
            
            bool inBasicActions = false;

            if (defaultColorChangeAction != null && defaultColorChangeAction.PropertyName == descriptor.Name)
            {
                inBasicActions = true;
            }

            if (defaultBlinkingAction != null && defaultBlinkingAction.PropertyName == descriptor.Name)
            {
                inBasicActions = true;
            }

            if (defaultReplaceFileAction != null && defaultReplaceFileAction.PropertyName == descriptor.Name)
            {
                inBasicActions = true;
            }

            if (defaultReplaceTextAction != null && defaultReplaceTextAction.PropertyName == descriptor.Name)
            {
                inBasicActions = true;
            }

            if (defaultInvertColorAction != null)
            {
                // Both invert-color properties are excluded, because the basic invert action
                // already targets them.
                if (defaultInvertColorAction.FirstProperty == descriptor.Name || defaultInvertColorAction.SecondProperty == descriptor.Name)
                {
                    inBasicActions = true;
                }
            }

            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController:IsPropertyInBasicActions - Exit");
            return inBasicActions;
        }
        /// <summary>
        /// Resets Condition related data fields in UI data
        /// </summary>
        private void ResetCurrentActions()
        {
            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController:ResetCurrentActions - Entry");

            // Called before loading a condition so that empty slots can be told apart from slots
            // the condition fills.
            PropertyPage.CurrentUIConditionSetActions.Clear();
            PropertyPage.CurrentUIConditionExpression = "";
            PropertyPage.CurrentUIColorChangeAction = null;
            PropertyPage.CurrentUIBlinkingAction = null;
            PropertyPage.CurrentUIReplaceFileAction = null;
            PropertyPage.CurrentUIReplaceTextAction = null;
            PropertyPage.CurrentUIInvertColorAction = null;
            
            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController:ResetCurrentActions - Exit");
        }

        /// <summary>
        /// Sets Condition related data from data link to their corresponding UI data
        /// </summary>
        /// <param name="actionList">Actions list from data link</param>
        private void SetCurrentActions(ActionTypeList actionList)
        {
            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController:SetCurrentActions - Entry");
            
            if (actionList != null)
            {
                // Marks whether the first ColorChange action has been seen, so that the shape rule
                // below applies to that one action only.
                bool isFirstColorProperty = false;
                foreach (ActionType action in actionList)
                {
                    ActionTypeContainer container = null;
                    // Set actions go to the advanced list as clones, except the visibility Set,
                    // which stands for the transparent option rather than a user-editable action.
                    if (action is Set)
                    {
                        container = new ActionTypeContainer(action.Clone() as Set);
                        if (container.PropertyName != DataLinkConstants.VISIBILITY_PROPERTY)
                        {
                            PropertyPage.CurrentUIConditionSetActions.Add(container);
                        }
                    }

                    else if (action is Blinking)
                    {
                        // Blinking, ReplaceFile, ReplaceText and InvertColor each fill a single
                        // slot, so when a condition holds two of one kind, the last one wins.
                        PropertyPage.CurrentUIBlinkingAction = action.Clone() as Blinking;
                    }

                    else if (action is ColorChange)
                    {
                        // Not cloned: the shape rule below renames this action inside the
                        // condition's own action list.
                        ColorChange colorChangeAction = action as ColorChange;
                        if (!isFirstColorProperty)
                        {
                            if (this.PropertyPage.Component is System.Windows.Shapes.Shape)
                            {
                                // For shapes, ignore properties saved by user and take default from controller
                                colorChangeAction.PropertyName = defaultColorChangeAction.PropertyName;
                            }
                            isFirstColorProperty = true;
                        }
                        if (defaultColorChangeAction != null)
                        {
                            // A ColorChange on the default color property (or with both names
                            // empty) fills the basic color slot if it is still empty, and continue
                            // keeps it out of the advanced list; for example, actions on
                            // properties P then Q with default P put P in the basic slot and Q in
                            // the advanced list.
                            if ((colorChangeAction.PropertyName == defaultColorChangeAction.PropertyName)
                                || (string.IsNullOrEmpty(colorChangeAction.PropertyName) && string.IsNullOrEmpty(defaultColorChangeAction.PropertyName)))
                            {
                                if (PropertyPage.CurrentUIColorChangeAction == null)
                                {
                                    PropertyPage.CurrentUIColorChangeAction = action.Clone() as ColorChange;
                                    continue;
                                }
                            }
                        }
                        // Any other color change, including a second one on the default property,
                        // is shown as an advanced action.
                        container = new ActionTypeContainer(action.Clone() as ColorChange);
                        PropertyPage.CurrentUIConditionSetActions.Add(container);
                    }

                    else if (action is ReplaceFile)
                    {
                        PropertyPage.CurrentUIReplaceFileAction = action.Clone() as ReplaceFile;
                    }

                    else if (action is ReplaceText)
                    {
                        PropertyPage.CurrentUIReplaceTextAction = action.Clone() as ReplaceText;
                    }

                    else if (action is InvertColor)
                    {
                        PropertyPage.CurrentUIInvertColorAction = action.Clone() as InvertColor;
                    }
                }
            }

            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController:SetCurrentActions - Exit");
        }

        /// <summary>
        /// Gets Basic Conditions set on UI and updates them in data link
        /// </summary>
        /// <param name="condition">Condition to be updated in data link</param>
        private void GetCurrentBasicActions(DataModel.Condition condition)
        {
            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController:GetCurrentBasicActions - Entry");

            // Actions are appended to the condition's own list, which the caller has already
            // cleared.
            IList<ActionType> actionList = condition.ActionTypes;

            if (PropertyPage.CurrentUIColorChangeAction != null)
            {
                actionList.Add(PropertyPage.CurrentUIColorChangeAction);
                // Besides the action list, the condition gets the color change and blinking type
                // in dedicated fields.
                condition.ColorChange = PropertyPage.CurrentUIColorChangeAction;
            }

            if (PropertyPage.CurrentUIBlinkingAction != null)
            {
                actionList.Add(PropertyPage.CurrentUIBlinkingAction);
                condition.Blinking = PropertyPage.CurrentUIBlinkingAction.TypeBlinking;
            }

            // Transparent mode will be only available if color change is set and visibility is supported
            if (PropertyPage.CurrentUIColorChangeAction != null)
            {
                // The hidden-visibility action is added only alongside a color change, with the
                // option checked and visibility available; each call adds a fresh clone.
                if (PropertyPage.transparentOption.IsChecked.Value && alternateTransparentAction != null)
                {
                    actionList.Add(AlternateTransparentAction);
                }
                else
                {
                    // Removing Visibility action if it was previously set
                    int transparentActionIndex = -1;
                    // When transparency is off, any visibility entry is removed from the advanced
                    // list so it does not come back on later edits.
                    for (int i = 0; i < PropertyPage.CurrentUIConditionSetActions.Count; i++)
                    {
                        if (PropertyPage.CurrentUIConditionSetActions[i].PropertyName == DataLinkConstants.VISIBILITY_PROPERTY)
                        {
                            transparentActionIndex = i;
                            break;
                        }
                    }

                    if (transparentActionIndex > -1)
                    {
                        PropertyPage.CurrentUIConditionSetActions.RemoveAt(transparentActionIndex);
                    }
                }
            }

            // Empty replacement text counts as no action, and the condition's ReplacementText is
            // cleared to null.
            if (PropertyPage.CurrentUIReplaceTextAction != null && !string.IsNullOrEmpty(PropertyPage.CurrentUIReplaceTextAction.Text))
            {
                actionList.Add(PropertyPage.CurrentUIReplaceTextAction);
                condition.ReplacementText = PropertyPage.CurrentUIReplaceTextAction.Text;
            }
            else
            {
                condition.ReplacementText = null;
            }

            // Invert color is saved only when the page marks it as in use, however the action was
            // filled.
            if (PropertyPage.CurrentUIInvertColorAction != null && PropertyPage.DoUseCurrentInvertColorAction)
            {
                actionList.Add(PropertyPage.CurrentUIInvertColorAction);
                condition.InvertColorSet = true;
            }
            else
            {
                condition.InvertColorSet = false;
            }

            // A replace-file action without a chosen source is not saved.
            if (PropertyPage.CurrentUIReplaceFileAction != null && PropertyPage.CurrentUIReplaceFileAction.Source != null)
            {
                actionList.Add(PropertyPage.CurrentUIReplaceFileAction);
            }

            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController:GetCurrentBasicActions - Exit");
        }

        /// <summary>
        /// Gets Advanced Conditions set on UI and updates them in data link
        /// </summary>
        /// <param name="actionList">Condition to be updated in data link</param>
        private void GetCurrentAdvanceActions(IList<ActionType> actionList)
        {
            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController:GetCurrentAdvanceActions - Entry");

            // Every advanced action is cloned, so later edits on the page do not reach the saved
            // condition.
            foreach (ActionTypeContainer container in PropertyPage.CurrentUIConditionSetActions)
            {
                //Visibility property should not be set by user and is handled automatically to make the shape transparent
                if (container.PropertyName != DataLinkConstants.VISIBILITY_PROPERTY)
                {
                    // Visibility entries are skipped here, so the visibility action is saved only
                    // through the transparent option in GetCurrentBasicActions.
                    actionList.Add(container.Action.Clone() as ActionType);
                }
            }

            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController:GetCurrentAdvanceActions - Exit");
        }

        /// <summary>
        /// Sets Default Actions for Basic tab
        /// </summary>
        /// <param name="components">The Graphic components to refer for default actions</param>
        private void SetDefaultActions(IList<object> components)
        {
            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController:SetDefaultActions - Entry");
            
            // Pass primary Component
            string currentForeground = string.Empty;
            // All templates are rebuilt from scratch on each modifier selection; color change
            // defaults to the foreground kind and blinking to component blinking.
            defaultColorChangeAction = new ColorChange();
            defaultColorChangeAction.ColorChangeType = TYPE_COLORCHANGE.FORE_COLOR;

            defaultBlinkingAction = new Blinking();
            defaultBlinkingAction.TypeBlinking = TYPE_BLINKING.COMPONENT_BLINKING;

            defaultReplaceFileAction = null;
            defaultReplaceTextAction = null;
            defaultInvertColorAction = null;
            alternateTransparentAction = null;

            // Fill effects start enabled and are turned off below only when a color-change target
            // is not a Brush.
            PropertyPage.colorPicker.FillEffectsEnabled = true;

            FrameworkElement fe = components[0] as FrameworkElement;
            // Groups and multi-selections get text and invert-color templates without property
            // names and are treated as supporting visibility, so no per-property scan is done.
            if (DesignerHelper.IsGroup(fe) || components.Count > 1)
            {
                defaultReplaceTextAction = new ReplaceText();
                defaultReplaceTextAction.Text = string.Empty;

                defaultInvertColorAction = new InvertColor();

                isVisibilityAvailable = true;
            }
            else
            {
                // For a single component, each property and its ActionTarget attributes are
                // examined; one property may be the target of several action kinds.
                PropertyDescriptorCollection collection = TypeDescriptor.GetProperties(fe);
                foreach (PropertyDescriptor propertyDescriptor in collection)
                {
                    // Visibility is available only if the component exposes a property with
                    // exactly this name.
                    if (propertyDescriptor.Name == DataLinkConstants.VISIBILITY_PROPERTY)
                    {
                        isVisibilityAvailable = true;
                    }

                    foreach (var attribute in propertyDescriptor.Attributes)
                    {
                        ActionTargetAttribute actionTarget = attribute as ActionTargetAttribute;
                        if (actionTarget != null)
                        {
                            if ((actionTarget.ActionType & ActionTargetTypes.ReplaceFile)
                                        == ActionTargetTypes.ReplaceFile)
                            {
                                // A ReplaceFile target counts only for ImageSource properties; a
                                // later matching property replaces an earlier one.
                                if (propertyDescriptor.PropertyType == typeof(System.Windows.Media.ImageSource))
                                {
                                    defaultReplaceFileAction = new ReplaceFile();
                                    defaultReplaceFileAction.Source = null;
                                    defaultReplaceFileAction.PropertyName = propertyDescriptor.Name;
                                }
                            }

                            if ((actionTarget.ActionType & ActionTargetTypes.ReplaceText)
                                        == ActionTargetTypes.ReplaceText)
                            {
                                // A ReplaceText target counts only for string properties; here too
                                // a later match replaces an earlier one.
                                if (propertyDescriptor.PropertyType == typeof(string))
                                {
                                    defaultReplaceTextAction = new ReplaceText();
                                    defaultReplaceTextAction.Text = string.Empty;
                                    defaultReplaceTextAction.PropertyName = propertyDescriptor.Name;
                                }
                            }

                            if ((actionTarget.ActionType & ActionTargetTypes.InvertColor)
                                        == ActionTargetTypes.InvertColor)
                            {
                                if (propertyDescriptor.PropertyType == typeof(Color) ||
                                    propertyDescriptor.PropertyType == typeof(Brush))
                                {
                                    // The first color target is only remembered; each later one
                                    // builds a new pair with it, so targets A, B and C end as the
                                    // pair A and C.
                                    if (string.IsNullOrEmpty(currentForeground))
                                    {
                                        currentForeground = propertyDescriptor.Name;
                                    }
                                    else
                                    {
                                        defaultInvertColorAction = new InvertColor();
                                        defaultInvertColorAction.FirstProperty = currentForeground;
                                        defaultInvertColorAction.SecondProperty = propertyDescriptor.Name;
                                    }
                                }
                            }

                            if ((actionTarget.ActionType & ActionTargetTypes.Blinking)
                                        == ActionTargetTypes.Blinking)
                            {
                                // The last blinking target found wins.
                                defaultBlinkingAction.PropertyName = propertyDescriptor.Name;
                            }

                            if ((actionTarget.ActionType & ActionTargetTypes.ColorChange)
                                        == ActionTargetTypes.ColorChange)
                            {
                                // The last color-change target found wins; a Color-typed target
                                // turns fill effects off in the color picker.
                                defaultColorChangeAction.PropertyName = propertyDescriptor.Name;
                                if (propertyDescriptor.PropertyType != typeof(Brush))
                                {
                                    PropertyPage.colorPicker.FillEffectsEnabled = false;
                                }
                            }
                        }
                    }
                }
            }

            // If ColorChange property is not available but it was possible to apply Color Change on Set action
            // the using it for basic ColorChange Action.
            if (string.IsNullOrEmpty(defaultColorChangeAction.PropertyName))
            {
                // Fallback when no color-change target was marked: multi-selections use the
                // background property constant, and single components and groups ask
                // PropertyPageCommon.
                if (components.Count > 1)
                {
                    defaultColorChangeAction.PropertyName = DataLinkConstants.BackgroundProperty;
                }
                else
                {
                    defaultColorChangeAction.PropertyName = PropertyPageCommon.GetDefaultColorChangeProperty(fe);
                }
            }

            // If Blink Property is not set then try to find appropriate property
            if (string.IsNullOrEmpty(defaultBlinkingAction.PropertyName))
            {
                // The fallback always uses the first component, even for multi-selections.
                defaultBlinkingAction.PropertyName = PropertyPageCommon.GetDefaultBlinkingProperty(fe);
            }

            if (isVisibilityAvailable)
            {
                // Setting alternateTransparentAction vaiable with a one time Set action
                alternateTransparentAction = new Set();
                // Hidden, rather than a collapsed value, is the value the action sets through the
                // visibility property.
                alternateTransparentAction.AttributeName = DataLinkConstants.VISIBILITY_PROPERTY;
                alternateTransparentAction.AttributeType = typeof(Visibility).AssemblyQualifiedName;
                alternateTransparentAction.To = Visibility.Hidden;
            }

            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController:SetDefaultActions - Exit");
        }

        /// <summary>
        /// Gets a Default ColorChange Action
        /// </summary>
        /// <returns>A new ColorChange Instance or null</returns>
        public ColorChange CreateDefaultColorChangeAction()
        {
            // All CreateDefault* methods follow one pattern: null when SetDefaultActions left no
            // template, otherwise the template's Clone(), so the page never edits the template
            // itself.
            ColorChange colorChangeAction;

            if (defaultColorChangeAction == null)
            {
                return null;
            }

            colorChangeAction = defaultColorChangeAction.Clone() as ColorChange;
            return colorChangeAction;
        }

        /// <summary>
        /// Gets a Default Blinking Action
        /// </summary>
        /// <returns>A new Blinking Instance or null</returns>
        public Blinking CreateDefaultBlinkingAction()
        {
            // Never null once SetDefaultActions has run, because that method always creates the
            // blinking template.
            Blinking blinkingAction;

            if (defaultBlinkingAction == null)
            {
                return null;
            }

            blinkingAction = defaultBlinkingAction.Clone() as Blinking;
            return blinkingAction;
        }

        /// <summary>
        /// Gets a Default ReplaceFile Action
        /// </summary>
        /// <returns>A new ReplaceFile Instance or null</returns>
        public ReplaceFile CreateDefaultReplaceFileAction()
        {
            // Null for groups and multi-selections, because their branch of SetDefaultActions
            // never creates this template.
            ReplaceFile replaceFileAction;

            if (defaultReplaceFileAction == null)
            {
                return null;
            }

            replaceFileAction = defaultReplaceFileAction.Clone() as ReplaceFile;
            return replaceFileAction;
        }

        /// <summary>
        /// Gets a Default ReplaceText Action
        /// </summary>
        /// <returns>A new ReplaceText Instance or null</returns>
        public ReplaceText CreateDefaultReplaceTextAction()
        {
            // Returns a clone with empty text, so a new condition starts without replacement text.
            ReplaceText replaceTextAction;

            if (defaultReplaceTextAction == null)
            {
                return null;
            }

            replaceTextAction = defaultReplaceTextAction.Clone() as ReplaceText;
            return replaceTextAction;
        }

        /// <summary>
        /// Gets a Default InvertColor Action
        /// </summary>
        /// <returns>A new InvertColor Instance or null</returns>
        public InvertColor CreateDefaultInvertColorAction()
        {
            // The clone keeps both property names of the template, or none for groups and
            // multi-selections.
            InvertColor invertColorAction;

            if (defaultInvertColorAction == null)
            {
                return null;
            }

            invertColorAction = defaultInvertColorAction.Clone() as InvertColor;
            return invertColorAction;
        }
        /// <summary>
        /// Populate data link components list
        /// </summary>
        /// <param name="dataLinkComponents">data link component</param>           
        private void PopulateDataLinkComponentList(ObservableCollection<DataLinkComponent> dataLinkComponents)
        {
            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController:GetDataLinkComponentList - Entry");
            Panel rootCanvas = null;

            // Needs the page's component to have a designer; without one, the method logs and
            // returns with the list as it was.
            if (PropertyPage.Component != null)
            {
                if (!DesignerManager.Instance.HasDesigner(PropertyPage.Component))
                {
                    Logger.Instance.Error("ConditionalModifyPropPageController:PopulateDataLinkComponentList - No designer exists for component");
                    return;
                }

                IDesignerSurface designerSurface = DesignerManager.Instance.GetDesigner(PropertyPage.Component);
                if (designerSurface != null)
                {
                    rootCanvas = designerSurface.RootCanvas;
                }
            }

            // Without a root canvas, the list is not cleared and keeps its earlier contents.
            if (rootCanvas != null)
            {
                dataLinkComponents.Clear();

                // When the page was opened for a data link, the list holds just that one and is
                // left unsorted.
                DataLinkComponent dataLinkComponent = propertyPageOwner[0] as DataLinkComponent;
                if (dataLinkComponent != null)
                {
                    dataLinkComponents.Add(dataLinkComponent);
                }     
                else
                {
                    // Only direct children of the root canvas are considered; data links nested
                    // deeper are not listed.
                    foreach (UIElement child in rootCanvas.Children)
                    {
                        dataLinkComponent = child as DataLinkComponent;
                        if (dataLinkComponent != null)
                        {
                            dataLinkComponents.Add(dataLinkComponent);
                        }
                    }

                    // Sorting by Name affects only the default view that the UI binds to, not the
                    // collection's index order.
                    ICollectionView dataLinkView = CollectionViewSource.GetDefaultView(dataLinkComponents);
                    if (dataLinkView != null)
                    {
                        SortDescription nameSortDescription = new SortDescription("Name", ListSortDirection.Ascending);
                        dataLinkView.SortDescriptions.Clear();
                        dataLinkView.SortDescriptions.Add(nameSortDescription);
                    }
                }
                    
            }
            
            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController:GetDataLinkComponentList - Exit");
        }

        /// <summary>
        /// Get DataLink Component for the given UI element
        /// </summary>
        /// <param name="element">given framework element</param>
        /// <returns>found data link component</returns>
        private DataLinkComponent GetComponentDataLink(FrameworkElement element)
        {
            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController::GetComponentDataLink - Entry");

            DataLinkComponent dataLink = null;
            // The attached DataLinkModifiers value tells which data link a component is bound to;
            // a component without it yields null.
            DataLinkModifiers modifierObjs = element.GetValue(DataLinkComponent.DataLinkModifiers)
                                                as DataLinkModifiers;

            // Currently supporting ANY as one modifier
            if (modifierObjs != null && modifierObjs.Count > 0)
            {
                // Lookup is by name in the page's data-link list, so that list must be populated
                // first or the result is null.
                string value = modifierObjs[0].Name;                
                dataLink = PropertyPageCommon.GetDataLink(value, PropertyPage.DataLinkComponentList);
            }   

            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController::GetComponentDataLink - Exit");
            return dataLink;
        }

        /// <summary>
        /// Get Conditional Modifier for a given component
        /// </summary>
        /// <param name="element">Given Component</param>
        /// <returns>Conditional Modifier Instance or Null</returns>
        private ConditionalModifierData GetConditionalModifier(FrameworkElement element)
        {
            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController::GetConditionalModifier - Entry");

            ConditionalModifierData conditonalModifier = null;

            // Components are matched by reference; break leaves only the inner loop, so a later
            // modifier holding the same element replaces the earlier match.
            foreach (ConditionalModifierData modifier in PropertyPage.ConditionalModifierList)
            {
                foreach (FrameworkElement childElement in modifier.Components)
                {
                    if (childElement == element)
                    {
                        conditonalModifier = modifier;
                        break;
                    }
                }
            }

            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController::GetConditionalModifier - Exit");
            return conditonalModifier;
        }

        /// <summary>
        /// Set the initial modifier to be displayed for graphic object
        /// </summary>
        private void SetInitialModifier()
        {
            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController:SetInitialModifier - Entry");

            // Set initial conditional modifier
            if (PropertyPageManager.SelectedGraphicComponent != null)
            {
                // The component selected through the manager picks its own modifier; the result is
                // null when it is not in the list.
                PropertyPage.CurrentUIConditionalModifier =
                    GetConditionalModifier(PropertyPageManager.SelectedGraphicComponent);
            }

            // If none is found then use any in the list
            if (PropertyPage.CurrentUIConditionalModifier == null && PropertyPage.ConditionalModifierList.Count > 0)
            {
                // When nothing matched, selection goes through the page's index property instead
                // of assigning a modifier directly.
                PropertyPage.SelectedGraphicComponentIndex = 0;
            }

            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController:SetInitialModifier - Exit");
        }

        /// <summary>
        /// Updates the condition Ids for consistency
        /// </summary>
        /// <param name="conditionList">List to be updated</param>
        private static void UpdateConditionIds(IList<DataModel.Condition> conditionList)
        {
            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController:UpdateConditionIds - Entry");

            // IDs are 1-based and follow list order; for example, a list of four gets IDs 1, 2, 3
            // and 4, whatever IDs it had before.
            int count = conditionList.Count;
            for (int i = 0; i < count; i++)
            {
                conditionList[i].ID = i+1;
            }

            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController:UpdateConditionIds - Exit");
        }
        /// <summary>
        /// Maintains condition UI values in data model condition
        /// </summary>
        /// <param name="condition">data model condition</param>
        /// <param name="onlyAdvancedActionsChanged">Indictaes that only Advanced Actions have changed.</param>
        private void GetCurrentConditionSettings(DataModel.Condition condition, bool onlyAdvancedActionsChanged)
        {
            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController:GetCurrentConditionSettings - Entry");
            // If only advanced actions were changed only appropriate actions are added in the condition
            if (onlyAdvancedActionsChanged)
            {
                // Runs from the last action down to index 2, removing color changes and
                // non-visibility Set actions; the first two entries are never visited, so they
                // stay, and expression and continuous flag are left unchanged.
                for (int i = condition.ActionTypes.Count - 1; i > 1; i--)
                {
                    ActionType action = condition.ActionTypes[i];
                    if (action is ColorChange ||
                        (action is Set && 
                        ((Set)action).AttributeName != DataLinkConstants.VISIBILITY_PROPERTY))
                    {
                        condition.ActionTypes.RemoveAt(i);
                    }
                }
            }
            else
            {
                // A full rebuild copies the expression and continuous flag, then clears the action
                // list and refills the basic actions in a fixed order.
                condition.Expression  = PropertyPage.CurrentUIConditionExpression;
                condition.Continuous  = PropertyPage.CurrentUIConditionContinuousSetting;
                condition.ActionTypes.Clear();
                GetCurrentBasicActions(condition);
            }           

            // Advanced actions are appended last in both modes, so the basic actions come first in
            // the saved list.
            GetCurrentAdvanceActions(condition.ActionTypes);

            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController:GetCurrentConditionSettings - Exit");
        }

        /// <summary>
        /// Save data into dataLink.
        /// </summary>
        /// <param name="conditionList">Data link to be set.</param>
        private void SetData(IList<DataModel.Condition> conditionList)
        {
            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController:SetData - Entry");

            // Writes to every component of the current modifier; the list passed in becomes the
            // complete condition set of each component.
            ConditionalModifierData modifier = PropertyPage.CurrentUIConditionalModifier;

            // As in UpdateCurrentModifierExecutionMode, the first component's designer decides;
            // without one, nothing is written and no exception is raised.
            if (!DesignerManager.Instance.HasDesigner(modifier.Components[0]))
            {
                Logger.Instance.Error("ConditionalModifyPropPageController:SetData - No designer exists for component");
                return;
            }

            PropertyPage.IsInTransaction = true;
            IDesignerSurface designerSurface = DesignerManager.Instance.GetDesigner(modifier.Components[0]);
            ITransaction transaction = designerSurface.TransactionManager.CreateTransaction("Set Modifiers Condition");
            try
            {
                // Validation runs once, against the first element's data link with the list as
                // passed in; later elements are not validated separately.
                bool firstSelection = false;

                // Always Fetch Immediate Parent's DataLink
                foreach (FrameworkElement element in modifier.Components)
                {
                    // Each element resolves its data link the same way as for execution-mode
                    // changes.
                    DataLinkComponent dataLink = null;
                    ConditionsList conditionsToBeSet = new ConditionsList();

                    if (this.propertyPageOwner[0] is DataLinkComponent)
                    {
                        dataLink = this.propertyPageOwner[0] as DataLinkComponent;
                    }
                    else
                    {
                        dataLink = GetComponentDataLink(element);
                    }

                    if (!firstSelection)
                    {
                        firstSelection = true;
                        DataLinkModifier tempModifier = new DataLinkModifier();
                        tempModifier.Modifier.Conditions.AddRange(conditionList);
                        dataLink.Validate(element, tempModifier);                        
                    }

                    // With several owners, each element gets its own clones with the color-change
                    // and blinking property names cleared, and the per-element data link
                    // normalises them, so one component's property names are not carried over.
                    if (propertyPageOwner.Count > 1)
                    {
                        // In case of group edit operation
                        foreach (DataModel.Condition conditionOriginal in conditionList)
                        {
                            //The Conditional Modifier settings are cloned from the single selection case
                            DataModel.Condition condition = conditionOriginal.Clone() as DataModel.Condition;

                            // Making sure name of the component is not copied 
                            foreach (ActionType action in condition.ActionTypes)
                            {
                                // Only ColorChange and Blinking names are cleared; other actions
                                // keep their targets.
                                if (action is ColorChange)
                                {
                                    ((ColorChange)action).PropertyName = string.Empty;
                                }
                                else if (action is Blinking)
                                {
                                    ((Blinking)action).PropertyName = string.Empty;
                                }
                            }

                            // Normalize the Visibility action
                            dataLink.NormalizeActionTypes(element, condition);
                            // Each element receives separate Condition objects, so changing one
                            // element's conditions does not affect another's.
                            conditionsToBeSet.Add(condition);
                        }
                    }
                    else
                    {
                        // With one owner, the same Condition objects are shared between the list
                        // passed in and the data link.
                        conditionsToBeSet.AddRange(conditionList);
                    }

                    // Elements with no stored modifier are skipped; conditions are replaced only
                    // on existing entries.
                    DataLinkModifier dataLinkModifier = dataLink.GetData(element);

                    if (dataLinkModifier != null)
                    {
                        // Clearing conditions since we are also supporting both appending and removing different conditions
                        dataLinkModifier.Modifier.Conditions.Clear();

                        // Copying condition
                        dataLinkModifier.Modifier.Conditions.AddRange(conditionsToBeSet);
                        // Clearing first and then adding the whole list makes the stored set match
                        // the list exactly, covering additions, removals and reordering alike.
                        dataLink.SetData(element, dataLinkModifier, true);
                        // Generic names are registered for every written element here, not only
                        // for groups.
                        PropertyPageCommon.RegisterGenericNames(element);
                    }
                }

                // Commit only if everything went fine
                transaction.Commit();
            }
            catch (Exception)
            {
                // Roll back in case of error
                transaction.Cancel();
                // The transaction is cancelled before the exception reaches the caller, such as
                // AddModifierCondition, which then leaves its live list unchanged.
                throw;
            }
            finally
            {
                transaction = null;
                PropertyPage.IsInTransaction = false;
            }

            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController:SetData - Exit");
        }

        /// <summary>
        /// Reads the Suppress Datalink property page for a children
        /// </summary>
        /// <param name="element">Framework element whose suppress page is to be checked</param>
        /// <returns>The suppressed property pages of the element.</returns>
        private SupressDataLinkPropertyPage GetSuppressedAttribute(FrameworkElement element)
        {
            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController:GetSuppressedAttribute - Entry");
            // For a hosted WinForms control, the hosted control's type carries the attribute; if
            // the host has no control, the host's own type is used.
            Type type = element.GetType();
            SupressDataLinkPropertyPage suppressedPage = SupressDataLinkPropertyPage.None;

            if (element is WindowsFormsHostEx)
            {
                WindowsFormsHostEx child = element as WindowsFormsHostEx;
                if (child.Control != null)
                {
                    type = child.Control.GetType();
                }
            }

            // loop through all the attributes and find out the suppress data link property page attribute.
            foreach (Attribute attribute in type.GetCustomAttributes(false))
            {
                // Only attributes declared directly on the type are read, because inherit is
                // false; the first suppression attribute found decides, and None is returned when
                // there is none.
                if (attribute is SuppressDataLinkPropertyPageAttribute)
                {
                    suppressedPage = (attribute as SuppressDataLinkPropertyPageAttribute).SuppressedPage;
                    break;
                }
            }

            Logger.WriteDebugBuildOnly("ConditionalModifyPropPageController:GetSuppressedAttribute - Exit");
            return suppressedPage;
        }
        #endregion 
    }
}
