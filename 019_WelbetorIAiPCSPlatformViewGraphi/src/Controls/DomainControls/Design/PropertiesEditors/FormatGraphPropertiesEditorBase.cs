/*
 * Holds shared handlers for graph format property pages, turning check box and combo box changes
 * into writes on the edited component. Most handlers call Update with a property name. Axis label
 * settings instead look up a public UpdateAxisLabel method on the given graph type by reflection.
 * They invoke it on Component with the axis property name, a sub-property name and the value.
 * Combo box handlers skip writing while isPageInitialized is set, and the graph title is written
 * on focus loss only when it differs from oldGraphTitle.
 */
using System;
using System.Windows.Controls;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.PropertiesEditors;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;


namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.Design.PropertiesEditors
{
    public class FormatGraphPropertiesEditorBase : PropertiesEditorBase
    {
        /// <summary>
        /// Property names used with Update; Visibility and Orientation are instead passed as the
        /// second argument to the reflected UpdateAxisLabel.
        /// </summary>
        public static string propertyTextContent = "TextContent";
        public static string propertyShowGridLines= "ShowGridLines";
        public static string propertyTextVisibility = "TextVisibility";
        public static string propertyLegendVisibility = "LegendVisibility";
        public static string propertyShowGraphAreaOnly = "ShowGraphAreaOnly";
        public static string propertyOrientation = "Orientation";
        public static string propertyVisibility = "Visibility";
        /// <summary>
        /// Looked up by reflection on the graph type, which needs a single public method of this
        /// name taking a property name, a sub-property name and a value; otherwise the lookup or
        /// Invoke throws.
        /// </summary>
        private static string updateAxisLabelPropertymethod = "UpdateAxisLabel";

        #region Members

        /// <summary>
        /// Last graph title written; it starts empty, so an empty title box causes no write until
        /// this field holds something else.
        /// </summary>
        protected string oldGraphTitle = "";

        #endregion

        #region public

        /// <summary>
        /// Public methodn to invoke UpdateAxisLabel of selected graph instance
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="propertyName"></param>
        /// <param name="graphType"></param>
        public void UpdateAxisLabelsInformationVisibility(object sender, string propertyName, Type graphType)
        {
            // The bool cast of IsChecked throws if the check box is indeterminate, and the
            // conditional just yields that same bool.
            CheckBox isAxisLabelVisibleChkBox = (CheckBox)sender;

            // GetMethod returns null when graphType has no public UpdateAxisLabel, and Invoke then
            // throws; Component must also be an instance of graphType.
            System.Reflection.MethodInfo updateAxisLabelMethod = graphType.GetMethod(updateAxisLabelPropertymethod);

            updateAxisLabelMethod.Invoke(this.Component, new object[] { propertyName, propertyVisibility, ((bool)isAxisLabelVisibleChkBox.IsChecked) ? true : false });
        }

        /// <summary>
        /// Public method for updating axis title visibility.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="propertyName"></param>

        public void UpdateAxisTitleVisibility(object sender, string propertyName)
        {
            CheckBox isAxisTitleVisibleChkBox = (CheckBox)sender;
            // Comparing with true maps both unchecked and indeterminate to false.
            if (isAxisTitleVisibleChkBox.IsChecked == true)
            {
                Update(propertyName, true);
            }
            else
            {
                Update(propertyName, false);
            }
        }

        /// <summary>
        /// Public method for updating axis title orientation.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="propertyName"></param>

        public void UpdateAxisTitleOrientation(object sender, string propertyName)
        {
            ComboBox selectdLabelOrientation = (ComboBox)sender;
            // An index of -1 means nothing is selected, as right after Items.Clear in
            // PopulateLabelOrientations, so nothing is written.
            if (selectdLabelOrientation.SelectedIndex != -1)
            {
                if (!isPageInitialized)
                {
                    // The cast relies on the items being the LabelOrientation SelectionItems added
                    // by PopulateLabelOrientations.
                    Update(propertyName, (LabelOrientation)((SelectionItem)selectdLabelOrientation.SelectedItem).ItemValue);
                }
            }
        }

        /// <summary>
        /// Public methodn to invoke UpdateAxisLabel of selected graph instance
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="propertyName"></param>
        /// <param name="graphType"></param>
        public void UpdateAxisLabelOrientation(object sender, string propertyName, Type graphType)
        {
            ComboBox axisLabelOrientationCbox = (ComboBox)sender;

            if (axisLabelOrientationCbox.SelectedIndex != -1)
            {
                if (!isPageInitialized)
                {
                    // Same reflected call as the visibility handler, with Orientation as the
                    // sub-property and the chosen LabelOrientation as the value; skipped while the
                    // page is initializing.
                    System.Reflection.MethodInfo updateAxisLabelMethod = graphType.GetMethod(updateAxisLabelPropertymethod);

                    updateAxisLabelMethod.Invoke(this.Component, new object[] { propertyName, propertyOrientation, (LabelOrientation)((SelectionItem)axisLabelOrientationCbox.SelectedItem).ItemValue });
                }
            }
        }

        /// <summary>
        /// Public method for populating the label orientations.
        /// </summary>
        /// <param name="combobox"></param>
        public void PopulateLabelOrientations(ComboBox combobox)
        {
            // Clearing first keeps repeated calls from duplicating items; each item holds the enum
            // value for the update handlers and a localized name shown through DisplayMemberPath.
            combobox.Items.Clear();
            combobox.DisplayMemberPath = SelectionItem.DisplayMemberPath;
            foreach (LabelOrientation labelOrientation in Enum.GetValues(typeof(LabelOrientation)))
            {
                combobox.Items.Add(new SelectionItem(labelOrientation, GetLocalizedEnumDisplayName(typeof(LabelOrientation), labelOrientation)));
            }
        }

        /// <summary>
        /// Public method for populating ShowGridLines
        /// </summary>
        /// <param name="combobox"></param>

        public void PopulateShowGridlines(ComboBox combobox)
        {
            combobox.Items.Clear();
            combobox.DisplayMemberPath = SelectionItem.DisplayMemberPath;
            // Items carry ShowGridLines values, which ShowGridlinesChanged passes to Update as
            // they are.
            foreach (ShowGridLines showLines in Enum.GetValues(typeof(ShowGridLines)))
            {
                combobox.Items.Add(new SelectionItem(showLines, GetLocalizedEnumDisplayName(typeof(ShowGridLines), showLines)));
            }
        }

        /// <summary>
        /// Public method for updating whether show graph area only
        /// </summary>
        /// <param name="sender"></param>
        public void UpdateShowGraphAreaOnly(object sender)
        {
            CheckBox showGraphAreaChkbox = (CheckBox)sender;
            // Unchecked and indeterminate both write false.
            if (showGraphAreaChkbox.IsChecked == true)
            {
                Update(propertyShowGraphAreaOnly, true);
            }
            else
            {
                Update(propertyShowGraphAreaOnly, false);
            }
        }

        /// <summary>
        /// Callback function for the text entered in the Graph title text box
        /// </summary>
        /// <param name="sender">Graph Title textbox</param>
        /// <param name="args"></param>
        public void GraphTitleEntered(object sender, System.Windows.Input.KeyboardFocusChangedEventArgs args)
        {
            TextBox tbxGraphTitleText = (TextBox)sender;
            // Skips the write when the title is unchanged; oldGraphTitle advances only after
            // Update succeeds, so a rejected title is retried at the next focus loss.
            if (!oldGraphTitle.Equals(tbxGraphTitleText.Text))
            {
                try
                {
                    Update(propertyTextContent, tbxGraphTitleText.Text);
                    oldGraphTitle = tbxGraphTitleText.Text;
                }
                catch (Exception e)
                {
                    System.Windows.MessageBox.Show(e.Message);

                    // On failure the focus change is marked handled and the box is highlighted.
                    args.Handled = true;
                    HighlightInput(tbxGraphTitleText);
                }
            }
            
        }

        /// <summary>
        /// Callback function for the Is title visible checkbox clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void IsGraphTitleVisibleClicked(object sender, System.Windows.RoutedEventArgs e)
        {
            CheckBox isVisibleChckbox = (CheckBox)sender;

            // IsChecked.Value needs a checked or unchecked state; unchecked writes Hidden rather
            // than Collapsed.
            if (isVisibleChckbox.IsChecked.Value)
            {
                Update(propertyTextVisibility, System.Windows.Visibility.Visible);
            }
            else
            {
                Update(propertyTextVisibility, System.Windows.Visibility.Hidden);
            }
        }

        /// <summary>
        /// Callback function for the Is legend visible checkbox clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void IsShowLegendClicked(object sender, System.Windows.RoutedEventArgs e)
        {
            CheckBox isVisibleChckbox = (CheckBox)sender;

            // Same as the title visibility handler, applied to the legend.
            if (isVisibleChckbox.IsChecked.Value)
            {
                Update(propertyLegendVisibility, System.Windows.Visibility.Visible);
            }
            else
            {
                Update(propertyLegendVisibility, System.Windows.Visibility.Hidden);
            }
        }

        /// <summary>
        /// Callback function for show gridlines combobox clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        public void ShowGridlinesChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            ComboBox cboxShowGridlines = (ComboBox)sender;

            if (cboxShowGridlines.SelectedIndex != -1)
            {
                if (!isPageInitialized)
                {
                    // Passes the boxed enum value itself, unlike the orientation handlers, which
                    // cast it to LabelOrientation first.
                    Update(propertyShowGridLines, ((SelectionItem)cboxShowGridlines.SelectedItem).ItemValue);
                }
            }
        }

        #endregion
    }
}
