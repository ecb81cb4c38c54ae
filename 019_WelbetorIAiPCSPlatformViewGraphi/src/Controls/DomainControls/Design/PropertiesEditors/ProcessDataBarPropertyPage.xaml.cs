/*
 * A WPF property page for a data bar. It fills three combo boxes with the values of the BarType,
 * Direction and ReferencePoint enums and selects the values stored in the edited properties. It
 * also redraws a sample bar whenever a choice changes. InitializeProperty loads this state with
 * isPageInitialized set, so the selection-changed handlers do not write anything back. After that,
 * each handler refreshes the sample and then sends the chosen enum value to Update under the
 * matching property name. The sample is built by chaining CylinderConverter, BarElementConverter
 * and BarElementAlignConverter over fixed sizes, so only the chosen options, not real dimensions,
 * show in the preview.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.PropertiesEditors;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.Design.PropertiesEditors
{
    /// <summary>
    /// Interaction logic for ProcessDataBarPropertyPage.xaml
    /// </summary>
    public partial class ProcessDataBarPropertyPage : PropertiesEditorBase
    {
        #region Local member variables and constants

        /// <summary>
        /// These are the names of the edited properties. They are used to read the current value in
        /// InitializeProperty and to write the new value from the change handlers.
        /// </summary>
        private static string propertyBarType = "BarType";
        private static string propertyGrowthDirection = "GrowthDirection";
        private static string propertyReferencePoint = "ReferencePoint";
        /// <summary>
        /// Resource key used to look up the localized category name for this page.
        /// </summary>
        private static string nameDataBar = "DataBar";

        #endregion

        #region Constructor

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ProcessDataBarPropertyPage()
            : base()
        {
            InitializeComponent();
            // Setting each label's Target to its combo box lets the label's access key move focus
            // to that box.
            txtBarType.Target = cboxBarTypes;
            txtGrowthDirection.Target = cboxGrowthDirection;
            txtReferencePoint.Target = cboxReferencePoint;
        }

        #endregion


        #region Public methods

        /// <summary>
        /// Overridden method to populate default properties for the Data bar Property Editor.
        /// </summary>
        public override void InitializeProperty()
        {
            base.InitializeProperty();

            categoryName = Common.Properties.Resources.ResourceManager.GetString(nameDataBar, Common.Properties.Resources.Culture);

            // The flag stays true while the boxes are refilled and preselected. The
            // SelectionChanged handlers therefore ignore these programmatic changes instead of
            // sending the same values back through Update. It is cleared at the end of this
            // method.
            isPageInitialized = true;

            // This must run before the selections below, because GetSelectedItem receives the
            // combo box to pick from, and the box is empty until it is filled here.
            PopulateComboboxValues();

            // The casts require GetProperty to return the matching enum type.
            // UpdateSampleProcessDataBar then reads all three selections, so each box needs a
            // selected item by that point.
            cboxBarTypes.SelectedItem = SelectionItem.GetSelectedItem((BarType)this.GetProperty(propertyBarType), cboxBarTypes);
            cboxGrowthDirection.SelectedItem = SelectionItem.GetSelectedItem((Direction)this.GetProperty(propertyGrowthDirection), cboxGrowthDirection);
            cboxReferencePoint.SelectedItem = SelectionItem.GetSelectedItem((ReferencePoint)this.GetProperty(propertyReferencePoint), cboxReferencePoint);
            UpdateSampleProcessDataBar();

            isPageInitialized = false;
        }

        /// <summary>
        /// Populates the values for combobox
        /// </summary>
        public void PopulateComboboxValues()
        {
            //BarType
            cboxBarTypes.Items.Clear();
            // The box shows each SelectionItem through this display path, while ItemValue keeps
            // the underlying enum value for the handlers.
            cboxBarTypes.DisplayMemberPath = SelectionItem.DisplayMemberPath;
            // Clearing the items first means a repeated call does not duplicate entries. One item
            // is added per value returned by Enum.GetValues, in that order.
            foreach (BarType barType in Enum.GetValues(typeof(BarType)))
            {
                cboxBarTypes.Items.Add(new SelectionItem(barType, GetLocalizedEnumDisplayName(typeof(BarType), barType)));
            }

            //Growth Direction
            cboxGrowthDirection.Items.Clear();
            cboxGrowthDirection.DisplayMemberPath = SelectionItem.DisplayMemberPath;
            foreach (Direction growthDirection in Enum.GetValues(typeof(Direction)))
            {
                cboxGrowthDirection.Items.Add(new SelectionItem(growthDirection, GetLocalizedEnumDisplayName(typeof(Direction), growthDirection)));
            }

            //Reference Point
            cboxReferencePoint.Items.Clear();
            cboxReferencePoint.DisplayMemberPath = SelectionItem.DisplayMemberPath;
            foreach (ReferencePoint referencePoint in Enum.GetValues(typeof(ReferencePoint)))
            {
                cboxReferencePoint.Items.Add(new SelectionItem(referencePoint, GetLocalizedEnumDisplayName(typeof(ReferencePoint), referencePoint)));
            }
        }

        /// <summary>
        /// Update Sample Data Bar based on current data
        /// </summary>
        public void UpdateSampleProcessDataBar()
        {
            // All three current selections are read and unboxed. A box with no SelectedItem would
            // make the cast of its ItemValue fail, so each box must have a selection.
            Direction growthDirection = (Direction)((SelectionItem)cboxGrowthDirection.SelectedItem).ItemValue;
            BarType barType = (BarType)((SelectionItem)cboxBarTypes.SelectedItem).ItemValue;
            ReferencePoint referencePoint = (ReferencePoint)((SelectionItem)cboxReferencePoint.SelectedItem).ItemValue;

            sampleBarElement.GrowthDirection = growthDirection;
            sampleBarElement.ReferencePoint = referencePoint;
            sampleBarElement.BarType = barType;
                           
            // Inputs for CylinderConverter. The two fixed numbers are sample dimensions; the
            // chosen direction and the edited BorderThickness affect the result.
            object[] propertyCylinderValues = { 200.0,
                                                40.0,
                                                growthDirection,
                                                GetProperty("BorderThickness") 
                                              };

            CylinderConverter cylinderConverter = new CylinderConverter();
            // The converter is called directly rather than through a binding, so the parameter and
            // culture are passed as null.
            CylinderInfo barCylinderInfo = (CylinderInfo)cylinderConverter.Convert(propertyCylinderValues, typeof(CylinderInfo), null, null);

            BarElementConverter barElementConverter = new BarElementConverter();
            // The fixed numbers, the three choices, the 0.0, the true flag and the cylinder info
            // are passed positionally. The cylinder conversion above must run first, because its
            // result is the last input here.
            object[] propertiesValues = { 100.0, 
                                          200.0,
                                          40.0,
                                          referencePoint,
                                          growthDirection,
                                          barType,
                                          0.0,
                                          true,
                                          barCylinderInfo
                                        };
            BarElementInfo barInfoAlignment = (BarElementInfo)barElementConverter.Convert(propertiesValues, typeof(BarElementInfo), null, null);

            BarElementAlignConverter barAlignConverter = new BarElementAlignConverter();
            object[] barAlignValues = new object[] { growthDirection };
            // The alignment depends only on the growth direction.
            BarElementInfoAlignment barAlignment = (BarElementInfoAlignment)barAlignConverter.Convert(barAlignValues, typeof(BarElementInfoAlignment), null, null);

            // The three converted results are assigned together after all conversions finish.
            sampleBarElement.BarCylinderInfo = barCylinderInfo;
            sampleBarElement.BarInfoAlignment = barAlignment;
            sampleBarElement.BarInfo = barInfoAlignment;
        }

        #endregion

        #region Event and overridden methods

        /// <summary>
        /// Event handler for BarType
        /// </summary>
        private void BarTypeChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;
            // SelectedIndex is -1 when the box has no selection, for example after Items.Clear.
            // The flag check skips selections made while InitializeProperty is running.
            if (comboBox.SelectedIndex != -1 && !this.isPageInitialized)
            {
                // The sample is redrawn from the current selections before the chosen value is
                // written through Update.
                UpdateSampleProcessDataBar();
                Update(propertyBarType, ((SelectionItem)comboBox.SelectedItem).ItemValue);
            }
        }

        /// <summary>
        /// Event handler for GrowthDirection
        /// </summary>
        private void GrowthDirectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;
            if (comboBox.SelectedIndex != -1 && !this.isPageInitialized)
            {
                // Uses the same guard and order as BarTypeChanged, for the growth direction
                // property.
                UpdateSampleProcessDataBar();
                Update(propertyGrowthDirection, ((SelectionItem)comboBox.SelectedItem).ItemValue);
            }
        }

        /// <summary>
        /// Event handler for ReferencePoint
        /// </summary>
        private void ReferencePointChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;
            if (comboBox.SelectedIndex != -1 && !this.isPageInitialized)
            {
                // Uses the same guard and order as BarTypeChanged, for the reference point
                // property.
                UpdateSampleProcessDataBar();
                Update(propertyReferencePoint, ((SelectionItem)comboBox.SelectedItem).ItemValue);
            }
        }
        #endregion
    }
}
