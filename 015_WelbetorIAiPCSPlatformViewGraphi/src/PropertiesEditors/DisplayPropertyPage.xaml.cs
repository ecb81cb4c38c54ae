using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Windows.Media;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.PropertiesEditors
{
    /// <summary>
    /// Display Properties Page Class
    /// </summary>
    public partial class DisplayPropertyPage : PropertiesEditorBase
    {
        #region Constants

        /// <summary>
        /// Display value : General
        /// </summary>
        private static string selectionGeneral = "General";

        /// <summary>
        /// Display value : BarStyle
        /// </summary>
        private static string selectionBarStyle = "BarStyle";

        /// <summary>
        /// BarGraph's Name
        /// </summary>
        private static string barGraphControlName = "BarGraph";

        /// <summary>
        /// Basic shape's type name
        /// </summary>
        private static string nameBasicShapeBase = "BasicShapeBase";

        /// <summary>
        /// IPCSPenTool type name
        /// </summary>
        private static string nameIPCSPenTool = "IPCSPenTool";

        /// <summary>
        /// The text displayed on this property
        /// </summary>
        private static string displayPagePrefix = "Display_";

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public DisplayPropertyPage()
        {
            // InitializeComponent creates the named controls used below.
            this.InitializeComponent();

            // To display the content of this property page when value of selecting  cboxDisplayItems is "General"
            this.txtDisplayProperties.Target = this.cboxDisplayItems;

            // Define action at DisplayPropertyPage loaded
            this.Loaded += new RoutedEventHandler(this.DisplayPropertyPage_Loaded);

        }

        /// <summary>
        /// A page is loaded
        /// </summary>
        /// <param name="sender">DesignerHost</param>
        /// <param name="e">Arguments of Loaded event</param>
        private void DisplayPropertyPage_Loaded(object sender, RoutedEventArgs e)
        {
            // For soft keys the page stops listening to the designer's ComponentChanged event.
            if (this.designer != null)
            {
                if (this.IsSoftKey())
                {
                    // Unregist event ComponentChanged from His
                    this.designer.ComponentChanged -= this.designer_ComponentChanged;
                }
            }

            // The flag is set while the items are rebuilt, so selection changes raised by Clear
            // and Add create no sub-page. It is cleared before SelectedIndex is set to 0, so that
            // final selection does load the first page.
            this.isPageInitialized = true;

            //  Delete all values in His
            this.cboxDisplayItems.Items.Clear();

            // Determine what receives the property for page translation (GeneralDisplayPropertyPage) control
            this.cboxDisplayItems.DisplayMemberPath = SelectionItem.DisplayMemberPath;

            // Determine the types of controls added to the items
            if (this.Component.GetType().Name.Equals(DisplayPropertyPage.barGraphControlName))
            {
                // If the control is BarGraph , including both General and BarStyle
                this.cboxDisplayItems.Items.Add(new SelectionItem(DisplayPropertyPage.selectionGeneral, Common.Properties.Resources.ResourceManager.GetString(DisplayPropertyPage.displayPagePrefix + DisplayPropertyPage.selectionGeneral, Common.Properties.Resources.Culture)));
                // BarGraph is matched by its exact type name. A subclass only gets the General
                // item.
                this.cboxDisplayItems.Items.Add(new SelectionItem(DisplayPropertyPage.selectionBarStyle, Common.Properties.Resources.ResourceManager.GetString(DisplayPropertyPage.displayPagePrefix + DisplayPropertyPage.selectionBarStyle, Common.Properties.Resources.Culture)));
            }
            else
            {
                // If not, only General
                this.cboxDisplayItems.Items.Add(new SelectionItem(DisplayPropertyPage.selectionGeneral, Common.Properties.Resources.ResourceManager.GetString(DisplayPropertyPage.displayPagePrefix + DisplayPropertyPage.selectionGeneral, Common.Properties.Resources.Culture)));
                // Hidden still reserves layout space, unlike Collapsed, so the sub-page keeps its
                // position below the empty row.
                this.txtDisplayProperties.Visibility = Visibility.Hidden;
                this.cboxDisplayItems.Visibility = Visibility.Hidden;
                this.displayItemsGrid.Visibility = Visibility.Hidden;

            }

            // Page initialize end.
            this.isPageInitialized = false ;

            // Set the value of selecting cboxDisplayItems to General
            this.cboxDisplayItems.SelectedIndex = 0;
        }

        /// <summary>
        /// Initialize property page and call base class InitializeProperty
        /// </summary>
        public override void InitializeProperty()
        {
            base.InitializeProperty();

            // If type name is BasicShapeBase or type name is IPCSPenTool
            // Set fill for page's title
            if (this.Component.GetType().BaseType.Name.Equals(DisplayPropertyPage.nameBasicShapeBase) || this.Component.GetType().Name.Equals(DisplayPropertyPage.nameIPCSPenTool))
            {
                // BasicShapeBase is matched on the direct base type, while IPCSPenTool is matched
                // on the exact type name.
                this.categoryName = Common.Properties.Resources.PropertyPageLabel_Fill;
            }

            // If type name is different from BasicShapeBase or type name is different from IPCSPenTool
            // Set display for page's title
            else
            {
                this.categoryName = Common.Properties.Resources.PropertyPageLabel_Display;
            }
        }

        /// <summary>
        /// Change  PropertyEditorPage with DisplayItem
        /// </summary>
        /// <param name="sender">The control that raised the event</param>
        /// <param name="e">Arguments of SelectionChanged event</param>
        private void DisplayItemChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox cmb = (ComboBox)sender;
            // SelectedIndex is -1 after Items.Clear, and no page should be built then.
            if (cmb.SelectedIndex != -1 && !this.isPageInitialized)
            {
                /*
                  1.Create a new property page (Indicated by the value set to cboxDisplayItems(General or BarStyle))
                  2.Add the new property page to his old DisplayItem value.
                */
                object item = null;
                // The internal ItemValue is compared, not the localized display text, so this
                // works in any culture.
                if (((SelectionItem)cmb.SelectedItem).ItemValue.Equals(DisplayPropertyPage.selectionBarStyle))
                {
                    // Create BarStyle display page.
                    item = Activator.CreateInstance(typeof(BarStylePropertyPage));
                }
                else
                {
                    // Create General display page.
                    item = Activator.CreateInstance(typeof(GeneralDisplayPropertyPage));
                }

                // Convert to PropertiesEditorBase
                PropertiesEditorBase pageItem = (PropertiesEditorBase)item;
                // A SeriesIndex of -1 is passed to every sub-page created here.
                pageItem.SeriesIndex = -1;
                
                // He is converted to IPropertyEditor , prevent His from being converted..
                pageItem.IsPropertyEditor = false;
                pageItem.Component = this.Component;

                // The sub-page is hosted in a Frame with the navigation bar hidden.
                System.Windows.Controls.Frame frame = new System.Windows.Controls.Frame();
                frame.Content = pageItem;
                frame.NavigationUIVisibility = NavigationUIVisibility.Hidden;
                // Child 0 is the selector grid and child 1 is the current sub-page. It is replaced
                // on each change, so only one sub-page is ever shown.
                if (this.stackDisplay.Children.Count > 1)
                {
                    this.stackDisplay.Children.RemoveAt(1);
                }
                this.stackDisplay.Children.Insert(1, frame);
            }
        }
  
    }

    /// <remarks>
    /// 	This class is class is corresponding 
    ///     to the brush including the style name.
    /// </remarks>
    /// <seealso cref="Brush"/>
    public class FillBrush
    {
        /// <remarks>
        ///     The brush which is drawing.
        /// </remarks>
        /// <seealso cref="Brush"/>
        private Brush fillBrush;

        /// <remarks>
        ///     Style of the brush.
        /// </remarks>
        private string fillStyle;

        /// <remarks>
        /// 	Constructor of FillBrush class, set fillBrush value.
        /// </remarks>
        /// <param name="brush">
        ///     The brush which is drawing.
        /// </param>
        /// <seealso cref="Brush"/>
        public FillBrush(Brush brush)
        {
            this.fillBrush = brush;
        }

        /// <remarks>
        /// 	Constructor of FillBrush class.
        /// </remarks>
        public FillBrush()
        {
        }

        /// <remarks>
        /// 	Constructor of FillBrush class, 
        ///     already set fillBrush and fillStyle value.
        /// </remarks>
        /// <param name="brush">
        ///     The brush which is drawing.
        /// </param>
        /// <param name="style">
        ///     The style of the brush.
        /// </param>
        /// <seealso cref="Brush"/>
        public FillBrush(Brush brush, string style)
        {
            // The brush and style are stored together. The other constructors leave the style
            // null.
            this.fillBrush = brush;
            this.fillStyle = style;
        }

        /// <remarks>
        /// 	Get style name for the brush.
        /// </remarks>
        /// <returns>
        /// 	The style name for the brush.
        /// </returns>
        public string Style
        {
            get
            {
                // This returns null when the object was built without a style.
                return this.fillStyle;
            }
        }

        /// <remarks>
        /// 	Get the brush.
        /// </remarks>
        /// <returns>
        /// 	The brush which is drawing.
        /// </returns>
        /// <seealso cref="Brush"/>
        public Brush DisplayBrush
        {
            get
            {
                return this.fillBrush;
            }
        }
    }
}
