/*
 * Provides the WPF code-behind for a property page that edits conditional modifiers, which are
 * ordered lists of conditions, each pairing a formula with actions such as color change, blinking,
 * text or image replacement, invert color, and advanced per-property Set actions. The Components
 * setter stores the selection. OnInitialized localizes labels, fills the option combos and binds
 * the shared collections. OnPageLoaded clears state, builds a fresh controller and hands it the
 * selection. Assigning CurrentUIConditionalModifier runs a change callback that rebinds the
 * condition list, switches panels and refreshes buttons. Edit handlers copy UI values into the
 * CurrentUI* action objects, ask the controller to save, and undo their UI changes when a
 * DataLinkValidationException is thrown.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Controls.Primitives;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkConfiguration;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Exceptions;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.Elements;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.PropertiesEditors;
using Condition = Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel.Condition;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.PropertyPages
{
    /// <summary>
    /// The Conditional Modify property page
    /// </summary>
    public partial class ConditionalModifyPropPage : Page, IWpfComponentEditorPage
    {
        #region Constant Fields

        /// <summary>
        /// Index of Always Execute Change.
        /// </summary>
        private const int AlwaysExecuteChangeIndex = 0;

        /// <summary>
        /// Index of Execute One Time Only.
        /// </summary>
        private const int ExecutiveFirstTimeChangeOnlyIndex = 1;

        /// <summary>
        /// Index of No Color Change.
        /// </summary>
        private const int NoColorChangeIndex = 0;

        /// <summary>
        /// Index of Normal Color Change.
        /// </summary>
        private const int NormalColorChangeIndex = 1;

        /// <summary>
        /// Index of Alarm Color Change.
        /// </summary>
        private const int AlarmSpecificColorIndex = 2;

        /// <summary>
        /// Index of Overview.
        /// </summary>
        private const int OverviewColorIndex = 3;

        /// <summary>
        /// Index of No Blinking.
        /// </summary>
        private const int NoBlinkingIndex = 0;

        /// <summary>
        /// Index of Yes Blinking.
        /// </summary>
        private const int YesBlinkingIndex = 1;

        /// <summary>
        /// Index of Alarm Blinking.
        /// </summary>
        private const int AlarmSpecificBlinkingIndex = 2;

        /// <summary>
        /// Index of Screen Blinking.
        /// </summary>
        private const int ScreenBlinkingIndex = 3;

        /// <summary>
        /// Index of Overview Blinking.
        /// </summary>
        private const int OverviewBlinkIndex = 4;

        /// <summary>
        /// The Max number of the condition that you can set.
        /// </summary>
        private const int MaximumConditionCount = 8;

        /// <summary>
        /// The default changing color.
        /// </summary>
        private const string DefaultChangeColorName = "Red";

        /// <summary>
        /// File filter.
        /// </summary>
        private const string ReplaceFileFilter = "Bitmap Files (*.bmp)|*.bmp" +
                                                   "|JPEG (*.jpg, *.jpeg, *.jpe, *.jfif)|*.jpg;*.jpeg;*.jpe;*.jfif" +
                                                   "|GIF (*.gif)|*.gif" +
                                                   "|PNG (*.png)|*.png";
        #endregion Constant Fields

        #region Dependency Properties

        /// <summary>
        /// Dependency Property for ChangeColorUIVisibility.
        /// </summary>
        public static readonly DependencyProperty ChangeColorUIVisibilityProperty;

        /// <summary>
        /// Dependency Property for InvertColorUIVisibility.
        /// </summary>
        public static readonly DependencyProperty InvertColorUIVisibilityProperty;

        /// <summary>
        /// Dependency Property for ReplaceTextUIVisibility.
        /// </summary>
        public static readonly DependencyProperty ReplaceTextUIVisibilityProperty;

        /// <summary>
        /// Dependency Property for ReplaceFileUIVisibility.
        /// </summary>
        public static readonly DependencyProperty ReplaceFileUIVisibilityProperty;

        /// <summary>
        /// Dependency Property for the current UI conditional modifier.
        /// </summary>
        public static readonly DependencyProperty CurrentUIConditionalModifierProperty;

        /// <summary>
        /// Dependency Property for list of current UI active properties.
        /// </summary>
        public static readonly DependencyProperty CurrentUIPropertyListProperty;

        /// <summary>
        /// Dependency Property for the list of current UI replace text action.
        /// </summary>
        public static readonly DependencyProperty CurrentUIReplaceTextActionProperty;

        /// <summary>
        /// Dependency Property for CurrentUIReplaceFileAction.
        /// </summary>
        public static readonly DependencyProperty CurrentUIReplaceFileActionProperty;

        /// <summary>
        /// Dependency Property for CurrentUIInvertColorAction.
        /// </summary>
        public static readonly DependencyProperty CurrentUIInvertColorActionProperty;

        /// <summary>
        /// Dependency Property for the current UI Color change action.
        /// </summary>
        public static readonly DependencyProperty CurrentUIColorChangeActionProperty;

        /// <summary>
        /// Dependency Property for the current UI Blinking action.
        /// </summary>
        public static readonly DependencyProperty CurrentUIBlinkingActionProperty;

        /// <summary>
        /// Dependency Property for the list of CurrentUIConditionSetActions.
        /// </summary>
        public static readonly DependencyProperty CurrentUIConditionSetActionsProperty;

        /// <summary>
        /// Dependency Property for DoUseCurrentInvertColorAction.
        /// </summary>
        public static readonly DependencyProperty DoUseCurrentInvertColorActionProperty;

        /// <summary>
        /// Dependency Property for the replace file option.
        /// </summary>
        public static readonly DependencyProperty ReplaceFileEnabledProperty;

        /// <summary>
        /// Dependency Property for the current UI Set action.
        /// </summary>
        public static readonly DependencyProperty CurrentUISetActionProperty;

        /// <summary>
        /// Dependency Property for the current UI data link component.
        /// </summary>
        public static readonly DependencyProperty CurrentUIDataLinkComponentProperty;

        /// <summary>
        /// Dependency Property for the replacement file image source on the modify tab.
        /// </summary>
        public static readonly DependencyProperty ReplacementFileSourceProperty;

        /// <summary>
        /// Dependency Property for the replacement file image source on the advance tab.
        /// </summary>
        public static readonly DependencyProperty AdvanceReplacementFileSourceProperty;

        /// <summary>
        /// Dependency Property for the tag treat as text.
        /// </summary>
        public static readonly DependencyProperty TreatAsTextProperty;
        #endregion Dependency Properties

        #region Private Static Fields

        /// <summary>
        /// Always execute change.
        /// </summary>
        private static readonly String AlwaysExecuteChange;

        /// <summary>
        /// Execute first time change only.
        /// </summary>
        private static readonly String ExecuteFirstTimeChangeOnly;

        /// <summary>
        /// No colorchange .
        /// </summary>
        private static readonly String NoColorChange;

        /// <summary>
        /// Normal color change.
        /// </summary>
        private static readonly String NormalColorChange;

        /// <summary>
        /// Alarm specific color.
        /// </summary>
        private static readonly String AlarmSpecificColor;

        /// <summary>
        /// Overview color.
        /// </summary>
        private static readonly String OverviewColor;

        /// <summary>
        /// No blinking.
        /// </summary>
        private static readonly String NoBlinking;

        /// <summary>
        /// Yes blinking.
        /// </summary>
        private static readonly String YesBlinking;

        /// <summary>
        /// Alarm specific blinking.
        /// </summary>
        private static readonly String AlarmSpecificBlinking;

        /// <summary>
        /// Screen blinking.
        /// </summary>
        private static readonly String ScreenBlinking;

        /// <summary>
        /// Overiew blinking.
        /// </summary>
        private static readonly String OverviewBlink;

        /// <summary>
        /// The default changing color.
        /// </summary>
        private static readonly Color DefaultChangeColor;

        /// <summary>
        /// The default changing color brush.
        /// </summary>
        private static readonly SolidColorBrush DefaultChangeColorBrush;

        #endregion Private Static Fields

        #region Private Fields

        /// <summary>
        /// The component that contains the property exposed.
        /// </summary>
        private object component;

        /// <summary>
        /// Category name.
        /// </summary>
        private string categoryName;

        /// <summary>
        /// Controller for the property page.
        /// </summary>
        private ConditionalModifyPropPageController controller;

        /// <summary>
        /// Collection of DataLink Components.
        /// </summary>
        private ObservableCollection<DataLinkComponent> dataLinkComponentList;

        /// <summary>
        /// Collection of Conditional Modifier Data.
        /// </summary>
        private ObservableCollection<ConditionalModifierData> conditionalModifierList;

        /// <summary>
        /// Whether the page is already loaded.
        /// </summary>
        private bool isPageLoaded;

        /// <summary>
        /// Whether in advanced Mode.
        /// </summary>
        private bool isAdvanceView;

        /// <summary>
        /// The maximum condition count for each DataLink Component.
        /// </summary>
        private int maxConditionCount;

        /// <summary>
        /// Additional Invert Color column for the Condition collection view.
        /// </summary>
        private GridViewColumn invertColorColumn;

        /// <summary>
        /// Additional Moodify String column for the Condition collection view.
        /// </summary>
        private GridViewColumn replaceTextColumn;

        /// <summary>
        /// Original color of advance color.
        /// </summary>
        private System.Windows.Media.Brush advanceColorBrush;

        /// <summary>
        /// Original color from nomal color change.
        /// </summary>
        private System.Windows.Media.Brush normalColorChangeBrush;

        /// <summary>
        /// Additional Color Change column for Condition collection view.
        /// </summary>
        private GridViewColumn colorChangeColumn;

        /// <summary>
        /// Additional Blinking column for Condition collection view.
        /// </summary>
        private GridViewColumn blinkingColumn;

        /// <summary>
        /// The list of Components in this property page.
        /// </summary>
        private IList<object> components;

        /// <summary>
        /// The storage of conditional modifier data when having multiple selected components.
        /// </summary>
        private ConditionalModifierData multipleComponentsModifier;

        /// <summary>
        /// Indicates whether the setting is resided in one transaction.
        /// </summary>
        private bool isInTransaction;

        #endregion Private Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the ConditionalModifyPage class. 
        /// </summary>
        public ConditionalModifyPropPage()
        {
            // InitializeComponent builds the XAML tree first, and that raises OnInitialized, so
            // the named controls, collections and grid columns exist before the page is handed
            // out.
            this.InitializeComponent();
            this.isInTransaction = false;
            // Publishes this instance through the static ConditionPropPage member of
            // PropertyPageManager.
            PropertyPageManager.ConditionPropPage = this;
        }

        #endregion Constructors

        #region Public Properties

        /// <see cref="IWpfComponentEditorPage.Component"/>
        /// <remarks>An object that exposes the properties that are shown for this component page. </remarks>
        public object Component
        {
            // Returns whatever was last stored; the Components setter normally supplies the first
            // selected item.
            get
            {
                return component;
            }

            // Only stores the reference; nothing is refreshed here, so a change takes effect
            // through the next load or view switch that reads this field.
            set
            {
                this.component = value;
            }
        }

        /// <see cref="IWpfComponentEditorPage.CategoryName"/>.
        /// <remarks>Category name.</remarks>
        public string CategoryName
        {
            // categoryName is filled in OnInitialized from the localized page name, so a read
            // before initialization returns null.
            get
            {
                return categoryName;
            }
        }

        /// <summary>
        /// Gets or sets the controller for the property page.
        /// </summary>
        /// <value>Controller for the property page.</value>
        public ConditionalModifyPropPageController Controller
        {
            // Holds the controller built by InitializeController; it is replaced on every page
            // load.
            get
            {
                return controller;
            }

            // Assigning a controller does not re-run InitializeSelectedComponent;
            // InitializeController does both steps together.
            set
            {
                controller = value;
            }
        }

        /// <summary>
        /// Gets or sets the visibility of the change color option.
        /// </summary>
        public Visibility ChangeColorUIVisibility
        {
            // Defaults to Hidden, so the space is kept in the layout; OnColorChangeOptionChanged
            // shows it only when the basic combo is on normal color change.
            get
            {
                return (Visibility)GetValue(ChangeColorUIVisibilityProperty);
            }

            // Written by OnColorChangeOptionChanged as the basic color change combo moves between
            // normal color change and the other options.
            set
            {
                SetValue(ChangeColorUIVisibilityProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets and indicates whether Invert Color option is enabled.
        /// </summary>
        public Visibility InvertColorUIVisibility
        {
            // Defaults to Collapsed; RefreshConditionList adds or removes the invert column only
            // while this is Visible.
            get
            {
                return (Visibility)GetValue(InvertColorUIVisibilityProperty);
            }

            // Changing this after the condition list is bound does not add or drop the invert
            // column until RefreshConditionList runs again.
            set
            {
                SetValue(InvertColorUIVisibilityProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets and indicates whether Modify String option is enabled.
        /// </summary>
        public Visibility ReplaceTextUIVisibility
        {
            // Defaults to Collapsed; RefreshConditionList inserts the replace text column only
            // while this is Visible.
            get
            {
                return (Visibility)GetValue(ReplaceTextUIVisibilityProperty);
            }

            // As with the invert flag, the replace text column follows this value only on the next
            // RefreshConditionList call.
            set
            {
                SetValue(ReplaceTextUIVisibilityProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets and indicates whether Replace File option is enabled.
        /// </summary>
        public Visibility ReplaceFileUIVisibility
        {
            // Defaults to Collapsed; it is a plain dependency property with no change callback.
            get
            {
                return (Visibility)GetValue(ReplaceFileUIVisibilityProperty);
            }

            set
            {
                SetValue(ReplaceFileUIVisibilityProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the current UI conditional modifier.
        /// </summary>
        /// <value>The current UI conditional modifier.</value>
        public ConditionalModifierData CurrentUIConditionalModifier
        {
            // The modifier whose conditions the page is editing; null means nothing editable is
            // selected.
            get
            {
                return (ConditionalModifierData)GetValue(CurrentUIConditionalModifierProperty);
            }

            // Assigning a different modifier runs OnCurrentUIConditionalModifierChanged, which
            // asks the controller to react, resets to the standard view and rebinds the condition
            // list; WPF skips the callback when the same value is assigned again.
            set
            {
                SetValue(CurrentUIConditionalModifierProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the current UI condition.
        /// </summary>
        /// <value>The current UI condition.</value>
        public Condition CurrentUICondition
        {
            // There is no backing field: the current condition is whatever conditionsListView has
            // selected, and the cast yields null when nothing is selected.
            get
            {
                return (Condition)this.conditionsListView.SelectedItem;
            }

            // Changing the selection raises the list view's SelectionChanged event, so assigning
            // here behaves like a user click.
            set
            {
                this.conditionsListView.SelectedItem = value;
            }
        }

        /// <summary>
        /// Gets or sets the current UI active property list.
        /// </summary>
        /// <value>The current UI active property list.</value>
        public IList<ActionTypeContainer> CurrentUIPropertyList
        {
            // The property rows offered in the advanced view, as set by the caller.
            get
            {
                return (IList<ActionTypeContainer>)GetValue(CurrentUIPropertyListProperty);
            }

            // After storing the list, RefreshPropertiesListView sorts the bound view by
            // PropertyName and selects the first row; if the list view has no ItemsSource yet, the
            // sort is skipped.
            set
            {
                SetValue(CurrentUIPropertyListProperty, value);
                RefreshPropertiesListView();
            }
        }

        /// <summary>
        /// Gets or sets the current UI replace text action.
        /// </summary>
        /// <value>The current UI replace text action.</value>
        public ReplaceText CurrentUIReplaceTextAction
        {
            // The replace text action for the current condition; its text and treat-as-text flag
            // are edited through the basic panel.
            get
            {
                return (ReplaceText)GetValue(CurrentUIReplaceTextActionProperty);
            }

            // A non-null action has its Text and IsTreatAsText copied into the UI by
            // OnCurrentUIReplaceTextActionChanged; null leaves the text box as it was.
            set
            {
                SetValue(CurrentUIReplaceTextActionProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the current UI replace text.
        /// </summary>
        /// <value>The current UI replace text.</value>
        public string CurrentUIReplaceText
        {
            // Reads the text box directly, so the value is the live, unsaved UI text rather than
            // the action's stored text.
            get
            {
                return modifyStringText.Text;
            }

            // The treat-as-text box is enabled only for non-empty text; this setter does not
            // itself reset TreatAsText, which OnModifyTextChanged does when the text becomes
            // empty.
            set
            {
                modifyStringText.Text = value;
                this.TreatAsTextCheckBox.IsEnabled = !string.IsNullOrEmpty(modifyStringText.Text);
            }
        }

        /// <summary>
        /// Gets or sets the current UI replace file action.
        /// </summary>
        /// <value>The current UI replace file action.</value>
        public ReplaceFile CurrentUIReplaceFileAction
        {
            // The replace image action for the current condition.
            get
            {
                return (ReplaceFile)GetValue(CurrentUIReplaceFileActionProperty);
            }

            // OnCurrentUIReplaceFileActionChanged copies the action's image source into
            // ReplacementFileSource, or sets null when the action or its Source is null.
            set
            {
                SetValue(CurrentUIReplaceFileActionProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the current UI invert color action.
        /// </summary>
        /// <value>The current UI invert color action.</value>
        public InvertColor CurrentUIInvertColorAction
        {
            // Registered without a change callback, so assigning it updates no controls.
            get
            {
                return (InvertColor)GetValue(CurrentUIInvertColorActionProperty);
            }

            // Plain storage; CreateBasicActions replaces it with a fresh default action from the
            // controller.
            set
            {
                SetValue(CurrentUIInvertColorActionProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the current UI color change action.
        /// </summary>
        /// <value>The current UI color change action.</value>
        public ColorChange CurrentUIColorChangeAction
        {
            // The basic color change action for the current condition.
            get
            {
                return (ColorChange)GetValue(CurrentUIColorChangeActionProperty);
            }

            // A non-null action has its type and brush pushed into the basic combo and color
            // picker by OnCurrentUIColorChangeActionChanged; null leaves the controls unchanged.
            set
            {
                SetValue(CurrentUIColorChangeActionProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the current UI blinking action.
        /// </summary>
        /// <value>The current UI blinking action.</value>
        public Blinking CurrentUIBlinkingAction
        {
            // The blinking action for the current condition.
            get
            {
                return (Blinking)GetValue(CurrentUIBlinkingActionProperty);
            }

            // A non-null action has its blink type pushed into blinkTypeOption by
            // OnCurrentUIBlinkingActionChanged.
            set
            {
                SetValue(CurrentUIBlinkingActionProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the list of current UI actions.
        /// </summary>
        /// <value>The list of current UI actions.</value>
        public ObservableCollection<ActionTypeContainer> CurrentUIConditionSetActions
        {
            // The advanced-view property actions of the current condition; OnInitialized creates
            // an empty collection so the Clear in OnPageLoaded always has an instance.
            get
            {
                return (ObservableCollection<ActionTypeContainer>)GetValue(CurrentUIConditionSetActionsProperty);
            }

            // AddCondition assigns a new collection here, so code holding the previous instance
            // keeps a stale list after a condition is added.
            set
            {
                SetValue(CurrentUIConditionSetActionsProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets whether to use the current invert color action.
        /// </summary>
        /// <value>Whether to use the current invert color action.</value>
        public bool DoUseCurrentInvertColorAction
        {
            // Reset to false in OnPageLoaded; no other code here reads it.
            get
            {
                return (bool)GetValue(DoUseCurrentInvertColorActionProperty);
            }

            // Plain dependency property with default false and no callback.
            set
            {
                SetValue(DoUseCurrentInvertColorActionProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets and indicates whether Replace File option is enabled.
        /// </summary>
        public bool ReplaceFileEnabled
        {
            // Kept in step with ReplacementFileSource by OnReplacementFileSourceChanged: true
            // exactly when an image source is present.
            get
            {
                return (bool)GetValue(ReplaceFileEnabledProperty);
            }

            // Usually written only by that callback; setting it directly is undone on the next
            // ReplacementFileSource change.
            set
            {
                SetValue(ReplaceFileEnabledProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the current UI set action.
        /// </summary>
        /// <value>The current UI set action.</value>
        public ActionTypeContainer CurrentUISetAction
        {
            // The property row currently edited in the advanced panel; it may come from
            // settingsListView or from propertiesListView.
            get
            {
                return (ActionTypeContainer)GetValue(CurrentUISetActionProperty);
            }

            // SetupAdvanceSettingPanel and SetupAdvanceSettingButtons read this to decide which
            // editor to show and whether Add is allowed.
            set
            {
                SetValue(CurrentUISetActionProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the current UI data link component.
        /// </summary>
        /// <value>The current UI data link component.</value>
        public DataLinkComponent CurrentUIDataLinkComponent
        {
            // The data link component being edited; when null, SwitchView hides the condition and
            // action panels and the editing buttons stay disabled.
            get
            {
                return (DataLinkComponent)GetValue(CurrentUIDataLinkComponentProperty);
            }

            // No callback is registered, so callers follow a change with SwitchView or the button
            // setup methods themselves.
            set
            {
                SetValue(CurrentUIDataLinkComponentProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the replacement file image source on the modify tab.
        /// </summary>
        public ImageSource ReplacementFileSource
        {
            // The image chosen for the basic replace image action.
            get
            {
                return (ImageSource)GetValue(ReplacementFileSourceProperty);
            }

            // Each change runs OnReplacementFileSourceChanged, which turns ReplaceFileEnabled on
            // for a non-null source and off for null.
            set
            {
                SetValue(ReplacementFileSourceProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the replacement file image source on the advance tab.
        /// </summary>
        public ImageSource AdvanceReplacementFileSource
        {
            // The image chosen in the advanced panel for an Image-typed property;
            // SetupAdvanceSettingButtons keeps Add disabled while it is null.
            get
            {
                return (ImageSource)GetValue(AdvanceReplacementFileSourceProperty);
            }

            // Registered without a callback, so OnSelectImageClicked calls
            // SetupAdvanceSettingButtons itself after assigning it.
            set
            {
                SetValue(AdvanceReplacementFileSourceProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the treat as text flag.
        /// </summary>
        /// <value>The treat as text flag value.</value>
        public bool TreatAsText
        {
            // Whether the replacement text is treated as literal text; copied into the replace
            // text action by UpdateCurrentActions.
            get
            {
                return (bool)GetValue(TreatAsTextProperty);
            }

            // OnModifyTextChanged forces this to false whenever the text box becomes empty.
            set
            {
                SetValue(TreatAsTextProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the current UI execution mode.
        /// </summary>
        /// <value>The current UI execution mode.</value>
        public TYPE_EXECUTIONMODE CurrentUIExecutionMode
        {
            // Index 0 maps to SINGLEEXECUTION; any other index, including -1 for no selection,
            // maps to REACTIVATION.
            get
            {
                if (this.executionModeOption.SelectedIndex == AlwaysExecuteChangeIndex)
                {
                    return TYPE_EXECUTIONMODE.SINGLEEXECUTION;
                }
                else
                {
                    return TYPE_EXECUTIONMODE.REACTIVATION;
                }
            }

            // SINGLEEXECUTION selects index 0; every other enum value selects index 1.
            set
            {
                if (value == TYPE_EXECUTIONMODE.SINGLEEXECUTION)
                {
                    this.executionModeOption.SelectedIndex = AlwaysExecuteChangeIndex;
                }
                else
                {
                    this.executionModeOption.SelectedIndex = ExecutiveFirstTimeChangeOnlyIndex;
                }
            }
        }

        /// <summary>
        /// Gets or sets the current UI condition expression.
        /// </summary>
        /// <value>The current UI condition expression.</value>
        public string CurrentUIConditionExpression
        {
            // The raw formula text; SetupModifierConditionButtons enables Add and Insert only when
            // this is non-empty.
            get
            {
                return this.conditionalFormulaText.Text;
            }

            // Writing here changes the text box, which is what SetupModifierConditionButtons
            // reads.
            set
            {
                this.conditionalFormulaText.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the current UI condition continuous setting.
        /// </summary>
        /// <value>The current UI condition continuous setting.</value>
        public bool CurrentUIConditionContinuousSetting
        {
            // Uses IsChecked.Value, so an indeterminate (null) check state throws
            // InvalidOperationException.
            get
            {
                return this.continueOption.IsChecked.Value;
            }

            // Assigning a bool never produces the indeterminate state.
            set
            {
                this.continueOption.IsChecked = value;
            }
        }

        /// <summary>
        /// Gets whether this page is already loaded.
        /// </summary>
        /// <value>Whether this page is already loaded.</value>
        public bool IsPageLoaded
        {
            // False while OnPageLoaded is rebuilding state, so handlers that check it ignore
            // selection changes raised during loading.
            get
            {
                return isPageLoaded;
            }
        }

        /// <summary>
        /// Gets the collection of DataLink Components.
        /// </summary>
        /// <value>The collection of DataLink Components.</value>
        public ObservableCollection<DataLinkComponent> DataLinkComponentList
        {
            // Created once in OnInitialized and only cleared afterwards, so the ObjectDataProvider
            // bound to it keeps pointing at the same instance.
            get
            {
                return dataLinkComponentList;
            }
        }

        /// <summary>
        /// Gets the collection of Conditional Modifier Data.
        /// </summary>
        /// <value>The collection of Conditional Modifier Data.</value>
        public ObservableCollection<ConditionalModifierData> ConditionalModifierList
        {
            // Also the DataContext of pageMainGrid; like the data link list, it is cleared on load
            // rather than replaced.
            get
            {
                return conditionalModifierList;
            }
        }

        /// <summary>
        /// Gets or sets the index of the selected graphic component.
        /// </summary>
        public int SelectedGraphicComponentIndex
        {
            // Returns -1 when no graphic component is selected.
            get
            {
                return this.graphicComponentListCombo.SelectedIndex;
            }
            // Setting the index raises the combo's SelectionChanged event.
            set
            {
                this.graphicComponentListCombo.SelectedIndex = value;
            }
        }

        /// <summary>
        /// Gets or sets the storage of conditional modifier data when having multiple selected components.
        /// </summary>
        /// <value>Conditional modifier data.</value>
        public ConditionalModifierData MultipleComponentsModifier
        {
            // Filled by OnPageUnloaded with the current modifier when more than one component is
            // selected.
            get
            {
                return multipleComponentsModifier;
            }
            // Plain field storage with no side effects.
            set
            {
                multipleComponentsModifier = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the setting is resided in one transaction.
        /// </summary>
        /// <value>True if the setting is resided in one transaction, false otherwise.</value>
        public bool IsInTransaction
        {
            // Set to false by the constructor; this file reads and writes it only through this
            // property.
            get
            {
                return isInTransaction;
            }
            // Plain field storage with no side effects.
            set
            {
                isInTransaction = value;
            }
        }

        #endregion Public Properties

        /// <summary>
        /// Translates the basic colorChangeOption combo to and from TYPE_COLORCHANGE through the
        /// same helpers used for the advanced combo.
        /// </summary>
        private TYPE_COLORCHANGE CurrentUIColorChangeType
        {
            // Selected index mapped by GetSelectedColorChangeOption, for example index 2 gives
            // ALARM_SPECIFIC_COLOR_CHANGE.
            get
            {
                return this.GetSelectedColorChangeOption(this.colorChangeOption);
            }

            // SetSelectedColorChangeType picks the matching index, which raises the combo's
            // SelectionChanged.
            set
            {
                this.SetSelectedColorChangeType(this.colorChangeOption, value);
            }
        }

        /// <summary>
        /// Translates blinkTypeOption to and from TYPE_BLINKING; the case order must match the item
        /// order built in InitializeBlinkingTypeOptions.
        /// </summary>
        private TYPE_BLINKING CurrentUIBlinkType
        {
            // For example index 3 gives SCREEN_BLINKING, while index 0 or -1 (nothing selected)
            // gives NOBLINKING.
            get
            {
                switch (this.blinkTypeOption.SelectedIndex)
                {
                    case YesBlinkingIndex: return TYPE_BLINKING.COMPONENT_BLINKING;
                    case AlarmSpecificBlinkingIndex: return TYPE_BLINKING.ALARM_SPECIFIC_BLINKING;
                    case ScreenBlinkingIndex: return TYPE_BLINKING.SCREEN_BLINKING;
                    case OverviewBlinkIndex: return TYPE_BLINKING.ALARM_OVERVIEW_BLINKING;
                    default: return TYPE_BLINKING.NOBLINKING;
                }
            }

            // Every value not listed, including NOBLINKING, selects index 0.
            set
            {
                switch (value)
                {
                    case TYPE_BLINKING.COMPONENT_BLINKING: this.blinkTypeOption.SelectedIndex = YesBlinkingIndex; break;
                    case TYPE_BLINKING.ALARM_SPECIFIC_BLINKING: this.blinkTypeOption.SelectedIndex = AlarmSpecificBlinkingIndex; break;
                    case TYPE_BLINKING.SCREEN_BLINKING: this.blinkTypeOption.SelectedIndex = ScreenBlinkingIndex; break;
                    case TYPE_BLINKING.ALARM_OVERVIEW_BLINKING: this.blinkTypeOption.SelectedIndex = OverviewBlinkIndex; break;
                    default: this.blinkTypeOption.SelectedIndex = NoBlinkingIndex; break;
                }
            }
        }

        /// <summary>
        /// The brush shown by the basic color picker, read and written together with the
        /// transparent check box.
        /// </summary>
        private Brush CurrentUIChangeColor
        {
            // Returns the picker's brush only for normal color change with transparency unchecked;
            // otherwise Transparent or the default red brush.
            get
            {
                return this.GetSelectedColorChange(this.colorPicker, this.transparentOption, this.CurrentUIColorChangeType);
            }

            // SetSelectedColorChange maps null to the default red brush and a transparent brush to
            // a checked transparent box.
            set
            {
                this.SetSelectedColorChange(this.colorPicker, this.transparentOption, value);
            }
        }

        /// <summary>
        /// Runs once per AppDomain before the first instance is used: registers every dependency
        /// property with its default and change callback, then caches localized strings, so later
        /// resource culture changes do not reach these cached labels.
        /// </summary>
        static ConditionalModifyPropPage()
        {
            // Change color starts Hidden, keeping its layout space, while the other optional
            // sections start Collapsed.
            ChangeColorUIVisibilityProperty = DependencyProperty.Register("ChangeColorUIVisibility", typeof(Visibility), typeof(ConditionalModifyPropPage), new PropertyMetadata(Visibility.Hidden));
            InvertColorUIVisibilityProperty = DependencyProperty.Register("InvertColorUIVisibility", typeof(Visibility), typeof(ConditionalModifyPropPage), new PropertyMetadata(Visibility.Collapsed));
            ReplaceTextUIVisibilityProperty = DependencyProperty.Register("ReplaceTextUIVisibility", typeof(Visibility), typeof(ConditionalModifyPropPage), new PropertyMetadata(Visibility.Collapsed));
            ReplaceFileUIVisibilityProperty = DependencyProperty.Register("ReplaceFileUIVisibility", typeof(Visibility), typeof(ConditionalModifyPropPage), new PropertyMetadata(Visibility.Collapsed));
            // Five properties get change callbacks: the modifier, replace text, replace file,
            // color change and blinking actions, plus ReplacementFileSource below; the rest are
            // plain storage.
            CurrentUIConditionalModifierProperty = DependencyProperty.Register("CurrentUIConditionalModifier", typeof(ConditionalModifierData), typeof(ConditionalModifyPropPage), new PropertyMetadata(null, new PropertyChangedCallback(OnCurrentUIConditionalModifierChanged)));
            CurrentUIPropertyListProperty = DependencyProperty.Register("CurrentUIPropertyList", typeof(IList<ActionTypeContainer>), typeof(ConditionalModifyPropPage), new PropertyMetadata(null));
            CurrentUIReplaceTextActionProperty = DependencyProperty.Register("CurrentUIReplaceTextAction", typeof(ReplaceText), typeof(ConditionalModifyPropPage), new PropertyMetadata(null, new PropertyChangedCallback(OnCurrentUIReplaceTextActionChanged)));
            CurrentUIReplaceFileActionProperty = DependencyProperty.Register("CurrentUIReplaceFileAction", typeof(ReplaceFile), typeof(ConditionalModifyPropPage), new PropertyMetadata(null, new PropertyChangedCallback(OnCurrentUIReplaceFileActionChanged)));
            CurrentUIInvertColorActionProperty = DependencyProperty.Register("CurrentUIInvertColorAction", typeof(InvertColor), typeof(ConditionalModifyPropPage), new PropertyMetadata(null));
            CurrentUIColorChangeActionProperty = DependencyProperty.Register("CurrentUIColorChangeAction", typeof(ColorChange), typeof(ConditionalModifyPropPage), new PropertyMetadata(null, new PropertyChangedCallback(OnCurrentUIColorChangeActionChanged)));
            CurrentUIBlinkingActionProperty = DependencyProperty.Register("CurrentUIBlinkingAction", typeof(Blinking), typeof(ConditionalModifyPropPage), new PropertyMetadata(null, new PropertyChangedCallback(OnCurrentUIBlinkingActionChanged)));
            CurrentUIConditionSetActionsProperty = DependencyProperty.Register("CurrentUIConditionSetActions", typeof(ObservableCollection<ActionTypeContainer>), typeof(ConditionalModifyPropPage), new PropertyMetadata(null));
            DoUseCurrentInvertColorActionProperty = DependencyProperty.Register("DoUseCurrentInvertColorAction", typeof(bool), typeof(ConditionalModifyPropPage), new PropertyMetadata(false));
            ReplaceFileEnabledProperty = DependencyProperty.Register("ReplaceFileEnabled", typeof(bool), typeof(ConditionalModifyPropPage), new PropertyMetadata(false));
            CurrentUISetActionProperty = DependencyProperty.Register("CurrentUISetAction", typeof(ActionTypeContainer), typeof(ConditionalModifyPropPage), new PropertyMetadata(null));
            CurrentUIDataLinkComponentProperty = DependencyProperty.Register("CurrentUIDataLinkComponent", typeof(DataLinkComponent), typeof(ConditionalModifyPropPage), new PropertyMetadata(null));
            ReplacementFileSourceProperty = DependencyProperty.Register("ReplacementFileSource", typeof(ImageSource), typeof(ConditionalModifyPropPage), new PropertyMetadata(null, new PropertyChangedCallback(OnReplacementFileSourceChanged)));
            AdvanceReplacementFileSourceProperty = DependencyProperty.Register("AdvanceReplacementFileSource", typeof(ImageSource), typeof(ConditionalModifyPropPage), new PropertyMetadata(null));
            // Default metadata is false, matching the bool property type. Any value supplied for
            // this property must therefore match bool.
            TreatAsTextProperty = DependencyProperty.Register("TreatAsText", typeof(bool), typeof(ConditionalModifyPropPage), new PropertyMetadata(false));

            // The combo labels below are read from the DataLink resources and later become the
            // content of ComboBoxItems; OnColorChangeOptionChanged compares item content against
            // NormalColorChange.
            AlwaysExecuteChange = Common.Properties.DataLink.EXECUTION_MODE_ALWAYS_EXECUTE;
            ExecuteFirstTimeChangeOnly = Common.Properties.DataLink.EXECUTION_MODE_EXECUTE_FIRST_TIME_ONLY;

            NoColorChange = Common.Properties.DataLink.NO_COLOR_CHANGE;
            NormalColorChange = Common.Properties.DataLink.NORMAL_COLOR_CHANGE;
            AlarmSpecificColor = Common.Properties.DataLink.ALARM_SPECIFIC_COLOR_CHANGE;
            OverviewColor = Common.Properties.DataLink.OVERVIEW_COLOR_CHANGE;

            NoBlinking = Common.Properties.DataLink.NO_LABEL;
            YesBlinking = Common.Properties.DataLink.YES_LABEL;
            AlarmSpecificBlinking = Common.Properties.DataLink.ALARM_SPECIFIC_BLINKING;
            ScreenBlinking = Common.Properties.DataLink.SCREEN_BLINKING;
            OverviewBlink = Common.Properties.DataLink.OVERVIEW_BLINKING;

            // Red is the fallback color used whenever a picker is reset or no brush is supplied.
            DefaultChangeColor = Colors.Red;
            DefaultChangeColorBrush = Brushes.Red;
        }

        /// <summary>
        /// Initializes the controller.
        /// </summary>
        protected virtual void InitializeController()
        {
            // A new controller is built on every load with this page and the current component
            // list, then given the selection.
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::InitializeController - Entry");
            // Components must already be set: InitializeSelectedComponent indexes its first item.
            this.Controller = new ConditionalModifyPropPageController(this, components);
            // Runs after the controller exists because it calls into the controller.
            this.InitializeSelectedComponent();
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::InitializeController - Exit");
        }

        /// <summary>
        /// Initializes selected component.
        /// </summary>
        private void InitializeSelectedComponent()
        {
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::InitializeSelectedComponent - Entry");
            // Requires components to hold at least one item, since components[0] is read without a
            // count check.
            if (controller != null)
            {
                // A data link component is handed over by itself; a FrameworkElement first item
                // hands over the whole list, so multi-selection is only supported for graphic
                // components; any other type does nothing.
                if (components[0] is DataLinkComponent)
                {
                    controller.MaintainDataLinkComponent(components[0] as DataLinkComponent);
                }
                else if (components[0] is FrameworkElement)
                {
                    controller.MaintainGraphicComponents(components);
                }
            }
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::InitializeSelectedComponent - Exit");
        }

        /// <summary>
        /// Show Error Message
        /// </summary>
        /// <param name="message">message string to show</param>
        /// <param name="caption">the string of the caption of the message</param>
        private void ShowErrorMessage(string message, String caption)
        {
            // Logs the message in debug builds, then shows a modal MessageBox that blocks until
            // the user closes it.
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::ShowErrorMessage - " + message);
            MessageBox.Show(message, caption);
        }

        /// <summary>
        /// Update Current Actions from UI for the control to add or change conditions.
        /// Color picker for advance tab is not included.
        /// </summary>
        private void UpdateCurrentActions()
        {
            // Copies the current basic UI values into whichever CurrentUI* action objects exist; a
            // null action is skipped, and the advanced color picker is not read here.
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::UpdateCurrentActions - Entry");
            if (CurrentUIColorChangeAction != null)
            {
                CurrentUIColorChangeAction.ColorChangeType = this.CurrentUIColorChangeType;
                CurrentUIColorChangeAction.Color = this.CurrentUIChangeColor;
                // With no fill style, the action keeps only the plain brush and both raw colors
                // are cleared to all-zero ARGB; with a fill style, the style and its two raw
                // colors are copied from the picker.
                if (string.IsNullOrEmpty(colorPicker.FillStyle))
                {
                    CurrentUIColorChangeAction.BrushStyle = null;
                    CurrentUIColorChangeAction.RawColor1 = Color.FromArgb(0, 0, 0, 0);
                    CurrentUIColorChangeAction.RawColor2 = Color.FromArgb(0, 0, 0, 0);
                }
                else
                {
                    CurrentUIColorChangeAction.BrushStyle = colorPicker.FillStyle;
                    CurrentUIColorChangeAction.RawColor1 = colorPicker.Color1;
                    CurrentUIColorChangeAction.RawColor2 = colorPicker.Color2;
                }
            }

            if (CurrentUIBlinkingAction != null)
            {
                CurrentUIBlinkingAction.TypeBlinking = this.CurrentUIBlinkType;
            }

            if (CurrentUIReplaceFileAction != null)
            {
                // The image source is wrapped in a new Image control each time, and a null source
                // stores null as the action's Source.
                Image replacementFile = null;
                if (ReplacementFileSource != null)
                {
                    replacementFile = new Image();
                    replacementFile.Source = ReplacementFileSource;
                }

                CurrentUIReplaceFileAction.Source = replacementFile;
            }

            // Text and treat-as-text are copied together, so the action reflects the UI even when
            // the text is empty.
            if (CurrentUIReplaceTextAction != null)
            {
                CurrentUIReplaceTextAction.Text = CurrentUIReplaceText;
                CurrentUIReplaceTextAction.IsTreatAsText = TreatAsText;
            }
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::UpdateCurrentActions - Exit");
        }

        /// <summary>
        /// Adds a condition to the current conditional modifier.
        /// </summary>
        private void AddCondition(int position)
        {
            // Adds a condition at the given position, where the list's Count appends and an index
            // inserts before that item.
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::AddCondition - Entry");
            // A copy of the advanced actions is taken now and assigned back after the add, so the
            // same set actions are listed afterwards in a new collection instance.
            ObservableCollection<ActionTypeContainer> originalConditionalSetActions = new ObservableCollection<ActionTypeContainer>();
            // Restores a saved advanced brush onto the selected color action before the controller
            // builds the new condition.
            ResetAdvanceColorDisplay();
            foreach (ActionTypeContainer actionType in CurrentUIConditionSetActions)
            {
                originalConditionalSetActions.Add(actionType);
            }

            // Rebuilds the basic action objects from the UI so the controller reads current values
            // when it creates the condition.
            CreateBasicActions();
            try
            {
                // Selecting the returned condition makes it current in the list view before the
                // advanced actions are restored.
                CurrentUICondition = Controller.AddCondition(position);
                CurrentUIConditionSetActions = originalConditionalSetActions;
            }
            catch (DataLinkValidationException ex)
            {
                // On a validation failure the message is shown, the formula is selected for
                // correction, and the basic color picker gets back the saved normal color brush;
                // the set actions are left as they were.
                this.ShowErrorMessage(ex.Message, Common.Properties.DataLink.CONDITION_VALIDATION);
                this.conditionalFormulaText.Focus();
                this.conditionalFormulaText.SelectAll();
                this.ResetColorDisplay();
                Logger.Instance.Warn(ex.ToString());
            }

            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::AddCondition - Exit");
        }

        /// <summary>
        /// Refreshes the properties list view.
        /// </summary>
        private void RefreshPropertiesListView()
        {
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::RefreshPropertiesListView - Entry");
            // Returns without sorting or selecting while the list view has no items source.
            if (propertiesListView.ItemsSource == null)
            {
                Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::RefreshPropertiesListView - propertyListBox.ItemsSource is null");
                return;
            }

            // The default view is shared by every control bound to the same collection, so this
            // sort also applies to them.
            ICollectionView view = CollectionViewSource.GetDefaultView(propertiesListView.ItemsSource);
            SortDescription propertyNameSorter = new SortDescription("PropertyName", ListSortDirection.Ascending);

            // Reset current sorting
            view.SortDescriptions.Clear();

            // Sort by the current property name sorter
            view.SortDescriptions.Add(propertyNameSorter);

            // Selecting the first sorted row raises SelectionChanged, which the page handles
            // through OnPropertySelectionChanged when that handler is wired to this list.
            propertiesListView.SelectedIndex = 0;
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::RefreshPropertiesListView - Exit");
        }

        /// <summary>
        /// Switch to Advanced View Mode.
        /// </summary>
        private void OnAdvancedViewClick(object sender, RoutedEventArgs args)
        {
            // Toggles the mode, but SwitchView forces the advanced view back on when a modifier
            // exists without a data link component.
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::OnAdvancedViewClick - Entry");
            this.isAdvanceView = !this.isAdvanceView;
            this.SwitchView();
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::OnAdvancedViewClick - Exit");
        }

        /// <summary>
        /// Switches the pannels' view.
        /// </summary>
        private void SwitchView()
        {
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage:SwitchView - Entry");
            // Three cases: nothing selected hides everything and shows the message; a modifier or
            // data link shows the main grid, with the editing panels only when both exist; then
            // the advanced flag picks between the advanced and basic action panels.
            if (CurrentUIDataLinkComponent != null || CurrentUIConditionalModifier != null)
            {
                mainGridPanel.Visibility = System.Windows.Visibility.Visible;
                // A modifier with no data link component can only be shown in the advanced layout,
                // so the flag is forced on before the panels are arranged.
                if (CurrentUIDataLinkComponent == null && CurrentUIConditionalModifier != null)
                {
                    this.isAdvanceView = true;
                }

                // Both setup calls read isAdvanceView, so they must run after it is forced.
                this.SetupComponentsPanel();

                this.SetupAdvanceViewButton();
                // Without both a data link component and a modifier, the condition and action
                // panels are hidden; the message appears only when the page's component is itself
                // a data link component.
                if (CurrentUIDataLinkComponent == null || CurrentUIConditionalModifier == null)
                {
                    this.actionListPanel.Visibility = System.Windows.Visibility.Collapsed;
                    this.conditionListPanel.Visibility = System.Windows.Visibility.Collapsed;
                    this.conditionDisplayPanel.Visibility = System.Windows.Visibility.Collapsed;
                    this.executionModePanel.Visibility = System.Windows.Visibility.Collapsed;
                    this.ConditionPanelThumb.Visibility = System.Windows.Visibility.Collapsed;
                    if (this.component is DataLinkComponent)
                    {
                        messageDisplayText.Visibility = System.Windows.Visibility.Visible;
                    }
                    else
                    {
                        messageDisplayText.Visibility = System.Windows.Visibility.Collapsed;
                    }
                }
                else
                {
                    // With both present, all editing panels are shown and the message is hidden.
                    this.actionListPanel.Visibility = System.Windows.Visibility.Visible;
                    this.conditionListPanel.Visibility = System.Windows.Visibility.Visible;
                    this.conditionDisplayPanel.Visibility = System.Windows.Visibility.Visible;
                    this.executionModePanel.Visibility = System.Windows.Visibility.Visible;
                    this.ConditionPanelThumb.Visibility = System.Windows.Visibility.Visible;
                    messageDisplayText.Visibility = System.Windows.Visibility.Collapsed;
                }

                // Advanced mode shows the property panel and the left component list, and hides
                // the basic actions.
                if (this.isAdvanceView)
                {
                    this.advanceActionsPanel.Visibility = System.Windows.Visibility.Visible;
                    this.basicActionsPanel.Visibility = System.Windows.Visibility.Collapsed;
                    this.PropertyPanel.Visibility = System.Windows.Visibility.Visible;
                    this.LeftPanel.Visibility = System.Windows.Visibility.Visible;
                    this.LeftPanelThumb.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    // Basic mode hides the property panel; the left list stays for a root element
                    // or a data link component with a modifier.
                    this.advanceActionsPanel.Visibility = System.Windows.Visibility.Collapsed;
                    this.basicActionsPanel.Visibility = System.Windows.Visibility.Visible;
                    this.PropertyPanel.Visibility = System.Windows.Visibility.Collapsed;
                    // IsRoot is tested first, so a root that is also a FrameworkElement keeps the
                    // left panel instead of falling into the hiding branch below.
                    if (DesignerHelper.IsRoot(this.component) || (this.component is DataLinkComponent && this.CurrentUIConditionalModifier != null))
                    {
                        this.LeftPanel.Visibility = System.Windows.Visibility.Visible;
                        this.LeftPanelThumb.Visibility = System.Windows.Visibility.Visible;
                    }
                    else if ((this.component is FrameworkElement) || (this.component is DataLinkComponent && this.CurrentUIConditionalModifier == null))
                    {
                        // Other graphic elements, and data link components without a modifier,
                        // lose the left panel in basic mode.
                        this.LeftPanel.Visibility = System.Windows.Visibility.Collapsed;
                        this.LeftPanelThumb.Visibility = System.Windows.Visibility.Collapsed;
                    }
                }
            }
            else
            {
                // With neither a data link component nor a modifier, every panel and the view
                // toggle button are hidden and only the message is shown.
                mainGridPanel.Visibility = System.Windows.Visibility.Collapsed;
                this.actionListPanel.Visibility = System.Windows.Visibility.Collapsed;
                this.conditionListPanel.Visibility = System.Windows.Visibility.Collapsed;
                this.conditionDisplayPanel.Visibility = System.Windows.Visibility.Collapsed;
                this.ConditionPanelThumb.Visibility = System.Windows.Visibility.Collapsed;
                this.executionModePanel.Visibility = System.Windows.Visibility.Collapsed;
                this.PropertyPanel.Visibility = System.Windows.Visibility.Collapsed;
                this.LeftPanel.Visibility = System.Windows.Visibility.Collapsed;
                this.LeftPanelThumb.Visibility = System.Windows.Visibility.Collapsed;
                this.advanceViewButton.Visibility = Visibility.Collapsed;
                messageDisplayText.Visibility = System.Windows.Visibility.Visible;
            }
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage:SwitchView - Entry");
        }

        /// <summary>
        /// Sets up the components panel.
        /// </summary>
        private void SetupComponentsPanel()
        {
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage:SetupComponentsPanel - Entry");
            // A selected data link component lists its graphic components; a selected graphic
            // element lists data link components, but only in advanced mode; other component types
            // leave both panels as they are.
            if (this.component is DataLinkComponent)
            {
                this.DataLinkComponentsPanel.Visibility = Visibility.Collapsed;
                this.GraphicComponentsPanel.Visibility = Visibility.Visible;
            }
            else if (this.component is FrameworkElement)
            {
                this.GraphicComponentsPanel.Visibility = Visibility.Collapsed;
                if (this.isAdvanceView)
                {
                    this.DataLinkComponentsPanel.Visibility = Visibility.Visible;
                }
                else
                {
                    this.DataLinkComponentsPanel.Visibility = Visibility.Collapsed;
                }
            }
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage:SetupComponentsPanel - Exit");
        }

        /// <summary>
        /// Sets up the advance view buttons.
        /// </summary>
        private void SetupAdvanceViewButton()
        {
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage:SetupAdvanceViewButton - Entry");
            // Decides whether the view toggle is shown, what it says, and whether it is enabled.
            bool isGroup = false;
            bool isMultipleComponents = false;
            if (this.CurrentUIConditionalModifier != null)
            {
                // Requires the modifier to have at least one component, since only the first is
                // checked for being a group.
                isGroup = DesignerHelper.IsGroup(this.CurrentUIConditionalModifier.Components[0]);
            }

            // components must be non-null here; a multi-selection hides the toggle.
            if (this.components.Count > 1)
            {
                isMultipleComponents = true;
            }

            // The toggle is hidden for a data link component without a modifier, for a group, in
            // default-properties mode, or for a multi-selection.
            if ((this.component is DataLinkComponent && this.CurrentUIConditionalModifier == null) || isGroup || PropertyPageManager.IsDefaultProperties || isMultipleComponents)
            {
                this.advanceViewButton.Visibility = Visibility.Collapsed;
            }
            else if (DesignerHelper.IsRoot(this.component) || (this.component is FrameworkElement) || (this.component is DataLinkComponent && this.CurrentUIConditionalModifier != null))
            {
                // The label names the view the click switches to: in advanced mode it reads the
                // standard view text, otherwise the advanced view text.
                this.advanceViewButton.Visibility = Visibility.Visible;
                if (isAdvanceView)
                {
                    this.advanceViewButton.Content = Common.Properties.DataLink.STANDARD_VIEW;
                    this.advanceViewButton.ToolTip = String.Format(Common.Properties.DataLink.SWITCH_VIEW_TOOLTIP, Common.Properties.DataLink.STANDARD_VIEW_TOOLTIP);
                }
                else
                {
                    this.advanceViewButton.Content = Common.Properties.DataLink.ADVANCE_VIEW;
                    this.advanceViewButton.ToolTip = String.Format(Common.Properties.DataLink.SWITCH_VIEW_TOOLTIP, Common.Properties.DataLink.ADVANCED_VIEW_TOOLTIP);
                }
            }
            else if (this.component is DataLinkComponent && this.CurrentUIConditionalModifier == null)
            {
                this.advanceViewButton.Visibility = Visibility.Collapsed;
            }

            // Visibility and enablement are set separately: the button is enabled only when both a
            // modifier and a data link component are present, even if it is hidden.
            if (CurrentUIConditionalModifier != null && CurrentUIDataLinkComponent != null)
            {
                this.advanceViewButton.IsEnabled = true;
            }
            else
            {
                this.advanceViewButton.IsEnabled = false;
            }
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage:SetupAdvanceViewButton - Exit");
        }

        /// <summary>
        /// Setup left panel when thumb is dragged.
        /// </summary>
        private void LeftPanelThumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::LeftPanelThumb_DragDelta - Entry");
            // Width is NaN while the panel is auto-sized, so it is first fixed to the rendered
            // width; then adding the drag delta works, for example 200 plus -15 gives 185.
            if (Double.IsNaN(this.LeftPanel.Width))
            {
                this.LeftPanel.Width = this.LeftPanel.ActualWidth;
            }

            try
            {
                // A width that goes negative throws ArgumentException, which is swallowed so the
                // panel keeps its last valid size.
                this.LeftPanel.Width += e.HorizontalChange;
            }
            catch (ArgumentException)
            {
                // do nothing. This exception is caused when the the width has exceeed the threshold (e.g. less than zero or larger than screen's width) while dragging.
                // simply keep the size and continue to drag normally
            }

            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::LeftPanelThumb_DragDelta - Exit");
        }

        /// <summary>
        /// Setup upper panel when thumb is dragged.
        /// </summary>
        private void ConditionPanelThumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::ConditionPanelThumb_DragDelta - Entry");
            // Same approach vertically: an auto-sized height is fixed to ActualHeight before the
            // drag delta is added.
            if (Double.IsNaN(this.actionListPanel.Height))
            {
                this.actionListPanel.Height = this.actionListPanel.ActualHeight;
            }

            try
            {
                // A negative height throws ArgumentException, which is ignored so the panel keeps
                // its size during the drag.
                this.actionListPanel.Height += e.VerticalChange;
            }
            catch (ArgumentException)
            {
                // do nothing. This exception is caused when the the width has exceeed the threshold (e.g. less than zero or larger than screen's width) while dragging.
                // simply keep the size and continue to drag normally
            }

            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::ConditionPanelThumb_DragDelta - Exit");
        }

        /// <summary>
        /// Initializes the type of the execution mode options.
        /// </summary>
        private void InitializeExecutionModeOptions()
        {
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::InitializeExecutionModeOptions - Entry");
            // Item order must match AlwaysExecuteChangeIndex (0) and
            // ExecutiveFirstTimeChangeOnlyIndex (1), because CurrentUIExecutionMode maps by index.
            ComboBoxItem alwaysExecuteChangeItem = new ComboBoxItem();
            alwaysExecuteChangeItem.Content = AlwaysExecuteChange;
            this.executionModeOption.Items.Add(alwaysExecuteChangeItem);

            ComboBoxItem executeFirstTimeChangeOnlyItem = new ComboBoxItem();
            executeFirstTimeChangeOnlyItem.Content = ExecuteFirstTimeChangeOnly;
            this.executionModeOption.Items.Add(executeFirstTimeChangeOnlyItem);
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::InitializeExecutionModeOptions - Exit");
        }

        /// <summary>
        /// /// Initializes the color change options.
        /// </summary>
        /// <param name="colorChangeComboBox">The color option combo box</param>
        private void InitializeColorChangeOptions(ComboBox colorChangeComboBox)
        {
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::InitializeColorChangeOptions - Entry");
            // Called for both the basic and advanced combos; item order must match the indices 0
            // to 3 used by the color change mapping helpers.
            ComboBoxItem noColorChangeItem = new ComboBoxItem();
            noColorChangeItem.Content = NoColorChange;
            colorChangeComboBox.Items.Add(noColorChangeItem);

            ComboBoxItem normalColorChangeItem = new ComboBoxItem();
            normalColorChangeItem.Content = NormalColorChange;
            colorChangeComboBox.Items.Add(normalColorChangeItem);

            ComboBoxItem alarmColorChangeItem = new ComboBoxItem();
            alarmColorChangeItem.Content = AlarmSpecificColor;
            colorChangeComboBox.Items.Add(alarmColorChangeItem);

            ComboBoxItem overviewItem = new ComboBoxItem();
            overviewItem.Content = OverviewColor;
            colorChangeComboBox.Items.Add(overviewItem);

            // Each combo starts on no color change; setting the index raises SelectionChanged.
            colorChangeComboBox.SelectedIndex = NoColorChangeIndex;
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::InitializeColorChangeOptions - Exit");
        }

        /// <summary>
        /// Initializes the type of the blinking options.
        /// </summary>
        private void InitializeBlinkingTypeOptions()
        {
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::InitializeBlinkingTypeOptions - Entry");
            // Put in no blinking options
            ComboBoxItem noBlinkingItem = new ComboBoxItem();
            // The five items must stay in the order 0 to 4 that CurrentUIBlinkType relies on.
            noBlinkingItem.Content = NoBlinking;
            this.blinkTypeOption.Items.Add(noBlinkingItem);

            // Put in yes blinking options
            ComboBoxItem yesBlinkingItem = new ComboBoxItem();
            yesBlinkingItem.Content = YesBlinking;
            this.blinkTypeOption.Items.Add(yesBlinkingItem);

            // Put in alarm specific blinking options
            ComboBoxItem alarmBlinkingItem = new ComboBoxItem();
            alarmBlinkingItem.Content = AlarmSpecificBlinking;
            this.blinkTypeOption.Items.Add(alarmBlinkingItem);

            // Put in screen blinking options
            ComboBoxItem screenBlinkingItem = new ComboBoxItem();
            screenBlinkingItem.Content = ScreenBlinking;
            this.blinkTypeOption.Items.Add(screenBlinkingItem);

            // Put in overview blinking options
            ComboBoxItem overviewItem = new ComboBoxItem();
            overviewItem.Content = OverviewBlink;
            this.blinkTypeOption.Items.Add(overviewItem);

            // Starts with no blinking selected.
            this.blinkTypeOption.SelectedIndex = NoBlinkingIndex;
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::InitializeBlinkingTypeOptions - Exit");
        }

        /// <summary>
        /// Initializes the maximum condition count.
        /// </summary>
        private void InitializeMaxConditionCount()
        {
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::InitializeMaxConditionCount - Entry");
            // Reads the general configuration entry for the maximum condition count, if there is
            // one.
            DataLinkConfigItem configItem = DataLinkConfigurationManager.GetConfigItem(DataLinkConstants.ConfigsGeneral, DataLinkConstants.ConfigsMaxConditionCount);

            // A missing item, null data or empty text falls back to the constant 8; otherwise the
            // data is converted, for example "12" gives 12, and text that is not a number makes
            // Convert.ToInt32 throw FormatException.
            if (configItem != null && configItem.Data != null && configItem.Data.ToString() != string.Empty)
            {
                maxConditionCount = Convert.ToInt32(configItem.Data);
            }
            else
            {
                maxConditionCount = MaximumConditionCount;
            }
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::InitializeMaxConditionCount - Exit");
        }

        /// <summary>
        /// Initializes the color options.
        /// </summary>
        /// <remarks>
        /// Currently the change color in the color picker is to be overwritten all the time.
        /// </remarks>
        private void InitializeColorOptions()
        {
            // Both pickers start on the default red brush; later edits replace it per condition.
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::InitializeColorOptions - Entry");
            this.colorPicker.ColorBrush = DefaultChangeColorBrush;
            this.advanceColorPicker.ColorBrush = DefaultChangeColorBrush;
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::InitializeColorOptions - Exit");
        }

        /// <summary>
        /// Initializes the boolean change options.
        /// </summary>
        private void InitializeBooleanChangeOptions()
        {
            // Fills the boolean combo with one SelectionItem per TYPE_BOOLEANCHANGE value,
            // displaying its localized text.
            string resStr = null;
            string strTarget = null;
            SelectionItem selectionItem = null;

            this.booleanChangeCombo.DisplayMemberPath = SelectionItem.DisplayMemberPath;
            foreach (var item in Enum.GetValues(typeof(TYPE_BOOLEANCHANGE)))
            {
                // The resource key is the boolean prefix plus the enum name, upper-cased;
                // ResourceManager.GetString returns null for a missing key, which then becomes the
                // display text.
                resStr = DataLinkConstants.BOOLEAN_PREFIX + item.ToString();
                resStr = resStr.ToUpper();
                strTarget = Common.Properties.DataLink.ResourceManager.GetString(resStr, Common.Properties.DataLink.Culture);
                selectionItem = new SelectionItem(item, strTarget);
                this.booleanChangeCombo.Items.Add(selectionItem);
            }
        }

        /// <summary>
        /// Setups the modifier condition buttons.
        /// </summary>
        private void SetupModifierConditionButtons()
        {
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::SetupModifierConditionButtons - Entry");
            // Does nothing to the condition buttons when there is no modifier or condition list,
            // but still refreshes the advanced setting buttons at the end.
            ConditionalModifierData modifier = CurrentUIConditionalModifier;
            if (modifier != null && modifier.ConditionList != null)
            {
                // Add and Insert need a data link component, a count below the limit and a
                // non-empty formula; for example, with a limit of 8 and 8 conditions, both stay
                // disabled.
                int conditionCount = CurrentUIConditionalModifier.ConditionList.Count;

                // Setup add condition and insert condition buttons
                if (CurrentUIDataLinkComponent != null && (conditionCount >= 0 && conditionCount < this.maxConditionCount) && !string.IsNullOrEmpty(this.CurrentUIConditionExpression))
                {
                    this.addConditionButton.IsEnabled = true;
                    this.insertConditionButton.IsEnabled = true;
                }
                else
                {
                    this.addConditionButton.IsEnabled = false;
                    this.insertConditionButton.IsEnabled = false;
                }

                // Setup change condition and delete condition buttons
                if (CurrentUIDataLinkComponent != null && CurrentUICondition != null)
                {
                    this.deleteConditionButton.IsEnabled = true;
                    this.changeConditionButton.IsEnabled = true;
                }
                else
                {
                    this.deleteConditionButton.IsEnabled = false;
                    this.changeConditionButton.IsEnabled = false;
                }

                // Enter activates the default button: Change while a condition can be changed,
                // otherwise Add.
                if (!this.changeConditionButton.IsEnabled)
                {
                    this.addConditionButton.IsDefault = true;
                    this.changeConditionButton.IsDefault = false;
                }
                else
                {
                    this.addConditionButton.IsDefault = false;
                    this.changeConditionButton.IsDefault = true;
                }
            }

            // Runs even without a modifier so the advanced Add and Delete buttons reflect the
            // current selection.
            this.SetupAdvanceSettingButtons();
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::SetupModifierConditionButtons - Exit");
        }

        /// <summary>
        /// Setups the advance setting buttons. (Add and Remove)
        /// </summary>
        private void SetupAdvanceSettingButtons()
        {
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::SetupAdvanceSettingButtons - Entry");
            // Add starts enabled and is turned off when no condition or set action is selected,
            // when a numeric or string property has empty text, or when an Image property has no
            // chosen image; Boolean, Color and Brush properties need no extra input.
            bool isFireable = true; // Add button enabled
            if (this.CurrentUICondition != null && this.CurrentUISetAction != null)
            {
                if ((CurrentUISetAction.PropertyType == typeof(System.Double))
                    || (CurrentUISetAction.PropertyType == typeof(System.Int32))
                    || (CurrentUISetAction.PropertyType == typeof(System.Int64))
                    || (CurrentUISetAction.PropertyType == typeof(System.String)))
                {
                    if (string.IsNullOrEmpty(this.propertyValueText.Text))
                    {
                        isFireable = false;
                    }
                }
                else if (CurrentUISetAction.PropertyType == typeof(System.Windows.Controls.Image))
                {
                    if (AdvanceReplacementFileSource == null)
                    {
                        isFireable = false;
                    }
                }
            }
            else
            {
                isFireable = false;
            }

            this.addSettingButton.IsEnabled = isFireable;

            // Delete depends only on a row being selected in the settings list.
            if (this.settingsListView.SelectedItem != null)
            {
                this.deleteSettingButton.IsEnabled = true;
            }
            else
            {
                this.deleteSettingButton.IsEnabled = false;
            }
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::SetupAdvanceSettingButtons - Exit");
        }

        /// <summary>
        /// Setup the condition reorder buttons.
        /// </summary>
        private void SetupReorderConditionButtons()
        {
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::SetupReorderConditionButtons - Entry");
            // Without a modifier or condition list, the move buttons keep their state.
            ConditionalModifierData modifier = CurrentUIConditionalModifier;
            if (modifier != null && modifier.ConditionList != null)
            {
                int conditionCount = CurrentUIConditionalModifier.ConditionList.Count;
                int conditionListViewIndex = this.conditionsListView.SelectedIndex;

                // One or zero conditions leave nothing to move; the first row can only go down and
                // the last only up.
                if (conditionCount <= 1)
                {
                    this.moveUpButton.IsEnabled = false;
                    this.moveDownButton.IsEnabled = false;
                }
                else if (conditionListViewIndex == 0)
                {
                    this.moveUpButton.IsEnabled = false;
                    this.moveDownButton.IsEnabled = true;
                }
                else if (conditionListViewIndex == conditionCount - 1)
                {
                    this.moveUpButton.IsEnabled = true;
                    this.moveDownButton.IsEnabled = false;
                }
                else
                {
                    this.moveUpButton.IsEnabled = true;
                    this.moveDownButton.IsEnabled = true;
                }
            }
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::SetupReorderConditionButtons - Exit");
        }

        /// <summary>
        /// Create Basic Actions
        /// </summary>
        private void CreateBasicActions()
        {
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage:CreateBasicActions - Entry");
            // Captures the UI values first, because replacing the action objects runs change
            // callbacks that write the new actions' defaults into the combos, picker and text box.
            TYPE_COLORCHANGE type = this.CurrentUIColorChangeType;
            TYPE_BLINKING blinkType = this.CurrentUIBlinkType;
            Brush color = this.CurrentUIChangeColor;
            string text = this.CurrentUIReplaceText;
            bool isTreatAsText = this.TreatAsText;
            ImageSource source = ReplacementFileSource;

            // Clearing the actions first makes the next assignment a real change, so the callbacks
            // run even if the controller returns equal objects.
            CurrentUIColorChangeAction = null;
            CurrentUIBlinkingAction = null;
            CurrentUIReplaceFileAction = null;
            // This clears the text box, not the replace text action; the setter also disables the
            // treat-as-text box.
            CurrentUIReplaceText = null;

            // Requires a controller; each call supplies a new default action of its kind.
            CurrentUIColorChangeAction = controller.CreateDefaultColorChangeAction();
            CurrentUIBlinkingAction = controller.CreateDefaultBlinkingAction();
            CurrentUIReplaceFileAction = controller.CreateDefaultReplaceFileAction();
            CurrentUIInvertColorAction = controller.CreateDefaultInvertColorAction();
            CurrentUIReplaceTextAction = controller.CreateDefaultReplaceTextAction();

            // Puts the captured UI values back over what the default actions' callbacks wrote.
            this.CurrentUIBlinkType = blinkType;
            this.CurrentUIChangeColor = color;
            this.CurrentUIColorChangeType = type;
            this.CurrentUIReplaceText = text;
            this.TreatAsText = isTreatAsText;
            this.ReplacementFileSource = source;

            // Copies the restored UI values into the new action objects, so they carry the user's
            // edits.
            this.UpdateCurrentActions();
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage:CreateBasicActions - Exit");
        }

        /// <summary>
        /// Refresh condition list
        /// </summary>
        /// <param name="toAddEventHandler">To add event handler</param>
        private void RefreshConditionList(bool toAddEventHandler)
        {
            // With true, binds the modifier's conditions, subscribes to their changes, adds the
            // optional columns and fills each condition's display fields; with false,
            // unsubscribes, unbinds and swaps the optional columns for fresh ones.
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::AddCollectionChangedEventHandler - Entry");
            ConditionalModifierData modifier = CurrentUIConditionalModifier;
            if (modifier != null && modifier.ConditionList != null)
            {
                ObjectDataProvider conditionDataProvider = LeftPanel.FindResource("conditionList") as ObjectDataProvider;
                GridView conditionSetGridView = this.conditionsListView.View as GridView;

                if (toAddEventHandler)
                {
                    // The condition list view reads its items through this data provider, so
                    // pointing it at the modifier's list binds the conditions.
                    conditionDataProvider.ObjectInstance = modifier.ConditionList;
                    CurrentUIConditionalModifier.ConditionList.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(ConditionList_CollectionChanged);
                    // Columns are created on demand because OnPageUnloaded sets them to null.
                    if (colorChangeColumn == null)
                    {
                        this.CreateColorChangeColumn();
                    }

                    // Color change goes at index 1 and blinking at index 2; the Contains checks
                    // stop a second insert when this runs again.
                    if (!conditionSetGridView.Columns.Contains(colorChangeColumn))
                    {
                        conditionSetGridView.Columns.Insert(1, colorChangeColumn);
                    }

                    if (blinkingColumn == null)
                    {
                        this.CreateBlinkingColumn();
                    }

                    if (!conditionSetGridView.Columns.Contains(blinkingColumn))
                    {
                        conditionSetGridView.Columns.Insert(2, blinkingColumn);
                    }

                    if (invertColorColumn == null)
                    {
                        this.CreateInvertColorColumn();
                    }

                    // Invert is inserted at 3, then replace text is also inserted at 3, so when
                    // both are visible replace text ends at 3 and invert moves to 4.
                    if (InvertColorUIVisibility == Visibility.Visible && !conditionSetGridView.Columns.Contains(invertColorColumn))
                    {
                        conditionSetGridView.Columns.Insert(3, invertColorColumn);
                    }

                    if (replaceTextColumn == null)
                    {
                        this.CreateReplaceTextColumn();
                    }

                    if (ReplaceTextUIVisibility == Visibility.Visible && !conditionSetGridView.Columns.Contains(replaceTextColumn))
                    {
                        conditionSetGridView.Columns.Insert(3, replaceTextColumn);
                    }

                    // Fills the display-only fields of each condition from its action list: the
                    // first ColorChange wins, while the last Blinking and the last ReplaceText
                    // win.
                    foreach (Condition condition in modifier.ConditionList)
                    {
                        bool hasColorChangeSet = false;
                        foreach (ActionType action in condition.ActionTypes)
                        {
                            // The flag keeps later ColorChange actions from replacing the first
                            // one shown.
                            if ((action is ColorChange) && (!hasColorChangeSet))
                            {
                                condition.ColorChange = action as ColorChange;
                                hasColorChangeSet = true;
                            }
                            else if (action is Blinking)
                            {
                                condition.Blinking = (action as Blinking).TypeBlinking;
                            }
                            else if ((action is Set) && ((action as Set).AttributeName == DataLinkConstants.VISIBILITY_PROPERTY) && (condition.ColorChange != null))
                            {
                                Set attribute = action as Set;
                                Visibility visibility = (Visibility)attribute.To;
                                if (visibility == Visibility.Hidden || visibility == Visibility.Collapsed)
                                {
                                    // condition.ColorChange refers to the action object itself, so
                                    // these assignments change the stored ColorChange action, not
                                    // a copy.
                                    condition.ColorChange.Color = Brushes.Transparent;
                                    condition.ColorChange.BrushStyle = string.Empty;
                                    condition.ColorChange.RawColor1 = System.Windows.Media.Color.FromArgb(0, 0, 0, 0);
                                    condition.ColorChange.RawColor2 = System.Windows.Media.Color.FromArgb(0, 0, 0, 0);
                                }
                            }
                            else if (action is InvertColor)
                            {
                                // Any InvertColor action marks the condition for the yes/no invert
                                // column.
                                condition.InvertColorSet = true;
                            }
                            else if (action is ReplaceText)
                            {
                                condition.ReplacementText = (action as ReplaceText).Text;
                            }
                        }
                    }

                    // Selects the first condition so the editors show something; an empty list
                    // leaves the selection alone.
                    if (modifier.ConditionList.Count > 0)
                    {
                        this.conditionsListView.SelectedIndex = 0;
                    }
                }
                else
                {
                    // Removing the handler here and adding it in the true branch keeps at most one
                    // subscription per list.
                    CurrentUIConditionalModifier.ConditionList.CollectionChanged -= new System.Collections.Specialized.NotifyCollectionChangedEventHandler(ConditionList_CollectionChanged);
                    conditionDataProvider.ObjectInstance = null;

                    // Invert and replace text columns are removed only while their visibility flag
                    // is Visible; each removed column is replaced by a fresh instance for the next
                    // bind.
                    if (InvertColorUIVisibility == Visibility.Visible && conditionSetGridView.Columns.Contains(invertColorColumn))
                    {
                        conditionSetGridView.Columns.Remove(invertColorColumn);
                        this.CreateInvertColorColumn();
                    }

                    if (ReplaceTextUIVisibility == Visibility.Visible && conditionSetGridView.Columns.Contains(replaceTextColumn))
                    {
                        conditionSetGridView.Columns.Remove(replaceTextColumn);
                        this.CreateReplaceTextColumn();
                    }

                    // Color change and blinking columns are removed whenever present and then
                    // rebuilt.
                    if (conditionSetGridView.Columns.Contains(colorChangeColumn))
                    {
                        conditionSetGridView.Columns.Remove(colorChangeColumn);
                        this.CreateColorChangeColumn();
                    }

                    if (conditionSetGridView.Columns.Contains(blinkingColumn))
                    {
                        conditionSetGridView.Columns.Remove(blinkingColumn);
                        this.CreateBlinkingColumn();
                    }
                }
            }

            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::AddCollectionChangedEventHandler - Exit");
        }

        /// <summary>
        /// Create Blinking Column
        /// </summary>
        private void CreateBlinkingColumn()
        {
            // Builds the blink column with a padded text header, showing each condition's Blinking
            // value through BlinkingActionConverter.
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::CreateBlinkingColumn - Entry");
            blinkingColumn = null;
            blinkingColumn = new GridViewColumn();

            TextBlock columnHeader = new TextBlock();
            columnHeader.Margin = new Thickness(5, 0, 5, 0);
            columnHeader.Text = Common.Properties.DataLink.BLINK_COLUMN_HEADER;
            blinkingColumn.Header = columnHeader;
            Binding columnBinding = new Binding("Blinking");
            columnBinding.Converter = new BlinkingActionConverter();
            blinkingColumn.DisplayMemberBinding = columnBinding;
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::CreateBlinkingColumn - Exit");
        }

        /// <summary>
        /// Create Color Change Column
        /// </summary>
        private void CreateColorChangeColumn()
        {
            // Builds the color column, showing each condition's ColorChange through
            // ColorChangeActionConverter.
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::CreateColorChangeColumn - Entry");
            colorChangeColumn = null;
            colorChangeColumn = new GridViewColumn();

            TextBlock columnHeader = new TextBlock();
            columnHeader.Margin = new Thickness(5, 0, 5, 0);
            columnHeader.Text = Common.Properties.DataLink.COLOR_CHANGE_COLUMN_HEADER;
            colorChangeColumn.Header = columnHeader;
            Binding columnBinding = new Binding("ColorChange");
            columnBinding.Converter = new ColorChangeActionConverter();
            colorChangeColumn.DisplayMemberBinding = columnBinding;
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::CreateColorChangeColumn - Exit");
        }

        /// <summary>
        /// Create Modify String Column
        /// </summary>
        private void CreateReplaceTextColumn()
        {
            // Builds the replace text column, showing ReplacementText as plain text with no
            // converter.
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::CreateReplaceTextColumn - Entry");
            replaceTextColumn = null;
            replaceTextColumn = new GridViewColumn();

            TextBlock columnHeader = new TextBlock();
            columnHeader.Margin = new Thickness(5, 0, 5, 0);
            columnHeader.Text = Common.Properties.DataLink.MODIFY_STRING_COLUMN_HEADER;
            replaceTextColumn.Header = columnHeader;
            Binding columnBinding = new Binding("ReplacementText");
            replaceTextColumn.DisplayMemberBinding = columnBinding;
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::CreateReplaceTextColumn - Exit");
        }

        /// <summary>
        /// Create Invert Color Column
        /// </summary>
        private void CreateInvertColorColumn()
        {
            // Builds the invert column, turning InvertColorSet into yes/no text with
            // BooleanToYesNoConverter.
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::CreateInvertColorColumn - Entry");
            invertColorColumn = null;
            invertColorColumn = new GridViewColumn();

            TextBlock columnHeader = new TextBlock();
            columnHeader.Margin = new Thickness(5, 0, 5, 0);
            columnHeader.Text = Common.Properties.DataLink.INVERT_COLUMN_HEADER;
            invertColorColumn.Header = columnHeader;
            Binding columnBinding = new Binding("InvertColorSet");
            columnBinding.Converter = new BooleanToYesNoConverter();
            invertColorColumn.DisplayMemberBinding = columnBinding;
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::CreateInvertColorColumn - Exit");
        }

        /// <summary>
        /// Initializes the page.
        /// </summary>
        private void InitializePage()
        {
            // Runs on every load; each handler is removed before being added, which keeps exactly
            // one subscription because delegates for the same instance method compare equal.
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::InitializePage - Entry");
            this.continueOption.ToolTip = Common.Properties.DataLink.CONTINUE_TOOLTIP;
            // Button states are set before the numeric control is wired and configured.
            this.SetupModifierConditionButtons();
            this.conditionsNumericUpDown.ButtonClicked -= new EventHandler(this.OnNumericUpDownValueChanged);
            this.conditionsNumericUpDown.TextChanged -= new EventHandler(this.OnNumericUpDownValueChanged);
            this.conditionsNumericUpDown.ButtonClicked += new EventHandler(this.OnNumericUpDownValueChanged);
            this.conditionsNumericUpDown.TextChanged += new EventHandler(this.OnNumericUpDownValueChanged);
            // Sets the numeric range from the current condition count.
            this.SetupNumericUpDown();
            this.colorPicker.ColorSelectionChanged -= new EventHandler(this.OnColorPickerColorSelectionChanged);
            this.advanceColorPicker.ColorSelectionChanged -= new EventHandler(this.OnAdvanceColorPickerColorSelectionChanged);
            this.colorPicker.ColorSelectionChanged += new EventHandler(this.OnColorPickerColorSelectionChanged);
            this.advanceColorPicker.ColorSelectionChanged += new EventHandler(this.OnAdvanceColorPickerColorSelectionChanged);
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::InitializePage - Exit");
        }

        /// <summary>
        /// Called when advance color picker color selection is changed.
        /// </summary>
        private void OnAdvanceColorPickerColorSelectionChanged(object sender, EventArgs e)
        {
            // The picker returns a null brush for "no color", which is shown by checking the
            // advanced transparent box.
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::OnAdvanceColorPickerColorSelectionChanged - Entry");
            if (this.advanceColorPicker.ColorBrush == null)
            {
                this.advanceTransparentOption.IsChecked = true;
            }
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::OnAdvanceColorPickerColorSelectionChanged - Exit");
        }

        /// <summary>
        /// Called when color picker color selection is changed.
        /// </summary>
        private void OnColorPickerColorSelectionChanged(object sender, EventArgs e)
        {
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::OnColorPickerColorSelectionChanged - Entry");
            // Same rule for the basic picker: a null brush checks the transparent box.
            if (this.colorPicker.ColorBrush == null)
            {
                this.transparentOption.IsChecked = true;
            }

            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::OnColorPickerColorSelectionChanged - Exit");
        }

        /// <summary>
        /// Setup numeric up down controls.
        /// </summary>
        private void SetupNumericUpDown()
        {
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::SetupNumericUpDown - Entry");
            // No condition list leaves the control as it is; an empty list disables it and shows
            // 0; otherwise the range is 1 to Count, for example 1 to 3 for three conditions.
            ConditionalModifierData modifier = CurrentUIConditionalModifier;
            if (modifier != null && modifier.ConditionList != null)
            {
                if (modifier.ConditionList.Count == 0)
                {
                    this.conditionsNumericUpDown.IsEnabled = false;
                    this.conditionsNumericUpDown.Value = 0;
                }
                else
                {
                    this.conditionsNumericUpDown.IsEnabled = true;
                    this.conditionsNumericUpDown.MinValue = 1;
                    this.conditionsNumericUpDown.MaxValue = modifier.ConditionList.Count;
                }
            }
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::SetupNumericUpDown - Exit");
        }

        /// <summary>
        /// Update the value of numeric up down control associated with the condition list.
        /// </summary>
        private void UpdateNumericUpDownValue()
        {
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::UpdateNumericUpDownValue - Entry");
            // Shows the selected condition's ID; OnNumericUpDownValueChanged reads the value back
            // as a 1-based list position.
            if (this.CurrentUICondition != null)
            {
                this.conditionsNumericUpDown.Value = this.CurrentUICondition.ID;
            }
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::UpdateNumericUpDownValue - Exit");
        }

        /// <summary>
        /// Setups the advance setting panel.
        /// </summary>
        private void SetupAdvanceSettingPanel()
        {
            // Loads the selected set action's current value into its editor, then shows only the
            // editor that fits the property type; without a set action, only the Add and Delete
            // buttons are refreshed.
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::SetupAdvanceSettingPanel - Entry");
            if (CurrentUISetAction != null)
            {
                Type actionType = CurrentUISetAction.PropertyType;
                // For a color action, the combo, picker and transparent box come from the action;
                // a null BrushStyle clears the picker's fill style and raw colors.
                if (CurrentUISetAction.Action is ColorChange)
                {
                    ColorChange colorChange = CurrentUISetAction.Action as ColorChange;

                    SetSelectedColorChangeType(this.advanceColorChangeOption, colorChange.ColorChangeType);
                    SetSelectedColorChange(advanceColorPicker, this.advanceTransparentOption, colorChange.Color);
                    if (colorChange.BrushStyle == null)
                    {
                        advanceColorPicker.FillStyle = string.Empty;
                        advanceColorPicker.Color1 = System.Windows.Media.Color.FromArgb(0, 0, 0, 0);
                        advanceColorPicker.Color2 = System.Windows.Media.Color.FromArgb(0, 0, 0, 0);
                    }
                    else
                    {
                        advanceColorPicker.FillStyle = colorChange.BrushStyle;
                        advanceColorPicker.Color1 = colorChange.RawColor1;
                        advanceColorPicker.Color2 = colorChange.RawColor2;
                    }
                }
                else if ((CurrentUISetAction.Action is Set) && (CurrentUISetAction.PropertyType == typeof(Boolean)))
                {
                    if (CurrentUISetAction.PropertyValue != null)
                    {
                        this.booleanChangeCombo.SelectedItem = SelectionItem.GetSelectedItem(CurrentUISetAction.PropertyValue, this.booleanChangeCombo);
                    }
                    else
                    {
                        booleanChangeCombo.SelectedItem = SelectionItem.GetSelectedItem(TYPE_BOOLEANCHANGE.FALSE, this.booleanChangeCombo);
                    }
                }
                else if ((CurrentUISetAction.Action is Set) && (CurrentUISetAction.PropertyType == typeof(Image)))
                {
                    if (CurrentUISetAction.PropertyValue != null && CurrentUISetAction.PropertyValue is Image)
                    {
                        this.AdvanceReplacementFileSource = (CurrentUISetAction.PropertyValue as Image).Source;
                    }
                    else
                    {
                        this.AdvanceReplacementFileSource = null;
                    }
                }

                // Fill effects are allowed unless the first component's property with this name is
                // not a Brush; for example, a Color-typed property turns them off, and Components
                // must not be empty.
                if ((actionType == typeof(System.Windows.Media.Color)) || (actionType == typeof(System.Windows.Media.Brush)))
                {
                    this.advanceColorPicker.FillEffectsEnabled = true;
                    PropertyDescriptorCollection props = TypeDescriptor.GetProperties(this.CurrentUIConditionalModifier.Components[0]);
                    foreach (PropertyDescriptor item in props)
                    {
                        if (item.Name == CurrentUISetAction.PropertyName && item.PropertyType != typeof(System.Windows.Media.Brush))
                        {
                            this.advanceColorPicker.FillEffectsEnabled = false;
                        }
                    }

                    // Color-typed properties show only the advanced color combo; the image preview
                    // is Hidden so it keeps its layout space.
                    this.booleanChangeLabel.Visibility = Visibility.Collapsed;
                    this.booleanChangeCombo.Visibility = Visibility.Collapsed;
                    this.advanceColorChangeLabel.Visibility = Visibility.Visible;
                    this.advanceColorChangeOption.Visibility = Visibility.Visible;
                    this.imageFileLabel.Visibility = Visibility.Collapsed;
                    this.advanceImageFileButton.Visibility = Visibility.Collapsed;
                    this.imageButtonAndPreview.Visibility = Visibility.Hidden;
                    this.propertyValueLabel.Visibility = Visibility.Collapsed;
                    this.propertyValueText.Visibility = Visibility.Collapsed;
                }
                else if (actionType == typeof(Boolean))
                {
                    this.booleanChangeLabel.Visibility = Visibility.Visible;
                    this.booleanChangeCombo.Visibility = Visibility.Visible;
                    this.advanceColorChangeLabel.Visibility = Visibility.Collapsed;
                    this.advanceColorChangeOption.Visibility = Visibility.Collapsed;
                    this.advanceColorOptionPanel.Visibility = Visibility.Hidden;
                    this.advanceColorChangeOption.SelectedIndex = -1;
                    this.imageFileLabel.Visibility = Visibility.Collapsed;
                    this.advanceImageFileButton.Visibility = Visibility.Collapsed;
                    this.imageButtonAndPreview.Visibility = Visibility.Hidden;
                    this.propertyValueLabel.Visibility = Visibility.Collapsed;
                    this.propertyValueText.Visibility = Visibility.Collapsed;
                }
                else if (actionType == typeof(Image))
                {
                    this.booleanChangeLabel.Visibility = Visibility.Collapsed;
                    this.booleanChangeCombo.Visibility = Visibility.Collapsed;
                    this.advanceColorChangeLabel.Visibility = Visibility.Collapsed;
                    this.advanceColorChangeOption.Visibility = Visibility.Collapsed;
                    this.advanceColorOptionPanel.Visibility = Visibility.Hidden;
                    this.advanceColorChangeOption.SelectedIndex = -1;
                    this.imageFileLabel.Visibility = Visibility.Visible;
                    this.advanceImageFileButton.Visibility = Visibility.Visible;
                    this.imageButtonAndPreview.Visibility = Visibility.Visible;
                    this.propertyValueLabel.Visibility = Visibility.Collapsed;
                    this.propertyValueText.Visibility = Visibility.Collapsed;
                }
                else
                {
                    this.booleanChangeLabel.Visibility = Visibility.Collapsed;
                    this.booleanChangeCombo.Visibility = Visibility.Collapsed;
                    this.advanceColorChangeLabel.Visibility = Visibility.Collapsed;
                    this.advanceColorChangeOption.Visibility = Visibility.Collapsed;
                    this.advanceColorOptionPanel.Visibility = Visibility.Hidden;
                    this.advanceColorChangeOption.SelectedIndex = -1;
                    this.imageFileLabel.Visibility = Visibility.Collapsed;
                    this.advanceImageFileButton.Visibility = Visibility.Collapsed;
                    this.imageButtonAndPreview.Visibility = Visibility.Hidden;
                    this.propertyValueLabel.Visibility = Visibility.Visible;
                    this.propertyValueText.Visibility = Visibility.Visible;
                    if (actionType == typeof(System.String))
                    {
                        this.propertyValueLabel.Content = Common.Properties.DataLink.STRING_LABEL;
                    }
                    else
                    {
                        this.propertyValueLabel.Content = Common.Properties.DataLink.VALUE_LABEL;
                    }
                }
            }

            // Add and Delete are refreshed after the editors change, since Add depends on the
            // visible editor's content.
            this.SetupAdvanceSettingButtons();
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::SetupAdvanceSettingPanel - Entry");
        }

        /// <summary>
        /// Reset Advance Color Display
        /// </summary> 
        private void ResetAdvanceColorDisplay()
        {
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::ResetAdvanceColorDisplay - Entry");
            // advanceColorBrush holds the brush saved when the advanced combo left normal color
            // change; it is put back on the selected color action only if that action is still a
            // normal color change.
            if (advanceColorBrush != null && this.CurrentUISetAction != null)
            {
                if (this.CurrentUISetAction.Action is ColorChange)
                {
                    ColorChange currentAdvanceColor = this.CurrentUISetAction.Action as ColorChange;
                    if (currentAdvanceColor.ColorChangeType == TYPE_COLORCHANGE.SET_COLOR_CHANGE)
                    {
                        currentAdvanceColor.Color = advanceColorBrush;
                    }
                }
            }
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::ResetAdvanceColorDisplay - Exit");
        }

        /// <summary>
        /// Reset advance color display
        /// </summary> 
        private void ResetColorDisplay()
        {
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::ResetColorDisplay - Entry");
            // For the basic panel: when a saved normal brush exists and the current condition's
            // ColorChange is a normal color change, the brush goes back into the picker and the
            // current action; the condition's ColorChange must not be null here.
            if (CurrentUICondition != null)
            {
                ColorChange currentModifyColor = CurrentUICondition.ColorChange;
                if (normalColorChangeBrush != null)
                {
                    if (currentModifyColor.ColorChangeType == TYPE_COLORCHANGE.SET_COLOR_CHANGE)
                    {
                        this.CurrentUIChangeColor = normalColorChangeBrush;
                        SetSelectedColorChange(colorPicker, this.transparentOption, normalColorChangeBrush);
                        if (this.CurrentUIColorChangeAction != null)
                        {
                            this.CurrentUIColorChangeAction.Color = normalColorChangeBrush;
                        }
                    }
                }
            }
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::ResetColorDisplay - Exit");
        }

        /// <summary>
        /// Called when CurrentUIConditionalModifier is changed.
        /// </summary>
        private static void OnCurrentUIConditionalModifierChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            // Static callback, so the page instance comes from sender; it requires a controller,
            // which exists only after the first load.
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::OnCurrentUIConditionalModifierChanged - Entry");
            ConditionalModifyPropPage properties = sender as ConditionalModifyPropPage;
            ConditionalModifierData modifier = args.NewValue as ConditionalModifierData;
            ConditionalModifyPropPageController controller = properties.Controller;

            // The selected graphic component is published only after loading, taken from the first
            // component of the new modifier, or cleared when the modifier is null.
            if (properties.IsPageLoaded)
            {
                if (modifier != null)
                {
                    PropertyPageManager.SelectedGraphicComponent = modifier.Components[0] as FrameworkElement;
                }
                else
                {
                    PropertyPageManager.SelectedGraphicComponent = null;
                }
            }

            // The order is: unbind, let the controller react, reset to the standard view, rebind,
            // then refresh buttons and the numeric range.
            properties.RefreshConditionList(false);
            controller.OnCurrentConditionalModifierSelectionChanged(modifier);

            // Every modifier change starts in the standard view, although SwitchView can force the
            // advanced one again.
            properties.isAdvanceView = false;
            properties.SwitchView();

            properties.RefreshConditionList(true);
            properties.SetupModifierConditionButtons();
            properties.SetupNumericUpDown();
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::OnCurrentUIConditionalModifierChanged - Exit");
        }

        /// <summary>
        /// Called when CurrentUIReplaceFileAction changed.
        /// </summary>
        private static void OnCurrentUIReplaceFileActionChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            // The action's Source is an Image control, so its inner Source is what feeds the
            // preview; a null action or image clears the preview.
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::OnCurrentUIReplaceFileActionChanged - Entry");
            ConditionalModifyPropPage properties = sender as ConditionalModifyPropPage;
            ReplaceFile action = args.NewValue as ReplaceFile;
            if (action != null && action.Source != null)
            {
                properties.ReplacementFileSource = action.Source.Source;
            }
            else
            {
                properties.ReplacementFileSource = null;
            }
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::OnCurrentUIReplaceFileActionChanged - Exit");
        }

        /// <summary>
        /// Called when CurrentUIReplaceTextAction changed.
        /// </summary>
        private static void OnCurrentUIReplaceTextActionChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            // Null is ignored, so clearing the action leaves the last text in the box.
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::OnCurrentUIReplaceTextActionChanged - Entry");
            ConditionalModifyPropPage properties = sender as ConditionalModifyPropPage;
            ReplaceText action = args.NewValue as ReplaceText;
            if (action != null)
            {
                properties.CurrentUIReplaceText = action.Text;
                properties.TreatAsText = action.IsTreatAsText;
            }
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::OnCurrentUIReplaceTextActionChanged - Exit");
        }

        /// <summary>
        /// Called when CurrentUIColorChangeAction changed.
        /// </summary>
        private static void OnCurrentUIColorChangeActionChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            // Null is ignored, leaving the basic color controls as they were.
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::OnCurrentUIColorChangeActionChanged - Entry");
            ConditionalModifyPropPage properties = sender as ConditionalModifyPropPage;
            ColorChange action = args.NewValue as ColorChange;
            if (action != null)
            {
                properties.CurrentUIColorChangeType = action.ColorChangeType;
                properties.CurrentUIChangeColor = action.Color;
                // An action without a property name disables the type combo and shows the
                // transparent option when the controller reports visibility is available; with a
                // name, the combo is enabled and the transparent option is left as it was.
                if (string.IsNullOrEmpty(action.PropertyName))
                {
                    properties.colorChangeOption.IsEnabled = false;
                    if (properties.Controller.IsVisibilityAvailable)
                    {
                        properties.transparentOption.Visibility = Visibility.Visible;
                    }
                }
                else
                {
                    properties.colorChangeOption.IsEnabled = true;
                }
            }
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::OnCurrentUIColorChangeActionChanged - Exit");
        }

        /// <summary>
        /// Called when CurrentUIBlinkingAction changed.
        /// </summary>
        private static void OnCurrentUIBlinkingActionChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            // Null is ignored; otherwise the blink combo follows the action's type.
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::OnCurrentUIBlinkingActionChanged - Entry");
            ConditionalModifyPropPage properties = sender as ConditionalModifyPropPage;
            Blinking action = args.NewValue as Blinking;
            if (action != null)
            {
                properties.CurrentUIBlinkType = action.TypeBlinking;
            }
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::OnCurrentUIBlinkingActionChanged - Exit");
        }

        /// <summary>
        /// Called when ReplacementFileSource changed.
        /// </summary>
        private static void OnReplacementFileSourceChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            // Keeps ReplaceFileEnabled true exactly while an image source is set.
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::OnReplacementFileSourceChanged - Entry");
            ConditionalModifyPropPage properties = sender as ConditionalModifyPropPage;

            if (args.NewValue == null)
            {
                properties.ReplaceFileEnabled = false;
            }
            else
            {
                properties.ReplaceFileEnabled = true;
            }
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::OnReplacementFileSourceChanged - Exit");
        }

        /// <summary>
        /// Called when the page is loaded.
        /// </summary>
        private void OnPageLoaded(object sender, RoutedEventArgs args)
        {
            // Loaded can fire each time the page re-enters the visual tree, so all state is
            // rebuilt here; isPageLoaded stays false until the end so handlers that check it
            // ignore changes raised during the rebuild.
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::OnPageLoaded - Entry");
            isPageLoaded = false;

            // Clear all collections
            this.dataLinkComponentList.Clear();
            this.conditionalModifierList.Clear();
            this.CurrentUIConditionSetActions.Clear();

            // Clear up current selected actions
            this.CurrentUIColorChangeAction = null;
            // Setting the actions to null makes their callbacks return without touching the
            // controls.
            this.CurrentUIBlinkingAction = null;
            this.CurrentUIReplaceFileAction = null;
            this.CurrentUIReplaceTextAction = null;
            this.CurrentUIInvertColorAction = null;
            this.DoUseCurrentInvertColorAction = false;

            // A new controller is created and given the selection before the page wiring, which
            // reads the modifier the controller may have set.
            this.InitializeController();
            this.InitializePage();

            // Puts focus in the formula box only when it is empty.
            if (string.IsNullOrEmpty(this.conditionalFormulaText.Text))
            {
                this.conditionalFormulaText.Focus();
            }

            isPageLoaded = true;
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::OnPageLoaded - Exit");
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.FrameworkElement.Initialized"/> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.Windows.RoutedEventArgs"/> that contains the event data. </param>
        protected override void OnInitialized(EventArgs e)
        {
            // Runs once per instance during InitializeComponent; the base call comes first so the
            // Initialized event is raised before the localization and setup below.
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::OnInitialized - Entry");
            base.OnInitialized(e);
            this.isAdvanceView = false;
            this.categoryName = Common.Properties.DataLink.CONDITIONAL_MODIFY_PROPERTY_PAGE_NAME;

            // Localize stuff here
            this.addConditionButton.Content = Common.Properties.DataLink.ADD_LABEL;
            this.deleteConditionButton.Content = Common.Properties.DataLink.DELETE_LABEL;
            this.changeConditionButton.Content = Common.Properties.DataLink.CHANGE_LABEL;
            this.insertConditionButton.Content = Common.Properties.DataLink.INSERT_LABEL;
            this.addSettingButton.Content = Common.Properties.DataLink.ADD_SETTING_LABEL;
            this.deleteSettingButton.Content = Common.Properties.DataLink.DELETE_SETTING_LABEL;

            this.dataLinkComponentListLabel.Content = Common.Properties.DataLink.DATA_LINK_COMPONENTS;
            this.graphicComponentListLabel.Content = Common.Properties.DataLink.GRAPHIC_COMPONENTS;

            this.executionModeLabel.Content = Common.Properties.DataLink.EXECUTION_MODE;
            // Check box content is wrapped in a Label rather than given as a plain string.
            Label continueLabel = new Label();
            continueLabel.Content = Common.Properties.DataLink.CONTINUE_LABEL;
            this.continueOption.Content = continueLabel;
            this.colorChangeLabel.Content = Common.Properties.DataLink.COLOR_CHANGE;
            this.blinkLabel.Content = Common.Properties.DataLink.BLINK_LABEL;
            this.transparentOption.Content = Common.Properties.DataLink.TRANSPARENT_LABEL;
            this.modifyStringLabel.Content = Common.Properties.DataLink.MODIFY_STRING;
            Label invertColorLabel = new Label();
            invertColorLabel.Content = Common.Properties.DataLink.INVERT_LABEL;
            this.invertColorOption.Content = invertColorLabel;
            this.TreatAsTextCheckBox.Content = Common.Properties.DataLink.TREAT_AS_TEXT;
            this.replaceFileOption.Content = Common.Properties.DataLink.REPLACEMENT_IMAGE;

            this.advanceColorChangeLabel.Content = Common.Properties.DataLink.COLOR_CHANGE;
            Label advanceTransparentLabel = new Label();
            advanceTransparentLabel.Content = Common.Properties.DataLink.TRANSPARENT_LABEL;
            this.advanceTransparentOption.Content = advanceTransparentLabel;
            this.propertyNameLabel.Content = Common.Properties.DataLink.PROPERTY_LABEL;
            this.propertyValueLabel.Content = Common.Properties.DataLink.VALUE_LABEL;
            this.booleanChangeLabel.Content = Common.Properties.DataLink.BOOLEAN_CHANGE;
            this.colorChangeLabel.Content = Common.Properties.DataLink.COLOR_CHANGE;
            this.imageFileLabel.Content = Common.Properties.DataLink.IMAGE_FILE;
            this.previewText.Text = Common.Properties.DataLink.PREVIEW_LABEL;
            this.advancePreviewText.Text = Common.Properties.DataLink.PREVIEW_LABEL;
            this.selectImageButton.Content = Common.Properties.DataLink.BROWSE_BUTTON_LABEL;
            this.advanceImageFileButton.Content = Common.Properties.DataLink.BROWSE_BUTTON_LABEL;

            this.propertyNameColumn.Header = Common.Properties.DataLink.PROPERTY_NAME_LABEL;
            this.propertyValueColumn.Header = Common.Properties.DataLink.VALUE_COLUMN_HEADER;

            Label actionLabel = new Label();
            actionLabel.Content = Common.Properties.DataLink.ACTION_LABEL;
            this.actionListPanel.Header = actionLabel;

            Label conditionLabel = new Label();
            conditionLabel.Content = Common.Properties.DataLink.CONDITION_LABEL;
            this.conditionDisplayPanel.Header = conditionLabel;

            this.conditionIDColumn.Header = Common.Properties.DataLink.CONDITION_ID;
            this.continueColumn.Header = Common.Properties.DataLink.CONTINUE_COLUMN_HEADER;
            this.conditionColumn.Header = Common.Properties.DataLink.CONDITION_LABEL;
            messageDisplayText.Text = Common.Properties.DataLink.DATA_LINK_HAS_NO_GRAPHIC_COMPONENTS;
            // The option combos are filled here, once per instance, so repeated loads never add
            // duplicate items.
            this.InitializeExecutionModeOptions();
            this.InitializeColorChangeOptions(this.colorChangeOption);
            this.InitializeColorChangeOptions(this.advanceColorChangeOption);
            this.InitializeBlinkingTypeOptions();
            this.InitializeColorOptions();
            this.InitializeBooleanChangeOptions();
            // Reads the configured limit now; later configuration changes need a new page
            // instance.
            this.InitializeMaxConditionCount();

            // These two collections live for the page's lifetime; the data providers and the main
            // grid's DataContext are pointed at them once.
            dataLinkComponentList = new ObservableCollection<DataLinkComponent>();
            conditionalModifierList = new ObservableCollection<ConditionalModifierData>();

            ObjectDataProvider sourceObject = this.LeftPanel.FindResource("dataLinkCompList") as ObjectDataProvider;
            sourceObject.ObjectInstance = dataLinkComponentList;

            ObjectDataProvider conditionalModifierDataProvider = this.LeftPanel.FindResource("conditionalModifierList") as ObjectDataProvider;
            conditionalModifierDataProvider.ObjectInstance = conditionalModifierList;

            // The main grid's bindings resolve against the modifier list.
            this.pageMainGrid.DataContext = conditionalModifierList;

            // An empty set-action collection must exist before OnPageLoaded clears it.
            CurrentUIConditionSetActions = new ObservableCollection<ActionTypeContainer>();
            // The optional columns are built here first; RefreshConditionList rebuilds them on
            // demand after an unload sets them to null.
            this.CreateInvertColorColumn();
            this.CreateReplaceTextColumn();
            this.CreateColorChangeColumn();
            this.CreateBlinkingColumn();
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::OnInitialized - Exit");
        }

        /// <summary>
        /// Called when the page is unloaded.
        /// </summary>
        private void OnPageUnloaded(object sender, RoutedEventArgs args)
        {
            // Detaches the condition list, drops the optional columns so the next bind builds new
            // ones, and keeps the modifier for a multi-selection; components must not be null.
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::OnPageUnloaded");
            this.RefreshConditionList(false);

            invertColorColumn = null;
            replaceTextColumn = null;
            colorChangeColumn = null;
            blinkingColumn = null;
            if (components.Count > 1)
            {
                multipleComponentsModifier = CurrentUIConditionalModifier;
            }
        }

        /// <summary>
        /// Handles the Unchecked event of the replaceFileOption control.
        /// </summary>
        private void OnReplaceFileUnChecked(object sender, RoutedEventArgs args)
        {
            // Clearing the image also sets ReplaceFileEnabled to false through the source's change
            // callback.
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::OnReplaceFileUnChecked");
            ReplacementFileSource = null;
        }

        /// <summary>
        /// Called when execution mode changed.
        /// </summary>
        private void OnExecutionModeChanged(object sender, SelectionChangedEventArgs args)
        {
            // Ignored while loading, so setting the combo during setup does not push a change to
            // the controller.
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::OnExecutionModeChanged - Entry");
            if (this.isPageLoaded)
            {
                ConditionalModifierData modifier = CurrentUIConditionalModifier;
                if (modifier != null)
                {
                    this.Controller.UpdateCurrentModifierExecutionMode();
                }
            }
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::OnExecutionModeChanged - Exit");
        }

        /// <summary>
        /// Called when selected data link component is changed.
        /// </summary>
        private void OnDataLinkComponentSelectionChanged(object sender, SelectionChangedEventArgs args)
        {
            // Acts only on a real addition after loading, when the page edits a graphic element:
            // the element is moved from the removed data link to the added one.
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::OnComponentSelectionChanged - Entry");
            if (args.AddedItems.Count > 0 && this.isPageLoaded && this.component is FrameworkElement)
            {
                DataLinkComponent dataLinkComponent = args.AddedItems[0] as DataLinkComponent;
                DataLinkComponent previousDataLink = null;
                if (args.RemovedItems.Count > 0)
                {
                    previousDataLink = args.RemovedItems[0] as DataLinkComponent;
                }

                PropertyPageCommon.ChangeDataLinkComponent(previousDataLink, dataLinkComponent, this.component as FrameworkElement);
                // With no previous data link, the controller re-evaluates the current modifier.
                if (previousDataLink == null)
                {
                    Controller.OnCurrentConditionalModifierSelectionChanged(this.CurrentUIConditionalModifier);
                }
            }

            // The view and buttons are refreshed for every selection change, including ones
            // ignored above.
            this.SwitchView();
            this.SetupModifierConditionButtons();
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::OnComponentSelectionChanged - Exit");
        }

        /// <summary>
        /// Called when selected condition is changed.
        /// </summary>
        private void OnConditionSelectionChanged(object sender, SelectionChangedEventArgs args)
        {
            // sender must be a ListBox (ListView derives from it); the controller loads the chosen
            // condition, which may be null, into the current actions.
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::OnConditionSelectionChanged - Entry");
            ListBox conditionListBox = sender as ListBox;
            Condition condition = conditionListBox.SelectedItem as Condition;

            this.Controller.OnCurrentConditionSelectionChanged(condition);

            // The picker's fill style and raw colors follow the loaded color action; a null
            // BrushStyle clears them to all-zero ARGB.
            if (CurrentUIColorChangeAction != null)
            {
                if (CurrentUIColorChangeAction.BrushStyle == null)
                {
                    colorPicker.FillStyle = string.Empty;
                    colorPicker.Color1 = System.Windows.Media.Color.FromArgb(0, 0, 0, 0);
                    colorPicker.Color2 = System.Windows.Media.Color.FromArgb(0, 0, 0, 0);
                }
                else
                {
                    colorPicker.FillStyle = CurrentUIColorChangeAction.BrushStyle;
                    colorPicker.Color1 = CurrentUIColorChangeAction.RawColor1;
                    colorPicker.Color2 = CurrentUIColorChangeAction.RawColor2;
                }
            }

            // The advanced editor, numeric value and move buttons then follow the new condition.
            this.SetCurrentUIAdvanceAction();
            this.UpdateNumericUpDownValue();
            this.SetupReorderConditionButtons();
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::OnConditionSelectionChanged - Exit");
        }

        /// <summary>
        /// Called when the selected property is changed.
        /// </summary>
        private void OnPropertySelectionChanged(object sender, SelectionChangedEventArgs args)
        {
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::OnPropertySelectionChanged - Entry");
            // The saved advanced brush is returned to the previously edited action before the
            // selection replaces it.
            ResetAdvanceColorDisplay();
            SetCurrentUIAdvanceAction();

            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::OnPropertySelectionChanged - Exit");
        }

        /// <summary>
        /// Sets the current UI advance action.
        /// </summary>
        private void SetCurrentUIAdvanceAction()
        {
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::SetCurrentUIAdvanceAction - Entry");
            // If the clicked property already has a set action in the current condition, that
            // action is edited; otherwise the clicked row itself becomes the action and its value
            // is reset.
            ActionTypeContainer clickedPropertyItem = this.propertiesListView.SelectedItem as ActionTypeContainer;
            if (clickedPropertyItem != null)
            {
                ActionTypeContainer actionType = null;
                foreach (ActionTypeContainer item in CurrentUIConditionSetActions)
                {
                    // Matching is by PropertyName, and the first match wins.
                    if (item.PropertyName == clickedPropertyItem.PropertyName)
                    {
                        actionType = item;
                        break;
                    }
                }

                if (actionType != null)
                {
                    this.CurrentUISetAction = actionType;

                    // An existing Image action also loads its picture into the advanced preview.
                    if (actionType.PropertyType == typeof(System.Windows.Controls.Image) && actionType.PropertyValue is System.Windows.Controls.Image)
                    {
                        this.AdvanceReplacementFileSource = (actionType.PropertyValue as System.Windows.Controls.Image).Source;
                    }
                }
                else
                {
                    this.CurrentUISetAction = clickedPropertyItem;

                    // The clicked row object is changed in place: a color action gets
                    // NO_COLOR_CHANGE and a null brush, and any other action gets a null value.
                    if (CurrentUISetAction.Action is ColorChange)
                    {
                        CurrentUISetAction.PropertyValue = TYPE_COLORCHANGE.NO_COLOR_CHANGE;
                        (CurrentUISetAction.Action as ColorChange).Color = null;
                    }
                    else
                    {
                        CurrentUISetAction.PropertyValue = null;
                    }
                }

                this.SetupAdvanceSettingPanel();
            }
            else
            {
                // With no property row selected, nothing is being edited.
                CurrentUISetAction = null;
            }
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::SetCurrentUIAdvanceAction - Exit");
        }

        /// <summary>
        /// Called when a setting item is clicked.
        /// </summary>
        private void OnSettingSelectionChanged(object sender, SelectionChangedEventArgs args)
        {
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::OnSettingSelectionChanged - Entry");
            // The saved brush is restored before CurrentUISetAction changes, so it goes back onto
            // the action that was being edited.
            ListBox listBox = (ListBox)sender;
            this.ResetAdvanceColorDisplay();

            // A cleared selection (-1) keeps the current set action, but the panel is still
            // refreshed.
            if (listBox.SelectedIndex >= 0)
            {
                this.CurrentUISetAction = listBox.SelectedItem as ActionTypeContainer;
            }
            this.SetupAdvanceSettingPanel();
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::OnSettingSelectionChanged - Exit");
        }

        /// <summary>
        /// Handles the Click event of the addSettingButton control.
        /// </summary>
        private void OnAddSettingClicked(object sender, RoutedEventArgs args)
        {
            // Copies the advanced editor's value into the selected set action, adds or updates it
            // in the condition's list, and saves; on a validation failure every step is undone.
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::OnAddSettingClicked - Entry");
            ConditionalModifierData modifier = CurrentUIConditionalModifier;
            Condition condition = CurrentUICondition;
            ActionTypeList oriActions = null;
            if (condition != null && condition.ActionTypes != null && CurrentUISetAction != null)
            {
                // The old value and a clone of the condition's actions are kept so a failed save
                // can be rolled back.
                object oriValue = CurrentUISetAction.PropertyValue;
                bool isFireAble = true;
                oriActions = condition.ActionTypes.Clone() as ActionTypeList;
                Type actionType = CurrentUISetAction.PropertyType;
                // Color and Brush properties store the chosen TYPE_COLORCHANGE as their value;
                // only normal color change also writes the brush, style and raw colors into the
                // ColorChange action.
                if ((actionType == typeof(System.Windows.Media.Color)) || (actionType == typeof(System.Windows.Media.Brush)))
                {
                    TYPE_COLORCHANGE newColorChangeType = this.GetSelectedColorChangeOption(this.advanceColorChangeOption);
                    if (newColorChangeType == TYPE_COLORCHANGE.SET_COLOR_CHANGE)
                    {
                        // Transparent stores the Transparent brush, clears the style and sets both
                        // raw colors to all-zero ARGB.
                        if (advanceTransparentOption.IsChecked.Value)
                        {
                            (CurrentUISetAction.Action as ColorChange).Color = Brushes.Transparent;
                            (CurrentUISetAction.Action as ColorChange).BrushStyle = null;
                            (CurrentUISetAction.Action as ColorChange).RawColor1 = System.Windows.Media.Color.FromArgb(0, 0, 0, 0);
                            (CurrentUISetAction.Action as ColorChange).RawColor2 = System.Windows.Media.Color.FromArgb(0, 0, 0, 0);
                        }
                        else
                        {
                            (CurrentUISetAction.Action as ColorChange).Color = advanceColorPicker.ColorBrush;
                            // Without a fill style, only the plain brush is kept; with one, the
                            // style and both raw colors come from the picker.
                            if (string.IsNullOrEmpty(advanceColorPicker.FillStyle))
                            {
                                (CurrentUISetAction.Action as ColorChange).BrushStyle = null;
                                (CurrentUISetAction.Action as ColorChange).RawColor1 = System.Windows.Media.Color.FromArgb(0, 0, 0, 0);
                                (CurrentUISetAction.Action as ColorChange).RawColor2 = System.Windows.Media.Color.FromArgb(0, 0, 0, 0);
                            }
                            else
                            {
                                (CurrentUISetAction.Action as ColorChange).BrushStyle = advanceColorPicker.FillStyle;
                                (CurrentUISetAction.Action as ColorChange).RawColor1 = advanceColorPicker.Color1;
                                (CurrentUISetAction.Action as ColorChange).RawColor2 = advanceColorPicker.Color2;
                            }
                        }
                    }
                    //// Colorchange type
                    CurrentUISetAction.PropertyValue = newColorChangeType;
                }
                else if (actionType == typeof(Boolean))
                {
                    // A boolean item must be selected, since the cast result is dereferenced
                    // directly.
                    CurrentUISetAction.PropertyValue = (this.booleanChangeCombo.SelectedItem as SelectionItem).ItemValue;
                }
                else if (actionType == typeof(Image))
                {
                    // The chosen source is wrapped in a new Image control, as in the basic replace
                    // image action.
                    Image replacementFile = new Image();
                    replacementFile.Source = AdvanceReplacementFileSource;
                    CurrentUISetAction.PropertyValue = replacementFile;
                }
                else
                {
                    //// Double Overflow Validation
                    if (actionType == typeof(System.Double) || actionType == typeof(System.Int32) || actionType == typeof(System.Int64))
                    {
                        // Int32 and Int64 text is also checked against the Double range, for
                        // example a value past Double.MaxValue shows the overflow message, selects
                        // the text and cancels the add.
                        if (PropertyPageCommon.IsValidDouble(this.propertyValueText.Text) == NumericErrorCode.Overflow)
                        {
                            string message = string.Format(Common.Properties.DataLink.ERROR_OVERFLOW, Double.MinValue, Double.MaxValue);
                            MessageBox.Show(message, Common.Properties.DataLink.DATALINK_VALIDATION);
                            this.propertyValueText.Focus();
                            this.propertyValueText.SelectAll();
                            isFireAble = false;
                        }
                    }
                    
                    if (isFireAble)
                    {
                        // Pushes the text into its bound source, which relies on propertyValueText
                        // having a Text binding.
                        this.propertyValueText.GetBindingExpression(TextBox.TextProperty).UpdateSource();
                    }
                }

                if (isFireAble)
                {
                    bool isFirstTime = false;
                    int currentModifiedIndex = -1;
                    // IsInAdvanceActions updates an existing entry's value and returns its index;
                    // a new action is appended and its index is Count - 1.
                    if (!IsInAdvanceActions(CurrentUISetAction, out currentModifiedIndex))
                    {
                        CurrentUIConditionSetActions.Add(CurrentUISetAction);
                        isFirstTime = true;
                        currentModifiedIndex = CurrentUIConditionSetActions.Count - 1;
                    }

                    // The basic actions are also refreshed so the save writes the whole condition.
                    this.UpdateCurrentActions();
                    try
                    {
                        // The controller may reject the condition with
                        // DataLinkValidationException.
                        Controller.SaveCurrentConditionChanges(true);
                    }
                    catch (DataLinkValidationException ex)
                    {
                        this.ShowErrorMessage(ex.Message, Common.Properties.DataLink.CONDITION_VALIDATION);
                        // Rollback: the entry is removed, its old value and advanced brush are
                        // restored, the cloned action list is put back, and an existing entry is
                        // reinserted at its index, for example removed and reinserted at 2, while
                        // a new entry appended at 5 is only removed.
                        CurrentUIConditionSetActions.RemoveAt(currentModifiedIndex);
                        CurrentUISetAction.PropertyValue = oriValue;
                        if (CurrentUISetAction.Action is ColorChange)
                        {
                            ColorChange currentAdvanceColor = CurrentUISetAction.Action as ColorChange;
                            if (currentAdvanceColor.ColorChangeType == TYPE_COLORCHANGE.SET_COLOR_CHANGE)
                            {
                                currentAdvanceColor.Color = this.advanceColorBrush;
                                this.SetSelectedColorChange(this.advanceColorPicker, this.advanceTransparentOption, this.advanceColorBrush);
                            }
                        }

                        condition.ActionTypes = oriActions;
                        if (!isFirstTime)
                        {
                            CurrentUIConditionSetActions.Insert(currentModifiedIndex, CurrentUISetAction);
                        }

                        // Focus goes to whichever editor is visible so the user can correct the
                        // value.
                        if (this.advanceColorChangeOption.Visibility == Visibility.Visible)
                        {
                            this.advanceColorChangeOption.Focus();
                        }
                        else if (this.propertyValueText.Visibility == Visibility.Visible)
                        {
                            this.propertyValueText.Focus();
                            this.propertyValueText.SelectAll();
                        }

                        Logger.Instance.Warn(ex.ToString());
                    }
                }
            }
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::OnAddSettingClicked - Exit");
        }

        /// <summary>
        /// Determines whether an action is in the list of ActionTypes in the current condition (UI-wise).
        /// </summary>
        /// <param name="newAction"> The new action. </param>
        /// <param name="index">Index of the found action</param>
        /// <returns>
        ///     <c>true</c> if the action is inside the ActionTypes; otherwise, <c>false</c>.
        /// </returns>
        private bool IsInAdvanceActions(ActionTypeContainer newAction, out int index)
        {
            // Besides reporting a match, this copies newAction's value onto the matching entry;
            // index stays -1 when nothing matches.
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::IsInAdvanceActions - Entry");
            bool isIn = false;
            index = -1;

            foreach (ActionTypeContainer actionType in CurrentUIConditionSetActions)
            {
                // Matching uses PropertyName only, and the first match wins.
                if (actionType.PropertyName == newAction.PropertyName)
                {
                    actionType.PropertyValue = newAction.PropertyValue;
                    index = CurrentUIConditionSetActions.IndexOf(actionType);
                    isIn = true;
                    break;
                }
            }
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::IsInAdvanceActions - Exit");
            return isIn;
        }

        /// <summary>
        /// Handles the Click event of the deleteSettingButton control.
        /// </summary>
        private void OnDeleteSettingClicked(object sender, RoutedEventArgs args)
        {
            // Removes the selected setting and saves; if the controller rejects the result, the
            // entry is reinserted at its old index.
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::OnDeleteSettingClicked - Entry");
            Condition condition = CurrentUICondition;
            ActionTypeContainer selectedPropertyItem = this.settingsListView.SelectedItem as ActionTypeContainer;
            if (condition != null && selectedPropertyItem != null)
            {
                // The settings list index is used to index CurrentUIConditionSetActions, so the
                // list must show that collection in the same order.
                int itemIndex = this.settingsListView.SelectedIndex;
                ActionTypeContainer action = CurrentUIConditionSetActions[itemIndex];
                // The entry is removed before saving so the controller sees the list without it.
                CurrentUIConditionSetActions.RemoveAt(itemIndex);
                try
                {
                    Controller.SaveCurrentConditionChanges(true);
                    // After a successful delete, the row stops being the current set action and
                    // its value is reset: null for a Set, NO_COLOR_CHANGE for a color action.
                    if (selectedPropertyItem == CurrentUISetAction)
                    {
                        CurrentUISetAction = null;
                    }

                    if (selectedPropertyItem.Action is Set)
                    {
                        selectedPropertyItem.PropertyValue = null;
                    }
                    else
                    {
                        selectedPropertyItem.PropertyValue = TYPE_COLORCHANGE.NO_COLOR_CHANGE;
                    }
                }
                catch (DataLinkValidationException ex)
                {
                    this.ShowErrorMessage(ex.Message, Common.Properties.DataLink.CONDITION_VALIDATION);
                    // On rejection the removed entry goes back where it was.
                    CurrentUIConditionSetActions.Insert(itemIndex, action);
                    if (this.advanceColorChangeOption.Visibility == Visibility.Visible)
                    {
                        this.advanceColorChangeOption.Focus();
                    }
                    else if (this.propertyValueText.Visibility == Visibility.Visible)
                    {
                        this.propertyValueText.Focus();
                        this.propertyValueText.SelectAll();
                    }

                    Logger.Instance.Warn(ex.ToString());
                }
            }
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::OnDeleteSettingClicked - Exit");
        }

        /// <summary>
        /// Handles the Click event of the addConditionButton control.
        /// </summary>
        private void OnAddConditionClicked(object sender, RoutedEventArgs args)
        {
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::OnAddConditionClicked - Entry");
            ConditionalModifierData modifier = CurrentUIConditionalModifier;

            if (modifier != null)
            {
                // Appends by passing the current count as the position.
                this.AddCondition(modifier.ConditionList.Count);
            }
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::OnAddConditionClicked - Exit");
        }

        /// <summary>
        /// Handles the Click event of the deleteConditionButton control.
        /// </summary>
        private void OnDeleteConditionClicked(object sender, RoutedEventArgs args)
        {
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::OnDeleteConditionClicked - Entry");
            // The controller handles deletion of the selected condition.
            this.Controller.DeleteCurrentCondition();
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::OnDeleteConditionClicked - Exit");
        }

        /// <summary>
        /// Handles the Click event of the changeConditionButton control.
        /// </summary>
        private void OnChangeConditionClicked(object sender, RoutedEventArgs args)
        {
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::OnChangeConditionClicked - Entry");
            // The saved advanced brush is restored and the basic actions are rebuilt from the UI
            // before the controller saves the current condition.
            this.ResetAdvanceColorDisplay();
            this.CreateBasicActions();
            try
            {
                Controller.SaveCurrentConditionChanges(false);
            }
            catch (DataLinkValidationException ex)
            {
                // On rejection the formula is selected for correction and the basic picker gets
                // back the saved normal color brush.
                this.ShowErrorMessage(ex.Message, Common.Properties.DataLink.CONDITION_VALIDATION);
                this.conditionalFormulaText.Focus();
                this.conditionalFormulaText.SelectAll();
                this.ResetColorDisplay();
                Logger.Instance.Warn(ex.ToString());
            }
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::OnChangeConditionClicked - Exit");
        }

        /// <summary>
        /// Handles the Click event of the insertConditionButton control.
        /// </summary>
        private void OnInsertConditionClicked(object sender, RoutedEventArgs args)
        {
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::OnInsertConditionClicked - Entry");
            // Inserts before the selected condition, or at the top when none is selected; for
            // example, a selection at index 2 inserts at 2.
            ConditionalModifierData modifier = CurrentUIConditionalModifier;
            if (modifier != null)
            {
                Condition condition = CurrentUICondition;
                int position;
                if (condition == null)
                {
                    position = 0;
                }
                else
                {
                    position = modifier.ConditionList.IndexOf(condition);
                }

                this.AddCondition(position);
            }
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::OnInsertConditionClicked - Exit");
        }

        /// <summary>
        /// Handles the SelectionChanged event of the colorPicker control.
        /// </summary>
        private void OnColorChangeOptionChanged(object sender, SelectionChangedEventArgs args)
        {
            // Shared by the basic and advanced color combos; a brush saved when leaving normal
            // color change is restored when the combo returns to it.
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::OnColorChangeOptionChanged - Entry");
            ComboBox comboBox = (ComboBox)sender;
            int selectedIndex = comboBox.SelectedIndex;
            switch (selectedIndex)
            {
                case NormalColorChangeIndex:
                    {
                        // Basic normal color change shows the picker and transparent box, restores
                        // the saved brush if the condition's ColorChange, which must not be null,
                        // is a normal color change, and then drops the saved brush.
                        if (comboBox == this.colorChangeOption)
                        {
                            this.ChangeColorUIVisibility = Visibility.Visible;
                            this.transparentOption.Visibility = Visibility.Visible;
                            if (CurrentUICondition != null && normalColorChangeBrush != null)
                            {
                                ColorChange currentModifyColor = CurrentUICondition.ColorChange;
                                if (currentModifyColor.ColorChangeType == TYPE_COLORCHANGE.SET_COLOR_CHANGE)
                                {
                                    this.CurrentUIChangeColor = normalColorChangeBrush;
                                }
                            }
                            normalColorChangeBrush = null;
                        }
                        else if (comboBox == this.advanceColorChangeOption)
                        {
                            // Advanced normal color change shows the color panel and drops the
                            // saved advanced brush.
                            this.advanceColorOptionPanel.Visibility = Visibility.Visible;
                            this.advanceColorBrush = null;
                        }

                        break;
                    }

                default:
                    {
                        if (comboBox == this.colorChangeOption)
                        {
                            // Any other basic option hides the picker; leaving normal color change
                            // saves the action's brush, for example Normal to Alarm saves it and
                            // back to Normal restores it.
                            this.ChangeColorUIVisibility = Visibility.Hidden;
                            this.transparentOption.Visibility = Visibility.Hidden;
                            if (args.RemovedItems != null && args.RemovedItems.Count > 0)
                            {
                                ComboBoxItem removedItem = args.RemovedItems[0] as ComboBoxItem;
                                // Matches by case-insensitive comparison of the removed item's
                                // text with the localized normal label; the removed item must be a
                                // ComboBoxItem, as all items built here are.
                                if (string.Compare(removedItem.Content.ToString(), NormalColorChange, true) == 0
                                    && CurrentUIColorChangeAction != null)
                                {
                                    normalColorChangeBrush = CurrentUIColorChangeAction.Color;
                                }
                            }
                            // Clearing the picker brush makes it show the default red brush.
                            CurrentUIChangeColor = null;
                        }
                        else if (comboBox == this.advanceColorChangeOption)
                        {
                            // For the advanced combo the brush is saved from the set action when
                            // leaving normal color change, and the action's brush is then cleared.
                            this.advanceColorOptionPanel.Visibility = Visibility.Hidden;
                            if (CurrentUISetAction != null && CurrentUISetAction.Action is ColorChange)
                            {
                                if (args.RemovedItems != null && args.RemovedItems.Count > 0)
                                {
                                    ComboBoxItem removedItem = args.RemovedItems[0] as ComboBoxItem;
                                    if (string.Compare(removedItem.Content.ToString(), NormalColorChange, true) == 0)
                                    {
                                        advanceColorBrush = (CurrentUISetAction.Action as ColorChange).Color;
                                    }
                                }
                                (CurrentUISetAction.Action as ColorChange).Color = null;
                            }
                        }

                        break;
                    }
            }
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::OnColorChangeOptionChanged - Exit");
        }

        /// <summary>
        /// Handles the Click event of the selectImageButton control.
        /// </summary>
        private void OnSelectImageClicked(object sender, RoutedEventArgs args)
        {
            // Opens a WinForms file dialog with the image filter; the clicked button decides
            // whether the basic or advanced image is replaced.
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::OnSelectImageClicked - Entry");
            Button button = sender as Button;
            System.Windows.Forms.FileDialog fileDialog = new System.Windows.Forms.OpenFileDialog();
            fileDialog.Filter = ConditionalModifyPropPage.ReplaceFileFilter;
            if (System.Windows.Forms.DialogResult.OK == fileDialog.ShowDialog())
            {
                if (button == this.selectImageButton)
                {
                    // The chosen path becomes an absolute file Uri for the BitmapImage.
                    BitmapImage source = new BitmapImage(new Uri(fileDialog.FileName));
                    this.ReplacementFileSource = source;
                }
                else if (button == this.advanceImageFileButton)
                {
                    BitmapImage imageSource = new BitmapImage(new Uri(fileDialog.FileName));
                    this.AdvanceReplacementFileSource = imageSource;
                    // The advanced image property has no callback, so the Add button is refreshed
                    // here.
                    this.SetupAdvanceSettingButtons();
                }
            }
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::OnSelectImageClicked - Exit");
        }

        /// <summary>
        /// Handles the Click event of the expressiontextBox control.
        /// </summary>
        private void OnExpressionTextChanged(object sender, RoutedEventArgs args)
        {
            // Add and Insert depend on the formula text, so they are re-evaluated on every edit.
            this.SetupModifierConditionButtons();
        }

        /// <summary>
        /// Handles the Click event of the propertyValueTextBox control.
        /// </summary>
        private void OnPropertyValueTextChanged(object sender, RoutedEventArgs args)
        {
            // Add depends on the value text for numeric and string properties.
            this.SetupAdvanceSettingButtons();
        }

        /// <summary>
        /// Condition list collection changed event handler.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event arguments.</param>
        private void ConditionList_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::ConditionList_CollectionChanged - Entry");
            // Adding, removing or moving conditions changes the numeric range and the state of the
            // condition and move buttons.
            SetupNumericUpDown();
            SetupModifierConditionButtons();
            SetupReorderConditionButtons();
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::ConditionList_CollectionChanged - Exit");
        }

        /// <summary>
        /// Handles the ValueChanged event of the conditionsNumerincUpDown control.
        /// </summary>
        private void OnNumericUpDownValueChanged(object sender, EventArgs e)
        {
            // The value is cast to int and used as a 1-based position; for example, with 3
            // conditions, 2 selects index 1 and 5 shows an error.
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::conditionsNumerincUpDown_ValueChanged - Entry");
            ConditionalModifierData modifier = CurrentUIConditionalModifier;
            int value = (int)this.conditionsNumericUpDown.Value;
            // Ignored while the control is disabled or there is no modifier.
            if (modifier != null && this.conditionsNumericUpDown.IsEnabled)
            {
                if (value > 0 && value <= modifier.ConditionList.Count)
                {
                    Condition condition = CurrentUIConditionalModifier.ConditionList[value - 1];
                    this.conditionsListView.SelectedItem = condition;
                }
                else
                {
                    ShowErrorMessage(Common.Properties.DataLink.INVALID_CONDITION_NUMBER, Common.Properties.DataLink.INVALID_NUMBER);
                    // After an invalid number, the control shows the current condition's ID again.
                    if (this.CurrentUICondition != null)
                    {
                        this.conditionsNumericUpDown.Value = this.CurrentUICondition.ID;
                    }
                }
            }
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::conditionsNumerincUpDown_ValueChanged - Exit");
        }

        /// <summary>
        /// Handles the Click event of the transparentOption control.
        /// </summary>
        private void OnTransparentOptionChecked(object sender, RoutedEventArgs args)
        {
            // Checked clears the picker's brush, unchecked restores the default red brush; both
            // clear the fill style and the raw colors.
            if (transparentOption.IsChecked.Value)
            {
                this.colorPicker.ColorBrush = null;
            }
            else
            {
                this.colorPicker.ColorBrush = DefaultChangeColorBrush;
            }

            this.colorPicker.FillStyle = string.Empty;
            this.colorPicker.Color1 = System.Windows.Media.Color.FromArgb(0, 0, 0, 0);
            this.colorPicker.Color2 = System.Windows.Media.Color.FromArgb(0, 0, 0, 0);
        }

        /// <summary>
        /// Handles the Click event of the advanceTransparentOption control.
        /// </summary>
        private void OnAdvanceTransparentOptionChecked(object sender, RoutedEventArgs args)
        {
            // Same as the basic check box, for the advanced picker.
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::OnAdvanceTransparentOptionChecked - Entry");
            bool isTransparent = advanceTransparentOption.IsChecked.Value;

            if (!isTransparent)
            {
                this.advanceColorPicker.ColorBrush = DefaultChangeColorBrush;
            }
            else
            {
                this.advanceColorPicker.ColorBrush = null;
            }

            this.advanceColorPicker.FillStyle = string.Empty;
            this.advanceColorPicker.Color1 = System.Windows.Media.Color.FromArgb(0, 0, 0, 0);
            this.advanceColorPicker.Color2 = System.Windows.Media.Color.FromArgb(0, 0, 0, 0);
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::OnAdvanceTransparentOptionChecked - Exit");
        }

        /// <summary>
        /// Gets the type of the selected color change.
        /// </summary>
        private TYPE_COLORCHANGE GetSelectedColorChangeOption(ComboBox colorChangeCombo)
        {
            // Maps the combo index to TYPE_COLORCHANGE: 1 normal, 2 alarm specific, 3 overview,
            // and 0 or -1 no color change.
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::GetSelectedColorChangeType - Entry");
            TYPE_COLORCHANGE type;
            switch (colorChangeCombo.SelectedIndex)
            {
                case NormalColorChangeIndex:
                    {
                        type = TYPE_COLORCHANGE.SET_COLOR_CHANGE;
                        break;
                    }

                case AlarmSpecificColorIndex:
                    {
                        type = TYPE_COLORCHANGE.ALARM_SPECIFIC_COLOR_CHANGE;
                        break;
                    }

                case OverviewColorIndex:
                    {
                        type = TYPE_COLORCHANGE.OVERVIEW_COLOR_CHANGE;
                        break;
                    }

                default:
                    {
                        type = TYPE_COLORCHANGE.NO_COLOR_CHANGE;
                        break;
                    }
            }
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::GetSelectedColorChangeType - Exit");
            return type;
        }

        /// <summary>
        /// Sets the type of the selected color change.
        /// </summary>
        /// <param name="changeType">Type of the change.</param>
        private void SetSelectedColorChangeType(ComboBox colorChangeCombo, TYPE_COLORCHANGE changeType)
        {
            // The reverse mapping; NO_COLOR_CHANGE and any other value select index 0.
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::SetSelectedColorChangeType - Entry");
            switch (changeType)
            {
                case TYPE_COLORCHANGE.SET_COLOR_CHANGE:
                    {
                        colorChangeCombo.SelectedIndex = NormalColorChangeIndex;
                        break;
                    }

                case TYPE_COLORCHANGE.ALARM_SPECIFIC_COLOR_CHANGE:
                    {
                        colorChangeCombo.SelectedIndex = AlarmSpecificColorIndex;
                        break;
                    }

                case TYPE_COLORCHANGE.OVERVIEW_COLOR_CHANGE:
                    {
                        colorChangeCombo.SelectedIndex = OverviewColorIndex;
                        break;
                    }

                default:
                    {
                        colorChangeCombo.SelectedIndex = NoColorChangeIndex;
                        break;
                    }
            }
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::SetSelectedColorChangeType - Exit");
        }

        /// <summary>
        /// Returns the picker brush only for normal color change when the given transparent box is
        /// unchecked; otherwise the result depends on the basic transparentOption: Transparent when
        /// checked, the default red brush when not.
        /// </summary>
        private System.Windows.Media.Brush GetSelectedColorChange(ColorPicker colorPicker, CheckBox transparentCheckBox, TYPE_COLORCHANGE colorChangeType)
        {
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::GetSelectedColorChange - Entry");
            System.Windows.Media.Brush color;
            if ((colorChangeType == TYPE_COLORCHANGE.SET_COLOR_CHANGE) && (transparentCheckBox.IsChecked == false))
            {
                color = colorPicker.ColorBrush;
            }
            else
            {
                if (transparentOption.IsChecked.Value)
                {
                    color = Brushes.Transparent;
                }
                else
                {
                    color = DefaultChangeColorBrush;
                }
            }
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::GetSelectedColorChange - Exit");
            return color;
        }

        /// <summary>
        /// Null becomes the default red brush with transparency unchecked; a solid brush equal to
        /// Brushes.Transparent or with exactly Colors.Transparent checks the box and clears the
        /// picker; any other brush, including other alpha-0 colors, is shown as it is.
        /// </summary>
        private void SetSelectedColorChange(ColorPicker colorPicker, CheckBox transparentCheckBox, System.Windows.Media.Brush brush)
        {
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::SetSelectedColorChange - Entry");
            if (brush == null)
            {
                transparentCheckBox.IsChecked = false;
                colorPicker.ColorBrush = DefaultChangeColorBrush;
            }
            else
            {
                if (brush is SolidColorBrush && (brush as SolidColorBrush == Brushes.Transparent || (brush as SolidColorBrush).Color == Colors.Transparent))
                {
                    transparentCheckBox.IsChecked = true;
                    colorPicker.ColorBrush = null;
                    colorPicker.FillStyle = string.Empty;
                    colorPicker.Color1 = System.Windows.Media.Color.FromArgb(0, 0, 0, 0);
                    colorPicker.Color2 = System.Windows.Media.Color.FromArgb(0, 0, 0, 0);
                }
                else
                {
                    transparentCheckBox.IsChecked = false;
                    colorPicker.ColorBrush = brush;
                }
            }
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::SetSelectedColorChange - Exit");
        }

        /// <summary>
        /// Handles the ReorderConditionClicked event of the reorderConditionButton control.
        /// </summary>
        private void OnReorderConditionClicked(object sender, RoutedEventArgs args)
        {
            // Moves the selected condition one place up or down and asks the controller to
            // reorder; SetupReorderConditionButtons disables the move that would leave the list at
            // either end.
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::OnReorderConditionClicked - Entry");
            ConditionalModifierData modifier = CurrentUIConditionalModifier;
            int oriIndex = conditionsListView.SelectedIndex;
            int newIndex = oriIndex;

            if (modifier != null)
            {
                if (sender == moveUpButton)
                {
                    newIndex--;
                }
                else
                {
                    newIndex++;
                }

                // Move raises CollectionChanged, so ConditionList_CollectionChanged refreshes the
                // numeric range and buttons.
                modifier.ConditionList.Move(oriIndex, newIndex);
                Controller.ReorderModifierConditions();
            }
            Common.Logger.WriteDebugBuildOnly("ConditionalModifyPropPage::OnReorderConditionClicked - Exit");
        }

        /// <summary>
        /// Handles the modifyStringChanged event of the modifyStringText control.
        /// </summary>
        private void OnModifyTextChanged(object sender, RoutedEventArgs args)
        {
            // Empty text disables treat-as-text and turns it off, since there is no text to treat.
            if (string.IsNullOrEmpty((sender as System.Windows.Controls.TextBox).Text))
            {
                this.TreatAsTextCheckBox.IsEnabled = false;
                this.TreatAsText = false;
            }
            else
            {
                this.TreatAsTextCheckBox.IsEnabled = true;
            }
        }

        #region IWpfComponentEditorPage Members

        /// <see cref="IWpfComponentEditorPage.Components"/>
        public IList<object> Components
        {
            // The full selection; the first item also becomes Component.
            get
            {
                return components;
            }

            // value must not be null because Count is read; an empty list leaves Component
            // unchanged.
            set
            {
                components = value;
                if (components.Count >= 1)
                {
                    Component = components[0];
                }
            }
        }

        #endregion IWpfComponentEditorPage Members
    }
}
