/*
 * A tool window that edits one component's ColorBrush property. ShowDialog(object) places a
 * GeneralDisplayPropertyPage for that component in a new tab, shows the window modally, and after
 * the window closes reads the property back from the component. The returned Brush is whatever the
 * page left in ColorBrush.
 */
using System;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Media;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.PropertiesEditors;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.Elements
{
    /// <summary>
    /// Interaction logic for FillEffectsDialog.xaml
    /// </summary>
    public partial class FillEffectsDialog : ToolWindow
    {
        public bool returnValue = false;

        /// <summary>
        /// Constructor
        /// </summary>
        public FillEffectsDialog()
        {
            // The close button only closes the window; any edit the page made has already been
            // written to the component.
            this.InitializeComponent();
            this.buttonClose.Click += new System.Windows.RoutedEventHandler(this.CloseClick);
        }

        /// <summary>
        /// To Close the Dialogue Box
        /// </summary>
        public void CloseClick(object sender, System.Windows.RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Display the Fill effect dialog
        /// </summary>
        public Brush ShowDialog(object component)
        {
            try
            {
                // Create a property page for General Display
                PropertiesEditorBase generalDisplayPropertyPage = (PropertiesEditorBase)Activator.CreateInstance(typeof(GeneralDisplayPropertyPage));
                // Component is set last because its setter looks up the designer and calls
                // InitializeProperty. SelectedObjects is never set here, so the page's Update
                // calls write to this single component.
                generalDisplayPropertyPage.SeriesIndex = -1;
                generalDisplayPropertyPage.PropertyName = "ColorBrush";
                generalDisplayPropertyPage.IsPropertyEditor = true;
                generalDisplayPropertyPage.Component = component;

                // A Frame hosts the page, which is a WPF Page.
                Frame frame = new Frame();
                frame.Content = generalDisplayPropertyPage;

                // Create a Tab and add it to tab control
                TabItem tabItem = new TabItem();
                tabItem.Content = frame;
                tabItem.Header = Properties.Resources.PropertyPageLabel_FillEffects;
                this.tabcontrol.Items.Add(tabItem);
                // Each call to ShowDialog(object) adds one more tab, so index 0 selects the first
                // tab.
                this.tabcontrol.SelectedIndex = 0;

                this.Topmost = true;
                // This call blocks until the window closes, so the value read below reflects the
                // user's edits.
                this.ShowDialog();

                PropertyDescriptorCollection propertiesCollection = TypeDescriptor.GetProperties(component);
                // The component must expose a property named ColorBrush; the lookup ignores case.
                // If the value is not a Brush, the method returns null.
                Brush fillColorBrush = propertiesCollection.Find("ColorBrush", true).GetValue(component) as Brush;
                return fillColorBrush;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
