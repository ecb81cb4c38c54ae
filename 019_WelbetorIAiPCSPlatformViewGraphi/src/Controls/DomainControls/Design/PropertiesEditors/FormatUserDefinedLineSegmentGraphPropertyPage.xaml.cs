/*
 * Edits a line-segment graph component's title, legend, graph-area-only flag and its list of
 * axis-information entries, each with a title text, a placement and X1/X2/Y1/Y2 values. Current
 * values are read through the base class's GetProperty. Axis entries are written by looking up the
 * methods AddAxisInformation, UpdateAxisFromPage and DeleteAxisInformation on the component's
 * runtime type and invoking them by reflection. currentIndex links the list-box selection to those
 * calls, with -1 meaning no entry is selected. isPageInitialized is raised while controls are
 * filled from code so that AxisTitlePlacementChanged does not write those values back.
 * InitializeProperty must run before any reflection call, because it is what sets UDLSGraph.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.PropertiesEditors;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties;
using System.Reflection;
using System.Windows.Controls;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.Design.PropertiesEditors
{
    /// <summary>
    /// Interaction logic for FormatUserDefinedLineSegmentGraphPropertyPage.xaml
    /// </summary>
    public partial class FormatUserDefinedLineSegmentGraphPropertyPage : FormatGraphPropertiesEditorBase
    {
        /// <summary>
        /// Property names passed to GetProperty, or passed as the second argument of
        /// UpdateAxisFromPage to say which field of an axis entry to change.
        /// </summary>
        private static string propertyAxisTitleVisibility = "AxisTitleVisibility";
        private static string propertyAxisTitleOrientation = "AxisTitleOrientation";
        private static string propertyAxisInformationCollection = "AxisInformationCollection";
        private static string propertyAxisTitlePlacement = "AxisTitlePlacement";
        private static string propertyAxisTitle = "AxisTitleText";
        private static string propertyX1 = "X1";
        private static string propertyX2 = "X2";
        private static string propertyY1 = "Y1";
        private static string propertyY2 = "Y2";
        /// <summary>
        /// Method names looked up with GetMethod on the component's type, so they must match public
        /// methods there.
        /// </summary>
        private static string AddAxisInformationMethod = "AddAxisInformation";
        private static string UpdateAxisInformationMethod = "UpdateAxisFromPage";
        private static string DeleteAxisInformationMethod = "DeleteAxisInformation";
        /// <summary>
        /// Runtime type of Component, assigned in InitializeProperty; every reflection lookup below
        /// goes through it.
        /// </summary>
        Type UDLSGraph;
        /// <summary>
        /// Zero-based position of the selected axis entry in both the list box and the component's
        /// collection; -1 when nothing is selected.
        /// </summary>
        int currentIndex;
        /// <summary>
        /// Localized label with a trailing space, used as the prefix of each list-box line built in
        /// PopulateAxisInformation.
        /// </summary>
        private static string axisInformationDisplay = Common.Properties.Resources.ResourceManager.GetString("AxisInformation", Common.Properties.Resources.Culture) + " ";
        /// <summary>
        /// Reassigned from the component before nearly every use, so it mirrors the component
        /// rather than holding the page's own copy.
        /// </summary>
        DataCollection<AxisInformation> axisInformationCollection;

        public FormatUserDefinedLineSegmentGraphPropertyPage()
        {  
            InitializeComponent();

            // Points each label at its input control so the label's access key moves focus there.
            txtAxisTitleOrientation.Target = cboxAxisTitleOrientation;
            txtAxisTitlePlacement.Target = cboxAxisTitlePlacement;
            txtGraphTitle.Target = tbxGraphTitle;
            txtLabelText.Target = tbLabelText;
            txtX1.Target = X1Value.TargetElement;
            txtX2.Target = X2Value.TargetElement;
            txtY1.Target = Y1Value.TargetElement;
            txtY2.Target = Y2Value.TargetElement;
            this.Loaded += new RoutedEventHandler(OnPropertyPageLoad);
            this.Unloaded += new RoutedEventHandler(FormatUserDefinedLineSegmentGraphPropertyPage_Unloaded);

            // Raised while the combo boxes and numeric fields are filled below, so these
            // programmatic changes are not treated as user edits.
            isPageInitialized = true;
            PopulateLabelOrientations(cboxAxisTitleOrientation);

            // Fill the combo-box for TitlePlacement
            this.cboxAxisTitlePlacement.Items.Clear();
            cboxAxisTitlePlacement.DisplayMemberPath = SelectionItem.DisplayMemberPath;
            // Adds one item per TitlePlacement value, pairing the enum value with its localized
            // display name; AxisTitlePlacementChanged later reads the value back from ItemValue.
            foreach (TitlePlacement placement in Enum.GetValues(typeof(TitlePlacement)))
            {
                this.cboxAxisTitlePlacement.Items.Add(new SelectionItem(placement, PropertiesEditorBase.GetLocalizedEnumDisplayName(typeof(TitlePlacement), placement)));
            }

            // The fields are zeroed before the TextChanged handlers are attached a few lines down,
            // so these assignments cannot reach UpdateX1 and the other update methods.
            X1Value.Value = 0;
            X2Value.Value = 0;
            Y1Value.Value = 0;
            Y2Value.Value = 0;
            isPageInitialized = false;

            X1Value.TextChanged += new EventHandler(X1ValueTextChanged);
            X1Value.ButtonClicked += new EventHandler(X1ValueButtonClicked);
            X2Value.TextChanged += new EventHandler(X2ValueTextChanged);
            X2Value.ButtonClicked += new EventHandler(X2ValueButtonClicked);
            Y1Value.TextChanged += new EventHandler(Y1ValueTextChanged);
            Y1Value.ButtonClicked += new EventHandler(Y1ValueButtonClicked);
            Y2Value.TextChanged += new EventHandler(Y2ValueTextChanged);
            Y2Value.ButtonClicked += new EventHandler(Y2ValueButtonClicked);

            // No axis entry is selected until the user picks one in the list.
            currentIndex = -1;
        }

        /// <summary>
        /// unreg events,
        /// </summary>
        private void FormatUserDefinedLineSegmentGraphPropertyPage_Unloaded(object sender, RoutedEventArgs e)
        {
            // Detaches the Loaded handler, so a later Loaded event no longer calls
            // OnPropertyPageLoad to rebuild the list.
            this.Loaded -= new RoutedEventHandler(OnPropertyPageLoad);
        }

        /// <summary>
        /// X1の値を更新
        /// </summary>
        /// <param name="value">X1の値</param>
        void UpdateX1(double value)
        {
            // Without a selected entry there is nothing to update, so the edit is dropped.
            if (currentIndex != -1)
            {
                // Calls UpdateAxisFromPage(index, property name, value) on the component.
                MethodInfo MInfo = UDLSGraph.GetMethod(UpdateAxisInformationMethod);
                object[] parameters = new object[3] { currentIndex, propertyX1, value };
                axisInformationCollection = GetAxisInformationCollection();
                double tempValue = axisInformationCollection[currentIndex].X1;

                // Reflection wraps an exception thrown inside the invoked method, so its
                // InnerException carries the component's own message. That message is shown to the
                // user instead of letting the exception escape the event handler.
                try
                {
                    MInfo.Invoke(Component, parameters);
                }
                catch (Exception exp)
                {
                    if (exp.InnerException != null)
                    {
                        System.Windows.MessageBox.Show(exp.InnerException.Message);
                    }
                    else
                    {
                        System.Windows.MessageBox.Show(exp.Message);
                    }
                }
            }
        }

        /// <summary>
        /// X2の値を更新
        /// </summary>
        /// <param name="value">X2の値</param>
        void UpdateX2(double value)
        {
            // Same flow as UpdateX1, naming the X2 field.
            if (currentIndex != -1)
            {
                MethodInfo MInfo = UDLSGraph.GetMethod(UpdateAxisInformationMethod);
                object[] parameters = new object[3] { currentIndex, propertyX2, value };
                axisInformationCollection = GetAxisInformationCollection();
                double tempValue = axisInformationCollection[currentIndex].X2;

                try
                {
                    MInfo.Invoke(Component, parameters);
                }
                catch (Exception exp)
                {
                    if (exp.InnerException != null)
                    {
                        System.Windows.MessageBox.Show(exp.InnerException.Message);
                    }
                    else
                    {
                        System.Windows.MessageBox.Show(exp.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Y1の値を更新
        /// </summary>
        /// <param name="value">Y1の値</param>
        void UpdateY1(double value)
        {
            // Same flow as UpdateX1, naming the Y1 field.
            if (currentIndex != -1)
            {
                MethodInfo MInfo = UDLSGraph.GetMethod(UpdateAxisInformationMethod);
                object[] parameters = new object[3] { currentIndex, propertyY1, value };
                axisInformationCollection = GetAxisInformationCollection();
                double tempValue = axisInformationCollection[currentIndex].Y1;

                try
                {
                    MInfo.Invoke(Component, parameters);
                }
                catch (Exception exp)
                {
                    if (exp.InnerException != null)
                    {
                        System.Windows.MessageBox.Show(exp.InnerException.Message);
                    }
                    else
                    {
                        System.Windows.MessageBox.Show(exp.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Y2値の更新
        /// </summary>
        /// <param name="value">Y2値</param>
        void UpdateY2(double value)
        {
            // Same flow as UpdateX1, naming the Y2 field.
            if (currentIndex != -1)
            {
                MethodInfo MInfo = UDLSGraph.GetMethod(UpdateAxisInformationMethod);
                object[] parameters = new object[3] { currentIndex, propertyY2, value };
                axisInformationCollection = GetAxisInformationCollection();
                double tempValue = axisInformationCollection[currentIndex].Y2;

                try
                {
                    MInfo.Invoke(Component, parameters);
                }
                catch (Exception exp)
                {
                    if (exp.InnerException != null)
                    {
                        System.Windows.MessageBox.Show(exp.InnerException.Message);
                    }
                    else
                    {
                        System.Windows.MessageBox.Show(exp.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Initializes the property.
        /// </summary>
        public override void InitializeProperty()
        {
            // Runs the base setup first; the shared values read below depend on it.
            base.InitializeProperty();

            // Holds off change handlers that check this flag while the controls are loaded from
            // the component.
            isPageInitialized = true;
            this.categoryName = Common.Properties.Resources.PropertyPageLabel_FormatGraph;
            tbxGraphTitle.Text = GetProperty(propertyTextContent).ToString();
            oldGraphTitle = tbxGraphTitle.Text;
            // Every reflection call on this page needs this assignment, so none of them can run
            // before InitializeProperty.
            UDLSGraph = Component.GetType();
            // Maps the stored orientation value to the matching item in the combo box.
            cboxAxisTitleOrientation.SelectedItem = SelectionItem.GetSelectedItem(GetProperty(propertyAxisTitleOrientation), cboxAxisTitleOrientation);
            // The checkbox is ticked only for Visible; Hidden and Collapsed both leave it cleared.
            if ((Visibility)GetProperty(propertyTextVisibility) == Visibility.Visible)
            {
                chkGraphTitleVisible.IsChecked = true;
            }
            else
            {
                chkGraphTitleVisible.IsChecked = false;
            }

            if ((Visibility)GetProperty(propertyLegendVisibility) == Visibility.Visible)
            {
                chkLegendVisible.IsChecked = true;
            }
            else
            {
                chkLegendVisible.IsChecked = false;
            }
            lboxAxisLabels.Background = Brushes.White;

            // When only the graph area is shown, the axis title controls are disabled.
            if ((bool)GetProperty(propertyShowGraphAreaOnly))
            {
                chkShowGraphAreaOnly.IsChecked = true;
                EnableUDLSAxisArea(false);
            }
            else
            {
                chkShowGraphAreaOnly.IsChecked = false;
                EnableUDLSAxisArea(true);
            }
            // Unlike the graph title and legend visibility, AxisTitleVisibility is read as a bool.
            if ((bool)GetProperty(propertyAxisTitleVisibility))
            {
                chkTitleVisible.IsChecked = true;
            }
            else
            {
                chkTitleVisible.IsChecked = false;
            }

            PopulateAxisInformation();
            isPageInitialized = false;
        }

        /// <summary>
        /// Gets the axis information collection of the graph
        /// </summary>
        public DataCollection<AxisInformation> GetAxisInformationCollection()
        {
            // The explicit cast throws InvalidCastException if the property holds any other
            // non-null type.
            DataCollection<AxisInformation> axisInformationCollection = (DataCollection<AxisInformation>)GetProperty(propertyAxisInformationCollection);
            return axisInformationCollection;
        }

        /// <summary>
        /// Fills the axis list and updates the button states
        /// </summary>
        public void PopulateAxisInformation()
        {
            // Clears and rebuilds the list from the component's current collection.
            axisInformationCollection = GetAxisInformationCollection();
            lboxAxisLabels.Items.Clear();

            //populate X Axis List
            for (int i = 1; i <= axisInformationCollection.Count; i++)
            {
                this.lboxAxisLabels.Items.Add(axisInformationDisplay + i.ToString() + " : " + axisInformationCollection[i - 1].AxisTitleText);
            }

            // Restores the previous selection after the rebuild; -1 leaves the list unselected.
            lboxAxisLabels.SelectedIndex = currentIndex;
            // With entries present, Change becomes the default button and Change and Delete are
            // enabled; with none, Add is the default and the other two are disabled.
            if (axisInformationCollection.Count > 0)
            {
                btnAdd.IsDefault = false;
                btnChange.IsDefault = true;
                btnChange.IsEnabled = true;
                btnDelete.IsEnabled = true;
            }
            else
            {
                btnAdd.IsDefault = true;
                btnChange.IsDefault = false;
                btnChange.IsEnabled = false;
                btnDelete.IsEnabled = false;
            }
            // Adding stops at exactly 60 entries.
            if (lboxAxisLabels.Items.Count == 60)
            {
                btnAdd.IsEnabled = false;
            }
        }

        /// <summary>
        /// x1 button click
        /// </summary>
        void X1ValueButtonClicked(object sender, EventArgs e)
        {
            // A button click writes the value even before the page is loaded.
            UpdateX1(X1Value.Value);
        }

        /// <summary>
        /// x1 text change
        /// </summary>
        void X1ValueTextChanged(object sender, EventArgs e)
        {
            // Text edits are written only once the page is loaded, so values set before then are
            // not pushed to the component.
            if (IsLoaded == true)
            {
                UpdateX1(X1Value.Value);
            }
        }

        /// <summary>
        /// x2 button click
        /// </summary>
        void X2ValueButtonClicked(object sender, EventArgs e)
        {
            UpdateX2(X2Value.Value);
        }

        /// <summary>
        /// x2 text change
        /// </summary>
        void X2ValueTextChanged(object sender, EventArgs e)
        {
            if (IsLoaded == true)
            {
                UpdateX2(X2Value.Value);
            }
        }

        /// <summary>
        /// y1 button click
        /// </summary>
        void Y1ValueButtonClicked(object sender, EventArgs e)
        {
            UpdateY1(Y1Value.Value);
        }

        /// <summary>
        /// y1 text change
        /// </summary>
        void Y1ValueTextChanged(object sender, EventArgs e)
        {
            if (IsLoaded == true)
            {
                UpdateY1(Y1Value.Value);
            }
        }
        /// <summary>
        /// y2 button click
        /// </summary>
        void Y2ValueButtonClicked(object sender, EventArgs e)
        {
            UpdateY2(Y2Value.Value);
        }

        /// <summary>
        /// y2 text change
        /// </summary>
        void Y2ValueTextChanged(object sender, EventArgs e)
        {
            if (IsLoaded == true)
            {
                UpdateY2(Y2Value.Value);
            }
        }

        /// <summary>
        /// Rebuilds the axis list each time the page is loaded.
        /// </summary>
        void OnPropertyPageLoad(object o, EventArgs e)
        {
            PopulateAxisInformation();
        }

        /// <summary>
        /// set the value of IsShowGraphArea checkbox from the parameter
        /// </summary>
        private void IsShowGraphAreaClicked(object sender, RoutedEventArgs e)
        {
            // The base helper writes the checkbox state to the component; the axis title controls
            // are then enabled or disabled to match.
            UpdateShowGraphAreaOnly(sender);

            if (chkShowGraphAreaOnly.IsChecked == true)
            {
                EnableUDLSAxisArea(false);
            }
            else
            {
                EnableUDLSAxisArea(true);
            }
        }

        /// <summary>
        /// Enable/Disable the UDLS graph axis area
        /// </summary>
        /// <param name="value">True/False</param>
        public void EnableUDLSAxisArea(bool value)
        {
            // Covers the orientation, placement and title-visibility controls; the axis list and
            // the X/Y fields are left unchanged.
            cboxAxisTitleOrientation.IsEnabled = value;
            cboxAxisTitlePlacement.IsEnabled = value;
            chkTitleVisible.IsEnabled = value;
        }

        /// <summary>
        /// This function is called when [add axis title text] button is clicked.
        /// </summary>
        private void AddAxisTitleText(object sender, RoutedEventArgs e)
        {
            // An Enter key press on the default button does not move focus, so this check limits
            // adding to Enter in the label text box or a direct click on Add.
            if (tbLabelText.IsFocused == true || btnAdd.IsFocused == true)
            {
                MethodInfo MInfo = UDLSGraph.GetMethod(AddAxisInformationMethod);
                // The new entry carries only its title text; all its other fields keep the values
                // AxisInformation gives them.
                AxisInformation newAxisInfo = new AxisInformation();
                newAxisInfo.AxisTitleText = tbLabelText.Text;
                object[] parameters = new object[] { newAxisInfo };
                MInfo.Invoke(Component, parameters);
                // Selects the last item now in the list box and moves the button state to the
                // non-empty layout.
                lboxAxisLabels.SelectedIndex = lboxAxisLabels.Items.Count - 1;
                btnAdd.IsDefault = false;
                btnChange.IsDefault = true;
                btnChange.IsEnabled = true;
                btnDelete.IsEnabled = true;
                // Same 60-entry cap as in PopulateAxisInformation.
                if (lboxAxisLabels.Items.Count == 60)
                {
                    btnAdd.IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// This function is called when [change axis title text] button is clicked.
        /// </summary>
        private void ChangeAxisTitleText(object sender, RoutedEventArgs e)
        {
            // Same focus rule as AddAxisTitleText, applied to the Change button.
            if (tbLabelText.IsFocused == true || btnChange.IsFocused == true)
            {
                if (lboxAxisLabels.SelectedIndex != -1)
                {
                    axisInformationCollection = GetAxisInformationCollection();
                    MethodInfo MInfo = UDLSGraph.GetMethod(UpdateAxisInformationMethod);
                    // Passes currentIndex, which AxisInformationSelectedChanged keeps equal to the
                    // list's SelectedIndex, and names the title-text field.
                    object[] parameters = new object[3] { currentIndex, propertyAxisTitle, tbLabelText.Text };
                    MInfo.Invoke(Component, parameters);
                }
            }
        }

        /// <summary>
        /// This function is called when [delete axis title text] button is clicked.
        /// </summary>
        private void DeleteAxisTitleText(object sender, RoutedEventArgs e)
        {
            // Deletes only when an entry is selected.
            if (currentIndex != -1)
            {
                axisInformationCollection = GetAxisInformationCollection();
                MethodInfo MInfo = UDLSGraph.GetMethod(DeleteAxisInformationMethod);
                object[] parameters = new object[1] { currentIndex };
                MInfo.Invoke(Component, parameters);
                // Moves the selection back one place unless it is already the first. For example,
                // deleting index 2 leaves currentIndex at 1, and deleting index 0 leaves it at 0.
                if (currentIndex > 0)
                {
                    currentIndex--;
                }

                // An empty list box resets the text, the buttons and the X/Y fields, and clears
                // the selection.
                if (lboxAxisLabels.Items.Count == 0)
                {
                    tbLabelText.Text = "";
                    btnAdd.IsDefault = true;
                    btnChange.IsDefault = false;
                    btnChange.IsEnabled = false;
                    btnDelete.IsEnabled = false;
                    X1Value.Value = 0;
                    X2Value.Value = 0;
                    Y1Value.Value = 0;
                    Y2Value.Value = 0;
                    currentIndex = -1;
                }
                // After a delete the count is below the cap, so Add is enabled again.
                btnAdd.IsEnabled = true;
            }
        }

        /// <summary>
        /// change value when axis title list is clicked.
        /// </summary>
        public void AxisInformationSelectedChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            ListBox lbox = (sender as ListBox);
            // SelectedIndex is -1 when the selection is cleared, for example by Items.Clear; the
            // fields keep their current values in that case.
            if (lbox.SelectedIndex != -1)
            {
                // The flag stops the placement combo change below from being written back to the
                // component.
                isPageInitialized = true;
                currentIndex = lbox.SelectedIndex;
                axisInformationCollection = GetAxisInformationCollection();
                tbLabelText.Text = axisInformationCollection[currentIndex].AxisTitleText;
                // Moving focus to the label text box lets the focus checks in AddAxisTitleText and
                // ChangeAxisTitleText pass when Enter is pressed.
                tbLabelText.Focus();
                cboxAxisTitlePlacement.SelectedItem = SelectionItem.GetSelectedItem(axisInformationCollection[currentIndex].AxisTitlePlacement, cboxAxisTitlePlacement);
                X1Value.Value = axisInformationCollection[currentIndex].X1;
                X2Value.Value = axisInformationCollection[currentIndex].X2;
                Y1Value.Value = axisInformationCollection[currentIndex].Y1;
                Y2Value.Value = axisInformationCollection[currentIndex].Y2;
                isPageInitialized = false;
            }
        }

        /// <summary>
        /// to visible/hidden the axis title
        /// </summary>
        private void IsShowTitleClicked(object sender, RoutedEventArgs e)
        {
            // The base helper writes the checkbox state to the component under the
            // AxisTitleVisibility property name.
            UpdateAxisTitleVisibility(sender, propertyAxisTitleVisibility);
        }

        /// <summary>
        /// axis title orientation
        /// </summary> 
        public void AxisTitleOrientationChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // The base helper writes the selected orientation to the component under the
            // AxisTitleOrientation property name.
            UpdateAxisTitleOrientation(sender, propertyAxisTitleOrientation);
        }

        /// <summary>
        /// title Placement
        /// </summary>
        public void AxisTitlePlacementChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;
            // Skips selections made from code while the flag is raised, and skips a combo box with
            // no selection.
            if (!isPageInitialized && comboBox.SelectedIndex != -1)
            {
                MethodInfo MInfo = UDLSGraph.GetMethod(UpdateAxisInformationMethod);
                // Placement is stored per axis entry, so it goes through UpdateAxisFromPage for
                // the selected index rather than as a graph-wide property.
                object[] parameters = new object[3] { currentIndex, propertyAxisTitlePlacement, (TitlePlacement)((SelectionItem)comboBox.SelectedItem).ItemValue };
                axisInformationCollection = GetAxisInformationCollection();
                // The call is made only when the component has entries and one of them is
                // selected.
                if (axisInformationCollection.Count > 0 && currentIndex != -1)
                {
                    MInfo.Invoke(Component, parameters);
                }
            }
        }
    }
}
