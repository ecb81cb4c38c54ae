/*
 * Edits a dual-axis graph component: graph title, gridlines, legend, graph-area-only mode, and
 * per-axis settings for visibility, line marker, title and label list. When the page loads, the
 * axis combo box is filled with every property of type AxisLabelsInformation. Picking an axis
 * stores that property name in axisType, and SetAxisProperties reloads all axis controls from the
 * component. The axis's other settings are reached by swapping "Label" in that name. Label add,
 * change and remove call methods on the component's runtime type by reflection, so
 * InitializeProperty must run first to set graphType.
 */
using System;
using System.Text;
using System.Windows;
using System.Reflection;
using System.Windows.Controls;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common;
using CommonResources = Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties.Resources;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.PropertiesEditors;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.Design.PropertiesEditors
{
    /// <summary>
    /// Interaction logic for FormatDualAxisGraphPropertyPage.xaml
    /// </summary>
    public partial class FormatDualAxisGraphPropertyPage : FormatGraphPropertiesEditorBase
    {
        /// <summary>
        /// Name fragments for the axis's other settings. For an axis property named, say,
        /// "PrimaryLabel", Replace("Label", "TitleText") gives "PrimaryTitleText". Replace swaps
        /// every "Label" in the name.
        /// </summary>
        static string propertyLabel = "Label";
        static string propertyTitleVisibility = "TitleVisibility";
        static string propertyTitleText = "TitleText";
        static string propertyLineMarkerVisibility = "LineMarkerVisibility";
        static string propertyTitleOrientation = "TitleOrientation";
        /// <summary>
        /// Public method names looked up with GetMethod on graphType and invoked on Component.
        /// </summary>
        static string addAxisLabelmethod = "AddAxisLabel";
        static string updateAxisLabelmethod = "UpdateAxisLabelText";
        static string deleteAxisLabelmethod = "RemoveAxisLabel";

        /// <summary>
        /// Localized prefix plus a trailing space, used in list entries of the form
        /// "&lt;prefix&gt;2 : text".
        /// </summary>
        static string axisLabelDisplay = CommonResources.ResourceManager.GetString("AxisLabel",CommonResources.Culture) + ' ';

        /// <summary>
        /// Zero-based index of the label being edited in lboxAxisLabels, or -1 when there is none.
        /// Change and Delete do nothing at -1.
        /// </summary>
        int currentIndex;
        /// <summary>
        /// Last axis title written or loaded. AxisTitleEntered compares against it so an unchanged
        /// title is not written again.
        /// </summary>
        string oldAxisTitle = "";
        /// <summary>
        /// Name of the AxisLabelsInformation property for the selected axis. It stays empty until
        /// the axis combo box has a selection.
        /// </summary>
        string axisType = String.Empty;
        System.Type graphType;

        public FormatDualAxisGraphPropertyPage() : base()
        {
            InitializeComponent();
            txtAxisTitle.Target = tbxAxisTitle;
            txtAxisTitleOrientation.Target = cboxAxisTitleOrientation;
            txtAxisType.Target= cboxAxisType;
            txtGraphTitle.Target = tbxGraphTitle;
            txtGridline.Target = cbxGridlines;
            txtLabelOrientation.Target = cboxAxisLabelOrientation;
            txtLabelText.Target = tbLabelText;

            // The flag is raised only while the orientation and gridline combo boxes are filled in
            // code.
            isPageInitialized = true;

            PopulateLabelOrientations(cboxAxisLabelOrientation);
            PopulateLabelOrientations(cboxAxisTitleOrientation);

            PopulateShowGridlines(cbxGridlines);

            isPageInitialized = false;

            // The Unloaded handler detaches this Loaded handler, so loading the page again after
            // an unload does not refill the axis list.
            this.Loaded += FormatDualAxisGraphPropertyPage_Loaded;
            this.Unloaded += FormatDualAxisGraphPropertyPage_Unloaded;

            currentIndex = 0;     
        }

        void FormatDualAxisGraphPropertyPage_Unloaded(object sender, RoutedEventArgs e)
        {
            this.Loaded -= FormatDualAxisGraphPropertyPage_Loaded;
        }

        void FormatDualAxisGraphPropertyPage_Loaded(object sender, RoutedEventArgs e)
        {
            // Cleared first so that repeated Loaded events do not add duplicate axis entries.
            cboxAxisType.Items.Clear();
            cboxAxisType.DisplayMemberPath = SelectionItem.DisplayMemberPath;
            foreach (System.ComponentModel.PropertyDescriptor propertyDes in propertiesCollection)
            {
                if (propertyDes.PropertyType.Equals(typeof(AxisLabelsInformation)))
                {
                    cboxAxisType.Items.Add(new SelectionItem(propertyDes.Name, PropertiesEditorBase.GetLocalizedEnumDisplayName(
                       typeof(AxisLabelsInformation), propertyDes.Name)));
                }
            }

            // Selecting the first axis raises AxisTypeSelectedChanged, which sets axisType and
            // loads that axis.
            cboxAxisType.SelectedIndex = 0;
        }

        public override void InitializeProperty()
        {
            // The base runs first, and graphType is captured last. Label edits depend on graphType
            // being set here.
            base.InitializeProperty();

            isPageInitialized = true;

            categoryName = CommonResources.PropertyPageLabel_FormatGraph;

            tbxGraphTitle.Text = GetProperty(propertyTextContent).ToString();
            oldGraphTitle = tbxGraphTitle.Text;

            cbxGridlines.SelectedItem = SelectionItem.GetSelectedItem(
                GetProperty(propertyShowGridLines), cbxGridlines);

            // Any value other than Visible, such as Collapsed or Hidden, leaves the box unchecked.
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

            // Graph-area-only mode turns off every axis control, matching IsShowGraphAreaClicked.
            if ((bool)GetProperty(propertyShowGraphAreaOnly))
            {
                chkShowGraphAreaOnly.IsChecked = true;
                EnableDualAxisArea(false);
            }
            else
            {
                chkShowGraphAreaOnly.IsChecked = false;
                EnableDualAxisArea(true);
            }

            // Axis settings load here only if Loaded has already filled and selected an axis.
            if (cboxAxisType.SelectedIndex != -1)
            {
                SetAxisProperties();
            }

            graphType = Component.GetType();
            isPageInitialized = false;
        }

        /// <summary>
        /// Axis title controls are excluded here; EnableDualAxisTitleArea handles them and follows
        /// the title checkbox.
        /// </summary>
        public void EnableDualAxisArea(bool value)
        {
            grpBoxAxis.IsEnabled = value;
            grpBoxTitle.IsEnabled = value;
            grpBoxLabels.IsEnabled = value;
            cboxAxisType.IsEnabled = value;
            chkAxisVisible.IsEnabled = value;
            chkAxisLineMarkerVisible.IsEnabled = value;
            tbLabelText.IsEnabled = value;
            lboxAxisLabels.IsEnabled = value;
            cboxAxisLabelOrientation.IsEnabled = value;
        }

        public void EnableDualAxisTitleArea(bool value)
        {
            tbxAxisTitle.IsEnabled = value;
            cboxAxisTitleOrientation.IsEnabled = value;
        }

        private void IsShowGraphAreaClicked(object sender, RoutedEventArgs e)
        {
            // The property is written first, then the axis controls are enabled or disabled to
            // match the checkbox.
            UpdateShowGraphAreaOnly(sender);

            if (chkShowGraphAreaOnly.IsChecked.Value)
            {
                EnableDualAxisArea(false);
            }
            else
            {
                EnableDualAxisArea(true);
            }         
        }

        /// <summary>
        /// Reads the selected axis's AxisLabelsInformation and refills the axis controls with the
        /// flag raised. With labels ["Low", "High"], the list shows "&lt;prefix&gt;1 : Low" and
        /// "&lt;prefix&gt;2 : High", the text box shows "Low", currentIndex is 0 and Change is the
        /// default button. With no labels, currentIndex is -1 and Add is the default.
        /// </summary>
        public void SetAxisProperties()
        {
            isPageInitialized = true;

            AxisLabelsInformation axisLabelsInfo = (AxisLabelsInformation)GetProperty(axisType);

            chkAxisVisible.IsChecked = axisLabelsInfo.Visibility;

            lboxAxisLabels.Items.Clear();
            for (int index = 1; index <= axisLabelsInfo.Labels.Count; index++)
            {
                lboxAxisLabels.Items.Add(axisLabelDisplay + index.ToString() + " : " +
                                         axisLabelsInfo.Labels[index-1]);
            }

            if (axisLabelsInfo.Labels.Count > 0)
            {
                tbLabelText.Text = axisLabelsInfo.Labels[0];
                currentIndex = 0;
                btnAdd.IsDefault = false;
                btnChange.IsDefault = true;

                btnChange.IsEnabled = true;
                btnDelete.IsEnabled = true;
            }
            else
            {
                tbLabelText.Text = "";
                currentIndex = -1;
                btnAdd.IsDefault = true;
                btnChange.IsDefault = false;

                btnChange.IsEnabled = false;
                btnDelete.IsEnabled = false;
            }
            // At most 60 labels are allowed; AddAxisLabel keeps the same limit.
            btnAdd.IsEnabled = lboxAxisLabels.Items.Count != 60;
            cboxAxisLabelOrientation.SelectedItem = SelectionItem.GetSelectedItem(
                axisLabelsInfo.Orientation, cboxAxisLabelOrientation);

            // The line marker, title visibility, title text and title orientation are separate
            // component properties, reached through the derived names.
            chkAxisLineMarkerVisible.IsChecked = (bool)GetProperty(axisType.Replace(
                propertyLabel, propertyLineMarkerVisibility));
            chkTitleVisible.IsChecked = (bool)GetProperty(axisType.Replace(
                propertyLabel, propertyTitleVisibility));
            // The title text box and orientation are editable only while the axis title is
            // visible.
            EnableDualAxisTitleArea((bool)GetProperty(axisType.Replace(
                propertyLabel, propertyTitleVisibility)));
            tbxAxisTitle.Text = GetProperty(axisType.Replace(propertyLabel,
                propertyTitleText)).ToString();
            // Reset for each axis, so a title is never compared with another axis's title.
            oldAxisTitle = tbxAxisTitle.Text;
            cboxAxisTitleOrientation.SelectedItem = SelectionItem.GetSelectedItem(
                GetProperty(axisType.Replace(propertyLabel, propertyTitleOrientation)),
                cboxAxisTitleOrientation);

            isPageInitialized = false;
        }

        private void AxisTypeSelectedChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox cbx = (ComboBox)sender;

            if (cbx.SelectedIndex != -1)
            {
                // ItemValue holds the property name stored by the Loaded handler.
                axisType = (string)((SelectionItem)cbx.SelectedItem).ItemValue;
                SetAxisProperties();
            }
        }

        private void AddAxisLabel(object sender, RoutedEventArgs e)
        {
            // Runs only while the label text box or the Add button has keyboard focus; otherwise
            // the event is ignored.
            if (tbLabelText.IsFocused || btnAdd.IsFocused)
            {
                MethodInfo mi = graphType.GetMethod(addAxisLabelmethod);
                object[] parameters = { axisType, tbLabelText.Text };
                // Calls AddAxisLabel(axisType, text) on the component. Then the last list entry is
                // selected, which through AxisLabelSelectedChanged points currentIndex at the new
                // label.
                mi.Invoke(Component, parameters);                
                lboxAxisLabels.SelectedIndex = lboxAxisLabels.Items.Count-1;
                btnAdd.IsDefault = false;
                btnChange.IsDefault = true;
                btnChange.IsEnabled=true;
                btnDelete.IsEnabled=true;
                
                // Reaching the 60-label limit disables Add until a label is deleted.
                if (lboxAxisLabels.Items.Count == 60)
                {
                    btnAdd.IsEnabled = false;
                }
            }
        }

        private void ChangeAxisLabel(object sender, RoutedEventArgs e)
        {
            if (tbLabelText.IsFocused || btnChange.IsFocused)
            {
                if (currentIndex != -1)
                {
                    MethodInfo mi = graphType.GetMethod(updateAxisLabelmethod);
                    // Arguments are the label index, the axis property name and the new text.
                    // After the call, the list selection is set to the index held in
                    // parameters[0].
                    object[] parameters = { currentIndex, axisType, tbLabelText.Text };
                    AxisLabelsInformation axisLabelsInfo = (AxisLabelsInformation)GetProperty(axisType);
                    mi.Invoke(Component, parameters);
                    lboxAxisLabels.SelectedIndex = (int)parameters[0];
                }
            }
        }

        private void DeleteAxisLabel(object sender, RoutedEventArgs e)
        {
            // Unlike Add and Change, deleting does not check focus.
            if (currentIndex != -1)
            {
                MethodInfo mi = graphType.GetMethod(deleteAxisLabelmethod);
                object[] parameters = { currentIndex, axisType };
                mi.Invoke(Component, parameters);
                // The edit position moves back one entry unless it is already at the start.
                // Deleting index 2 of three labels leaves currentIndex at 1.
                if (currentIndex > 0)
                {
                    currentIndex--;
                }
                // When no labels remain, the page returns to the empty state: Add is the default
                // button, and Change and Delete are disabled.
                if (lboxAxisLabels.Items.Count == 0)
                {
                    tbLabelText.Text = "";
                    btnAdd.IsDefault = true;
                    btnChange.IsDefault = false;

                    btnChange.IsEnabled = false;
                    btnDelete.IsEnabled = false;
                    currentIndex = -1;
                }
                // A deletion always leaves fewer than 60 labels, so Add is enabled again.
                btnAdd.IsEnabled = true;
            }
        }

        /// <summary>
        /// The text is read from the component's current label list, not from the display string.
        /// Focusing the text box means Enter on the default button passes the focus check in
        /// AddAxisLabel and ChangeAxisLabel.
        /// </summary>
        public void AxisLabelSelectedChanged(object sender, SelectionChangedEventArgs e)
        {
            ListBox lbox = sender as ListBox;
            AxisLabelsInformation axisLabelsInfo = (AxisLabelsInformation)GetProperty(axisType);
            if (lbox.SelectedIndex != -1)
            {         
                currentIndex = lbox.SelectedIndex;
 
                tbLabelText.Text = axisLabelsInfo.Labels[lbox.SelectedIndex];
                tbLabelText.Focus();                
            }            
        }

        private void IsShowLineMarkerClicked(object sender, RoutedEventArgs e)
        {
            // Writes true or false to the axis's LineMarkerVisibility property.
            if (chkAxisLineMarkerVisible.IsChecked.Value)
            {
                Update(axisType.Replace(propertyLabel, propertyLineMarkerVisibility),
                    true);
            }
            else
            {
                Update(axisType.Replace(propertyLabel, propertyLineMarkerVisibility),
                    false);
            }
        }

        private void IsShowAxisClicked(object sender, RoutedEventArgs e)
        {
             // Label visibility is stored inside AxisLabelsInformation, so the axis property name
             // and graphType are passed to the base helper.
             UpdateAxisLabelsInformationVisibility(
                sender, axisType, graphType);
        }

        private void IsShowTitleClicked(object sender, RoutedEventArgs e)
        {
            UpdateAxisTitleVisibility(sender,
                axisType.Replace(propertyLabel, propertyTitleVisibility));

            // The title text and orientation controls follow the title checkbox.
            if (chkTitleVisible.IsChecked.Value)
            {
                EnableDualAxisTitleArea(true);
            }
            else
            {
                EnableDualAxisTitleArea(false);
            }
        }

        public void AxisTitleEntered(object sender, System.Windows.Input.KeyboardFocusChangedEventArgs args)
        {
            TextBox txtControl = (TextBox)sender;

            // The title is written only when the text differs from the last known title.
            if (!oldAxisTitle.Equals(txtControl.Text))
            {
                try
                {
                    Update(axisType.Replace(propertyLabel, propertyTitleText),
                        txtControl.Text);
                    oldAxisTitle = txtControl.Text;
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                    args.Handled = true;
                    HighlightInput(txtControl);
                }
            }
        }

        public void AxisTitleOrientationChanged(object sender, SelectionChangedEventArgs e)
        {
            // Title orientation is a separate property derived from the axis name.
            UpdateAxisTitleOrientation(sender, axisType.Replace(
                propertyLabel, propertyTitleOrientation));
        }

        public void AxisLabelOrientationChanged(object sender, SelectionChangedEventArgs e)
        {
            // Label orientation lives in AxisLabelsInformation itself, so the axis name is passed
            // unchanged along with graphType.
            UpdateAxisLabelOrientation(sender, axisType,graphType);
        }
    }
}
