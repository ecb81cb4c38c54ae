namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.PropertiesEditors
{
    using System;
    using System.IO;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;

    /// <summary>
    /// Display sub-page for a texture fill: lists the texture images of the graphic package's
    /// textures directory and fills with the chosen one, tiled.
    /// </summary>
    public partial class TextureDisplayPropertyPage : DisplayPropertiesEditorBase
    {
        /// <summary>
        /// Tile size of a texture fill, in units.
        /// </summary>
        private const double TileSize = 32;

        private bool isPageInitialized;

        /// <summary>
        /// Parameterless constructor. Initialize component and initializer.
        /// </summary>
        public TextureDisplayPropertyPage()
            : base()
        {
            this.InitializeComponent();

            this.Loaded += new RoutedEventHandler(this.TextureDisplayPropertyPage_Loaded);
            this.Unloaded += new RoutedEventHandler(this.TextureDisplayPropertyPage_Unloaded);
        }

        private void TextureDisplayPropertyPage_Unloaded(object sender, RoutedEventArgs e)
        {
            // After the first unload the page ignores Loaded, so a reload does not rebuild the
            // stack buttons.
            this.Loaded -= new RoutedEventHandler(this.TextureDisplayPropertyPage_Loaded);
        }

        private void TextureDisplayPropertyPage_Loaded(object sender, RoutedEventArgs e)
        {
            this.PopulateStackRadioButtons(this.stackButtons);
        }

        /// <summary>
        /// Lists the textures and selects the one the property holds.
        /// </summary>
        public override void InitializeProperty()
        {
            base.InitializeProperty();
            this.categoryName = Properties.Resources.PropertyPageLabel_Texture;

            this.isPageInitialized = true;
            this.PopulateTextureSelection();
            this.SetTexture();
            this.isPageInitialized = false;
        }

        /// <summary>
        /// Fills the list with one tiled brush per image file of the textures directory.
        /// </summary>
        public void PopulateTextureSelection()
        {
            this.lbxTextures.Items.Clear();

            string directory = GetTexturesDirectory();
            if (!Directory.Exists(directory))
            {
                return;
            }

            foreach (string file in Directory.GetFiles(directory))
            {
                ImageBrush brush = CreateTextureBrush(new Uri(Path.GetFullPath(file)));
                if (brush != null)
                {
                    this.lbxTextures.Items.Add(new FillBrush(brush, Path.GetFileName(file)));
                }
            }
        }

        private static ImageBrush CreateTextureBrush(Uri uri)
        {
            try
            {
                ImageBrush brush = new ImageBrush(new BitmapImage(uri));
                brush.TileMode = TileMode.Tile;
                brush.ViewportUnits = BrushMappingMode.Absolute;
                brush.Viewport = new Rect(0, 0, TileSize, TileSize);
                return brush;
            }
            catch (NotSupportedException)
            {
                // Not an image file.
                return null;
            }
        }

        /// <summary>
        /// Selects the listed texture the property holds, if it holds one.
        /// </summary>
        private void SetTexture()
        {
            this.cvsTextureSample.Background = Brushes.Transparent;
            ImageBrush current = this.GetBrushProperty(this.SeriesIndex, this.PropertyName) as ImageBrush;
            if (current == null || current.ImageSource == null)
            {
                return;
            }

            string currentName = Path.GetFileName(new Uri(current.ImageSource.ToString()).LocalPath);
            foreach (FillBrush item in this.lbxTextures.Items)
            {
                if (string.Equals(item.Style, currentName, StringComparison.OrdinalIgnoreCase))
                {
                    this.lbxTextures.SelectedItem = item;
                    this.cvsTextureSample.Background = current;
                    break;
                }
            }
        }

        private void TextureSelected(object sender, SelectionChangedEventArgs e)
        {
            FillBrush item = this.lbxTextures.SelectedItem as FillBrush;
            if (this.isPageInitialized || item == null)
            {
                return;
            }

            this.cvsTextureSample.Background = item.DisplayBrush;
            // A texture fill has no style or pattern colours.
            this.SetColorPickerProperties(string.Empty, Colors.Transparent, Colors.Transparent);
            this.SetBrushProperty(this.SeriesIndex, this.PropertyName, item.DisplayBrush);
        }
    }
}
