/*
 * Immutable pairing of a UIElement with a Point. Both are fixed by the constructor and exposed
 * through read-only properties, and the component is not checked for null.
 */
using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
    public class SelectingComponents
    {
        private UIElement component = null;
        private Point point;
        
        public SelectingComponents(UIElement component, Point point)
        {
            this.component = component;
            this.point = point;
        }
        public Point Point
        {
            get { return this.point; }
        }
        public UIElement Component
        {
            get { return this.component; }
        }
    }
}
