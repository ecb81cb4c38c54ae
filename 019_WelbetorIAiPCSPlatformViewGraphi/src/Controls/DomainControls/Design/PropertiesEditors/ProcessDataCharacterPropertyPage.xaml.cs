/*
 * Edits how a process-data component shows its value on a designer property page: the display
 * type, digit and decimal counts, alignment, date and time formats, engineering unit and zero
 * padding. Values are read with GetProperty and written with Update under the name keys below, and
 * most edits then refresh a VisualBrush sample of the component. InitializeProperty loads
 * everything. It calls SetFlags first, whose enable flags feed UpdatePageByDisplayType and
 * UpdateShowEngineeringGroup; those two switch controls on or off for each display type. The
 * inherited isPageInitialized flag is raised while the page sets selections itself, so the
 * selection handlers show those changes without writing them back.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.Design.PropertiesEditors
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.Elements;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.PropertiesEditors;

    /// <summary>
    /// Interaction logic for ProcessDataCharacterPropertyPage.xaml.
    /// </summary>
    public partial class ProcessDataCharacterPropertyPage 
    {
        /// <summary>
        /// Keys naming the component properties that this page reads with GetProperty and writes
        /// with Update.
        /// </summary>
        private static string propertyDisplayType = "DisplayType";
        private static string propertyNumberOfDigit = "NumberOfDigit";
        private static string propertyDecimalPlaces = "DecimalPlaces";
        private static string propertyAlignment = "Alignment";
        private static string propertyDateFormatString = "DateFormatString";
        private static string propertyTimeFormatString = "TimeFormatString";
        private static string propertyShowEngineerUnit = "ShowEngineerUnit";
        private static string propertyEngineerUnit = "EngineerUnit";
        private static string propertyEngineerUnitLength = "EngineerUnitLength";
        private static string propertyLeadingZeros = "LeadingZeros";
        private static string propertyTrailingZeros = "TrailingZeros";
        private static string propertyIsSpecifiedAlignment = "IsSpecifiedAlignment";
        private static string propertyIsAdvancedAlignement = "IsAdvancedAlignment";
        private static string propertyIsCountAsByte = "IsCountAsByte";
        /// <summary>
        /// Resource key that InitializeProperty looks up for the page's category name.
        /// </summary>
        private static string nameDataCharacter = "DataCharacter";

        /// <summary>
        /// Mirrors of stored flags. SetFlags refreshes them, and each click handler sets its flag
        /// before writing the new value.
        /// </summary>
        private bool isAdvancedAlignment;
        private bool isCountAsByte;
        private bool isSpecifiedAlignment;

        /// <summary>
        /// Enable states computed by SetFlags and applied by UpdatePageByDisplayType as a baseline
        /// that each display type then narrows. EngineeringUnitChecked holds whether the unit is
        /// shown.
        /// </summary>
        private bool dateFormatEnable;
        private bool timeFormatEnable;
        private bool leadingZerosEnable;
        private bool trailingZerosEnable;
        private bool groupEngineeringUnitEnable;
        private bool engineeringUnitChecked;
        private bool engineeringUnitEnable;
        private bool engineeringUnitLengthEnable;
        
        /// <summary>
        /// Last text committed for each free-text field. The focus handlers compare against it to
        /// skip writing unchanged text. It is left as is when a write fails, so the same text is
        /// tried again next time.
        /// </summary>
        private string oldEngineeringUnit = string.Empty;
        private string oldDateFormat = string.Empty;
        private string oldTimeFormat = string.Empty;

        public bool IsAdvancedAlignment
        {
            get { return this.isAdvancedAlignment; }
            set { this.isAdvancedAlignment = value; }
        }

        public bool IsCountAsByte
        {
            get { return this.isCountAsByte; }
            set { this.isCountAsByte = value; }            
        }

        public bool IsSpecifiedAlignment
        {
            get { return this.isSpecifiedAlignment; }
            set { this.isSpecifiedAlignment = value; }
        }

        public bool DateFormatEnable
        {
            get { return this.dateFormatEnable; }
            set { this.dateFormatEnable = value; }
        }

        public bool TimeFormatEnable
        {
            get { return this.timeFormatEnable; }
            set { this.timeFormatEnable = value; }
        }

        public bool LeadingZerosEnable
        {
            get { return this.leadingZerosEnable; }
            set { this.leadingZerosEnable = value; }
        }

        public bool TrailingZerosEnable
        {
            get { return this.trailingZerosEnable; }
            set { this.trailingZerosEnable = value; }
        }

        public bool GroupEngineeringUnitEnable
        {
            get { return this.groupEngineeringUnitEnable; }
            set { this.groupEngineeringUnitEnable = value; }
        }

        public bool EngineeringUnitChecked
        {
            get { return this.engineeringUnitChecked; }
            set { this.engineeringUnitChecked = value; }
        }

        public bool EngineeringUnitEnable
        {
            get { return this.engineeringUnitEnable; }
            set { this.engineeringUnitEnable = value; }
        }

        public bool EngineeringUnitLengthEnable
        {
            get { return this.engineeringUnitLengthEnable; }
            set { this.engineeringUnitLengthEnable = value; }
        }

        /// <summary>
        /// Class constructor.
        /// </summary>
        public ProcessDataCharacterPropertyPage()
        {
            this.InitializeComponent();

            // Label targets let each label's access key move focus to its field; the numeric
            // spinners are pointed at their TargetElement.
            lblAlignment.Target = cboxAlignment;
            lblDateFormat.Target = cboxDateFormat;
            lblDecimals.Target = decimalPlacesValue.TargetElement;
            lblDigits.Target = numberofDigitsValue.TargetElement;
            lblDisplayType.Target = cboxDisplayTypes;
            lblEngineeringUnit.Target = tbxEngineeringUnit;
            lblTimeFormat.Target = cboxTimeFormat;
            lblUnitLength.Target = engineeringUnitLengthValue.TargetElement;

            // Lists are filled once here, before InitializeProperty selects the stored values in
            // them.
            this.PopulateComboboxValues();

            // Both the spin buttons and typed text lead into the same write-and-read-back
            // handlers.
            this.numberofDigitsValue.ButtonClicked += new EventHandler(this.NumberofDigitsValueButtonClicked);
            this.numberofDigitsValue.TextChanged += new EventHandler(this.NumberofDigitsValueTextChanged);

            this.decimalPlacesValue.ButtonClicked += new EventHandler(this.DecimalPlacesValueButtonClicked);
            this.decimalPlacesValue.TextChanged += new EventHandler(this.DecimalPlacesValueTextChanged);

            this.engineeringUnitLengthValue.ButtonClicked += new EventHandler(this.EngineeringUnitLengthValueButtonClicked);
            this.engineeringUnitLengthValue.TextChanged += new EventHandler(this.EngineeringUnitLengthValueTextChanged);
        }

        /// <summary>
        /// Loads the three stored flags and the show-unit state into the mirror fields, then
        /// derives the enable flags from the advanced-alignment mode.
        /// </summary>
        public void SetFlags()
        {
            // These are unboxing casts, so each stored value must be a bool.
            this.IsAdvancedAlignment = (bool)this.GetProperty(propertyIsAdvancedAlignement);
            this.IsSpecifiedAlignment = (bool)this.GetProperty(propertyIsSpecifiedAlignment);
            this.IsCountAsByte = (bool)this.GetProperty(propertyIsCountAsByte);

            // Show-unit is stored as a Visibility. Only Visible counts as checked, so Hidden and
            // Collapsed both clear it.
            if ((Visibility)this.GetProperty(propertyShowEngineerUnit) == Visibility.Visible)
            {
                this.EngineeringUnitChecked = true;
            }
            else
            {
                this.EngineeringUnitChecked = false;
            }

            // Every enable flag starts on. Leading zeros and the engineering unit group stay on in
            // both modes.
            this.DateFormatEnable = true;
            this.TimeFormatEnable = true;
            this.LeadingZerosEnable = true;
            this.TrailingZerosEnable = true;
            this.GroupEngineeringUnitEnable = true;
            this.EngineeringUnitEnable = true;
            this.EngineeringUnitLengthEnable = true;

            // Without advanced alignment, the date and time formats, trailing zeros and both unit
            // fields start disabled for every display type, because UpdatePageByDisplayType uses
            // these values as its baseline.
            if (!this.IsAdvancedAlignment)
            {
                this.DateFormatEnable = false;
                this.TimeFormatEnable = false;
                this.TrailingZerosEnable = false;
                this.EngineeringUnitEnable = false;
                this.EngineeringUnitLengthEnable = false;
            }
        }

        /// <summary>
        /// Initializes the property contents.
        /// </summary>
        public override void InitializeProperty()
        {
            base.InitializeProperty();

            // The category title is looked up by resource key in the culture of the shared
            // resources.
            this.categoryName = Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties.Resources.ResourceManager.GetString(
                ProcessDataCharacterPropertyPage.nameDataCharacter, 
                Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties.Resources.Culture);

            // The guard stays raised until the end of this method, so the selection changes made
            // below show the stored values without writing them back.
            this.isPageInitialized = true;

            // Flags must be read before the alignment list is built and before the display type
            // selection enables controls.
            this.SetFlags();

            // The alignment list is rebuilt for the current mode before its stored value is
            // selected, because GetSelectedItem searches only the items the list holds.
            this.PopulateAlignmentOptions(this.IsAdvancedAlignment);

            this.chkAdvancedAlignment.IsChecked = this.IsAdvancedAlignment;
            this.chkCountAsByte.IsChecked = this.IsCountAsByte;

            // If DisplayTypeChanged runs on this selection, any change it makes to the digit count
            // is overwritten by the stored count set on the next line.
            this.cboxDisplayTypes.SelectedItem = SelectionItem.GetSelectedItem((DisplayType)this.GetProperty(propertyDisplayType), cboxDisplayTypes);
            this.numberofDigitsValue.Value = Convert.ToDouble(this.GetProperty(propertyNumberOfDigit));
            this.decimalPlacesValue.Value = Convert.ToDouble(this.GetProperty(propertyDecimalPlaces));
            this.cboxAlignment.SelectedItem = SelectionItem.GetSelectedItem(this.GetProperty(propertyAlignment), cboxAlignment, StringComparison.InvariantCultureIgnoreCase);

            // A stored format that matches a preset is selected; any other string is shown as
            // typed text. Either way it is remembered as the last committed value.
            this.oldDateFormat = (string)this.GetProperty(propertyDateFormatString);
            if (this.cboxDateFormat.Items.Contains(this.oldDateFormat))
            {
                this.cboxDateFormat.SelectedItem = this.oldDateFormat;
            }
            else
            {
                this.cboxDateFormat.Text = this.oldDateFormat;
            }

            this.oldTimeFormat = (string)this.GetProperty(propertyTimeFormatString);
            if (this.cboxTimeFormat.Items.Contains(this.oldTimeFormat))
            {
                this.cboxTimeFormat.SelectedItem = this.oldTimeFormat;
            }
            else
            {
                this.cboxTimeFormat.Text = this.oldTimeFormat;
            }
            
            this.chkEngineerUnitVisible.IsChecked = this.EngineeringUnitChecked;
            // Needs the display type chosen above, since it reads the display type list's selected
            // item.
            this.UpdateShowEngineeringGroup(this.EngineeringUnitChecked);
            this.tbxEngineeringUnit.Text = (string)this.GetProperty(propertyEngineerUnit);
            this.oldEngineeringUnit = this.tbxEngineeringUnit.Text;
            this.engineeringUnitLengthValue.Value = Convert.ToDouble(this.GetProperty(propertyEngineerUnitLength));
            // The unit text box accepts no more characters than the stored unit length, so a
            // length of 8 allows eight characters. A length of 0 leaves the WPF text box without a
            // limit.
            this.tbxEngineeringUnit.MaxLength = int.Parse(this.GetProperty(propertyEngineerUnitLength).ToString());

            this.chkLeadingZeros.IsChecked = (bool)this.GetProperty(propertyLeadingZeros);
            this.chkTrailingZeros.IsChecked = (bool)this.GetProperty(propertyTrailingZeros);

            // The alignment combo is usable only while specified alignment is on.
            this.chkSpecifiedAlignment.IsChecked = this.IsSpecifiedAlignment;
            this.cboxAlignment.IsEnabled = this.IsSpecifiedAlignment;

            this.UpdateProcessDataCharacterSample();
            this.isPageInitialized = false;
        }

        /// <summary>
        /// Refills the alignment list from either the advanced constant list or the other one. Each
        /// entry keeps the raw string as its value and shows a name localized through
        /// TextAlignment. Clearing the list drops the current selection, so callers select the
        /// stored alignment again afterwards.
        /// </summary>
        public void PopulateAlignmentOptions(bool advanced)
        {
            this.cboxAlignment.Items.Clear();
            this.cboxAlignment.DisplayMemberPath = SelectionItem.DisplayMemberPath;

            if (advanced)
            {
                foreach (string s in Constants.PDCharIPCSAlignmentTypes)
                {
                    cboxAlignment.Items.Add(new SelectionItem(s, GetLocalizedEnumDisplayName(typeof(System.Windows.TextAlignment), s)));
                }
            }
            else
            {
                foreach (string s in Constants.PDCharCS3000AlignmentTypes)
                {
                    cboxAlignment.Items.Add(new SelectionItem(s, GetLocalizedEnumDisplayName(typeof(System.Windows.TextAlignment), s)));
                }
            }
        }

        /// <summary>
        /// Populates the values of the combo boxes
        /// </summary>
        public void PopulateComboboxValues()
        {
            // The guard keeps the selection changes raised by clearing and refilling from writing
            // anything back.
            this.isPageInitialized = true;

            // Populate Display Type
            this.cboxDisplayTypes.Items.Clear();
            this.cboxDisplayTypes.DisplayMemberPath = SelectionItem.DisplayMemberPath;
            // Adds one entry per DisplayType value, in enum order, each shown by its localized
            // name.
            foreach (object value in Enum.GetValues(typeof(DisplayType)))
            {
                this.cboxDisplayTypes.Items.Add(new SelectionItem(value, PropertiesEditorBase.GetLocalizedEnumDisplayName(typeof(DisplayType), value)));
            }

            // Populate Date Format Strings
            this.cboxDateFormat.Items.Clear();
            // Preset .NET custom date format strings. A format not in this list can still be shown
            // and committed as typed text.
            this.cboxDateFormat.Items.Add("M/d/yyyy");
            this.cboxDateFormat.Items.Add("M/d/yy");
            this.cboxDateFormat.Items.Add("MM/dd/yy");
            this.cboxDateFormat.Items.Add("MM/dd/yyyy");
            this.cboxDateFormat.Items.Add("yy/MM/dd");
            this.cboxDateFormat.Items.Add("yyyy-MMM-dd");
            this.cboxDateFormat.Items.Add("dd-MMM-yy");
            this.cboxDateFormat.Items.Add("dddd, MMMM dd, yyyy");
            this.cboxDateFormat.Items.Add("MMMM dd, yyyy");
            this.cboxDateFormat.Items.Add("dddd, dd MMMM, yyyy");
            this.cboxDateFormat.Items.Add("dd MMMM, yyyy");

            // Populate Time Format Strings
            this.cboxTimeFormat.Items.Clear();
            // Preset .NET time formats: h and hh give 12-hour hours with tt as the AM/PM
            // designator, while H and HH give 24-hour hours.
            this.cboxTimeFormat.Items.Add("h:mm:ss:tt");
            this.cboxTimeFormat.Items.Add("hh:mm:ss:tt");
            this.cboxTimeFormat.Items.Add("H:mm:ss");
            this.cboxTimeFormat.Items.Add("HH:mm:ss");

            this.isPageInitialized = false;
        }

        /// <summary>
        /// Updates the page by the displayType
        /// </summary>
        /// <param name="displayType">displayType</param>
        public void UpdatePageByDisplayType(DisplayType displayType)
        {
            // Restores the check boxes from the mirror fields, applies the SetFlags baseline, then
            // switches off whatever the given display type cannot use.
            this.chkEngineerUnitVisible.IsChecked = this.EngineeringUnitChecked;
            this.chkCountAsByte.IsChecked = this.IsCountAsByte;

            // The digit and decimal spinners have no flag and start enabled. Only Hexadecimal
            // turns off the digit count.
            this.numberofDigitsValue.IsEnabled = true;
            this.grpEngineerUnit.IsEnabled = this.GroupEngineeringUnitEnable;
            this.chkEngineerUnitVisible.IsEnabled = this.GroupEngineeringUnitEnable;
            this.decimalPlacesValue.IsEnabled = true;

            this.cboxDateFormat.IsEnabled = this.DateFormatEnable;
            this.cboxTimeFormat.IsEnabled = this.TimeFormatEnable;
            this.chkTrailingZeros.IsEnabled = this.TrailingZerosEnable;
            this.chkLeadingZeros.IsEnabled = this.LeadingZerosEnable;
            this.tbxEngineeringUnit.IsEnabled = this.EngineeringUnitEnable;
            this.engineeringUnitLengthValue.IsEnabled = this.EngineeringUnitLengthEnable;

            // Each listed case sets count-as-byte itself, because the baseline above never enables
            // or disables it.
            switch (displayType)
            {
                // String keeps the digits, decimals, zero padding and unit check box, but not the
                // unit text, unit length, either format or count-as-byte.
                case DisplayType.String:
                    this.tbxEngineeringUnit.IsEnabled = false;
                    this.engineeringUnitLengthValue.IsEnabled = false;
                    this.cboxDateFormat.IsEnabled = false;
                    this.cboxTimeFormat.IsEnabled = false;
                    this.chkCountAsByte.IsEnabled = false;
                    break;
                // Date leaves only the digit count and the date format open, and the format only
                // when its flag allows it.
                case DisplayType.Date:
                    this.grpEngineerUnit.IsEnabled = false;
                    this.tbxEngineeringUnit.IsEnabled = false;
                    this.engineeringUnitLengthValue.IsEnabled = false;
                    this.chkEngineerUnitVisible.IsEnabled = false;
                    this.cboxTimeFormat.IsEnabled = false;
                    this.decimalPlacesValue.IsEnabled = false;
                    this.chkLeadingZeros.IsEnabled = false;
                    this.chkTrailingZeros.IsEnabled = false;
                    this.chkCountAsByte.IsEnabled = false;
                    break;
                // Time mirrors Date, with the time format as the only format left open.
                case DisplayType.Time:
                    this.grpEngineerUnit.IsEnabled = false;
                    this.tbxEngineeringUnit.IsEnabled = false;
                    this.engineeringUnitLengthValue.IsEnabled = false;
                    this.chkEngineerUnitVisible.IsEnabled = false;
                    this.cboxDateFormat.IsEnabled = false;
                    this.decimalPlacesValue.IsEnabled = false;
                    this.chkLeadingZeros.IsEnabled = false;
                    this.chkTrailingZeros.IsEnabled = false;
                    this.chkCountAsByte.IsEnabled = false;
                    break;
                // DateTime disables both format boxes, leaving the digit count and possibly
                // count-as-byte.
                case DisplayType.DateTime:
                    this.grpEngineerUnit.IsEnabled = false;
                    this.tbxEngineeringUnit.IsEnabled = false;
                    this.engineeringUnitLengthValue.IsEnabled = false;
                    this.chkEngineerUnitVisible.IsEnabled = false;
                    this.cboxDateFormat.IsEnabled = false;
                    this.cboxTimeFormat.IsEnabled = false;
                    this.decimalPlacesValue.IsEnabled = false;
                    this.chkLeadingZeros.IsEnabled = false;
                    this.chkTrailingZeros.IsEnabled = false;
                    // For DateTime and Hexadecimal, count-as-byte stays available only when advanced
                    // alignment is off; this throws if the check box state is null.
                    this.chkCountAsByte.IsEnabled = !this.chkAdvancedAlignment.IsChecked.Value;
                    break;
                // Under advanced alignment the unit fields follow the show-unit check box;
                // otherwise they follow flags that SetFlags has already turned off. For example,
                // advanced on with the unit shown enables both fields, and advanced off disables
                // both.
                case DisplayType.Numeric:
                    this.tbxEngineeringUnit.IsEnabled = this.IsAdvancedAlignment ? this.EngineeringUnitChecked : this.EngineeringUnitEnable;
                    this.engineeringUnitLengthValue.IsEnabled = this.IsAdvancedAlignment ? this.EngineeringUnitChecked : this.EngineeringUnitLengthEnable;
                    this.cboxDateFormat.IsEnabled = false;
                    this.cboxTimeFormat.IsEnabled = false;
                    this.decimalPlacesValue.IsEnabled = false;
                    this.chkTrailingZeros.IsEnabled = false;
                    this.chkCountAsByte.IsEnabled = false;
                    break;
                // Hexadecimal is the only type that locks the digit count. It keeps the unit group
                // and its check box enabled.
                case DisplayType.Hexadecimal:
                    this.numberofDigitsValue.IsEnabled = false;
                    this.cboxDateFormat.IsEnabled = false;
                    this.cboxTimeFormat.IsEnabled = false;
                    this.decimalPlacesValue.IsEnabled = false;
                    this.chkLeadingZeros.IsEnabled = false;
                    this.chkTrailingZeros.IsEnabled = false;
                    this.tbxEngineeringUnit.IsEnabled = false;
                    this.engineeringUnitLengthValue.IsEnabled = false;
                    this.chkCountAsByte.IsEnabled = !this.chkAdvancedAlignment.IsChecked.Value;
                    break;
                // Percentage uses the Numeric rule for the unit fields but, unlike Numeric, keeps
                // decimals and trailing zeros enabled.
                case DisplayType.Percentage:
                    this.tbxEngineeringUnit.IsEnabled = this.IsAdvancedAlignment ? this.EngineeringUnitChecked : this.EngineeringUnitEnable;
                    this.engineeringUnitLengthValue.IsEnabled = this.IsAdvancedAlignment ? this.EngineeringUnitChecked : this.EngineeringUnitLengthEnable;
                    this.cboxDateFormat.IsEnabled = false;
                    this.cboxTimeFormat.IsEnabled = false;
                    this.chkCountAsByte.IsEnabled = false;
                    break;
            }
        }

        /// <summary>
        /// UpdateProcessDataCharacterSample
        /// </summary>
        public void UpdateProcessDataCharacterSample()
        {
            // Paints rectSample with a VisualBrush of the component. Stretch and TileMode None
            // draw it once at its own size. A component that is not a Control leaves the brush
            // with no visual to draw.
            Control control = this.Component as Control;
            
            System.Windows.Media.VisualBrush brush = new System.Windows.Media.VisualBrush(control);
            brush.TileMode = System.Windows.Media.TileMode.None;
            brush.Stretch = System.Windows.Media.Stretch.None;
            this.rectSample.Fill = brush;
        }

        /// <summary>
        /// Writes the unit length, then reloads the unit text and its MaxLength from storage.
        /// MaxLength only limits further typing; it does not shorten text that is already set.
        /// </summary>
        private void EngineeringUnitLengthValueTextChanged(object sender, EventArgs e)
        {
            // The value passes through its text form, so it must be whole: 12.0 formats as "12"
            // and parses to 12.
            this.Update(propertyEngineerUnitLength, int.Parse(this.engineeringUnitLengthValue.Value.ToString()));
            this.tbxEngineeringUnit.Text = (string)this.GetProperty(propertyEngineerUnit);
            this.tbxEngineeringUnit.MaxLength = int.Parse(this.GetProperty(propertyEngineerUnitLength).ToString());
            this.UpdateProcessDataCharacterSample();
        }

        /// <summary>
        /// Same steps as the text-changed path, run for the spin buttons.
        /// </summary>
        private void EngineeringUnitLengthValueButtonClicked(object sender, EventArgs e)
        {
            this.Update(propertyEngineerUnitLength, int.Parse(this.engineeringUnitLengthValue.Value.ToString()));
            this.tbxEngineeringUnit.Text = (string)this.GetProperty(propertyEngineerUnit);
            this.tbxEngineeringUnit.MaxLength = int.Parse(this.GetProperty(propertyEngineerUnitLength).ToString());
            this.UpdateProcessDataCharacterSample();
        }

        /// <summary>
        /// Writes the decimal count and shows the stored value back, so the spinner displays what
        /// was kept rather than what was entered.
        /// </summary>
        private void DecimalPlacesValueTextChanged(object sender, EventArgs e)
        {
            this.Update(propertyDecimalPlaces, int.Parse(this.decimalPlacesValue.Value.ToString()));
            this.decimalPlacesValue.Value = Convert.ToDouble(this.GetProperty(propertyDecimalPlaces));
            this.UpdateProcessDataCharacterSample();
        }

        /// <summary>
        /// Spin-button path for the decimal count, with the same write-then-read-back steps.
        /// </summary>
        private void DecimalPlacesValueButtonClicked(object sender, EventArgs e)
        {
            this.Update(propertyDecimalPlaces, int.Parse(this.decimalPlacesValue.Value.ToString()));
            this.decimalPlacesValue.Value = Convert.ToDouble(this.GetProperty(propertyDecimalPlaces));
            this.UpdateProcessDataCharacterSample();
        }

        /// <summary>
        /// Same write-then-read-back cycle, applied to the digit count.
        /// </summary>
        private void NumberofDigitsValueTextChanged(object sender, EventArgs e)
        {
            this.Update(propertyNumberOfDigit, int.Parse(this.numberofDigitsValue.Value.ToString()));
            this.numberofDigitsValue.Value = Convert.ToDouble(this.GetProperty(propertyNumberOfDigit));
            this.UpdateProcessDataCharacterSample();
        }

        /// <summary>
        /// Spin-button path for the digit count.
        /// </summary>
        private void NumberofDigitsValueButtonClicked(object sender, EventArgs e)
        {
            this.Update(propertyNumberOfDigit, int.Parse(this.numberofDigitsValue.Value.ToString()));
            this.numberofDigitsValue.Value = Convert.ToDouble(this.GetProperty(propertyNumberOfDigit));
            this.UpdateProcessDataCharacterSample();
        }

        /// <summary>
        /// Changing the type resets or clamps the digit count before it is stored. Percentage and any
        /// unlisted type are reset to the default; String and Numeric keep counts up to 16; the
        /// date, time and Hexadecimal types keep counts up to 128. For example, 20 digits under Numeric
        /// becomes the default, and 200 under Hexadecimal becomes 128.
        /// </summary>
        private void DisplayTypeChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;

            // Index -1 occurs when the list has been cleared or has no selection; nothing is done
            // then.
            if (comboBox.SelectedIndex != -1)
            {
                // Items are the SelectionItems built in PopulateComboboxValues, whose value is the
                // DisplayType.
                DisplayType selectedDisplayType = (DisplayType)((SelectionItem)comboBox.SelectedItem).ItemValue;
                switch (selectedDisplayType)
                {
                    case DisplayType.Percentage:
                        {
                            this.numberofDigitsValue.Value = Constants.NumberOfDigitDefault;
                            break;
                        }

                    case DisplayType.String:
                    case DisplayType.Numeric:
                        {
                            if (this.numberofDigitsValue.Value > 16)
                            {
                                this.numberofDigitsValue.Value = Constants.NumberOfDigitDefault;
                            }

                            break;
                        }

                    case DisplayType.DateTime:
                    case DisplayType.Time:
                    case DisplayType.Date:
                    case DisplayType.Hexadecimal:
                        {
                            if (this.numberofDigitsValue.Value > 128)
                            {
                                this.numberofDigitsValue.Value = 128;
                            }

                            break;
                        }

                    default:
                        {
                            this.numberofDigitsValue.Value = Constants.NumberOfDigitDefault;
                            break;
                        }
                }

                // While the page is loading, the stored type is shown but not written back.
                // Enabling and the sample refresh still run, so a load sets the controls' states.
                if (!this.isPageInitialized)
                {
                   this.Update(propertyDisplayType, selectedDisplayType);
                }
                
                this.UpdatePageByDisplayType(selectedDisplayType);
                this.UpdateProcessDataCharacterSample();
            }
        }

        private void AlignmentChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;

            if (comboBox.SelectedIndex != -1)
            {
                // Writes the raw alignment string held by the item. When the page reselects the
                // alignment itself, the guard suppresses the write.
                if (!this.isPageInitialized)
                {
                    this.Update(propertyAlignment, ((SelectionItem)comboBox.SelectedItem).ItemValue);
                }

                // The sample refreshes even when the write is suppressed.
                this.UpdateProcessDataCharacterSample();
            }
        }

        /// <summary>
        /// Picking a preset writes the selected string directly; typed text goes through
        /// DateFormatStringEntered instead.
        /// </summary>
        private void DateFormatStringChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;

            if (comboBox.SelectedIndex != -1 && !this.isPageInitialized)
            {
                this.Update(propertyDateFormatString, comboBox.SelectedItem);
            }
        }

        private void DateFormatStringEntered(object sender, System.Windows.Input.KeyboardFocusChangedEventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;

            // Skips while the drop-down is open and when the text equals the last committed
            // format.
            if (!comboBox.IsDropDownOpen && !this.oldDateFormat.Equals(comboBox.Text))
            {
                try
                {
                    this.Update(propertyDateFormatString, comboBox.Text);
                    this.oldDateFormat = comboBox.Text;
                }
                catch (Exception exception)
                {
                    // On a rejected format the message is shown and oldDateFormat is left
                    // unchanged, so the same text is retried on the next focus change.
                    MessageBox.Show(exception.Message);
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// The time format follows the same select and type paths as the date format.
        /// </summary>
        private void TimeFormatStringChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;
            
            if (comboBox.SelectedIndex != -1 && !this.isPageInitialized)
            {
                this.Update(propertyTimeFormatString, comboBox.SelectedItem);
            }
        }

        private void TimeFormatStringEntered(object sender, System.Windows.Input.KeyboardFocusChangedEventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;

            // Skips while the drop-down is open or when the text is unchanged. A failed write
            // leaves oldTimeFormat unchanged for a retry.
            if (!comboBox.IsDropDownOpen && !this.oldTimeFormat.Equals(comboBox.Text))
            {
                try
                {
                    this.Update(propertyTimeFormatString, comboBox.Text);
                    this.oldTimeFormat = comboBox.Text;
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message);
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Zero padding settings are written straight from the check boxes, without refreshing the
        /// sample.
        /// </summary>
        private void IsLeadingZerosClicked(object sender, RoutedEventArgs e)
        {
            this.Update(propertyLeadingZeros, this.chkLeadingZeros.IsChecked.Value);
        }

        private void IsTrailingZerosClicked(object sender, RoutedEventArgs e)
        {
            this.Update(propertyTrailingZeros, this.chkTrailingZeros.IsChecked.Value);
        }

        /// <summary>
        /// Stored as Visible or Hidden rather than Collapsed, and only the unit fields for
        /// Numeric and Percentage are re-enabled based on the new state.
        /// </summary>
        private void IsShowEngineerUnitClicked(object sender, RoutedEventArgs e)
        {
            // The field is set first because UpdateShowEngineeringGroup, and later
            // UpdatePageByDisplayType calls, read it.
            this.EngineeringUnitChecked = this.chkEngineerUnitVisible.IsChecked.Value;

            if (this.EngineeringUnitChecked)
            {
                this.Update(propertyShowEngineerUnit, Visibility.Visible);
            }
            else
            {
                this.Update(propertyShowEngineerUnit, Visibility.Hidden);
            }

            this.UpdateShowEngineeringGroup(this.EngineeringUnitChecked);

            this.UpdateProcessDataCharacterSample();
        }

        /// <summary>
        /// Updates the page by the value of Show Engineering Unit is clicked or not.
        /// </summary>
        /// <param name="value">show engineeringUnit or not</param>
        public void UpdateShowEngineeringGroup(bool value)
        {
            // Requires a selected display type and throws if nothing is selected. Hexadecimal only
            // locks the unit length. Numeric and Percentage apply the same rule as
            // UpdatePageByDisplayType, with value in place of EngineeringUnitChecked. Other types
            // are left as they are.
            DisplayType selectedDisplayType = (DisplayType)((SelectionItem)this.cboxDisplayTypes.SelectedItem).ItemValue;
            switch (selectedDisplayType)
            {
                case DisplayType.Hexadecimal:
                    this.engineeringUnitLengthValue.IsEnabled = false;
                    break;
                case DisplayType.Numeric:
                case DisplayType.Percentage:
                    this.tbxEngineeringUnit.IsEnabled = this.IsAdvancedAlignment ? value : this.EngineeringUnitEnable;
                    this.engineeringUnitLengthValue.IsEnabled = this.IsAdvancedAlignment ? value : this.EngineeringUnitLengthEnable;
                    break;
            }
        }

        private void OnEngineerUnitLostFocus(object sender, RoutedEventArgs args)
        {
            TextBox textbox = (TextBox)sender;

            // Only changed text is written. The stored value is then shown back and becomes the
            // new committed text.
            if (!this.oldEngineeringUnit.Equals(textbox.Text))
            {
                try
                {
                    this.Update(propertyEngineerUnit, textbox.Text);
                    textbox.Text = this.GetProperty(propertyEngineerUnit).ToString();
                    this.oldEngineeringUnit = textbox.Text;
                }
                catch (Exception exception)
                {
                    // On failure the message is shown, the field is highlighted and
                    // oldEngineeringUnit is left unchanged, so leaving the box again retries the
                    // write.
                    MessageBox.Show(exception.Message);
                    args.Handled = true;
                    HighlightInput(textbox);
                }
            }
        }

        /// <summary>
        /// Enables the alignment combo along with the flag and writes the flag. It then reselects
        /// the stored alignment under the guard so that selection is not written back.
        /// </summary>
        private void IsSpecifiedAlignmentClicked(object sender, RoutedEventArgs e)
        {
            this.IsSpecifiedAlignment = this.chkSpecifiedAlignment.IsChecked.Value;
            this.cboxAlignment.IsEnabled = this.IsSpecifiedAlignment;

            this.Update(propertyIsSpecifiedAlignment, this.IsSpecifiedAlignment);

            this.isPageInitialized = true;
            this.cboxAlignment.SelectedItem = SelectionItem.GetSelectedItem(this.GetProperty(propertyAlignment), cboxAlignment, StringComparison.InvariantCultureIgnoreCase);
            this.isPageInitialized = false;
        }

        private void IsAdvancedAlignmentClicked(object sender, RoutedEventArgs e)
        {
            // The new mode is written first, since SetFlags reads it back through GetProperty.
            this.IsAdvancedAlignment = this.chkAdvancedAlignment.IsChecked.Value;
            
            this.Update(propertyIsAdvancedAlignement, this.IsAdvancedAlignment);

            // The guard covers the list rebuild and reselection, whose selection changes would
            // otherwise write the alignment.
            this.isPageInitialized = true;
            
            // SetFlags must run before UpdatePageByDisplayType, which applies the enable flags it
            // sets. For example, switching advanced off clears DateFormatEnable, so a Date type
            // leaves the date format disabled.
            this.SetFlags();
            this.PopulateAlignmentOptions(this.IsAdvancedAlignment);
            this.cboxAlignment.SelectedItem = SelectionItem.GetSelectedItem(this.GetProperty(propertyAlignment), cboxAlignment, StringComparison.InvariantCultureIgnoreCase);

            // Uses the stored display type rather than the combo's selection.
            this.UpdatePageByDisplayType((DisplayType)this.GetProperty(propertyDisplayType));
            this.isPageInitialized = false;
        }
        
        /// <summary>
        /// Mirrors and writes count-as-byte. Whether the box is enabled is decided by
        /// UpdatePageByDisplayType.
        /// </summary>
        private void IsCountAsByteClicked(object sender, RoutedEventArgs e)
        {
            this.IsCountAsByte = this.chkCountAsByte.IsChecked.Value;
            this.Update(propertyIsCountAsByte, this.IsCountAsByte);
        }
    }
}
