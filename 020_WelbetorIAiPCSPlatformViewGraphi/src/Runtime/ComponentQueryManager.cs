namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Runtime
{
    using Antlr.Runtime.Tree;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.ComponentIterator;

    /// <summary>
    /// This class manages query of reference tagname in both runtime and edittime
    /// It tracks the components placed in pages of multi page containers in the bound graphic
    /// </summary>
    internal class ComponentQueryManager
    {
        private Dictionary<FrameworkElement, bool> multiPageElements = new Dictionary<FrameworkElement, bool>();
        private Dictionary<AcknowledgementItem, object> dataItems = new Dictionary<AcknowledgementItem, object>();

        /// <summary>
        /// Initializes a new instance of the ComponentQueryManager class
        /// </summary>
        public ComponentQueryManager()
        {
        }

        /// <summary>
        /// Collect the components placed in pages of multi page containers
        /// </summary>
        /// <param name="iterator">Iterator over the root canvas</param>
        public void Requery(IRootCanvasIterator iterator)
        {
            // Both maps are rebuilt from scratch, so data items gathered before this call are
            // dropped and must be added again.
            dataItems.Clear();
            multiPageElements.Clear();

            foreach (IMultiPageContainer multiPageContainer in iterator.AllMultiPageContainers)
            {
                foreach (IPageContainer page in multiPageContainer.Pages)
                {
                    this.LoadComponents(page.ContentContainer, page);
                    this.LoadComponents(page.HeaderContainer, page);
                }
            }
        }

        private void LoadComponents(IComponentContainer container, IPageContainer parentContainer)
        {
            if (container != null)
            {
                // The header and content of one page are collected separately, and both take that
                // page's selection state.
                IComponentIterator componentIterator = ComponentIteratorFactory.CreateIterator<IComponentIterator>(container as UIElement);
                foreach (UIElement element in componentIterator.AllChildren)
                {
                    // Dictionary.Add throws if an element was already added, so an element must
                    // belong to only one page within a single Requery.
                    this.multiPageElements.Add(element as FrameworkElement, parentContainer.IsSelected);
                }
            }
        }

        private void LoadContainers(Panel panel, List<IMultiPageContainer> containers)
        {
            foreach (UIElement child in panel.Children)
            {
                if (child is Panel)
                {
                    this.LoadContainers(child as Panel, containers);
                }
                else if (child is IMultiPageContainer)
                {
                    containers.Add(child as IMultiPageContainer);
                }
            }
        }

        /// <summary>
        /// Method to find whether element is within active pagegroup or not
        /// </summary>
        /// <param name="element">element to check for</param>
        /// <returns>Whether the element is part of active pagegroup</returns>
        public bool IsWithinActiveView(FrameworkElement element)
        {
            bool isActive = true;
            if (!this.multiPageElements.TryGetValue(element, out isActive))
            {
                // TryGetValue resets the out value to false on a miss, so true is set again here;
                // unknown elements count as visible.
                isActive = true;
            }

            return isActive;
        }

        /// <summary>
        /// Add the first data item found in the tree together with the location of its element
        /// </summary>
        /// <param name="action">Action collecting the data items of the tree</param>
        /// <param name="tree">Tree to collect data items from</param>
        /// <param name="element">Element associated with the tree</param>
        public void AddToModel(QueryManagerAction action, ITree tree, FrameworkElement element)
        {
            List<object> dataItem = new List<object>();
            action.Invoke(tree, dataItem);
            // Trees that yield no data item add nothing.
            if (dataItem.Count == 0)
            {
                return;
            }

            AcknowledgementItemLocation location = AcknowledgementItemLocation.OutsideTab ;
            bool isActive = true;
            // Elements not found in the map are not on any page of a multi page container, so they
            // count as outside a tab.
            if (!this.multiPageElements.TryGetValue(element, out isActive))
            {
                location = AcknowledgementItemLocation.OutsideTab;
            }
            else
            {
                // The stored flag is the page's IsSelected value from the last Requery, so
                // changing pages needs a new Requery before the location is current.
                location = isActive ? AcknowledgementItemLocation.WithInTabActive : AcknowledgementItemLocation.WithInTabInactive;
            }

            AcknowledgementItem key;
            key = default(AcknowledgementItem);
            key.Location = location;
            // Only the first collected data item is recorded; any further items the action returns
            // are ignored.
            key.DataItem = dataItem[0];
            // The same item at the same location is added once, so repeated calls with equal keys
            // leave the dictionary unchanged.
            if (!dataItems.ContainsKey(key))
            {
                dataItems.Add(key, null);
            }
        }

        /// <summary>
        /// Clear the collected elements and data items
        /// </summary>
        public void Clear()
        {
            this.multiPageElements.Clear();
            this.dataItems.Clear();
        }

        /// <summary>
        /// To process tag list based on active pagegroup
        /// </summary>
        /// <param name="ackItems">List of items to filter based on active pagegroup</param>
        public void FilterActiveViewTags(List<object> ackItems)
        {
            List<object> activeItems = new List<object>();
            List<object> outerItems = new List<object>();

            // Each key pairs a data item with one location, so the same item can appear under
            // several keys and land in both lists.
            foreach (AcknowledgementItem key in dataItems.Keys)
            {
                switch (key.Location)
                {
                    case AcknowledgementItemLocation.WithInTabActive:
                    case AcknowledgementItemLocation.OutsideTab:
                        activeItems.Add(key.DataItem);
                        break;

                    case AcknowledgementItemLocation.WithInTabInactive:
                        outerItems.Add(key.DataItem);
                        break;
                }
            }

            for (int i = 0; i < outerItems.Count; i++)
            {
                // activeItems is a List, so each check is a linear scan and the loop is quadratic
                // in the item counts.
                if (!activeItems.Contains(outerItems[i]))
                {
                    // Only items seen solely on hidden pages are removed; an item also shown on a
                    // selected page or outside any tab stays. For example, if item A lies on a
                    // hidden page and on the selected page, it is kept, while item B on hidden
                    // pages only is dropped.
                    ackItems.Remove(outerItems[i]);
                }
            }
        }
    }
}
