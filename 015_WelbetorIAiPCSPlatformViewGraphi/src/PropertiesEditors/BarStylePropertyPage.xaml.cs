using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using System.Windows.Input;

using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.PropertiesEditors
{
    public partial class BarStylePropertyPage : DisplayPropertiesEditorBase
    {
        #region Fields
        /// <summary>
        /// Contains an array of radio buttons for fill type selections.
        /// </summary>
        private RadioButton[] radiobuttons = new RadioButton[6];

        /// <summary>
        /// Contains the collection of graph series.
        /// </summary>
        private DataCollection<Series> graphSeriesCollection;

        /// <summary>
        /// RadioButton for fill selection.
        /// </summary>
        private RadioButton radTransparent = new RadioButton();

        /// <summary>
        /// RadioButton for fill selection.
        /// </summary>
        private RadioButton radSolidColor = new RadioButton();

        /// <summary>
        /// RadioButton for fill selection.
        /// </summary>
        private RadioButton radGradient = new RadioButton();

        /// <summary>
        /// RadioButton for fill selection.
        /// </summary>
        private RadioButton radPattern = new RadioButton();

        /// <summary>
        /// RadioButton for fill selection.
        /// </summary>
        private RadioButton radTexture = new RadioButton();

        /// <summary>
        /// RadioButton for fill selection.
        /// </summary>
        private RadioButton radPicture = new RadioButton();
        #endregion Fields

        #region Constructor
        /// <summary>
        /// Constructs an instance of the BarStylePropertyPage.
        /// </summary>
        public BarStylePropertyPage()
        {
            // Initialize the page
            InitializeComponent();
            // Each label's Target makes its access key (the letter after the underscore in its
            // Content) move focus to the matching combo box.
            this.lblSeriesName.Target = this.cboxSeriesNames;
            this.txtStyle.Target = this.cboxBorderStyles;
            this.txtThickness.Target = this.cboxBorderThickness;
            this.txtFillItem.Target = this.cboxColorItems;

            // Pass controls to abstract base class.
            PopulateBorderSelection(cboxBorderStyles, cboxBorderThickness);

            // Subscribe to Unloaded event for any cleanup
            this.Unloaded += new RoutedEventHandler(BarStylePropertyPage_Unloaded);

            // Add control event handlers.
            this.Loaded += new RoutedEventHandler(this.OnLoad);

            // Initialize radio buttons
            radTransparent.Margin = new Thickness(9, 3, 0, 7);
            radTransparent.Content = Properties.Resources.PropertyPageLabel_Transparent;

            radSolidColor.Margin = new Thickness(9, 0, 0, 7);
            radSolidColor.Content = Properties.Resources.PropertyPageLabel_Solid;

            radGradient.Margin = new Thickness(9, 0, 0, 7);
            radGradient.Content = Properties.Resources.PropertyPageLabel_Gradient;

            radPattern.Margin = new Thickness(9, 0, 0, 7);
            radPattern.Content = Properties.Resources.PropertyPageLabel_Pattern;

            radTexture.Margin = new Thickness(9, 0, 0, 7);
            radTexture.Content = Properties.Resources.PropertyPageLabel_Texture;

            radPicture.Margin = new Thickness(9, 0, 0, 11);
            radPicture.Content = Properties.Resources.PropertyPageLabel_Picture;

            //Add Event Handler for Fill Type
            radTransparent.Checked += new RoutedEventHandler(this.LoadBarStyleDisplayPage);
            // All six buttons share one handler. Checked fires only for the button that becomes
            // checked, so unchecking never reloads the frame.
            radSolidColor.Checked += new RoutedEventHandler(this.LoadBarStyleDisplayPage);
            radGradient.Checked += new RoutedEventHandler(this.LoadBarStyleDisplayPage);
            radPattern.Checked += new RoutedEventHandler(this.LoadBarStyleDisplayPage);
            radTexture.Checked += new RoutedEventHandler(this.LoadBarStyleDisplayPage);
            radPicture.Checked += new RoutedEventHandler(this.LoadBarStyleDisplayPage);

            // Populate the radiobutton array
            radiobuttons[0] = this.radTransparent;
            radiobuttons[1] = this.radSolidColor;
            radiobuttons[2] = this.radGradient;
            radiobuttons[3] = this.radPattern;
            radiobuttons[4] = this.radTexture;
            radiobuttons[5] = this.radPicture;

            RadioButtonCollection = radiobuttons;
        }
        #endregion Constructor

        #region Methods
        /// <summary>
        /// Unsubscribes from this.Loaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BarStylePropertyPage_Unloaded(object sender, RoutedEventArgs e)
        {
            // A new delegate for the same instance and method compares equal, so this detaches the
            // handler added in the constructor. A later Loaded therefore does not repopulate the
            // page.
            this.Loaded -= new RoutedEventHandler(this.OnLoad);
        }

        #region Initialization
        /// <summary>
        /// Initializes the base class's selected object property and category name.
        /// </summary>
        public override void InitializeProperty()
        {
            base.InitializeProperty();

            this.categoryName = Properties.Resources.PropertyPageLabel_BarStyle;

            if (cboxSeriesNames.SelectedIndex != -1)
            {
                SetSeriesProperties();
            }
        }

        /// <summary>
        /// Gets the series collection
        /// </summary>
        /// <returns>The series collection</returns>
        public DataCollection<Series> GetDataCollection()
        {

            // Get the Data Collection from the Property Editor infrastructure
            DataCollection<Series> series =
                (DataCollection<Series>)
                GetProperty(DisplayPropertiesEditorBase.propertySeriesCollection);
            return series;
        }

        /// <summary>
        /// Sets the initial properties based on the selected series.
        /// </summary>
        public void PopulateGraphSeries()
        {
            // While this flag is true, LineStyleChanged and LineThicknessChanged do not write to
            // the series. Filling the controls then never changes the model.
            isPageInitialized = true;
            
            this.graphSeriesCollection = GetDataCollection();

            this.cboxSeriesNames.Items.Clear();

            
            SeriesIndex = 0;
            
            this.cboxColorItems.Items.Clear();
            
            cboxColorItems.DisplayMemberPath = SelectionItem.DisplayMemberPath;
            
            PopulateColorItems(cboxColorItems, SeriesIndex, true);
            
            // Sort the ListBox
            SortDescription sd = new SortDescription();
            sd.Direction = System.ComponentModel.ListSortDirection.Ascending;
            sd.PropertyName = SelectionItem.SortingMemberPath;
            
            this.cboxColorItems.Items.SortDescriptions.Add(sd);
            
            for (int i = 0; i < this.graphSeriesCollection.Count; i++)
            {
                this.cboxSeriesNames.Items.Add(
                    this.graphSeriesCollection[i].SeriesName);
            }

            // The flag is cleared before a series is selected. SetSeriesProperties, reached
            // through SeriesChanged, sets and clears it again itself.
            isPageInitialized = false;

            if (this.graphSeriesCollection.Count > 0)
            {
                // Setting SelectedValue raises SeriesChanged, which loads the first series' border
                // and fill settings.
                cboxSeriesNames.SelectedValue =
                    this.graphSeriesCollection[0].SeriesName;
            }
            else
            {
                // With no series there is nothing to read, so the controls show defaults. No write
                // happens, because the change handlers also require at least one series.
                cboxBorderStyles.SelectedItem = LineStyle.Solid;
                cboxBorderThickness.SelectedItem = 1.0;
                this.cboxColorItems.SelectedIndex = 0;
            }
        }
        #endregion

        #region Page Event Handlers
        /// <summary>
        /// Loads the display page frame for the selected fill type
        /// </summary>
        /// <param name="sender">A RadioButton sender</param>
        /// <param name="e">RoutedEventArgs parameter</param>
        private void LoadBarStyleDisplayPage(object sender, RoutedEventArgs e)
        {
            // SeriesIndex follows the selected series, and falls back to 0 when the collection is
            // empty.
            if (this.graphSeriesCollection.Count > 0)
            {
                SeriesIndex = this.cboxSeriesNames.SelectedIndex;
            }
            else
            {
                SeriesIndex = 0;
            }

            Frame displayPageFrame = LoadDisplayPageFrame(radiobuttons, SeriesIndex);
            // Child 0 of stackDisplay is the fill-item grid and child 1 is the fill display frame.
            // The old frame is removed first so that exactly one frame follows the grid.
            if (stackDisplay.Children.Count > 1)
            {
                stackDisplay.Children.RemoveAt(1);
            }
            stackDisplay.Children.Insert(1, displayPageFrame);
       }

        /// <summary>
        /// Initializes the page on loading.
        /// </summary>
        /// <param name="o">Represents the object sending this event</param>
        private void OnLoad(object o, EventArgs e)
        {
            PopulateGraphSeries();
        }
        #endregion

        #region Item Selection Event Handlers
        /// <summary>
        /// Sets the series properties when the selected series changes.
        /// </summary>
        /// <param name="sender">Represents the object sending this event.</param>
        /// <param name="e">An instance for SelectionChangedEventArgs parameter.</param>
        private void SeriesChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox target = (ComboBox)sender;

            // SelectedIndex is -1 when nothing is selected, for example after the items are
            // cleared. SetSeriesProperties indexes the series by that value.
            if (target.SelectedIndex != -1)
            {
                SetSeriesProperties();
            }
        }

        /// <summary>
        ///  Sets the series properies.
        /// </summary>
        public void SetSeriesProperties()
        {
            // Clearing the selection first makes the later assignment of 0 always raise
            // ColorItemChanged, even when item 0 was already selected.
            this.cboxColorItems.SelectedIndex = -1;

            isPageInitialized = true;
            this.graphSeriesCollection = GetDataCollection();

            SeriesIndex = this.cboxSeriesNames.SelectedIndex;

            this.cboxBorderStyles.SelectedItem =
                BarStyle.GetBorderStyle(
                graphSeriesCollection[this.cboxSeriesNames.SelectedIndex]);

            // Rounded to two decimals for display, e.g. 1.2345 becomes 1.23. Text is set rather
            // than SelectedItem so that values not in the list still show.
            double thickness =
                Math.Round(BarStyle.GetBorderThickness(
                graphSeriesCollection[this.cboxSeriesNames.SelectedIndex]),2);
            this.cboxBorderThickness.Text = thickness.ToString();
 
            isPageInitialized = false;

            this.cboxColorItems.SelectedIndex = 0;
        }

        /// <summary>
        /// Sets the border style when the LineStyle entry changes.
        /// </summary>
        /// <param name="sender">Represents the object sending this event.</param>
        /// <param name="e">SelectionChangedEventArgs param</param>
        private void LineStyleChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox target = (ComboBox)sender;

            // Writes only for a real selection made by the user, when a series exists.
            if (target.SelectedIndex != -1 &&
                !isPageInitialized &&
                this.graphSeriesCollection.Count > 0)
            {
                BarStyle.SetBorderStyle(
                    this.graphSeriesCollection[this.cboxSeriesNames.SelectedIndex],
                    (LineStyle)(target.SelectedItem));
            }
        }

        /// <summary>
        /// Sets the border thickness when the LineThickness entry changes
        /// </summary>
        /// <param name="sender">Represents the object sending this event</param>
        /// <param name="e">SelectionChangedEventArgs param</param>
        private void LineThicknessChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox target = (ComboBox)sender;

            if (target.SelectedIndex != -1 &&
                !isPageInitialized &&
                this.graphSeriesCollection.Count > 0)
            {
                BarStyle.SetBorderThickness(
                    this.graphSeriesCollection[this.cboxSeriesNames.SelectedIndex],
                    Convert.ToDouble((target.SelectedItem)));
            }
        }

        /// <summary>
        /// Sets the border thickness when the user enteres a value not selected from the list
        /// </summary>
        /// <param name="sender">Represents the object sending this event</param>
        /// <param name="args">KeyboardFocusChangedEventArgs param</param>
        private void LineThicknessEntered(object sender, KeyboardFocusChangedEventArgs args)
        {
            ComboBox target = (ComboBox)sender;

            // A null Text becomes an empty string. Converting an empty string still fails below,
            // so the message is shown.
            if (String.IsNullOrEmpty(target.Text))
            {
                target.Text = String.Empty;
            }

            // While the drop-down is open the choice comes from the list, and LineThicknessChanged
            // handles it.
            if (!target.IsDropDownOpen && this.graphSeriesCollection.Count > 0)
            {
                try
                {
                    BarStyle.SetBorderThickness(
                        this.graphSeriesCollection[this.cboxSeriesNames.SelectedIndex],
                        Convert.ToDouble(target.Text));

                    // The value is read back from the series, so the box shows what was stored
                    // rather than what was typed.
                    double thickness =
                        Math.Round(BarStyle.GetBorderThickness(
                        graphSeriesCollection[this.cboxSeriesNames.SelectedIndex]), 2);
                    target.Text = thickness.ToString();
                }
                catch (Exception exc)
                {
                    // Marking PreviewLostKeyboardFocus handled cancels the focus change, so the
                    // user stays in the box with the rejected text.
                    MessageBox.Show(exc.Message);
                    // stop further processing of event
                    args.Handled = true;
                }
            }
        }

        /// <summary>
        /// Sets the color properties when the colours selection item changes.
        /// </summary>
        /// <param name="sender">Represents the object sending this event.</param>
        /// <param name="e">SelectionChangedEventArgs param</param>
        private void ColorItemChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox target = (ComboBox)sender;

            if (target.SelectedIndex != -1)
            {
                // The flag stays set while the fill controls are reset, so reapplying the fill
                // type does not count as a user edit.
                isPageInitialized = true;
                StackDisplay = stackDisplay;
                SetPropertyName(cboxColorItems);
                // All buttons are unchecked first. Any button checked afterwards then raises
                // Checked, even if it was checked for the previous item.
                RadioButtonCollection[0].IsChecked = false;
                RadioButtonCollection[1].IsChecked = false;
                RadioButtonCollection[2].IsChecked = false;
                RadioButtonCollection[3].IsChecked = false;
                RadioButtonCollection[4].IsChecked = false;
                RadioButtonCollection[5].IsChecked = false;
                SetFillType(RadioButtonCollection, SeriesIndex );

                isPageInitialized = false;
            }
        }
        #endregion
        #endregion
    }

    /// <summary>
    /// A class for selection items used in ListBox or ComboBox control.
    /// </summary>
    public class SelectionItem : System.ComponentModel.INotifyPropertyChanged
    {
        #region Fields
        /// <summary>
        /// Data member of a generic object
        /// </summary>
        private object itemValue;

        /// <summary>
        /// Display value of the item
        /// </summary>
        private string displayValue;
        #endregion Fields

        #region Constructors
        /// <summary>
        /// Constructs an instance of the SelectionItem class.
        /// </summary>
        public SelectionItem(){}

        /// <summary>
        /// Constructs an instance of the SelectionItem class.
        /// </summary>
        /// <param name="selection">Will contain value of the selection</param>
        /// <param name="display">Will contain display string for the selection</param>
        public SelectionItem(object selection, string display)
        {
            // Both values are fixed at construction; there are no setters.
            this.itemValue = selection;
            this.displayValue = display;
        }
        #endregion Constructors

        #region Methods
        #region Properties
        /// <summary>
        /// Gets the value this object represents.
        /// </summary>
        public object ItemValue
        {
            get
            {
                return this.itemValue;
            }
        }

        /// <summary>
        /// Gets the string that represents the itemValue.
        /// </summary>
        public string DisplayValue
        {
            get
            {
                return this.displayValue;
            }
        }

        /// <summary>
        /// Gets the string used for display purposes.
        /// </summary>
        public static string DisplayMemberPath
        {
            get
            {
                // This must match the DisplayValue property name. Bindings resolve it by string,
                // so renaming the property silently blanks the list.
                return "DisplayValue";
            }
        }
        /// <summary>
        /// Gets the string used for sorting purposes.
        /// </summary>
        public static string SortingMemberPath
        {
            get
            {
                // This must match the ItemValue property name. The sort in PopulateGraphSeries
                // looks it up by string.
                return "ItemValue";
            }
        }

        /// <summary>
        /// Overridden ToString method. Returns the string for the type.
        /// </summary>
        /// <returns>
        /// The display name for the contained selection
        /// </returns>
        public override string ToString()
        {
            // A ComboBox with no DisplayMemberPath shows this text. It is null for an item made
            // with the parameterless constructor.
            return this.displayValue;
        }
        #endregion Properties

        #region Utility Methods

        /// <summary>
        /// Gets the SelectionItem for the contents passed in value
        /// </summary>
        /// <param name="value">
        /// The value of the selected item
        /// </param>
        /// <param name="combobox">
        /// The combobox to search
        /// </param>
        /// <returns>
        /// The selected SelectionItem
        /// </returns>
        public static SelectionItem GetSelectedItem(object value, System.Windows.Controls.ComboBox combobox)
        {
            // When nothing matches, an empty item with null value and text is returned, never
            // null. Every entry must be a SelectionItem with a non-null ItemValue, or the cast or
            // Equals throws.
            SelectionItem returnItem = new SelectionItem();

            for (int i = 0; i < combobox.Items.Count; i++)
            {
                SelectionItem currentItem = (SelectionItem)combobox.Items[i];

                // The loop does not stop at a match, so with duplicate values the last match wins.
                if (currentItem.ItemValue.Equals(value))
                {
                    returnItem = currentItem;
                }
            }
            
            return returnItem;
        }

        /// <summary>
        /// Gets the SelectionItem for the contents passed in value
        /// </summary>
        /// <param name="value">
        /// The value of the selected item
        /// </param>
        /// <param name="combobox">
        /// The combobox to search
        /// </param>
        /// <returns>
        /// The selected SelectionItem
        /// </returns>
        public static SelectionItem GetSelectedItem(object value, System.Windows.Controls.ComboBox combobox,StringComparison ignoreCase)
        {
            // This overload requires the value and every ItemValue to be strings. The
            // StringComparison decides case handling, e.g. OrdinalIgnoreCase.
            SelectionItem returnItem = new SelectionItem();
            string value_to_be_found = (string)value;

            for (int i = 0; i < combobox.Items.Count; i++)
            {
                SelectionItem currentItem = (SelectionItem)combobox.Items[i];
                string currentItemValue = (string)currentItem.ItemValue;

                if (currentItemValue.Equals( value_to_be_found, ignoreCase))
                {
                    // As in the other overloads, the last match wins.
                    returnItem = currentItem;
                }
            }

            return returnItem;
        }

        /// <summary>
        /// Gets the SelectionItem for the contents passed in value
        /// </summary>
        /// <param name="value">
        /// The value of the selected item
        /// </param>
        /// <param name="listbox">
        /// The listbox to search
        /// </param>
        /// <returns>
        /// The selected SelectionItem
        /// </returns>
        public static SelectionItem GetSelectedItem(object value, System.Windows.Controls.ListBox listbox)
        {
            // Same rules as the ComboBox overload: an empty item when nothing matches, and the
            // last match wins.
            SelectionItem returnItem = new SelectionItem();

            for (int i = 0; i < listbox.Items.Count; i++)
            {
                SelectionItem currentItem = (SelectionItem)listbox.Items[i];

                if (currentItem.ItemValue.Equals(value))
                {
                    returnItem = currentItem;
                }
            }

            return returnItem;
        }
        #endregion Utility Methods
        #endregion Methods

        #region INotifyPropertyChanged Members
        /// <summary>
        /// The event declaration for INotifyPropertyChanged interface.
        /// This event is raised when a particlular member property of a class has been changed
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }
        #endregion INotifyPropertyChanged Members
    }
}
