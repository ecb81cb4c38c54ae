using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
    /// <summary>
    /// Event args of the grouping events: the group panel and the components grouped or ungrouped.
    /// </summary>
    public class GroupEventArgs : EventArgs
    {
        private Panel group;
        private List<UIElement> components;

        public GroupEventArgs(Panel group, List<UIElement> components)
        {
            this.group = group;
            this.components = components;
        }

        public Panel Group
        {
            get { return group; }
        }

        public List<UIElement> Components
        {
            get { return components; }
        }
    }
}
