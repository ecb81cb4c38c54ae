using System.Windows;
using System.Windows.Controls;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
    /// <summary>
    /// Sort direction.
    /// </summary>
    public enum SortingOrder
    {
        /// <summary>
        /// Ascending order
        /// </summary>
        Asc,
        /// <summary>
        /// Descending order
        /// </summary>
        Desc
    }
}
