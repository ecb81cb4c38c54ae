using System.Windows.Media;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.Elements
{
    /// <summary>
    /// One favourite colour as a configuration manager delivers it: its colour and its name.
    /// </summary>
    public class FavoriteColorConfigData
    {
        /// <summary>
        /// Backing field of Name.
        /// </summary>
        protected string name;

        /// <summary>
        /// Gets or sets the colour.
        /// </summary>
        public Color Color { get; set; }

        /// <summary>
        /// Gets or sets the name of the colour.
        /// </summary>
        public virtual string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }
    }
}
