namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.PropertiesEditors
{
    using System;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using Microsoft.Win32;

    /// <summary>
    /// The PictureDisplayPropertyPage class. It has methods for PictureDisplayPropertyPage function such.
    /// </summary>
    public partial class PictureDisplayPropertyPage : DisplayPropertiesEditorBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PictureDisplayPropertyPage" /> class.
        /// </summary>
        public PictureDisplayPropertyPage()
            : base()
        {
            this.InitializeComponent();

            this.Loaded += new RoutedEventHandler(this.PictureDisplayPropertyPage_Loaded);
            this.Unloaded += new RoutedEventHandler(this.PictureDisplayPropertyPage_Unloaded);
        }

        /// <summary>
        /// Handles the unloaded event of the page.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void PictureDisplayPropertyPage_Unloaded(object sender, RoutedEventArgs e)
        {
            // After the first unload the page ignores Loaded, so a reload does not rebuild the
            // stack buttons.
            this.Loaded -= new RoutedEventHandler(this.PictureDisplayPropertyPage_Loaded);
        }

        /// <summary>
        /// Handles the loaded event of the page.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void PictureDisplayPropertyPage_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.designer != null)
            {
                this.designer.ComponentChanged -= new Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.ComponentChangedEventHandler(this.designer_ComponentChanged);
            }

            this.PopulateStackRadioButtons(this.stackButtons);
        }

        /// <summary>
        /// Initializes the property.
        /// </summary>
        public override void InitializeProperty()
        {
            base.InitializeProperty();
            this.categoryName = Properties.Resources.PropertyPageLabel_Picture;
            this.SetPicture();
        }
        #region Event Methods

        /// <summary>
        /// Opens the file.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void OpenFile(object sender, RoutedEventArgs args)
        {
            OpenFileDialog openFile = new OpenFileDialog();
            openFile.Filter = directoryFilter;
            openFile.InitialDirectory = initialDirectory;
            // Value is true only on OK; Cancel leaves the preview and property unchanged.
            if (openFile.ShowDialog().Value)
            {
                try
                {
                    // If the file cannot be read as an image, the exception is raised here. The
                    // message is shown, and neither the preview nor the property changes.
                    ImageBrush brush = new ImageBrush(new BitmapImage(new Uri(openFile.FileName)));
                    this.cvsPicture.Background = brush;
                    // A picture fill has no style or pattern colors, so both are cleared to
                    // transparent.
                    this.SetColorPickerProperties(string.Empty, Colors.Transparent, Colors.Transparent);
                    this.SetBrushProperty(this.SeriesIndex, this.PropertyName, brush);
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }
            }
        }

        #endregion

        /// <summary>
        /// Sets the picture.
        /// To compatibility with R110, it should get the image path. 
        /// </summary>
        private void SetPicture()
        {
            bool bSetPicture = false;
            object oPicture = this.GetBrushProperty(this.SeriesIndex, this.PropertyName);
            this.cvsPicture.Background = Brushes.Transparent;
            if (oPicture != null)
            {
                if (oPicture.GetType().Equals(typeof(ImageBrush)))
                {
                    ImageBrush brush = (ImageBrush)oPicture;
                    if (brush.ImageSource != null)
                    {
                        string imgName = brush.ImageSource.ToString();
                        // Images from the textures directory, or ones recognized as textures, do
                        // not count as pictures and fall through to the placeholder.
                        if (!imgName.Contains(GetTexturesDirectory()) && !PictureDisplayPropertyPage.IsTexture(imgName))
                        {
                            this.cvsPicture.Background = brush;
                            bSetPicture = true;
                        }
                    }
                }
                else if (oPicture.GetType().Equals(typeof(DrawingBrush)))
                {
                    DrawingBrush brush = (DrawingBrush)oPicture;
                    // A DrawingBrush counts only if its drawing is a single GeometryDrawing; a
                    // DrawingGroup-based brush falls through.
                    if (brush.Drawing.GetType().Equals(typeof(GeometryDrawing)))
                    {
                        this.cvsPicture.Background = brush;
                        bSetPicture = true;
                    }
                }
            }

            // Opening the page overwrites any fill that is not a picture with the placeholder
            // brush.
            if (!bSetPicture)
            {
                DrawingBrush backgroundBrush = this.CreateDummyImage();
                this.cvsPicture.Background = backgroundBrush;
                this.SetColorPickerProperties(string.Empty, Colors.Transparent, Colors.Transparent);
                this.SetBrushProperty(this.SeriesIndex, this.PropertyName, backgroundBrush);
            }
        }
    }
}
