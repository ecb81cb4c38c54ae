using System.Windows;
using System.Windows.Controls;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common
{
    /// <summary>
    /// An entry of the graphic component lists of the property pages: shows the name of the
    /// component and keeps the component (Element).
    /// </summary>
    public class ComponentListContainer : TextBlock
    {
        public ComponentListContainer(FrameworkElement element, string name)
        {
            this.Element = element;
            this.Text = name;
        }

        public FrameworkElement Element { get; private set; }
    }
}
