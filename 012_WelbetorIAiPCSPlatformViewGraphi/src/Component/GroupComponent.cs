using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component
{
    /// <summary>
    /// A group of components that the designer selects and moves as one: a canvas holding the
    /// grouped components, described by its group information.
    /// </summary>
    public class GroupComponent : Canvas, IGroup
    {
        private const string DefaultDisplayName = "Group";

        private bool canChangePosition = true;

        public string DisplayName
        {
            get { return Information != null ? Information.DisplayName : DefaultDisplayName; }
        }

        public string GetLocalisedDisplayName(string cultureInfo)
        {
            return Information != null ? Information.GetLocalisedDisplayName(cultureInfo) : DisplayName;
        }

        public IGroupInformation Information { get; set; }

        public IEnumerator<UIElement> Components
        {
            get { return Children.OfType<UIElement>().ToList().GetEnumerator(); }
        }

        /// <summary>
        /// Takes the components into the group, out of the panel they were in.
        /// </summary>
        public void Register(IEnumerator<UIElement> list)
        {
            while (list.MoveNext())
            {
                UIElement component = list.Current;
                Panel parent = LogicalTreeHelper.GetParent(component) as Panel;
                if (parent != null)
                {
                    parent.Children.Remove(component);
                }
                Children.Add(component);
            }
        }

        /// <summary>
        /// Lets the components go.
        /// </summary>
        public void UnRegister()
        {
            Children.Clear();
        }

        public void Replace(UIElement oldComponent, UIElement newComponent)
        {
            int index = Children.IndexOf(oldComponent);
            if (index >= 0)
            {
                Children.RemoveAt(index);
                Children.Insert(index, newComponent);
            }
        }

        public bool CanChangePosition
        {
            get { return canChangePosition; }
            set { canChangePosition = value; }
        }
    }
}
