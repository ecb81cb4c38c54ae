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
    public class RootCanvasIterator : IRootCanvasIterator, IComponentIterator
    {
        /// <summary>
        /// All the UIElements from the Children Property of Top(First level) Canvas.
        /// </summary>
        protected List<UIElement> AllChildren
        {
            get;
            set;
        }

        protected List<UIElement> AllChildrenExceptGroup
        {
            get;
            set;
        }

        protected List<IMultiPageContainer> AllMultiPageContainers
        {
            get;
            set;
        }

        /// <summary>
        /// Only elements inside a container have an entry; top-level and group-only elements map to
        /// nothing.
        /// </summary>
        protected Dictionary<UIElement, IComponentContainer> ContainerCanvasLookup 
        { 
            get;
            set;
        }
        
        
        /// <summary>
        /// Initialize an Instance of Component Iterator.
        /// </summary>
        /// <param name="rootElement">Examples Include: Graphic/Canvas/Group/Container</param>
        public RootCanvasIterator(UIElement rootElement)
        {
            AllChildren = new List<UIElement>();
            AllChildrenExceptGroup = new List<UIElement>();
            AllMultiPageContainers = new List<IMultiPageContainer>();
            ContainerCanvasLookup = new Dictionary<UIElement, IComponentContainer>();

            IEnumerator elementEnumerator = ComponentIterator.GetEnumerator(rootElement);
            if (elementEnumerator != null)
            {
                GetElementsRecursively(elementEnumerator, null);
            }
        }
        
        /// <summary>
        /// Store All the UIElments from the Children Property of Top(First level) Canvas.
        /// </summary>
        /// <param name="elementEnumerator">Enumerator for getting the Immediate Nodes of the root element</param>
        private void GetElementsRecursively(IEnumerator elementEnumerator, IComponentContainer parentContainer)
        {
            while (elementEnumerator.MoveNext())
            {
                UIElement element = elementEnumerator.Current as UIElement;
                AllChildren.Add(element);
                if (parentContainer != null)
                {
                    // Add throws if the same element is reached twice.
                    ContainerCanvasLookup.Add(element, parentContainer);
                }

                if (element is IGroup)
                {
                    // Group members inherit the group's enclosing container, since groups do not
                    // own a canvas.
                    GetElementsRecursively(((IGroup)element).Components, parentContainer);
                }
                else if (element is IComponentContainer)
                {
                    // Containers are listed and descended into; groups are only descended into.
                    AllChildrenExceptGroup.Add(element);
                    IMultiPageContainer mpContainer = element as IMultiPageContainer;
                    if (mpContainer != null)
                    {
                        // Multi-page containers are entered through their pages, so their elements
                        // map to the page's header or content container, not the multi-page
                        // element.
                        IterateMultiPageContainer(mpContainer);
                    }
                    else
                    {
                        GetElementsRecursively(((IComponentContainer)element).Components.GetEnumerator(), (IComponentContainer)element);
                    }
                }
                else
                {
                    AllChildrenExceptGroup.Add(element);
                }                
            }
        }
        
        private void IterateMultiPageContainer(IMultiPageContainer multiPageContainer)
        {
            AllMultiPageContainers.Add(multiPageContainer);
            foreach (IPageContainer pageContainer in multiPageContainer.Pages)
            {
                // A header container is optional; the content container is assumed always present.
                if (pageContainer.HeaderContainer != null)
                {
                    this.GetElementsRecursively(pageContainer.HeaderContainer.Components.GetEnumerator(), pageContainer.HeaderContainer);
                }
                this.GetElementsRecursively(pageContainer.ContentContainer.Components.GetEnumerator(), pageContainer.ContentContainer);
            }
        }

        #region IComponentIterato Members

        IEnumerable<UIElement> IComponentIterator.AllChildren
        {
            get { return AllChildren; }
        }

        IEnumerable<UIElement> IRootCanvasIterator.AllChildrenExceptGroupComponent
        {
            get { return AllChildrenExceptGroup; }
        }

        IEnumerable<IMultiPageContainer> IRootCanvasIterator.AllMultiPageContainers
        {
            get { return AllMultiPageContainers; }
        }

        IComponentContainer IRootCanvasIterator.GetContainer(UIElement element)
        {
            IComponentContainer container = null;
            if (element != null)
            {
                // Null for elements not inside a container or not found during the walk.
                ContainerCanvasLookup.TryGetValue(element, out container);
            }

            return container;
        }
        #endregion
    }
}
