using System.Collections;
using System.Collections.Generic;
using System.Windows;
using Dotnet.Commons.Logging;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.ComponentIterator
{
    /// <summary>
    /// This ComponentIteror class is part of the Visitor Design Pattern. Our
    /// usecase is to recursively visit the various nodes(Components) in the graphic,
    /// regardless of the complex Tree hierarchy. Examples of alogorithms which could
    /// use this Component Iterator: Move Component collectively, Change state of the graphic
    /// colors for example Changing of Graphic Theme.
    /// </summary>
    internal class MultipleComponentIterator : IComponentIteratorMultipleObjects, IComponentIterator
    {
        private List<UIElement> AllChildren
        {
            get;
            set;
        }

        private List<UIElement> AllChildrenExceptContainer
        {
            get;
            set;
        }

        private List<ContainerInfo> AllContainerInfo
        {
            get;
            set;
        }

        public MultipleComponentIterator(IEnumerator multipleObjects)
        {
            AllChildren = new List<UIElement>();

            AllChildrenExceptContainer = new List<UIElement>();

            AllContainerInfo = new List<ContainerInfo>();

            GetElementsRecursively(multipleObjects);
        }

        /// <summary>
        /// Store All the UIElments from the Children Property of Top(First level) Canvas.
        /// </summary>
        /// <param name="elementEnumerator">Enumerator for getting the Immediate Nodes of the root element</param>
        private void GetElementsRecursively(IEnumerator elementEnumerator)
        {
            while (elementEnumerator.MoveNext())
            {
                UIElement element = elementEnumerator.Current as UIElement;

                AllChildren.Add(element);

                if (element is IGroup)
                {
                    // Groups are listed with non-container elements as well as having their
                    // members walked.
                    AllChildrenExceptContainer.Add(element);
                    
                    GetElementsRecursively(((IGroup)element).Components);
                }
                else if (element is IComponentContainer)
                {
                    // A container's content is flattened whole by a separate iterator and recorded
                    // as one unit.
                    GetContainerInfo(element as IComponentContainer);
                }
                else
                {
                    AllChildrenExceptContainer.Add(element);
                }
            }
        }

        private void GetContainerInfo(IComponentContainer container)
        {
            // Throws if the factory returns null, because AllChildren is read directly.
            IEnumerable<UIElement> allSelectedContainterChildren = ComponentIteratorFactory.CreateIterator<IComponentIterator>(container as UIElement).AllChildren;

            // The container itself was already added by the caller, before its contents.
            AllChildren.AddRange(allSelectedContainterChildren);

            ContainerInfo info = new ContainerInfo();
            info.Container = container;
            info.AllContainterChildren = allSelectedContainterChildren;

            AllContainerInfo.Add(info);
        }

        #region IComponentIteratorMultipleObjects Members

        IEnumerable<UIElement> IComponentIteratorMultipleObjects.AllChildrenExceptContainer
        {
            get { return AllChildrenExceptContainer; }
        }

        IEnumerable<ContainerInfo> IComponentIteratorMultipleObjects.AllContainerInfo
        {
            get { return AllContainerInfo; }
        }

        #endregion

        #region IComponentIterator Members

        IEnumerable<UIElement> IComponentIterator.AllChildren
        {
            get { return AllChildren; }
        }

        #endregion
    }
}
