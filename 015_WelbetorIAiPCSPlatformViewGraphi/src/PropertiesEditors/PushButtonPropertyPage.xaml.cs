/*
 * Provides a designer property page that edits either a lone push button or the push buttons held
 * by a soft-key component, mapping the Text, TextWrapping, LabelTextAlignment, IsFilled and Guard
 * properties to page controls. InitializeProperty builds a DataTable with one row per position up
 * to MaximumNumberOfButtons, and UpdateCollections places each button in pushButtonCollection at
 * the 1-based position the component reports. That row's Index column records the button's order
 * in the component's own collection. The component's GetPositionNumber, AddButton, DeleteButton,
 * SetCurrentPushButton and UpdateButtonProperty methods are found by name through reflection and
 * called with that Index. Choosing a position from the list or the number spinner sets
 * pushButtonIndex, and UpdatePushButtonProperties then copies that button's values into the
 * controls while isPageInitialized stops the change handlers from writing them back.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.PropertiesEditors
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Reflection;
    using System.Runtime.Remoting;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Common;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties;

    /// <summary>
    /// Interaction logic for PushButtonPropertyPage.xaml
    /// </summary>
    public partial class PushButtonPropertyPage : PropertiesEditorBase
    {
        #region Declaration

        #region Fields

        /// <summary>
        /// The Guard property
        /// </summary>
        private static string propertyGuard = "Guard";

        /// <summary>
        /// The Text property
        /// </summary>
        private static string propertyText = "Text";

        /// <summary>
        /// The text wrapping property
        /// </summary>
        private static string propertyTextWrapping = "TextWrapping";

        /// <summary>
        /// The filled property
        /// </summary>
        private static string propertyIsFilled = "IsFilled";

        /// <summary>
        /// The label text Align property
        /// </summary>
        private static string propertyLabelTextAlign = "LabelTextAlignment";

        /// <summary>
        /// The pushbutton name
        /// </summary>
        private static string namePushButton = "PushButton";

        /// <summary>
        /// The pushbutton collection property
        /// </summary>
        private static string propertyPushButtonCollections = "PushButtonCollections";

        /// <summary>
        /// The maximum number of buttons property
        /// </summary>
        private static string propertyMaximumNumberOfButtons = "MaximumNumberOfButtons";

        /// <summary>
        /// The number column
        /// </summary>
        private static string columnNumber = "Number";

        /// <summary>
        /// The lable column
        /// </summary>
        private static string columnLabel = "Label";

        /// <summary>
        /// The guard column
        /// </summary>
        private static string columnGuard = "Guard";

        /// <summary>
        /// The index column
        /// </summary>
        private static string columnIndex = "Index";

        /// <summary>
        /// The method to add the button
        /// </summary>
        private static string methodAddButton = "AddButton";

        /// <summary>
        /// The method to delete the button
        /// </summary>
        private static string methodDeleteButton = "DeleteButton";

        /// <summary>
        /// The method to get the button number
        /// </summary>
        private static string methodGetPositionNumber = "GetPositionNumber";

        /// <summary>
        /// The method to set current button
        /// </summary>
        private static string methodSetCurrentPushButton = "SetCurrentPushButton";

        /// <summary>
        /// The method to update a button property
        /// </summary>
        private static string methodUpdateButtonProperty = "UpdateButtonProperty";

        /// <summary>
        /// The display component name
        /// </summary>
        private static string assemblyName = "Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls";

        /// <summary>
        /// The display component type name
        /// </summary>
        private static string typeName = "Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.PushButton";

        #endregion Fields

        #region Members

        /// <summary>
        /// The pushbutton collection data table
        /// </summary>
        private DataTable pushButtonTable = new DataTable("PushButtons");

        /// <summary>
        /// The properties collection
        /// </summary>
        private PropertyDescriptorCollection pushButtonPropertiesCollection;

        /// <summary>
        /// The pushbutton collection variable
        /// </summary>
        private object[] pushButtonCollection;

        /// <summary>
        /// The soft key type
        /// </summary>
        private Type softKeyType;

        /// <summary>
        /// The pushbutton index
        /// </summary>
        private int pushButtonIndex;

        /// <summary>
        /// The old content
        /// </summary>
        private string oldContent = string.Empty;

        #endregion Members

        #endregion Declaration

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="PushButtonPropertyPage"/> class.
        /// </summary>
        public PushButtonPropertyPage()
        {
            // InitializeComponent must run first so the named controls exist before their targets,
            // handlers and items are set below.
            this.InitializeComponent();

            // set the target for the label content
            this.txtNumber.Target = this.buttonNumber.tbxValue;
            // Target lets each label's access key move focus to the control it describes.
            this.lblTextString.Target = this.tbxContent;
            this.lblTextWrapping.Target = this.cboxTextWrapping;
            // The list selection is restored in the Loaded handler rather than here, because it
            // needs the component and softKeyType set up by InitializeProperty.
            this.Loaded += new RoutedEventHandler(this.PushButtonPropertyPage_Loaded);

            // create button numeric button event handler
            this.buttonNumber.Value = 1;
            // Spinner clicks and typed text both go to ButtonNumberChanged, which ignores numbers
            // outside 1 to the table's row count; the starting value of 1 means the first
            // position.
            this.buttonNumber.ButtonClicked += new EventHandler(this.ButtonNumberChanged);
            this.buttonNumber.TextChanged += new EventHandler(this.ButtonNumberChanged);

            // initialize the combobox for text wrapping
            cboxTextWrapping.Items.Clear();           
            // Each combo item is a SelectionItem holding the enum value plus its localized name,
            // and SelectionItem.DisplayMemberPath makes the combo show the name.
            cboxTextWrapping.DisplayMemberPath = SelectionItem.DisplayMemberPath;
            // Every TextWrapping value is offered, so SelectionItem.GetSelectedItem can find a
            // match for any value a button holds.
            foreach (TextWrapping item in Enum.GetValues(typeof(TextWrapping)))
            {
                cboxTextWrapping.Items.Add(new SelectionItem(
                    item, GetLocalizedEnumDisplayName(typeof(TextWrapping), item)));
            }

            // Set the target for the label
            this.lblTextAlign.Target = this.cboxTextAlignment;

            // Initialize the combo box for text align
            this.cboxTextAlignment.Items.Clear();
            this.cboxTextAlignment.DisplayMemberPath = SelectionItem.DisplayMemberPath;
            foreach (TextAlignment item in Enum.GetValues(typeof(TextAlignment)))
            {
                // Only Left, Right and Center are added; other TextAlignment values such as
                // Justify are not offered.
                switch (item)
                {
                    case TextAlignment.Left:
                    case TextAlignment.Right:
                    case TextAlignment.Center:
                        this.cboxTextAlignment.Items.Add(new SelectionItem(item, GetLocalizedEnumDisplayName(typeof(TextAlignment), item)));
                        break;
                }
            }
        }

        #endregion Constructor

        #region PushButtonPropertyPage_Loaded

        /// <summary>
        /// Event that is raised when this page is loaded.
        /// </summary>
        /// <param name="sender">Source of the call.</param>
        /// <param name="e">Event data.</param>
        private void PushButtonPropertyPage_Loaded(object sender, RoutedEventArgs e)
        {
            // Clear the selection at initialisation
            this.lvwPushButtonCollection.SelectedIndex = -1;

            // Get the current push button
            object currentButton = this.GetSoftKeyPushButton();
            // A null result leaves the list with nothing selected, as set just above.
            if (currentButton != null)
            {
                // GetPositionNumber returns a 1-based position, so a button at position 3 selects
                // list row 2.
                MethodInfo getIndex = this.softKeyType.GetMethod(methodGetPositionNumber);
                object[] getIndexParameters = new object[] { currentButton };
                int positionNumber = (int)getIndex.Invoke(this.Component, getIndexParameters);
                this.lvwPushButtonCollection.SelectedIndex = positionNumber - 1;
            }
        }

        #endregion PushButtonPropertyPage_Loaded

        #region InitializeProperty

        /// <summary>
        /// Initializes the property.
        /// </summary>
        public override void InitializeProperty()
        {
            // The base initialization runs first so Component and the base state are ready for the
            // lookups below.
            base.InitializeProperty();
            // The category name is a resource string keyed on the component's type name, so a
            // PushButton component looks up the key "PushButton".
            categoryName = Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties.Resources.ResourceManager.GetString(this.Component.GetType().Name, Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties.Resources.Culture);

            // Only a soft-key component gets the position table and softKeyType; for a lone push
            // button the table stays empty and softKeyType stays null.
            if (this.IsSoftKey())
            {
                this.CreateDataTable();
                this.softKeyType = Component.GetType();
            }

            // UpdateCollections relies on the table and softKeyType created just above when the
            // component is a soft key.
            this.UpdateCollections();
        }

        #endregion InitializeProperty

        #region UpdateCollections

        /// <summary>
        /// Updates the collections.
        /// </summary>
        private void UpdateCollections()
        {
            // A component is treated as a lone push button only when its type name is exactly
            // "PushButton"; any other type takes the soft-key branch.
            if (this.Component.GetType().Name.Equals(namePushButton))
            {
                // Set the pushbutton collection for each button
                this.pushButtonCollection = new object[1];
                // pushButtonIndex starts at 0, so the component itself fills the only slot and
                // every handler edits it directly.
                this.pushButtonCollection[this.pushButtonIndex] = this.Component;

                // Hide the soft key controls if the component is pushbutton
                this.txtNumber.Visibility = Visibility.Hidden;
                this.buttonNumber.Visibility = Visibility.Hidden;
                this.btnChange.Visibility = Visibility.Hidden;
                this.btnDelete.Visibility = Visibility.Hidden;
                this.lvwPushButtonCollection.Visibility = Visibility.Hidden;
                // Hidden controls still reserve layout space, so grid row 1 is collapsed to zero
                // height to remove the gap they would leave.
                this.gridPushButton.RowDefinitions[1].Height = new GridLength(0);
            }
            else
            {
                // Set the pushbutton collection for each button
                this.pushButtonCollection = new object[(int)this.GetProperty(propertyMaximumNumberOfButtons)];
                // This is the component's own button collection, whose enumeration order is what
                // the Index column records.
                IEnumerable tempCollection = this.GetProperty(propertyPushButtonCollections) as IEnumerable;
                if (tempCollection != null)
                {
                    int count = 0;
                    foreach (object item in tempCollection)
                    {
                        // Each item's 1-based position must lie between 1 and
                        // MaximumNumberOfButtons, because it indexes both the array and the table
                        // rows.
                        MethodInfo getIndex = this.softKeyType.GetMethod(methodGetPositionNumber);
                        object[] getIndexParameters = new object[] { item };
                        int positionNumber = (int)getIndex.Invoke(this.Component, getIndexParameters);
                        // For example, if A is enumerated first at position 4 and B second at
                        // position 2, slot 3 holds A with Index 0 and slot 1 holds B with Index 1.
                        this.pushButtonCollection[positionNumber - 1] = item;
                        // The Index stored here is the value later passed to UpdateButtonProperty,
                        // DeleteButton and SetCurrentPushButton for this position.
                        this.pushButtonTable.Rows[positionNumber - 1][columnIndex] = count++;
                    }
                }

                // Label and Guard columns are refreshed from the rebuilt slots before the list is
                // bound, so the list shows current values.
                this.UpdateDataTable();
                this.lvwPushButtonCollection.DataContext = this.pushButtonTable;
            }

            // Both branches end by copying the selected slot's values into the page controls.
            this.UpdatePushButtonProperties();
        }

        #endregion UpdateCollections

        #region CreateDataTable

        /// <summary>
        /// Creates the data table that contains collection of pushbuttons and updates the
        /// label and guard.
        /// </summary>
        public void CreateDataTable()
        {
            // Columns are added only while the table has no rows, so a later call does not add the
            // same columns again.
            if (this.pushButtonTable.Rows.Count == 0)
            {
                // Columns added by name alone are string columns, which is why Index values are
                // later read back with int.Parse of ToString.
                this.pushButtonTable.Columns.Add(columnNumber);
                this.pushButtonTable.Columns.Add(columnLabel);
                this.pushButtonTable.Columns.Add(columnGuard);
                this.pushButtonTable.Columns.Add(columnIndex);

                // Positions are numbered 1 to MaximumNumberOfButtons, each starting with an empty
                // label and guard and an Index of 0.
                for (int i = 1; i <= (int)this.GetProperty(propertyMaximumNumberOfButtons); i++)
                {
                    this.pushButtonTable.Rows.Add(i, string.Empty, string.Empty, 0);
                }
            }
        }

        #endregion CreateDataTable

        #region UpdateDataTable

        /// <summary>
        /// Updates the label and guard to the table.
        /// </summary>
        public void UpdateDataTable()
        {
            // The counter follows array slots, so slot i writes to table row i, which shows
            // position i + 1.
            int index = 0;
            foreach (object item in this.pushButtonCollection)
            {
                // Empty slots are skipped and keep whatever the row already holds;
                // DeletePushButtonDetails clears the row itself for that reason.
                if (item != null)
                {
                    // This overwrites the shared descriptor field, so afterwards it describes the
                    // last non-null button rather than the selected one.
                    this.pushButtonPropertiesCollection = TypeDescriptor.GetProperties(item);
                    this.pushButtonTable.Rows[index][columnLabel] = this.pushButtonPropertiesCollection.Find(propertyText, false).GetValue(item);
                    // The bool is stored in a string column, so the list displays it as "True" or
                    // "False".
                    this.pushButtonTable.Rows[index][columnGuard] = (bool)this.pushButtonPropertiesCollection.Find(propertyGuard, false).GetValue(item);
                }

                index++;
            }
        }

        #endregion UpdateDataTable

        #region UpdatePushButtonProperties

        /// <summary>
        /// Updates the pushbutton properties
        /// </summary>
        public void UpdatePushButtonProperties()
        {
            // While this flag is true the change handlers return without writing, so filling the
            // controls here does not push values back to the button.
            this.isPageInitialized = true;

            // This branch describes the selected button and leaves pushButtonPropertiesCollection
            // set for it, which the lone-button paths of the change handlers then use.
            if (this.pushButtonCollection[this.pushButtonIndex] != null)
            {
                // Get the property
                this.pushButtonPropertiesCollection = TypeDescriptor.GetProperties(this.pushButtonCollection[this.pushButtonIndex]);

                // update the textwrapping
                this.cboxTextWrapping.SelectedItem = SelectionItem.GetSelectedItem(this.pushButtonPropertiesCollection.Find(propertyTextWrapping, false).GetValue(this.pushButtonCollection[this.pushButtonIndex]), cboxTextWrapping);

                //Update the label Text Align
                this.cboxTextAlignment.SelectedItem = SelectionItem.GetSelectedItem(this.pushButtonPropertiesCollection.Find(propertyLabelTextAlign, false).GetValue(this.pushButtonCollection[this.pushButtonIndex]), this.cboxTextAlignment);

                // update the text content
                if (this.pushButtonPropertiesCollection.Find(propertyText, false).GetValue(this.pushButtonCollection[this.pushButtonIndex]) != null)
                {
                    // A null Text is shown as an empty text box via the else branch.
                    this.tbxContent.Text = this.pushButtonPropertiesCollection.Find(propertyText, false).GetValue(this.pushButtonCollection[this.pushButtonIndex]).ToString();
                }
                else
                {
                    this.tbxContent.Text = string.Empty;
                }

                //// update the illumination
                this.chkWithIllumination.IsChecked = (bool)this.pushButtonPropertiesCollection.Find(propertyIsFilled, false).GetValue(this.pushButtonCollection[this.pushButtonIndex]);

                // update the attach guard
                bool guardOn = (bool)this.pushButtonPropertiesCollection.Find(propertyGuard, false).GetValue(this.pushButtonCollection[this.pushButtonIndex]);
                // Guard is read as a bool, so the button's Guard property must hold one.
                this.chkAttachGuard.IsChecked = guardOn;
            }
            else
            {
                // An empty slot resets every control, and AddPushButtonDetails later reads these
                // controls as the starting values for a new button.
                this.tbxContent.Text = string.Empty;
                this.cboxTextWrapping.SelectedIndex = -1;
                this.cboxTextAlignment.SelectedIndex = -1;
                this.chkWithIllumination.IsChecked = false;
                this.chkAttachGuard.IsChecked = false;
            }

            // oldContent becomes the baseline that LabelTextStringChanged compares against, so
            // only text the user actually changed is written.
            this.oldContent = this.tbxContent.Text;
            // The flag is cleared only after all controls are set, so later user edits reach the
            // handlers again.
            this.isPageInitialized = false;
        }

        #endregion UpdatePushButtonProperties

        #region TextWrappingChanged

        /// <summary>
        /// Called when [text wrapping changed].
        /// </summary>
        /// <param name="sender">Source of the call.</param>
        /// <param name="e">Event data.</param>
        private void TextWrappingChanged(object sender, SelectionChangedEventArgs e)
        {
            // The sender is the text wrapping combo box.
            ComboBox cbx = (ComboBox)sender;
            // Nothing is written when the selection was cleared, while the page is refreshing, or
            // when the selected position has no button.
            if (cbx.SelectedIndex != -1 && !this.isPageInitialized && this.pushButtonCollection[this.pushButtonIndex] != null)
            {
                // A soft key is updated through the component's UpdateButtonProperty instead of
                // editing the child button directly.
                if (this.IsSoftKey())
                {
                    MethodInfo update = this.Component.GetType().GetMethod(methodUpdateButtonProperty);
                    // The arguments are the button's Index from the table, the property name and
                    // the chosen enum value.
                    object[] parameter = new object[] { int.Parse(this.pushButtonTable.Rows[this.pushButtonIndex][columnIndex].ToString()), propertyTextWrapping, ((SelectionItem)cbx.SelectedItem).ItemValue };
                    update.Invoke(Component, parameter);
                    // Returning here keeps the direct descriptor path below for the lone push
                    // button only.
                    return;
                }

                // This uses the descriptors UpdatePushButtonProperties left for the selected
                // button.
                this.pushButtonPropertiesCollection.Find(propertyTextWrapping, false).SetValue(this.pushButtonCollection[this.pushButtonIndex], ((SelectionItem)cbx.SelectedItem).ItemValue);
            }
        }

        #endregion TextWrappingChanged

        #region LabelTextStringChanged

        /// <summary>
        /// Called when[label text string changed].
        /// </summary>
        /// <param name="sender">Source of the call.</param>
        /// <param name="args">Event data</param>
        private void LabelTextStringChanged(object sender, KeyboardFocusChangedEventArgs args)
        {
            // This runs on a keyboard focus change, so the text is written once the user leaves
            // the box rather than on every keystroke.
            TextBox tbx = (TextBox)sender;
            // Unchanged text is ignored, so moving focus in and out writes nothing.
            if (!this.oldContent.Equals(tbx.Text))
            {
                try
                {
                    // Edits made while the selected position is empty are not written anywhere;
                    // they only seed a button added later.
                    if (!this.isPageInitialized && this.pushButtonCollection[this.pushButtonIndex] != null)
                    {
                        if (this.IsSoftKey())
                        {
                            MethodInfo update = this.Component.GetType().GetMethod(methodUpdateButtonProperty);
                            object[] parameter = new object[] { int.Parse(this.pushButtonTable.Rows[this.pushButtonIndex][columnIndex].ToString()), propertyText, tbx.Text };
                            // The text goes to the component with the row's Index, the same way
                            // the other property handlers work.
                            update.Invoke(Component, parameter);

                            // Update the label content in table
                            this.pushButtonTable.Rows[this.pushButtonIndex][columnLabel] = tbx.Text;
                        }
                        else
                        {
                            // A lone push button takes the text through its own Text descriptor.
                            this.pushButtonPropertiesCollection.Find(propertyText, false).SetValue(this.pushButtonCollection[this.pushButtonIndex], tbx.Text);
                        }

                        // The baseline moves only after a successful write, so a failed write is
                        // tried again on the next focus change.
                        this.oldContent = tbx.Text;
                    }
                }
                catch (Exception e)
                {
                    // On failure the message is shown, the event is marked handled and the text
                    // box is highlighted; oldContent stays unchanged.
                    MessageBox.Show(e.Message);
                    args.Handled = true;
                    HighlightInput(tbx);
                }
            }
        }

        #endregion LabelTextStringChanged

        #region IsAttachGuardClicked

        /// <summary>
        /// Event that is raised when attach guard is changed.
        /// </summary>
        /// <param name="sender">Source of the call.</param>
        /// <param name="e">Event data.</param>
        private void IsAttachGuardClicked(object sender, RoutedEventArgs e)
        {
            // Guard changes are skipped during a refresh or when no button occupies the selected
            // position.
            if (!this.isPageInitialized && this.pushButtonCollection[this.pushButtonIndex] != null)
            {
                if (this.IsSoftKey())
                {
                    MethodInfo update = this.Component.GetType().GetMethod(methodUpdateButtonProperty);
                    // IsChecked is nullable, and .Value assumes the check box is never in its
                    // indeterminate state.
                    object[] parameter = new object[] { int.Parse(this.pushButtonTable.Rows[this.pushButtonIndex][columnIndex].ToString()), propertyGuard, this.chkAttachGuard.IsChecked.Value };
                    update.Invoke(Component, parameter);

                    // Update the guard content in table
                    this.pushButtonTable.Rows[this.pushButtonIndex][columnGuard] = this.chkAttachGuard.IsChecked.Value;
                    // For a soft key the table's Guard column is also updated so the list shows
                    // the new value; the return skips the direct path.
                    return;
                }

                // A lone push button takes the Guard value through its own descriptor.
                this.pushButtonPropertiesCollection.Find(propertyGuard, false).SetValue(this.pushButtonCollection[this.pushButtonIndex], this.chkAttachGuard.IsChecked.Value);
            }
        }

        #endregion IsAttachGuardClicked

        #region IsIlluminationClicked

        /// <summary>
        /// Event that is raised when illumination is changed.
        /// </summary>
        /// <param name="sender">Source of the call.</param>
        /// <param name="e">Event data.</param>
        private void IsIlluminationClicked(object sender, RoutedEventArgs e)
        {
            // The same refresh and empty-slot checks apply to the illumination check box.
            if (!this.isPageInitialized && this.pushButtonCollection[this.pushButtonIndex] != null)
            {
                if (this.IsSoftKey())
                {
                    MethodInfo update = this.Component.GetType().GetMethod(methodUpdateButtonProperty);
                    // IsFilled has no table column, so only the component is updated and the list
                    // does not change.
                    object[] parameter = new object[] { int.Parse(this.pushButtonTable.Rows[this.pushButtonIndex][columnIndex].ToString()), propertyIsFilled, this.chkWithIllumination.IsChecked.Value };
                    update.Invoke(Component, parameter);
                    return;
                }

                // A lone push button takes IsFilled through its own descriptor.
                this.pushButtonPropertiesCollection.Find(propertyIsFilled, false).SetValue(this.pushButtonCollection[this.pushButtonIndex], this.chkWithIllumination.IsChecked.Value);
            }
        }

        #endregion IsIlluminationClicked

        #region PushButtonListSelectionChanged

        /// <summary>
        /// Event that is raised when the selection of pushbutton is changed.
        /// </summary>
        /// <param name="sender">Source of the call.</param>
        /// <param name="e">Event data.</param>
        public void PushButtonListSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The sender is expected to be the push button list view.
            ListView tempList = sender as ListView;

            // A cleared selection, such as the one set at load, changes nothing.
            if (tempList.SelectedIndex != -1)
            {
                // The spinner shows the 1-based position, so list row 2 shows 3.
                this.buttonNumber.Value = Convert.ToDouble(tempList.SelectedIndex + 1);
                this.pushButtonIndex = tempList.SelectedIndex;

                // An occupied position can only be deleted and an empty one can only be filled,
                // which the two buttons' enabled states reflect.
                if (this.pushButtonCollection[this.pushButtonIndex] != null)
                {
                    this.btnChange.IsEnabled = false;
                    this.btnDelete.IsEnabled = true;

                    // The component is told which child is current, together with that row's
                    // Index.
                    MethodInfo setCurrentButton = this.softKeyType.GetMethod(methodSetCurrentPushButton);
                    object[] methodSetCurrentButtonParameter = new object[] { this.pushButtonCollection[this.pushButtonIndex], int.Parse(this.pushButtonTable.Rows[this.pushButtonIndex][columnIndex].ToString()) };
                    setCurrentButton.Invoke(Component, methodSetCurrentButtonParameter);
                }
                else
                {
                    this.btnChange.IsEnabled = true;
                    this.btnDelete.IsEnabled = false;
                }

                // The controls are refreshed for the new position whether or not it holds a
                // button.
                this.UpdatePushButtonProperties();
            }
        }

        #endregion PushButtonListSelectionChanged

        #region AddPushButtonDetails

        /// <summary>
        /// Event that is raised when the add button is clicked.
        /// </summary>
        /// <param name="sender">Source of the call.</param>
        /// <param name="e">Event data.</param>
        private void AddPushButtonDetails(object sender, RoutedEventArgs e)
        {
            // Any failure in creating, configuring or adding the button is reported in a message
            // box, and the page is left as it was at that point.
            try
            {
                // Create a pushbutton
                ObjectHandle handle = Activator.CreateInstance(assemblyName, typeName);
                // Activator.CreateInstance with assembly and type names returns an ObjectHandle,
                // and Unwrap gives the new push button object.
                object pushButton = handle.Unwrap();

                // Get the property
                this.pushButtonPropertiesCollection = TypeDescriptor.GetProperties(pushButton);

                // TextWrapping set
                if (this.cboxTextWrapping.SelectedIndex != -1)
                {
                    // Unselected combos leave the new button's own default value in place.
                    this.pushButtonPropertiesCollection.Find(propertyTextWrapping, false).SetValue(pushButton, ((SelectionItem)this.cboxTextWrapping.SelectedItem).ItemValue);
                }

                // Set the TextAlign
                if (this.cboxTextAlignment.SelectedIndex != -1)
                {
                    // Text alignment is copied only when one is chosen, like text wrapping above.
                    this.pushButtonPropertiesCollection.Find(propertyLabelTextAlign, false).SetValue(pushButton, ((SelectionItem)cboxTextAlignment.SelectedItem).ItemValue);
                }

                // Set the text
                this.pushButtonPropertiesCollection.Find(propertyText, false).SetValue(pushButton, this.tbxContent.Text);

                // Set the guard
                this.pushButtonPropertiesCollection.Find(propertyGuard, false).SetValue(pushButton, this.chkAttachGuard.IsChecked.Value);

                // Set the isfilled
                this.pushButtonPropertiesCollection.Find(propertyIsFilled, false).SetValue(pushButton, this.chkWithIllumination.IsChecked.Value);

                // Add pushbutton
                MethodInfo addPushButton = softKeyType.GetMethod(methodAddButton);
                // The spinner value is a double turned into text and parsed, so 3 becomes "3" and
                // 3; a fractional value would throw here and be reported by the catch.
                object[] methodAddButtonParameter = new object[] { pushButton, int.Parse(this.buttonNumber.Value.ToString()) };
                // The list selection moves to the target position before the component is changed.
                this.lvwPushButtonCollection.SelectedIndex = int.Parse(this.buttonNumber.Value.ToString()) - 1;
                // AddButton receives the new button and its 1-based position.
                addPushButton.Invoke(this.Component, methodAddButtonParameter);

                // Rebuilding places the new button in its slot and gives its row a fresh Index.
                this.UpdateCollections();

                // Delete is enabled only if the component really put a button at that position.
                if (this.pushButtonCollection[int.Parse(this.buttonNumber.Value.ToString()) - 1] != null)
                {
                    this.btnChange.IsEnabled = false;
                    this.btnDelete.IsEnabled = true;
                }

                // The new button is made current using the Index that UpdateCollections just
                // assigned to its row.
                int index = int.Parse(this.buttonNumber.Value.ToString()) - 1;
                MethodInfo setCurrentButton = this.softKeyType.GetMethod(methodSetCurrentPushButton);
                object[] methodSetCurrentButtonParameter = new object[] { this.pushButtonCollection[index], int.Parse(this.pushButtonTable.Rows[index][columnIndex].ToString()) };
                setCurrentButton.Invoke(this.Component, methodSetCurrentButtonParameter);
            }
            catch (Exception ex)
            {
                // Exceptions thrown inside reflected methods arrive wrapped, so the inner
                // exception's message is shown when there is one.
                MessageBox.Show((ex.InnerException ?? ex).Message);
            }
        }

        #endregion AddPushButtonDetails

        #region DeletePushButtonDetails

        /// <summary>
        /// Event that is raised when pushbutton delete is clicked.
        /// </summary>
        /// <param name="sender">Source of the call.</param>
        /// <param name="e">Event data.</param>
        private void DeletePushButtonDetails(object sender, RoutedEventArgs e)
        {
            // Delete acts only when the selected position holds a button.
            if (this.pushButtonCollection[this.pushButtonIndex] != null)
            {
                // The spinner gives the 1-based position; position 2 maps to row and slot 1.
                int index = int.Parse(this.buttonNumber.Value.ToString()) - 1;
                // The row is cleared here because UpdateDataTable skips empty slots and would
                // otherwise keep the old label and guard.
                this.pushButtonTable.Rows[index][columnLabel] = string.Empty;
                this.pushButtonTable.Rows[index][columnGuard] = string.Empty;

                // Delete button
                MethodInfo deleteButton = this.softKeyType.GetMethod(methodDeleteButton);
                // DeleteButton identifies the button by its Index in the component's collection,
                // not by its position.
                object[] deleteButtonParameter = new object[] { Convert.ToInt32(this.pushButtonTable.Rows[index][columnIndex]) };
                deleteButton.Invoke(this.Component, deleteButtonParameter);

                // After the rebuild this slot is null, so adding is enabled and deleting is
                // disabled.
                this.UpdateCollections();
                this.btnChange.IsEnabled = true;
                this.btnDelete.IsEnabled = false;

                MethodInfo setCurrentButton = this.softKeyType.GetMethod(methodSetCurrentPushButton);
                // The emptied slot and that row's Index are passed as the current selection.
                object[] methodSetCurrentButtonParameter = new object[] { this.pushButtonCollection[index], int.Parse(this.pushButtonTable.Rows[index][columnIndex].ToString()) };
                setCurrentButton.Invoke(Component, methodSetCurrentButtonParameter);
            }
        }

        #endregion DeletePushButtonDetails

        #region UpdatePushButtonIndex

        /// <summary>
        /// Updates the push button index.
        /// </summary>
        public void UpdatePushButtonIndex()
        {
            // Only positions from 1 to the table's row count are used; a lone push button has an
            // empty table, so spinner changes do nothing.
            if (this.buttonNumber.Value > 0 && this.buttonNumber.Value <= Convert.ToDouble(this.pushButtonTable.Rows.Count))
            {
                // The 1-based spinner value becomes a 0-based slot, so 3 becomes 2.
                this.pushButtonIndex = int.Parse(this.buttonNumber.Value.ToString());
                this.pushButtonIndex--;

                // The component is told which child is current before the page is rebuilt.
                MethodInfo setCurrentButton = softKeyType.GetMethod(methodSetCurrentPushButton);
                object[] methodSetCurrentButtonParameter = new object[] { this.pushButtonCollection[this.pushButtonIndex], int.Parse(this.pushButtonTable.Rows[this.pushButtonIndex][columnIndex].ToString()) };
                setCurrentButton.Invoke(this.Component, methodSetCurrentButtonParameter);

                // The slots and controls are rebuilt for the new position, and the buttons then
                // follow whether it is occupied.
                this.UpdateCollections();
                this.UpdatePushButtonProperties();

                // An occupied position can only be deleted and an empty one can only be filled.
                if (this.pushButtonCollection[this.pushButtonIndex] != null)
                {
                    this.btnChange.IsEnabled = false;
                    this.btnDelete.IsEnabled = true;
                }
                else
                {
                    this.btnChange.IsEnabled = true;
                    this.btnDelete.IsEnabled = false;
                }
            }
        }

        #endregion UpdatePushButtonIndex

        #region ButtonNumberChanged

        /// <summary>
        /// Event that is raised when the new button number is changed by user.
        /// </summary>
        /// <param name="sender">The source of the call.</param>
        /// <param name="e">Event data</param>
        private void ButtonNumberChanged(object sender, EventArgs e)
        {
            // Both spinner clicks and typed text end up here.
            this.UpdatePushButtonIndex();
        }

        #endregion ButtonNumberChanged

        #region TextAlignmentSelectionChanged

        /// <summary>
        /// Event that is raised when the text align is changed.
        /// </summary>
        /// <param name="sender">Source of the call.</param>
        /// <param name="e">Event data.</param>
        private void TextAlignmentSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The sender is the text alignment combo box.
            ComboBox cbx = (ComboBox)sender;
            // Nothing is written when the selection is cleared, during a refresh, or for an empty
            // position.
            if (cbx.SelectedIndex != -1 && !this.isPageInitialized && this.pushButtonCollection[this.pushButtonIndex] != null)
            {
                if (this.IsSoftKey())
                {
                    MethodInfo update = this.Component.GetType().GetMethod(methodUpdateButtonProperty);
                    // The arguments are the row's Index, the LabelTextAlignment property name and
                    // the chosen value.
                    object[] parameter = new object[] { int.Parse(this.pushButtonTable.Rows[this.pushButtonIndex][columnIndex].ToString()), propertyLabelTextAlign, ((SelectionItem)cbx.SelectedItem).ItemValue };
                    update.Invoke(Component, parameter);
                    // Returning here keeps the direct descriptor path below for the lone push
                    // button only.
                    return;
                }

                // A lone push button takes the alignment through its own descriptor.
                this.pushButtonPropertiesCollection.Find(propertyLabelTextAlign, false).SetValue(this.pushButtonCollection[this.pushButtonIndex], ((SelectionItem)cbx.SelectedItem).ItemValue);
            }
        }

        #endregion TextAlignmentSelectionChanged
    }
}
