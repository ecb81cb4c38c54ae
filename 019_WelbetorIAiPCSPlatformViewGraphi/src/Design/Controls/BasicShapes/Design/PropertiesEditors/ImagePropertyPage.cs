namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Design.Controls.BasicShapes.Design.PropertiesEditors
{
    using Microsoft.Win32;
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.PropertiesEditors;

    /// <summary>
    /// ImagePropertyPage is used to define PropertyPage for image control.
    /// </summary>
    public partial class ImagePropertyPage : PropertiesEditorBase
    {
        #region Constants
        // Property name for Image's source.
        private static string sourcePropertyName = Image.SourceProperty.Name;
        #endregion Constants

        #region Constructor
        /// <summary>
        /// Default constructor
        /// </summary>
        public ImagePropertyPage()
        {
            InitializeComponent();
        }
        #endregion Constructor
        #region Methods
        /// <summary>
        /// Intialize the property page by setting the values
        /// of different elements of property page with value
        /// of properties of shapes.
        /// </summary>
        public override void InitializeProperty()
        {
            base.InitializeProperty();
            // The page is listed under the Image category label taken from the shared resources.
            categoryName = Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties.Resources.PropertyPageLabel_Image;
            // The flag is raised only while the current source is read and drawn, and is lowered
            // again before returning.
            isPageInitialized = true;

            // The cast fails for any stored value that is not an ImageSource.
            ImageSource source = (ImageSource)this.GetProperty(sourcePropertyName);
            cvsPicture.Background = new ImageBrush(source);
            isPageInitialized = false;
        }

        /// <summary>
        /// Method to display file browse dialog on click
        /// event of Browse button.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="args">A System.Windows.RoutedEventArgs that contains the event data.</param>
        private void OpenFile(object sender, RoutedEventArgs args)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Filter = directoryFilter;
            fileDialog.InitialDirectory = initialDirectory;
            // ShowDialog returns false on Cancel, so the current picture stays as it is.
            if (fileDialog.ShowDialog().Value)
            {
                try
                {
                    ImageBrush imageBrush = new ImageBrush(new BitmapImage(new Uri(fileDialog.FileName)));
                    this.cvsPicture.Background = imageBrush;
                    // Stores the same source the preview shows, so the page and the element agree.
                    Update(sourcePropertyName, imageBrush.ImageSource, false);
                }
                catch (Exception e)
                {
                    // If building the brush fails, the preview and stored image stay unchanged and
                    // only the message is shown.
                    MessageBox.Show(e.Message);
                }
            }
        }
        #endregion Methods
    }
}
