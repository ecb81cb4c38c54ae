using System;
using System.Text;
using System.Windows.Media;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.Elements
{
    /// <summary>
    /// Draw background color in ToolBox
    /// </summary>
    public class FillColorBrush
    {
        private SolidColorBrush colorBrush = null;

        private string colorName = null;
        private string localColorName = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="FillColorBrush"/> class.
        /// </summary>
        public FillColorBrush() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="FillColorBrush"/> class.
        /// </summary>
        /// <param name="brush">The brush.</param>
        /// <param name="name">The name.</param>
        public FillColorBrush(SolidColorBrush brush, string name)
        {
            // Pairs a brush with its invariant name; the localized name is looked up from the
            // "Color_" + name resource.
            this.colorBrush = brush;
            this.colorName = name;
            try
            {
                this.localColorName = Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties.Resources.ResourceManager.GetString("Color_" + name, Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties.Resources.Culture);
            }
            catch (ArgumentNullException)
            {
                // There is no exact measure for this case
            }
            catch (InvalidOperationException)
            {
                // There is no exact measure for this case
            }
            catch (System.Resources.MissingManifestResourceException)
            {
                // There is no exact measure for this case
            }
            // Falls back to the invariant name when the lookup fails or returns nothing, so the
            // name shown is never empty unless name itself is empty.
            if (string.IsNullOrEmpty(this.localColorName))
            {
                this.localColorName = name;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FillColorBrush"/> class.
        /// </summary>
        /// <param name="brush">The brush.</param>
        /// <param name="name">The name.</param>
        /// <param name="localizedName">The localized name.</param>
        public FillColorBrush(SolidColorBrush brush, string name, string localizedName)
        {
            this.colorBrush = brush;
            this.colorName = name;
            // An empty localized name falls back to the invariant name, just as in the
            // resource-lookup constructor.
            if (string.IsNullOrEmpty(localizedName))
            {
                this.localColorName = name;
            }
            else
            {
                this.localColorName = localizedName;
            }
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // Returns the invariant name, not the localized one; use LocalColorName for display.
            return this.ColorName;
        }

        /// <summary>
        /// Gets the display brush.
        /// </summary>
        /// <value>The display brush.</value>
        public SolidColorBrush DisplayBrush
        {
            get { return colorBrush; }
        }

        /// <summary>
        /// Gets the name of the color.
        /// </summary>
        /// <value>The name of the color.</value>
        public string ColorName
        {
            get { return colorName; }
        }

        /// <summary>
        /// Gets the name of the local color.
        /// </summary>
        /// <value>The name of the local color.</value>
        public string LocalColorName
        {
            get { return localColorName; }
        }
    }
}
