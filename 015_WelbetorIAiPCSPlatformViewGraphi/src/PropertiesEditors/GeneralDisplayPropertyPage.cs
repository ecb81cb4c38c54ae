/*
 * Lets the user edit a designer component's borders (line style, thickness and an EnableBorders
 * flag) and its fill brushes. On Loaded it picks which groups to show from the editor mode and the
 * component type, fills the border and colour combo boxes from the component's property
 * descriptors, and selects a starting colour property. SetBorderProperties and SetBrushProperties
 * read current values into the controls, while the selection, focus and check handlers write user
 * changes back through Update. The shared isPageInitialized flag is raised around every
 * programmatic fill so those handlers skip their write-back. designer_ComponentChanged refreshes
 * the page when the edited component changes elsewhere.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.PropertiesEditors
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Common;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Configuration;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties;

    /// <summary>
    /// Interaction logic for GeneralDisplayPropertyPage.xaml.
    /// </summary>
    public partial class GeneralDisplayPropertyPage
    {
        #region private field

        /// <summary>
        /// The property line style
        /// </summary>
        private static string propertyLineStyle = "LineStyle";

        /// <summary>
        /// The type double
        /// </summary>
        private static string typeDouble = "Double";

        /// <summary>
        /// The property style
        /// </summary>
        private static string propertyStyle = "Style";

        /// <summary>
        /// The property thickness
        /// </summary>
        private static string propertyThickness = "Thickness";

        /// <summary>
        /// String BasicShapeBase.
        /// </summary>
        private static string nameBasicShapeBase = "BasicShapeBase";

        /// <summary>
        /// String for IPCSPenTool.
        /// </summary>
        private static string nameIPCSPenTool = "IPCSPenTool";

        /// <summary>
        /// String for ColorBrush.
        /// </summary>
        private static string propertyColorBrush = "ColorBrush";

        /// <summary>
        /// String for IPCSCircle.
        /// </summary>
        private static string nameIPCSCircle = "IPCSCircle";

        /// <summary>
        /// String for Foreground.
        /// </summary>
        private static string propertyForeground = "Foreground";

        /// <summary>
        /// String for TextBackground.
        /// </summary>
        private static string propertyTextBackground = "TextBackground";

        /// <summary>
        /// The property enable borders
        /// </summary>
        private static string propertyEnableBorders = "EnableBorders";

        /// <summary>
        /// The will apply error
        /// </summary>
        private bool hasError = false;

        /// <summary>
        /// The old thickness
        /// </summary>
        private double oldThickness;

        /// <summary>
        /// The color type.
        /// </summary>
        private Type colorType = typeof(Brush);

        /// <summary>
        /// The fill type radio buttons.
        /// </summary>
        private RadioButton[] radiobuttons = new RadioButton[6];

        /// <summary>
        /// The transparent radio button.
        /// </summary>
        private RadioButton radTransparent = new RadioButton();

        /// <summary>
        /// The solid color radio button.
        /// </summary>
        private RadioButton radSolidColor = new RadioButton();

        /// <summary>
        /// The gradient radio button.
        /// </summary>
        private RadioButton radGradient = new RadioButton();

        /// <summary>
        /// The pattern radio button.
        /// </summary>
        private RadioButton radPattern = new RadioButton();

        /// <summary>
        /// The texture radio button.
        /// </summary>
        private RadioButton radTexture = new RadioButton();

        /// <summary>
        /// The picture radio button.
        /// </summary>
        private RadioButton radPicture = new RadioButton();
        #endregion

        #region Constructor(s)

        /// <summary>
        /// Initializes a new instance of the <see cref="GeneralDisplayPropertyPage" /> class.
        /// </summary>
        public GeneralDisplayPropertyPage()
        {
            // InitializeComponent must run first, because every named control used below comes
            // from the XAML. Each caption's Target is then pointed at the combo box it labels.
            this.InitializeComponent();
            this.txtItem.Target = this.cboxBorderItems;
            this.txtStyle.Target = this.cboxBorderStyles;
            this.txtWidth.Target = this.cboxBorderThickness;
            this.txtFillItem.Target = this.cboxColorItems;
            // Filled once here so that the style and thickness lists already hold entries when
            // SetBorderProperties selects values from them later.
            this.PopulateBorderSelection(this.cboxBorderStyles, this.cboxBorderThickness);

            // Unloaded removes the Loaded handler, so the setup in
            // GeneralDisplayPropertyPage_Loaded runs only on the first load of this instance. The
            // Unloaded handler itself stays attached.
            this.Loaded += new RoutedEventHandler(this.GeneralDisplayPropertyPage_Loaded);
            this.Unloaded += new RoutedEventHandler(this.GeneralDisplayPropertyPage_Unloaded);
            // The six fill-type radio buttons are built in code rather than in XAML. Only the
            // first gets a top margin (3) and only the last a larger bottom margin (11), so the
            // stacked group is padded at both ends.
            this.radTransparent.Margin = new Thickness(9, 3, 0, 7);
            this.radTransparent.Content = Properties.Resources.PropertyPageLabel_Transparent;
            this.radSolidColor.Margin = new Thickness(9, 0, 0, 7);
            this.radSolidColor.Content = Properties.Resources.PropertyPageLabel_Solid;
            this.radGradient.Margin = new Thickness(9, 0, 0, 7);
            this.radGradient.Content = Properties.Resources.PropertyPageLabel_Gradient;
            this.radPattern.Margin = new Thickness(9, 0, 0, 7);
            this.radPattern.Content = Properties.Resources.PropertyPageLabel_Pattern;
            this.radTexture.Margin = new Thickness(9, 0, 0, 7);
            this.radTexture.Content = Properties.Resources.PropertyPageLabel_Texture;
            this.radPicture.Margin = new Thickness(9, 0, 0, 11);
            this.radPicture.Content = Properties.Resources.PropertyPageLabel_Picture;

            // Checking any fill type routes to LoadDisplayPage. WPF raises Checked only when
            // IsChecked changes to true, which is why SetBrushProperties clears all six buttons
            // before setting the fill type.
            this.radTransparent.Checked += new RoutedEventHandler(this.LoadDisplayPage);
            this.radSolidColor.Checked += new RoutedEventHandler(this.LoadDisplayPage);
            this.radGradient.Checked += new RoutedEventHandler(this.LoadDisplayPage);
            this.radPattern.Checked += new RoutedEventHandler(this.LoadDisplayPage);
            this.radTexture.Checked += new RoutedEventHandler(this.LoadDisplayPage);
            this.radPicture.Checked += new RoutedEventHandler(this.LoadDisplayPage);

            // The index order is fixed: 0 transparent, 1 solid, 2 gradient, 3 pattern, 4 texture,
            // 5 picture. SetBrushProperties clears indices 0 to 5 and passes this array to
            // SetFillType, so reordering it changes which button each index means.
            this.radiobuttons[0] = this.radTransparent;
            this.radiobuttons[1] = this.radSolidColor;
            this.radiobuttons[2] = this.radGradient;
            this.radiobuttons[3] = this.radPattern;
            this.radiobuttons[4] = this.radTexture;
            this.radiobuttons[5] = this.radPicture;

            this.RadioButtonCollection = this.radiobuttons;
        }
        #endregion

        #region private method
        /// <summary>
        /// Handles the Unloaded event of the GeneralDisplayPropertyPage control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs" /> instance containing the event data.</param>
        void GeneralDisplayPropertyPage_Unloaded(object sender, RoutedEventArgs e)
        {
            // Removing a freshly created delegate works because delegates compare equal when they
            // share the same target and method.
            this.Loaded -= new RoutedEventHandler(this.GeneralDisplayPropertyPage_Loaded);
        }

        /// <summary>
        /// Handles the Loaded event of the GeneralDisplayPropertyPage control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs" /> instance containing the event data.</param>
        private void GeneralDisplayPropertyPage_Loaded(object sender, RoutedEventArgs e)
        {
            // Raised while the lists are rebuilt so LineStyleChanged, ColorItemChanged and the
            // EnableBorders handlers skip writing back. BorderItemChanged does not test this flag.
            this.isPageInitialized = true;

            // Borders are hidden in property-editor mode and for components whose direct base type
            // is named BasicShapeBase or whose own type is IPCSCircle or IPCSPenTool. Only the
            // immediate base type is checked, so deeper subclasses of BasicShapeBase are not
            // matched.
            if (this.IsPropertyEditor
                || (this.Component.GetType().BaseType.Name.Equals(nameBasicShapeBase)
                || this.Component.GetType().Name.Equals(nameIPCSCircle)
                || this.Component.GetType().Name.Equals(nameIPCSPenTool)))
            {
                this.grpBorders.Visibility = Visibility.Collapsed;

                // In this branch the fill controls appear only for soft keys; every other
                // component here gets neither borders nor a fill selector.
                if (this.IsSoftKey())
                {
                    this.txtFillItem.Visibility = Visibility.Visible;
                    this.cboxColorItems.Visibility = Visibility.Visible;
                    this.gridFillItems.Visibility = Visibility.Visible;
                }
                else
                {
                    this.txtFillItem.Visibility = Visibility.Collapsed;
                    this.cboxColorItems.Visibility = Visibility.Collapsed;
                    this.gridFillItems.Visibility = Visibility.Collapsed;
                }
            }
            else if (PropertiesEditorBase.IsDefaultProperties)
            {
                // With default properties only the EnableBorders checkbox state is loaded and the
                // per-property border grid is hidden. The flag raised above keeps the checkbox
                // change from being written back.
                this.SetEnableBorders();
                this.gridBorderItems.Visibility = Visibility.Collapsed;
            }
            else
            {
                if (this.HasEnableBordersProperty())
                {
                    this.chkEnableBorders.Visibility = Visibility.Visible;
                }
                else
                {
                    this.chkEnableBorders.Visibility = Visibility.Collapsed;
                }

                this.cboxBorderItems.Items.Clear();
                this.cboxBorderItems.DisplayMemberPath = SelectionItem.DisplayMemberPath;
                // Every browsable, writable descriptor whose property type's simple name is
                // LineStyle becomes a border item. The item value is the property name and the
                // display text is its localized name; for example, a BorderStyle property yields
                // an item whose thickness partner is later looked up as BorderThickness.
                foreach (PropertyDescriptor propertyDescriptor in this.propertiesCollection)
                {
                    if (propertyDescriptor.PropertyType.Name.Equals(propertyLineStyle) && propertyDescriptor.IsBrowsable && !propertyDescriptor.IsReadOnly)
                    {
                        this.cboxBorderItems.Items.Add(new SelectionItem(
                            propertyDescriptor.Name,
                            PropertiesEditorBase.GetLocalizedPropertyDisplayName(
                            this.Component, propertyDescriptor.Name)));
                    }
                }

                // The first border item is selected so SetBorderProperties has a property to show.
                // With no LineStyle properties at all, the whole border group is collapsed.
                if (this.cboxBorderItems.Items.Count > 0)
                {
                    this.cboxBorderItems.SelectedIndex = 0;
                }
                else
                {
                    this.grpBorders.Visibility = Visibility.Collapsed;
                }
            }

            this.cboxColorItems.Items.Clear();
            this.cboxColorItems.DisplayMemberPath = SelectionItem.DisplayMemberPath;

            // A colour picker offers only ColorBrush. A soft key offers Background, Foreground
            // and, when it has a push button, that button's TextBackground, localized against the
            // button. Other components get the list from PopulateColorItems for the current
            // SeriesIndex.
            if (this.Component.GetType().Name.Equals(nameColorPicker))
            {
                this.cboxColorItems.Items.Add(
                    new SelectionItem(
                        propertyColorBrush.ToString(),
                        PropertiesEditorBase.GetLocalizedPropertyDisplayName(this.Component, propertyColorBrush.ToString())));
            }
            else if (this.IsSoftKey())
            {
                this.cboxColorItems.Items.Add(
                    new SelectionItem(
                        propertyBackground.ToString(),
                        PropertiesEditorBase.GetLocalizedPropertyDisplayName(this.Component, propertyBackground.ToString())));
                this.cboxColorItems.Items.Add(
                       new SelectionItem(
                        propertyForeground.ToString(),
                        PropertiesEditorBase.GetLocalizedPropertyDisplayName(this.Component, propertyForeground.ToString())));

                object pushButton = this.GetSoftKeyPushButton();
                if (pushButton != null)
                {
                    this.cboxColorItems.Items.Add(new SelectionItem(
                        propertyTextBackground.ToString(),
                        PropertiesEditorBase.GetLocalizedPropertyDisplayName(pushButton, propertyTextBackground.ToString())));
                }
            }
            else
            {
                this.PopulateColorItems(this.cboxColorItems, this.SeriesIndex, true);
            }

            // The list is sorted ascending by SortingMemberPath, so display order does not follow
            // insertion order. That is why selections below are made by property name, and why the
            // index 0 fallback means the first sorted item.
            SortDescription sortDescription = new SortDescription();
            sortDescription.Direction = ListSortDirection.Ascending;
            sortDescription.PropertyName = SelectionItem.SortingMemberPath;
            this.cboxColorItems.Items.SortDescriptions.Add(sortDescription);

            // Cleared before the initial colour selection so that the selection reaches
            // ColorItemChanged, which tests this flag before loading the fill controls.
            this.isPageInitialized = false;
            // The configured fill property name is used only when the component actually has a
            // property of that name in propertiesCollection. A null name or a missing property
            // falls through to the later choices.
            string colorpropertyName =
                SelectedComponentsConfigHelper.Instance.GetComponentDisplayFillPropertyName(this.Component);
            bool isPropertyExist = false;
            if (colorpropertyName != null)
            {
                if (this.propertiesCollection.Find(colorpropertyName, false) != null)
                {
                    isPropertyExist = true;
                }
            }

            if (isPropertyExist)
            {
                // The configured property wins in the normal page and for soft keys. The early
                // return skips the fallbacks below.
                if (!this.IsPropertyEditor || this.IsSoftKey())
                {
                    this.cboxColorItems.SelectedItem = SelectionItem.GetSelectedItem(colorpropertyName, this.cboxColorItems);
                    return;
                }
            }

            // Fallback order: the property-editor's PropertyName, then Background if present and
            // browsable, then the first item in sorted order.
            if (this.IsPropertyEditor)
            {
                this.cboxColorItems.SelectedItem = SelectionItem.GetSelectedItem(this.PropertyName, this.cboxColorItems);
            }
            else if (this.propertiesCollection.Find(propertyBackground, false) != null && this.propertiesCollection.Find(propertyBackground, false).IsBrowsable)
            {
                this.cboxColorItems.SelectedItem = SelectionItem.GetSelectedItem(propertyBackground, this.cboxColorItems);
            }
            else
            {
                this.cboxColorItems.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Determines whether this instance is TabControl.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if instance is TabControl; otherwise, <c>false</c>.
        /// </returns>
        private bool IsTabControl()
        {
            // Any failure reading the TabControlConfig section or its TabControlType setting is
            // caught, so a missing or malformed configuration simply yields false. The
            // configuration is read again on every call.
            bool fIsTabControl = false;
            try
            {
                System.Configuration.ClientSettingsSection config =
                   (System.Configuration.ClientSettingsSection)ConfigurationManager.GetSection("TabControlConfig");
                string tabControlType = config.Settings.Get("TabControlType").Value.ValueXml.InnerText;
                string componentName = this.Component.GetType().FullName;
                // Compares the component's full type name with the configured name. For example, a
                // configured value equal to the component's FullName returns true, while a value
                // differing only in letter case returns false.
                fIsTabControl = string.Equals(componentName, tabControlType, StringComparison.InvariantCulture);
            }
            catch
            {
            }

            return fIsTabControl;
        }
        #endregion

        #region Protected Method

        /// <summary>
        /// Initializes the property.
        /// </summary>
        public override void InitializeProperty()
        {
            // When the component has a soft-key push button, the page switches to property-editor
            // mode for that button's Foreground and edits the button instead of the component.
            base.InitializeProperty();
            object softKeyPushButton = this.GetSoftKeyPushButton();
            if (softKeyPushButton != null)
            {
                this.IsPropertyEditor = true;
                this.PropertyName = propertyForeground;
                this.SelectedObjects = new object[] { softKeyPushButton };
            }

            // Each refresh runs only when its combo box has a selection, because both refreshes
            // read the selected item's property name.
            if (this.cboxBorderItems.SelectedIndex != -1)
            {
                this.SetBorderProperties();
            }

            if (this.cboxColorItems.SelectedIndex != -1)
            {
                this.SetBrushProperties();
            }
        }
        #endregion

        #region IComPropertPagesControl2 Members

        #region Private Event Handlers

        /// <summary>
        /// line style changed.
        /// </summary>
        /// <param name="sender">[in]Sender of event.</param>
        /// <param name="e">[in]object containing the event data.</param>
        private void LineStyleChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox item = (ComboBox)sender;
            // Skipped while isPageInitialized is set, so selecting the current style
            // programmatically in SetBorderProperties does not write it straight back.
            if ((item.SelectedIndex != -1) && !this.isPageInitialized)
            {
                this.Update(this.GetBorderPropertyName(this.cboxBorderItems), item.SelectedValue);
            }
        }

        /// <summary>
        /// line thickness changed.
        /// </summary>
        /// <param name="sender">[in]Sender of event.</param>
        /// <param name="e">[in]object containing the event data.</param>
        private void LineThicknessChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox item = (ComboBox)sender;
            if ((item.SelectedIndex != -1) && !this.isPageInitialized)
            {
                object propertyValue;

                // The thickness property is derived by replacing every "Style" in the border
                // property name with "Thickness", for example BorderStyle becomes BorderThickness.
                // The pairing depends purely on this naming.
                string borderPropertyName =
                    this.GetBorderPropertyName(this.cboxBorderItems).Replace(propertyStyle, propertyThickness);

                // The current value's runtime type decides the write. When it is null, nothing is
                // written.
                propertyValue = this.GetProperty(borderPropertyName);

                if (propertyValue != null)
                {
                    // A Double property receives the selected number directly. Any other value is
                    // treated as a Thickness.
                    if (propertyValue.GetType().Name.Equals(typeDouble))
                    {
                        this.Update(borderPropertyName, Convert.ToDouble(item.SelectedValue));
                    }
                    else
                    {
                        ThicknessConverter thicknessConverter = new ThicknessConverter();
                        // ThicknessConverter turns a single number into a uniform thickness, so
                        // selecting 2 writes Thickness(2,2,2,2).
                        this.Update(borderPropertyName, (Thickness)thicknessConverter.ConvertFromString(item.SelectedItem.ToString()));
                        // The flag blocks re-entry into this handler while the read-back value is
                        // appended and selected below.
                        this.isPageInitialized = true;

                        // The stored thickness is read back and its Left side rounded to 2
                        // decimals, for example 1.256 becomes 1.26. If that number is not already
                        // a list item, it is appended and selected so the box shows the applied
                        // value.
                        double value = Math.Round(((Thickness)this.GetProperty(borderPropertyName)).Left, 2);
                        if (!this.cboxBorderThickness.Items.Contains(value))
                        {
                            this.cboxBorderThickness.Items.Insert(this.cboxBorderThickness.Items.Count, value);
                            this.cboxBorderThickness.SelectedIndex = this.cboxBorderThickness.Items.Count - 1;
                        }

                        this.isPageInitialized = false;
                    }
                }
            }
        }

        /// <summary>
        /// Handles the Entered event of the LineThickness control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="args">The <see cref="System.Windows.Input.KeyboardFocusChangedEventArgs" /> instance containing the event data.</param>
        private void LineThicknessEntered(object sender, KeyboardFocusChangedEventArgs args)
        {
            ComboBox combobox = (ComboBox)sender;
            // Reset on each entry so the lost-focus handler only reacts to a failure from this
            // call.
            this.hasError = false;
            if (string.IsNullOrEmpty(combobox.Text))
            {
               combobox.Text = string.Empty;
            }

            try
            {
                if (!this.oldThickness.Equals(Convert.ToDouble(combobox.Text)) && !combobox.IsDropDownOpen)
                {
                    object propertyvalue;
                    string borderPropertyName =
                    this.GetBorderPropertyName(this.cboxBorderItems).Replace(propertyStyle, propertyThickness);

                    propertyvalue = this.GetProperty(borderPropertyName);

                    if (propertyvalue != null)
                    {
                        // Both conversions run before the type check, so text that either parser
                        // rejects ends in the catch even when the target is a Double property.
                        ThicknessConverter thicknessConverter = new ThicknessConverter();
                        Thickness thickness = (Thickness)thicknessConverter.ConvertFromString(combobox.Text);
                        if (propertyvalue.GetType().Name.Equals(typeDouble))
                        {
                            this.Update(borderPropertyName, Convert.ToDouble(combobox.Text), false);
                        }
                        else
                        {
                            this.Update(borderPropertyName, thickness, false);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // A parse or update failure is shown to the user, hasError is set, and the event
                // is marked handled.
                MessageBox.Show(exception.Message);
                this.hasError = true;
                args.Handled = true;
            }
        }

        /// <summary>
        /// Handles the LostKeyboardFocus event of the LineThickness control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="args">The <see cref="System.Windows.Input.KeyboardFocusChangedEventArgs" /> instance containing the event data.</param>
        private void LineThicknessLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs args)
        {
            ComboBox combobox = (ComboBox)sender;
            // After a failed entry with non-empty text, focus is moved on to the next element.
            if (!string.IsNullOrEmpty(combobox.Text) && this.hasError)
            {
                combobox.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }

        /// <summary>
        /// border item changed.
        /// </summary>
        /// <param name="sender">Sender of event.</param>
        /// <param name="e">object containing the event data.</param>
        private void BorderItemChanged(object sender, SelectionChangedEventArgs e)
        {
            // Unlike the other selection handlers, this one runs even while isPageInitialized is
            // set, so programmatically selecting a border item also reloads its style and
            // thickness.
            ComboBox item = (ComboBox)sender;
            if (item.SelectedIndex != -1)
            {
                this.SetBorderProperties();
            }
        }

        /// <summary>
        /// Determines whether Component has the enableBorder property.
        /// </summary>
        /// <returns><c>true</c> if Component has the enableBorder property; otherwise, <c>false</c>.</returns>
        private bool HasEnableBordersProperty()
        {
            PropertyDescriptor propertyDescriptor = this.propertiesCollection.Find(propertyEnableBorders, false);
            // Requires an exact bool property type; a nullable or differently typed EnableBorders
            // does not count.
            return propertyDescriptor != null && propertyDescriptor.PropertyType.Equals(typeof(bool));
        }

        /// <summary>
        /// Sets the enable borders.
        /// </summary>
        private void SetEnableBorders()
        {
            if (this.HasEnableBordersProperty())
            {
                object enabled = this.GetProperty(propertyEnableBorders);
                // Setting IsChecked raises Checked or Unchecked. Every caller shown here sets
                // isPageInitialized first, so the EnableBorders handlers do not write the value
                // back.
                this.chkEnableBorders.IsChecked = (bool)enabled;
            }
        }

        /// <summary>
        /// Sets the border thickness.
        /// </summary>
        /// <param name="borderPropertyName">Name of the border property.</param>
        /// <param name="thicknessEnabled">if set to <c>true</c> [thickness enabled].</param>
        private void SetBorderThickness(string borderPropertyName, out bool thicknessEnabled)
        {
            thicknessEnabled = true;

            // The thickness descriptor is kept in the shared property field. A read-only thickness
            // disables the thickness box later through thicknessEnabled.
            this.property = this.propertiesCollection.Find(borderPropertyName.Replace(propertyStyle, propertyThickness), false);
            if (this.property.IsReadOnly)
            {
                thicknessEnabled = false;
            }

            object thickness = this.GetProperty(borderPropertyName.Replace(propertyStyle, propertyThickness));
            if (thickness != null)
            {
                // A Double value is shown as is, while a Thickness shows only its Left side. Both
                // are rounded to 2 decimals, so Thickness(1.256,0,0,0) shows as 1.26.
                if (thickness.GetType().Name.Equals(typeDouble))
                {
                    double value = Math.Round(Convert.ToDouble(thickness), 2);
                    this.cboxBorderThickness.Text = value.ToString();
                }
                else
                {
                    Thickness currentthickness = (Thickness)thickness;
                    double value = Math.Round(currentthickness.Left, 2);
                    this.cboxBorderThickness.Text = value.ToString();
                }
            }

            // oldThickness is taken from the box text, so LineThicknessEntered can tell whether a
            // typed value changed. When the property value is null, the previous text is kept and
            // parsed.
            this.oldThickness = Convert.ToDouble(this.cboxBorderThickness.Text);
        }

        /// <summary>
        /// Updates the enabled state of the border style and thickness combo boxes.
        /// </summary>
        /// <param name="borderPropertyName">Name of the border property.</param>
        /// <param name="thicknessEnabled">if set to <c>true</c> [thickness enabled].</param>
        private void UpdateIsEnabledForComboboxBorderFields(string borderPropertyName, bool thicknessEnabled)
        {
            // When an IQueryableComponent refuses changes to the border property, the style box is
            // disabled and the thickness box stays enabled only for the configured tab control
            // type. Components that are not IQueryableComponent leave the style box's enabled
            // state unchanged.
            if (this.Component is IQueryableComponent)
            {
                IQueryableComponent component = (IQueryableComponent)this.Component;
                if (!component.CanChangeProperty(borderPropertyName))
                {
                    this.cboxBorderStyles.IsEnabled = false;
                    this.cboxBorderThickness.IsEnabled = this.IsTabControl();
                }
                else
                {
                    this.cboxBorderStyles.IsEnabled = true;
                    this.cboxBorderThickness.IsEnabled = thicknessEnabled;
                }
            }
            else
            {
                this.cboxBorderThickness.IsEnabled = thicknessEnabled;
            }
        }

        /// <summary>
        /// Sets the border properties.
        /// </summary>
        public void SetBorderProperties()
        {
            // The steps must run in this order: the flag is raised first so the style, thickness
            // and checkbox changes below are not written back, and it is cleared last. The cast to
            // LineStyle unboxes the stored property value for the style selection.
            this.isPageInitialized = true;
            this.SetEnableBorders();
            bool thicknessEnabled;
            string borderPropertyName = this.GetBorderPropertyName(this.cboxBorderItems);
            this.cboxBorderStyles.SelectedItem = (LineStyle)this.GetProperty(borderPropertyName);
            this.SetBorderThickness(borderPropertyName, out thicknessEnabled);
            this.UpdateIsEnabledForComboboxBorderFields(borderPropertyName, thicknessEnabled);
            this.isPageInitialized = false;
        }

        /// <summary>
        /// colorPicker color changed.
        /// </summary>
        /// <param name="sender">[in]Sender of event.</param>
        /// <param name="e">[in] object containing the event data.</param>
        private void ColorItemChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox item = (ComboBox)sender;
            // Skipped during programmatic fills; SetBrushProperties is then called directly by
            // whoever raised the flag.
            if ((item.SelectedIndex != -1) && !this.isPageInitialized)
            {
                this.SetBrushProperties();
            }
        }

        /// <summary>
        /// Sets the properties.
        /// </summary>
        public void SetBrushProperties()
        {
            // The radio buttons are all cleared before SetFillType so that checking the current
            // fill type raises Checked again and LoadDisplayPage reloads the matching editor.
            this.isPageInitialized = true;
            this.StackDisplay = this.stackDisplay;
            this.SetPropertyName(this.cboxColorItems);
            this.RadioButtonCollection[0].IsChecked = false;
            this.RadioButtonCollection[1].IsChecked = false;
            this.RadioButtonCollection[2].IsChecked = false;
            this.RadioButtonCollection[3].IsChecked = false;
            this.RadioButtonCollection[4].IsChecked = false;
            this.RadioButtonCollection[5].IsChecked = false;

            this.SetFillType(this.RadioButtonCollection, this.SeriesIndex);
            // Cleared before the permission checks so that a Checked event raised by
            // AllowSolidColorOnly is not suppressed.
            this.isPageInitialized = false;
            object target;
            // Permissions are checked on the soft key's push button when there is one, otherwise
            // on the component itself.
            if (this.IsSoftKey())
            {
                target = this.GetSoftKeyPushButton();
            }
            else
            {
                target = this.Component;
            }

            if (target is IQueryableComponent)
            {
                IQueryableComponent component = (IQueryableComponent)target;
                // When the property may not change, the second child of stackDisplay is disabled.
                // For the configured tab control type, every brush property except Foreground is
                // limited to solid colours.
                if (!component.CanChangeProperty(this.PropertyName))
                {
                    this.stackDisplay.Children[1].IsEnabled = false;
                }
                else
                {
                    if (this.IsTabControl() && !string.Equals(this.PropertyName, GeneralDisplayPropertyPage.propertyForeground))
                    {
                        this.AllowSolidColorOnly();
                    }
                }
            }
        }

        /// <summary>
        /// Allows the solid color only.
        /// </summary>
        private void AllowSolidColorOnly()
        {
            // Every fill type except solid is disabled and solid is checked. If it was not already
            // checked, this raises Checked and loads the solid-colour editor.
            this.radPattern.IsEnabled = false;
            this.radSolidColor.IsEnabled = true;
            this.radTexture.IsEnabled = false;
            this.radTransparent.IsEnabled = false;
            this.radPicture.IsEnabled = false;
            this.radGradient.IsEnabled = false;
            this.radSolidColor.IsChecked = true;
        }
        #endregion

        /// <summary>
        /// Gets the name of the border property.
        /// </summary>
        /// <param name="combobox">The combobox.</param>
        /// <returns>The name of border color that was selected in the combobox.</returns>
        public string GetBorderPropertyName(ComboBox combobox)
        {
            // Expects a selected SelectionItem and returns its ItemValue, which is the border
            // property name, for example BorderStyle.
            return ((SelectionItem)combobox.SelectedItem).ItemValue.ToString();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Processes events when designer component changed.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="args">A <see cref="System.EventArgs"/> that contains the event data.</param>
        protected override void designer_ComponentChanged(object sender, ComponentChangedEventArgs args)
        {
            // Changes to other components are ignored.
            if (args.Component != this.Component)
            {
                return;
            }

            // The member name is looked up in a fresh descriptor collection for the component.
            // Color and Brush properties refresh only the fill controls, while any other known
            // property reruns the full InitializeProperty.
            PropertyDescriptor property = TypeDescriptor.GetProperties(this.Component).Find(args.Member.Name, false);
            if (property != null && (property.PropertyType.Equals(typeof(Color)) || property.PropertyType.Equals(typeof(Brush))))
            {
                this.SetBrushProperties();
                return;
            }

            if (property != null)
            {
                this.InitializeProperty();
            }
        }

        /// <summary>
        /// Enables the borders checked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void EnableBordersChecked(object sender, RoutedEventArgs e)
        {
            // Writes true to EnableBorders only for user clicks; programmatic IsChecked changes
            // happen while the flag is raised.
            if (!this.isPageInitialized)
            {
                this.Update(propertyEnableBorders, true);
            }
        }

        /// <summary>
        /// Enables the borders unchecked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void EnableBordersUnchecked(object sender, RoutedEventArgs e)
        {
            // Writes false to EnableBorders only for user clicks, mirroring EnableBordersChecked.
            if (!this.isPageInitialized)
            {
                this.Update(propertyEnableBorders, false);
            }
        }
        #endregion
    }
}
