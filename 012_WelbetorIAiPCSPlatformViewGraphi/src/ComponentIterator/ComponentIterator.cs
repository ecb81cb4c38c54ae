using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.ComponentIterator
{
    /// <summary>
    /// This ComponentIteror class is part of the Visitor Design Pattern. Our
    /// usecase is to recursively visit the various nodes(Components) in the graphic,
    /// regardless of the complex Tree hierarchy. Examples of alogorithms which could
    /// use this Component Iterator: Move Component collectively, Change state of the graphic
    /// colors for example Changing of Graphic Theme.
    /// </summary>
    internal class ComponentIterator : IComponentIterator
    {
        /// <summary>
        /// All the UIElements from the Children Property of Top(First level) Canvas.
        /// </summary>
        private List<UIElement> AllChildren
        {
            get;
            set;
        }

        /// <summary>
        /// Initialize an Instance of Component Iterator.
        /// </summary>
        /// <param name="rootElement">Examples Include: Graphic/Canvas/Group/Container</param>
        public ComponentIterator(UIElement rootElement)
        {
            // Flattens every descendant of the root, depth first, parent before its children.
            AllChildren = new List<UIElement>();

            IEnumerator elementEnumerator = GetEnumerator(rootElement);
            if (elementEnumerator != null)
            {
                GetElementsRecursively(elementEnumerator);
            }
        }

        /// <summary>
        /// Exposed for internal use.
        /// </summary>
        /// <param name="parent"></param>
        /// <returns></returns>
        internal static IEnumerator GetEnumerator(UIElement parent)
        {
            IEnumerator elementEnumerator = null;

            // Container is tested before group, so an element that is both is enumerated as a
            // container; other types give null and an empty result.
            if (parent is IComponentContainer)
            {
                elementEnumerator = ((IComponentContainer)parent).Components.GetEnumerator();
            }
            else if (parent is IGroup)
            {
                elementEnumerator = ((IGroup)parent).Components;
            }
            else if (parent is Canvas)
            {
                elementEnumerator = ((Canvas)parent).Children.GetEnumerator();
            }

            return elementEnumerator;
        }

        /// <summary>
        /// Store All the UIElments from the Children Property of Top(First level) Canvas.
        /// </summary>
        /// <param name="elementEnumerator">Enumerator for getting the Immediate Nodes of the root element</param>
        private void GetElementsRecursively(IEnumerator elementEnumerator)
        {
            while (elementEnumerator.MoveNext())
            {
                // Non-UIElement items are added as null entries.
                UIElement element = elementEnumerator.Current as UIElement;
                AllChildren.Add(element);

                if (element is IGroup)
                {
                    GetElementsRecursively(((IGroup)element).Components);
                }
                else if (element is IComponentContainer)
                {
                    GetElementsRecursively(((IComponentContainer)element).Components.GetEnumerator());
                }
            }
        }

        #region IComponentIterator Members

        IEnumerable<UIElement> IComponentIterator.AllChildren
        {
            get { return AllChildren; }
        }

        #endregion       
    }
}
