namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.PropertiesEditors
{
    using System;
    using System.Windows;

    /// <summary>
    /// Display sub-page for a solid colour or transparent fill: the fill type buttons and a
    /// colour picker. Picking a colour writes it as a solid fill.
    /// </summary>
    public partial class SolidColorDisplayPropertyPage : DisplayPropertiesEditorBase
    {
        /// <summary>
        /// Parameterless constructor. Initialize component and initializer.
        /// </summary>
        public SolidColorDisplayPropertyPage()
            : base()
        {
            this.InitializeComponent();

            this.Loaded += new RoutedEventHandler(this.SolidColorDisplayPropertyPage_Loaded);
            this.Unloaded += new RoutedEventHandler(this.SolidColorDisplayPropertyPage_Unloaded);
        }

        private void SolidColorDisplayPropertyPage_Unloaded(object sender, RoutedEventArgs e)
        {
            // After the first unload the page ignores Loaded, so a reload does not rebuild the
            // stack buttons.
            this.Loaded -= new RoutedEventHandler(this.SolidColorDisplayPropertyPage_Loaded);
        }

        private void SolidColorDisplayPropertyPage_Loaded(object sender, RoutedEventArgs e)
        {
            this.PopulateStackRadioButtons(this.stackButtons);
        }

        /// <summary>
        /// Shows the current solid colour in the picker.
        /// </summary>
        public override void InitializeProperty()
        {
            base.InitializeProperty();
            this.categoryName = Properties.Resources.PropertyPageLabel_Solid;

            if (this.SolidColor != null)
            {
                this.colorPicker.ColorBrush = this.SolidColor;
            }
        }

        private void ColorSelected(object sender, EventArgs e)
        {
            this.SolidColor = this.colorPicker.ColorBrush;
            this.SetColorPropertyOnClick(false);
        }
    }
}
