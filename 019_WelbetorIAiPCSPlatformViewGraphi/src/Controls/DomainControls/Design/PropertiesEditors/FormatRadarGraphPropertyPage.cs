using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.Elements;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.PropertiesEditors;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.Design.PropertiesEditors
{
    /// <summary>
    /// Interaction logic for FormatRadarGraphPropertyPage.xaml
    /// </summary>
    public partial class FormatRadarGraphPropertyPage : FormatGraphPropertiesEditorBase
    {
        private static string propertyCategoryLabel = "CategoryLabel";
        private static string propertyMainAxisAngle = "MainAxisAngle";

        private static string addAxisLabelmethod = "AddAxisLabel";
        private static string updateAxisLabelmethod = "UpdateAxisLabelText";
        private static string deleteAxisLabelmethod = "RemoveAxisLabel";

        /// <summary>
        /// A trailing space separates the resource text from the label number.
        /// </summary>
        private static string axisLabelDisplay = Common.Properties.Resources.ResourceManager.GetString("AxisLabel", Common.Properties.Resources.Culture) + " ";

        private Type graphType;
        private int currentIndex;

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the FormatRadarGraphPropertyPage class.
        /// </summary>
        public FormatRadarGraphPropertyPage()
            : base()
        {
            InitializeComponent();
            txtGraphTitle.Target = tbxGraphTitle;
            txtGridline.Target = cbxGridlines;
            txtLabelText.Target = tbLabelText;
            txtLabelOrientation.Target = cboxAxisLabelOrientation;            
            txtMainAxisAngle.Target = mainAxisAngleValue.TargetElement;                        
            // The combo boxes are filled while the flag is true, and it is cleared right after.
            // Filling them raises their SelectionChanged handlers.
            isPageInitialized = true;            
            PopulateLabelOrientations(cboxAxisLabelOrientation);
            PopulateShowGridlines(cbxGridlines);
            isPageInitialized = false;

            mainAxisAngleValue.ButtonClicked += new EventHandler(MainAxisAngleButtonClicked);
            mainAxisAngleValue.TextChanged += new EventHandler(MainAxisAngleTextChanged);

            // Index 0 matches the first label, which InitializeProperty places in the text box.
            this.currentIndex = 0;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// This method initializes the various properties with the property values of the graph component
        /// </summary>
        public override void InitializeProperty()
        {
            base.InitializeProperty();

            isPageInitialized = true;
            categoryName = Common.Properties.Resources.PropertyPageLabel_FormatGraph;

            tbxGraphTitle.Text = GetProperty(propertyTextContent).ToString();
            oldGraphTitle = tbxGraphTitle.Text;
            cbxGridlines.SelectedItem = SelectionItem.GetSelectedItem(GetProperty(propertyShowGridLines), cbxGridlines);         
            chkGraphTitleVisible.IsChecked = (Visibility)GetProperty(propertyTextVisibility) == Visibility.Visible ? true : false;
            chkLegendVisible.IsChecked = (Visibility)GetProperty(propertyLegendVisibility) == Visibility.Visible ? true : false;
            lboxAxisLabels.Background = Brushes.White;

            if ((bool)GetProperty(propertyShowGraphAreaOnly))
            {
                chkShowGraphAreaOnly.IsChecked = true;
                EnableAxisArea(false);
            }
            else
            {
                chkShowGraphAreaOnly.IsChecked = false;
                EnableAxisArea(true);
            }

            AxisLabelsInformation axisInfo = (AxisLabelsInformation)GetProperty(FormatRadarGraphPropertyPage.propertyCategoryLabel);
            chkAxisVisible.IsChecked = axisInfo.Visibility;

            lboxAxisLabels.Items.Clear();
            // Labels are shown numbered from 1, so Labels[0] appears as the prefix, then "1 : ",
            // then its text.
            for (int i = 1; i <= axisInfo.Labels.Count; i++)
            {
                lboxAxisLabels.Items.Add(axisLabelDisplay + i.ToString() + " : " + axisInfo.Labels[i - 1]);
            }

            // When labels exist, the first one is loaded into the text box and Change becomes the
            // default button, so Enter edits it. Otherwise Enter adds a new label.
            if (axisInfo.Labels.Count > 0)
            {
                tbLabelText.Text = axisInfo.Labels[0];
                this.currentIndex = 0;
                btnAdd.IsDefault = false;
                btnChange.IsDefault = true;
                btnChange.IsEnabled = true;
                btnDelete.IsEnabled = true;
            }
            else
            {
                tbLabelText.Text = "";
                this.currentIndex = -1;
                btnAdd.IsDefault = true;
                btnChange.IsDefault = false;
                btnChange.IsEnabled = false;
                btnDelete.IsEnabled = false;
            }

            btnAdd.IsEnabled = lboxAxisLabels.Items.Count != 60;

            cboxAxisLabelOrientation.SelectedItem = SelectionItem.GetSelectedItem(axisInfo.Orientation, cboxAxisLabelOrientation);    
            mainAxisAngleValue.Value = Convert.ToDouble(GetProperty(propertyMainAxisAngle));
            
            // The runtime type is kept for the reflection calls in Add, Change, Delete and the
            // axis updates. It is null until InitializeProperty has run.
            graphType = (Component).GetType();

            isPageInitialized = false;
        }
       #endregion

       #region Private event methods for radar graph properties
        /// <summary>
        ///  This method will be called when the `MainAxisAngle` text box has changed
        /// </summary>
        /// <param name="sender">The object which invoked this event.</param>
        /// <param name="e">Information about the invoked routed event such as name, route, etc.</param>
        private void MainAxisAngleTextChanged(object sender, EventArgs e)
        {
            // Text changes raised before the page is loaded are not written back to the component.
            if (IsLoaded == true)
            {
                UpdateNumericUpDownValue(mainAxisAngleValue, propertyMainAxisAngle);
            }
        }

        /// <summary>
        /// This method will be called when the `MainAxisAngle` button is clicked
        /// </summary>
        /// <param name="sender">The object which invoked this event.</param>
        /// <param name="e">Information about the invoked routed event such as name, route, etc.</param>
        private void MainAxisAngleButtonClicked(object sender, EventArgs e)
        {
            Update(propertyMainAxisAngle, mainAxisAngleValue.Value);
        }

        /// <summary>
        /// Event will be fired when the show graph area is checked/unchecked 
        /// </summary>
        ///<param name="sender">The object which invoked this event.</param>
        ///<param name="e">Information about the invoked routed event such as name, route, etc.</param>        
        private void IsShowGraphAreaClicked(object sender, RoutedEventArgs e)
        {
            // The property is written first, and the axis controls then follow the checkbox state.
            UpdateShowGraphAreaOnly(sender);

            if (chkShowGraphAreaOnly.IsChecked == true)
            {
                EnableAxisArea(false);
            }
            else
            {
                EnableAxisArea(true);
            }
        }

        /// <summary>
        /// Used to enable/disable the complete axis area controls
        /// </summary>
        /// <param name="value">true or false</param>
        public void EnableAxisArea(bool value)
        {
            grpBoxAxis.IsEnabled = value;
            chkAxisVisible.IsEnabled = value;
            tbLabelText.IsEnabled = value;
            lboxAxisLabels.IsEnabled = value;
            cboxAxisLabelOrientation.IsEnabled = value;
        }

        /// <summary>
        /// Event will be fired when the add button is clicked
        /// </summary>
        ///<param name="sender">The object which invoked this event.</param>
        ///<param name="e">Information about the invoked routed event such as name, route, etc.</param>  
        private void AddCategoryLabel(object sender, RoutedEventArgs e)
        {
            // The Add button can be the default button, so Enter anywhere on the page would click
            // it; the click only acts while the label text box or the Add button itself has focus.
            if (tbLabelText.IsFocused == false && btnAdd.IsFocused == false)
            {
                return;
            }

            // The graph method is found by name on the component's runtime type. GetMethod returns
            // null when no public method has that name, and the Invoke below then throws.
            MethodInfo methodInfo = this.graphType.GetMethod(FormatRadarGraphPropertyPage.addAxisLabelmethod);
            methodInfo.Invoke(Component, new object[] { this.tbLabelText.Text });
            // No list item is added here. Selecting Count - 1 picks the new label only if the list
            // box already holds the entry added by the component.
            this.lboxAxisLabels.SelectedIndex = lboxAxisLabels.Items.Count - 1;

            btnAdd.IsDefault = false;
            btnChange.IsDefault = true;

            btnChange.IsEnabled = true;
            btnDelete.IsEnabled = true;

            // Sixty labels is the limit. Add is disabled at exactly 60, and a delete or a reload
            // with fewer labels turns it back on.
            if (lboxAxisLabels.Items.Count == 60)
            {
                btnAdd.IsEnabled = false;
            }
        }

        /// <summary>
        /// Event will be fired when the change button is pressed
        /// </summary>
        ///<param name="sender">The object which invoked this event.</param>
        ///<param name="e">Information about the invoked routed event such as name, route, etc.</param>  
        private void ChangeCategoryLabel(object sender, RoutedEventArgs e)
        {
            // Enter reaches this handler when Change is the default button, so it only acts while
            // the label text box or the Change button has focus.
            if (tbLabelText.IsFocused == false && btnChange.IsFocused == false)
            {
                return;
            }
            // currentIndex is -1 only while there are no labels, and then nothing is changed.
            if (this.currentIndex != -1)
            {
                MethodInfo methodInfo = this.graphType.GetMethod(FormatRadarGraphPropertyPage.updateAxisLabelmethod);

                object[] parameters = { this.currentIndex, 
                                        this.tbLabelText.Text };

                AxisLabelsInformation axisInfo = (AxisLabelsInformation)GetProperty(FormatRadarGraphPropertyPage.propertyCategoryLabel);

                methodInfo.Invoke(Component, parameters);
                lboxAxisLabels.SelectedIndex = (int)parameters[0];
            }
        }

        /// <summary>
        /// Event will be fired when the delete button is clicked
        /// </summary>
        ///<param name="sender">The object which invoked this event.</param>
        ///<param name="e">Information about the invoked routed event such as name, route, etc.</param>  
        private void DeleteCategoryLabel(object sender, RoutedEventArgs e)
        {
            if (this.currentIndex != -1)
            {
                MethodInfo methodInfo = this.graphType.GetMethod(FormatRadarGraphPropertyPage.deleteAxisLabelmethod);
                methodInfo.Invoke(Component, new object[] { currentIndex });

                // After a delete, the index steps back to the previous label. Deleting index 3 of
                // 5 leaves index 2, while deleting index 0 stays at 0.
                if (currentIndex > 0)
                {
                    currentIndex--;
                }

                // This checks the list box after the component call, so it relies on the list
                // already reflecting the removal. An empty list resets the buttons and parks the
                // index at -1.
                if (lboxAxisLabels.Items.Count == 0)
                {
                    tbLabelText.Text = "";
                    btnAdd.IsDefault = true;
                    btnChange.IsDefault = false;
                    btnChange.IsEnabled = false;
                    btnDelete.IsEnabled = false;
                    this.currentIndex = -1;
                }

                // A delete always drops the count below 60, so Add is allowed again.
                btnAdd.IsEnabled = true;
            }
        }

        /// <summary>
        /// Event will be fired when selection label is changed in list box
        /// </summary>
        ///<param name="sender">The object which invoked this event.</param>
        ///<param name="selectionChangedEventArgs">Information about the invoked routed event such as name, route, etc.</param>        
        public void AxisLabelSelectedChanged(object sender, SelectionChangedEventArgs selectionChangedEventArgs)
        {
            ListBox axisLabelList = sender as ListBox;
            AxisLabelsInformation labelInfo = (AxisLabelsInformation)GetProperty(FormatRadarGraphPropertyPage.propertyCategoryLabel);
            // SelectedIndex is -1 when the list is cleared or the selection is removed.
            // currentIndex keeps its last value then.
            if (axisLabelList.SelectedIndex != -1)
            {
                this.currentIndex = axisLabelList.SelectedIndex;
                // List box positions are assumed to match the order of Labels.
                tbLabelText.Text = labelInfo.Labels[axisLabelList.SelectedIndex];
                // Focus moves to the text box so that the focus checks in Add and Change pass when
                // Enter is pressed next.
                this.tbLabelText.Focus();
            }
        }

        /// <summary>
        /// Event will be fired when the show Axis is checked/unchecked.
        /// </summary>
        ///<param name="sender">The object which invoked this event.</param>
        ///<param name="e">Information about the invoked routed event such as name, route, etc.</param>        
        private void IsShowAxisClicked(object sender, RoutedEventArgs e)
        {
            UpdateAxisLabelsInformationVisibility(sender, FormatRadarGraphPropertyPage.propertyCategoryLabel, this.graphType);
        }

        /// <summary>
        /// Event will be fired when the `Category Labels Orientation` selection is changed
        /// </summary>
        /// <param name="sender">The object which invoked this event.</param>
        /// <param name="e">Information about the invoked routed event such as name, route, etc.</param>
        public void AxisLabelOrientationChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdateAxisLabelOrientation(sender, FormatRadarGraphPropertyPage.propertyCategoryLabel, this.graphType);
        }
        #endregion
    }
}
