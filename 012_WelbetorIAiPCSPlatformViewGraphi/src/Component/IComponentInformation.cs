using System;
using System.Windows;
using System.Windows.Controls;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Resource;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component
{
    /// <summary>
    /// Describes a component type for listing, and creates instances of that type.
    /// </summary>
    public interface IComponentInformation
    {
        /// <summary>
        /// Gets the display name.
        /// </summary>
        /// <value>The display name.</value>
        String DisplayName { get; }

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>The description.</value>
        String Description { get; }

        /// <summary>
        /// Gets the image.
        /// </summary>
        /// <value>The image.</value>
        Image Image { get; }

        /// <summary>
        /// Gets the type.
        /// </summary>
        /// <value>The type.</value>
        System.Type Type { get; }

        /// <summary>
        /// Create new instance of the compnent.
        /// </summary>
        /// <returns>Newly created compoennt instance.</returns>
        UIElement CreateComponent();
    }
}
