/*
 * Keeps the stacking order (Panel.ZIndex) of root-level designer components consistent, with one
 * list per layer: a default layer used when the grid lines are drawn above, a tracing layer used
 * when they are below, and a separate list for elements marked with the TopMost z-index attribute.
 * Once a designer surface is assigned, its add, remove, group and ungroup events keep the lists in
 * step. UpdateZIndex runs the four reorder operations inside a designer transaction, and the
 * one-step moves find the nearest overlapping component by hit testing the root canvas. Many
 * helpers sort the live lists in place.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Linq;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Commands;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Core
{
    /// <summary>
    /// Does nothing until Designer is set; Dispose detaches it from that same surface again.
    /// </summary>
    class ZIndexService : IZIndexService, IDesignerExtensionService, IDisposable
    {
        IDesignerSurface designer;
        /// <summary>
        /// Root-level components of the default layer; the add handler files here elements whose
        /// index lies strictly between DefaultZIndex and ZIndexDefinitions.MaxZIndex, and the
        /// mode-dependent methods use this list when GridLineMode is Above.
        /// </summary>
        private List<UIElement> defaultLayerComponents = new List<UIElement>();
        /// <summary>
        /// Root-level components whose index lies in the inclusive tracing-layer range; used
        /// instead of the default list when GridLineMode is Below.
        /// </summary>
        private List<UIElement> tracingLayerComponents = new List<UIElement>();
        /// <summary>
        /// Elements carrying the TopMost z-index attribute; the add handler pins them at
        /// ZIndexDefinitions.MaxZIndex and keeps them out of both layer lists.
        /// </summary>
        private List<UIElement> softKeyComponents = new List<UIElement>();
        /// <summary>
        /// Result of the latest hit test: the nearest root-level component above (bring forward) or
        /// below (send backward) the target. It is reset to null after each selected element so one
        /// element's result never carries over to the next.
        /// </summary>
        UIElement overlappingComponent;
        /// <summary>
        /// Element the hit-test callbacks compare hits against; assigned before each hit test.
        /// </summary>
        UIElement targetComponent = new UIElement();
        /// <summary>
        /// Shared ascending comparer; sorting with it is what lets GetMaxZIndex and GetMinZIndex
        /// read the last and first entries.
        /// </summary>
        private ZIndexComparer comparerAsc = new ZIndexComparer(SortingOrder.Asc);
        private ZIndexComparer comparer;
        private GridLineMode mode = GridLineMode.Above;
        /// <summary>
        /// Scratch values reused by the operations; each use assigns them before reading, so they
        /// do not track a lasting maximum or minimum.
        /// </summary>
        private int MaxZIndex;
        private int MinZIndex;
        /// <summary>
        /// True between the Ungrouping and Ungrouped events; while set, Adjust writes indexes with
        /// Panel.SetZIndex instead of through the property descriptor.
        /// </summary>
        private bool isUnGrouping = false;
        /// <summary>
        /// Set when a designer is assigned and cleared by the first add event, so only that first
        /// batch of added components triggers NormalizeZIndex.
        /// </summary>
        private bool isLoadingFromFile = false;
        /// <summary>
        /// Matched against each added or removed element to recognise soft-key components.
        /// </summary>
        private ZIndexAttribute zindexattr = new ZIndexAttribute(ZIndexValues.TopMost);
        private HitTestResultCallback hitTestResultCallback;


        public ZIndexService()
        {
            this.hitTestResultCallback = new HitTestResultCallback(BringForwardHitTestCallBackHandler);
            this.MaxZIndex = 0;
            this.MinZIndex = 0;
        }

        /// <summary>
        /// DesignerSurface
        /// </summary>
        public IDesignerSurface Designer
        {
            get
            {
                return this.designer;
            }
            // A second assignment throws before any state changes, so the event handlers are never
            // subscribed twice.
            set
            {
                if (this.designer != null)
                {
                    throw new InvalidOperationException("DesignerSurface object exists already.");
                }
                this.isLoadingFromFile = true; // ファイルからの読込み時はここに設定されるように設計にしている設定
                this.designer = value;
                this.OnAddedDesigner();
            }
        }

        #region IService の実装
        /// <summary>
        /// Serviceの種別
        /// </summary>
        public Type ServiceType
        {
            get { return typeof(IZIndexService); }
        }
        #endregion

        /// <summary>
        /// Subscribes the handlers that keep the lists current; Dispose removes exactly these five.
        /// </summary>
        private void OnAddedDesigner()
        {
            this.designer.ComponentAddedEx += new ComponentEventHandlerEx(designer_ComponentAddedEx);
            this.designer.ComponentRemovedEx += new ComponentEventHandlerEx(designer_ComponentRemovedEx);
            this.designer.Ungrouped += new GroupEventHandler(designer_Ungrouped);
            this.designer.Ungrouping += new GroupEventHandler(designer_Ungrouping);
            this.designer.Grouped += new GroupEventHandler(designer_Grouped);
        }

        #region イベントハンドラ
        /// <summary>
        /// Files each added element into a list and, where needed, gives it a fresh index at the
        /// top of the current layer. Only elements whose parent is the root and that are visual or
        /// group components are tracked; nested children are ignored. An element already carrying
        /// an index in the tracing range or strictly inside the default range joins that layer's
        /// list whatever the mode, so indexes read from a file are kept. Example, Above mode, empty
        /// layer: GetMaxZIndex returns DefaultZIndex + 100, so the first new component gets
        /// DefaultZIndex + 101, provided that stays below the upper bound.
        /// </summary>
        void designer_ComponentAddedEx(object sender, ComponentEventArgsEx args)
        {
            int maxZIndex = 0;
            int perferedMaxZIndex = 0;  //  Max. Zindex value
            int perferedMinZIndex = 0;  // Min. Zindex value 
            Panel parent;
            List<UIElement> currentLayerComponents = new List<UIElement>();

            //      bind particular lists for located visual components
            switch (this.mode)
            {
                // Above mode keeps new indexes below ZIndexDefinitions.MaxZIndex, leaving that
                // value itself to soft-key components.
                case GridLineMode.Above:
                    currentLayerComponents = this.defaultLayerComponents;
                    perferedMaxZIndex = ZIndexDefinitions.MaxZIndex - 1;
                    perferedMinZIndex = ZIndexDefinitions.DefaultZIndex;
                    break;
                case GridLineMode.Below:
                    currentLayerComponents = this.tracingLayerComponents;
                    perferedMaxZIndex = ZIndexDefinitions.TracingLayerZIndexUpperBound;
                    perferedMinZIndex = ZIndexDefinitions.TracingLayerZIndexLowerBound;
                    break;
            }

            foreach (UIElement elem in args.Components)
            {
                // This process will cover those component that is not IVisualComponent
                if (TypeDescriptor.GetAttributes(elem).Matches(this.zindexattr))
                {
                    // Soft-key elements get the overall maximum regardless of mode and never enter
                    // a layer list.
                    Panel.SetZIndex(elem, ZIndexDefinitions.MaxZIndex);
                    this.softKeyComponents.Add(elem);
                }
                else
                {
                    parent = DesignerHelper.GetParent(elem);
                    if (DesignerHelper.IsRoot(parent))
                    {
                        if (DesignerHelper.IsVisual(elem) || DesignerHelper.IsGroup(elem))
                        {
                            maxZIndex = Panel.GetZIndex(elem);
                            // DefaultZIndex is treated as "not yet placed", so the element is
                            // stacked on top of the current layer.
                            if (maxZIndex == ZIndexDefinitions.DefaultZIndex)
                            {
                                // UpperBoundCheck may first renumber the whole layer from the
                                // lower bound + 100; the element is added to the list only
                                // afterwards, so that renumbering does not touch it.
                                this.MaxZIndex = UpperBoundCheck(elem, currentLayerComponents, perferedMaxZIndex, perferedMinZIndex);
                                this.MaxZIndex = this.MaxZIndex + 1;
                                currentLayerComponents.Add(elem);
                                Panel.SetZIndex(elem, this.MaxZIndex);
                            }
                            else if (ZIndexDefinitions.TracingLayerZIndexLowerBound <= maxZIndex && maxZIndex <= ZIndexDefinitions.TracingLayerZIndexUpperBound)
                            {
                                this.tracingLayerComponents.Add(elem);
                            }
                            else if (ZIndexDefinitions.DefaultZIndex < maxZIndex && maxZIndex < ZIndexDefinitions.MaxZIndex)
                            {
                                this.defaultLayerComponents.Add(elem);
                            }
                            else
                            {
                                // An index outside both recognised ranges is replaced by a fresh
                                // top index in the current layer, just like an unplaced one.
                                this.MaxZIndex = UpperBoundCheck(elem, currentLayerComponents, perferedMaxZIndex, perferedMinZIndex);
                                this.MaxZIndex = this.MaxZIndex + 1;
                                currentLayerComponents.Add(elem);
                                Panel.SetZIndex(elem, this.MaxZIndex);
                            }
                        }
                    }
                }
            }
            // Runs once, after the first batch following Designer assignment: both lists are made
            // consecutive from their lowest existing index.
            if (this.isLoadingFromFile == true)
            {
                NormalizeZIndex(this.defaultLayerComponents);
                NormalizeZIndex(this.tracingLayerComponents);
                this.isLoadingFromFile = false;
            }
        }

        /// <summary>
        /// Removes each element from the soft-key list or from the current mode's list only; an
        /// element tracked in the other layer's list stays there.
        /// </summary>
        void designer_ComponentRemovedEx(object sender, ComponentEventArgsEx args)
        {
            List<UIElement> currentLayerComponents = new List<UIElement>();

            // bind particular lists for located visual components 
            switch (this.mode)
            {
                case GridLineMode.Above:
                    currentLayerComponents = this.defaultLayerComponents;
                    break;
                case GridLineMode.Below:
                    currentLayerComponents = this.tracingLayerComponents;
                    break;
            }

            foreach (UIElement elem in args.Components)
            {
                if (TypeDescriptor.GetAttributes(elem).Matches(this.zindexattr))
                {
                    if (this.softKeyComponents.Contains(elem))
                    {
                        this.softKeyComponents.Remove(elem);
                    }
                }
                // enable consideration of group component
                else
                {
                    if (currentLayerComponents.Contains(elem))
                    {
                        currentLayerComponents.Remove(elem);
                    }
                }
            }
        }

        /// <summary>
        /// Update the ZIndex value of particular components
        /// </summary>
        public void UpdateZIndex(List<UIElement> selectedComponents, ZIndexOptions operation)
        {
            switch (operation)
            {
                case ZIndexOptions.BringToFront:
                    this.comparer = new ZIndexComparer(SortingOrder.Asc);
                    selectedComponents.Sort(comparer);
                    BringToFront(selectedComponents);
                    break;
                case ZIndexOptions.BringForward:
                    this.comparer = new ZIndexComparer(SortingOrder.Desc);
                    selectedComponents.Sort(comparer);
                    BringForward(selectedComponents);
                    break;
                case ZIndexOptions.SendToBack:
                    this.comparer = new ZIndexComparer(SortingOrder.Desc);
                    selectedComponents.Sort(comparer);
                    SendToBack(selectedComponents);
                    break;
                case ZIndexOptions.SendBackward:
                    this.comparer = new ZIndexComparer(SortingOrder.Asc);
                    selectedComponents.Sort(comparer);
                    SendBackward(selectedComponents);
                    break;
            }
        }

        /// <summary>
        /// Raises each selected element of the current layer that is not already on top to one
        /// above the layer maximum, in one transaction that is cancelled and rethrown on failure.
        /// Because the selection arrives ascending, relative order is kept: with A=101, B=102,
        /// C=103 and A, B selected, A becomes 104, then B becomes 105, giving C, A, B.
        /// </summary>
        private void BringToFront(List<UIElement> selectedComponents)
        {
            int startIndex = 0;
            int perferedMaxZIndex = 0;
            int perferedMinZIndex = 0;

            ITransaction transation = null;
            List<UIElement> componentList = new List<UIElement>();
            switch (this.mode)
            {
                case GridLineMode.Above:
                    componentList = this.defaultLayerComponents;
                    perferedMaxZIndex = ZIndexDefinitions.MaxZIndex - 1;
                    perferedMinZIndex = ZIndexDefinitions.DefaultZIndex;
                    break;
                case GridLineMode.Below:
                    componentList = this.tracingLayerComponents;
                    perferedMaxZIndex = ZIndexDefinitions.TracingLayerZIndexUpperBound;
                    perferedMinZIndex = ZIndexDefinitions.TracingLayerZIndexLowerBound;
                    break;
            }

            transation = this.designer.TransactionManager.CreateTransaction("Bring the components to the topmost");
            try
            {
                foreach (UIElement elem in selectedComponents)
                {
                    startIndex = Panel.GetZIndex(elem);
                    this.MaxZIndex = GetMaxZIndex(componentList);

                    // Elements outside the current layer's list (soft-key ones or those of the
                    // other layer) are skipped, as is an element already holding the maximum.
                    if (startIndex < this.MaxZIndex && componentList.Contains(elem))
                    {
                        // UpperBoundCheck may renumber the layer first, so the maximum read just
                        // above is not used directly.
                        this.MaxZIndex = UpperBoundCheck(elem, componentList, perferedMaxZIndex, perferedMinZIndex);
                        this.MaxZIndex = this.MaxZIndex + 1;
                        SetZIndexValue(elem, this.MaxZIndex);
                    }
                }
                transation.Commit();
            }
            catch
            {
                if (transation != null)
                {
                    transation.Cancel();
                }
                throw;
            }
        }

        /// <summary>
        /// Moves each selected element just above the nearest root-level component that overlaps
        /// its bounds and lies above it. If nothing overlaps, either element is outside the current
        /// layer's list, or the element already holds the layer maximum, it is left as it is.
        /// </summary>
        private void BringForward(List<UIElement> selectedComponents)
        {
            int startIndex = 0;
            int overlappingIndex = 0;
            int targetZIndex = 0;

            ITransaction transation = null;
            List<UIElement> componentList = new List<UIElement>();

            switch (this.mode)
            {
                case GridLineMode.Above:
                    componentList = this.defaultLayerComponents;
                    break;
                case GridLineMode.Below:
                    componentList = this.tracingLayerComponents;
                    break;
            }


            transation = this.designer.TransactionManager.CreateTransaction("Bring the components one level higher.");
            try
            {
                foreach (UIElement elem in selectedComponents)
                {
                    this.targetComponent = elem;
                    Rect bounds = DesignerHelper.GetRect(elem);

                    //  Find the overlapping component within rect.
                    this.TryBringForwardHitTest(this.designer.RootCanvas, bounds);

                    // Arrange list.
                    componentList.Sort(this.comparerAsc);
                    // The list was just sorted ascending, so the positions handed to MoveForward
                    // follow stacking order.
                    if (this.overlappingComponent != null)
                    {
                        if (componentList.Contains(this.overlappingComponent))
                        {
                            // Arrange start/overlapping component.
                            overlappingIndex = componentList.IndexOf(this.overlappingComponent);
                            if (componentList.Contains(elem))
                            {
                                startIndex = componentList.IndexOf(elem);
                                targetZIndex = Panel.GetZIndex(elem);
                                this.MaxZIndex = GetMaxZIndex(componentList);
                                if (targetZIndex < this.MaxZIndex)
                                {
                                    MoveForward(elem, this.overlappingComponent, startIndex, overlappingIndex, componentList);
                                }
                            }
                        }
                    }
                    // Next
                    this.overlappingComponent = null;
                }
                transation.Commit();
            }
            catch
            {
                if (transation != null)
                {
                    transation.Cancel();
                }
                throw;
            }
        }


        /// <summary>
        /// Lowers each selected element of the current layer below the layer minimum. The selection
        /// arrives highest first, so the last one processed ends lowest and relative order is kept:
        /// with A=105 and B=103 selected and a minimum of 101, A becomes 100, then B becomes 99.
        /// </summary>
        private void SendToBack(List<UIElement> selectedComponents)
        {
            int startIndex = 0;
            int perfferedMinZIndex = 0;     //  min. zindex value ordered

            ITransaction transation = null;
            List<UIElement> componentList = new List<UIElement>();
            // bind particular lists for located visual components
            switch (this.mode)
            {
                case GridLineMode.Above:
                    componentList = this.defaultLayerComponents;
                    perfferedMinZIndex = ZIndexDefinitions.DefaultZIndex;
                    break;
                case GridLineMode.Below:
                    componentList = this.tracingLayerComponents;
                    perfferedMinZIndex = ZIndexDefinitions.TracingLayerZIndexLowerBound;
                    break;
            }

            transation = this.designer.TransactionManager.CreateTransaction("Bring the components to the bottommost");
            try
            {
                foreach (UIElement elem in selectedComponents)
                {
                    startIndex = Panel.GetZIndex(elem);
                    this.MinZIndex = GetMinZIndex(componentList);

                    if (startIndex > this.MinZIndex && componentList.Contains(elem))
                    {
                        // One step lower would reach the preferred minimum itself (DefaultZIndex
                        // in Above mode, the value the add handler treats as unplaced). Instead
                        // the element shares the minimum, and Adjust renumbers every later entry
                        // consecutively above the first one; which of the two tied elements ends
                        // lowest depends on how the comparer orders equal indexes.
                        if (this.MinZIndex == (perfferedMinZIndex + 1))
                        {
                            SetZIndexValue(elem, this.MinZIndex);
                            componentList.Sort(this.comparerAsc);
                            Adjust(0, componentList);
                        }
                        else
                        {
                            this.MinZIndex = this.MinZIndex - 1;
                            SetZIndexValue(elem, this.MinZIndex);
                        }
                    }
                }
                transation.Commit();
            }
            catch
            {
                if (transation != null)
                {
                    transation.Cancel();
                }
                throw;
            }
        }


        /// <summary>
        /// Mirror of BringForward: each selected element, lowest first, takes the index of the
        /// nearest overlapping root-level component below it, and MoveBackward shifts the
        /// components between them up one slot each.
        /// </summary>
        private void SendBackward(List<UIElement> selectedComponents)
        {
            int startIndex = 0;
            int overlappingIndex = 0;
            int targetZIndex = 0;
            ITransaction transation = null;

            List<UIElement> componentList = new List<UIElement>();

            // bind particular lists for located visual components
            switch (this.mode)
            {
                case GridLineMode.Above:
                    componentList = this.defaultLayerComponents;
                    break;
                case GridLineMode.Below:
                    componentList = this.tracingLayerComponents;
                    break;
            }

            transation = this.designer.TransactionManager.CreateTransaction("Bring the components one level lower.");
            try
            {
                foreach (UIElement elem in selectedComponents)
                {
                    this.targetComponent = elem;
                    Rect rect = DesignerHelper.GetRect(elem);
                    TrySendBackwardHitTest(this.designer.RootCanvas, rect);
                    // Data comparison.
                    componentList.Sort(this.comparerAsc);
                    if (this.overlappingComponent != null)
                    {
                        if (componentList.Contains(this.overlappingComponent))
                        {
                            overlappingIndex = componentList.IndexOf(this.overlappingComponent);
                            if (componentList.Contains(elem))
                            {
                                startIndex = componentList.IndexOf(elem);
                                targetZIndex = Panel.GetZIndex(elem);
                                this.MinZIndex = GetMinZIndex(componentList);

                                if (targetZIndex > this.MinZIndex)
                                {
                                    MoveBackward(elem, this.overlappingComponent, startIndex, overlappingIndex, componentList);
                                }
                            }
                        }
                    }
                    this.overlappingComponent = null;
                }
                transation.Commit();
            }
            catch
            {
                if (transation != null)
                {
                    transation.Cancel();
                }
                throw;
            }
        }

        /// <summary>
        /// Sorts the list ascending in place and returns the last entry's index. A null or empty
        /// list yields a base 100 above the current layer's lower value (DefaultZIndex or the
        /// tracing lower bound), so the first component added to an empty layer lands at base + 1.
        /// </summary>
        private int GetMaxZIndex(List<UIElement> componentList)
        {
            int componentCount = 0;
            int MaxZIndex = 0;

            switch (this.mode)
            {
                case GridLineMode.Above:
                    MaxZIndex = ZIndexDefinitions.DefaultZIndex + 100;
                    break;
                case GridLineMode.Below:
                    MaxZIndex = ZIndexDefinitions.TracingLayerZIndexLowerBound + 100;
                    break;
            }

            if (componentList != null && componentList.Count > 0)
            {
                componentList.Sort(comparerAsc);
                componentCount = componentList.Count;

                MaxZIndex = Panel.GetZIndex(componentList[(componentCount - 1)]);
            }
            return MaxZIndex;
        }

        /// <summary>
        /// Calculates the minimum Z-index within the list.
        /// </summary>
        private int GetMinZIndex(List<UIElement> componentList)
        {
            // A null or empty list yields 0, not a layer bound.
            int MinZIndex = 0;
            if (componentList != null && componentList.Count > 0)
            {
                componentList.Sort(this.comparerAsc);
                MinZIndex = Panel.GetZIndex(componentList[0]);
            }
            return MinZIndex;
        }

        /// <summary>
        /// Resets the Z-indexes of the contents of the list.
        /// </summary>
        /// <param name="componentList">List of components to resetz.</param>
        /// <param name="startZIndex">Start position index.</param>
        private void ResetZIndex(List<UIElement> componentList, int startZIndex)
        {
            // Numbers entries in their current list order without sorting, so callers rely on the
            // list already being ascending; UpperBoundCheck gets that from GetMaxZIndex.
            if (componentList.Count > 0)
            {
                for (int i = 0; i < componentList.Count; i++)
                {
                    this.SetZIndexValue(componentList[i], startZIndex++);
                }
            }
        }


        /// <summary>
        /// Searches the maximum Z-index value in the provided components list.
        /// </summary>
        private int UpperBoundCheck(UIElement component, List<UIElement> componentList, int upperbound, int lowerbound)
        {
            int maxZIndex = 0;
            int perfferedMaxZIndex = 0;

            maxZIndex = GetMaxZIndex(componentList);
            perfferedMaxZIndex = maxZIndex + 1;
            if (perfferedMaxZIndex >= upperbound)
            {
                ResetZIndex(componentList, lowerbound + 100);
                maxZIndex = GetMaxZIndex(componentList);
            }

            return maxZIndex;
        }

        /// <summary>
        /// Decides by the element's current index alone, inclusive at both bounds, not by
        /// membership in the tracing list.
        /// </summary>
        public bool IsInTracingLayer(UIElement component)
        {
            int perferedZIndex = 0;
            perferedZIndex = Panel.GetZIndex(component);
            if (ZIndexDefinitions.TracingLayerZIndexLowerBound <= perferedZIndex && perferedZIndex <= ZIndexDefinitions.TracingLayerZIndexUpperBound)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Renumbers componentList consecutively from the entry at startIndex upward, keeping that
        /// entry's index; entries before startIndex are untouched. If that entry is a group, its
        /// children, sorted ascending, first take indexes from the group's own index, and the later
        /// entries continue above the last child. Example: X=101, G=102 with two children, Y=103,
        /// startIndex at G: the children get 102 and 103, and Y becomes 104.
        /// </summary>
        private void Adjust(int startIndex, List<UIElement> componentList)
        {
            int zindex = 0;
            int lastZIndex = 0;
            zindex = Panel.GetZIndex(componentList[startIndex]);
            lastZIndex = zindex;


            if (DesignerHelper.IsGroup(componentList[startIndex]))
            {
                Panel g = (Panel)componentList[startIndex];
                List<UIElement> componentListForRoot = new List<UIElement>();
                foreach (UIElement child in g.Children)
                {
                    componentListForRoot.Add(child);
                }
                componentListForRoot.Sort(this.comparerAsc);
                for (int i = 0; i < componentListForRoot.Count; i++)
                {
                    lastZIndex = zindex + i;
                    if (this.isUnGrouping)
                    {
                        Panel.SetZIndex((componentListForRoot[i]), lastZIndex);
                    }
                    else
                    {
                        this.SetZIndexValue((componentListForRoot[i]), lastZIndex);
                    }
                }
            }
            // For an item that is not a group, lastZIndex stays at that item's own index here, so
            // the items that follow are numbered upward from it.
            zindex = lastZIndex;

            for (int i = startIndex + 1; i < componentList.Count; i++)
            {
                if (this.isUnGrouping)
                {
                    Panel.SetZIndex(componentList[i], ++zindex);
                }
                else
                {
                    this.SetZIndexValue(componentList[i], ++zindex);
                }
            }
        }

        /// <summary>
        /// Writes through the component's TypeDescriptor property found by the name "Panel.ZIndex"
        /// (case-insensitive) rather than calling Panel.SetZIndex, unlike NormalizeZIndex and the
        /// ungrouping path of Adjust.
        /// </summary>
        private void SetZIndexValue(UIElement component, int zindex)
        {
            PropertyDescriptor propertyDescriptor = TypeDescriptor.GetProperties(component).Find("Panel.ZIndex", true);
            propertyDescriptor.SetValue(component, zindex);
        }

        /// <summary>
        /// Gives target the overlapping component's index, then walks from the overlapping position
        /// down to just above the target's position, giving each entry one less than the previous.
        /// Example: T=101, B=102, O=103 at positions 0, 1, 2 become T=103, O=102, B=101; with gaps,
        /// T=101, B=105, O=110 become T=110, O=109, B=108. Expects an ascending list with
        /// targetIndex below overlappingIndex.
        /// </summary>
        private void MoveForward(UIElement target, UIElement overlapping, int targetIndex, int overlappingIndex, List<UIElement> componentList)
        {
            int targetZIndex = Panel.GetZIndex(target);
            int overlappingZIndex = Panel.GetZIndex(overlapping);

            SetZIndexValue(target, overlappingZIndex);

            for (int i = overlappingIndex; i > targetIndex; i--)
            {
                overlappingZIndex--;
                SetZIndexValue(componentList[i], overlappingZIndex);
            }
        }

        /// <summary>
        /// Climbs the visual tree recursively and returns the element whose parent is the root, or
        /// the component itself if its parent already is; this maps a hit on any nested visual to
        /// the root-level component that holds a z-index in the layer lists.
        /// </summary>
        private UIElement GetAncestor(UIElement component)
        {
            DependencyObject parent = null;
            UIElement retObj = null;

            parent = VisualTreeHelper.GetParent(component);

            if (DesignerHelper.IsRoot((UIElement)parent))
            {
                retObj = component;
            }
            else
            {
                retObj = GetAncestor((UIElement)parent);
            }
            return retObj;
        }

        /// <summary>
        /// Mirror of MoveForward: target takes the overlapping index, and the entries from the
        /// overlapping position up to just below the target each get one more than the previous.
        /// Example: O=101, B=102, T=103 at positions 0, 1, 2 become T=101, O=102, B=103.
        /// </summary>
        private void MoveBackward(UIElement target, UIElement overlapping, int targetIndex, int overlappingIndex, List<UIElement> componentList)
        {
            int targetZIndex = Panel.GetZIndex(target);
            int overlappingZIndex = Panel.GetZIndex(overlapping);

            SetZIndexValue(target, overlappingZIndex);

            for (int i = overlappingIndex; i < targetIndex; i++)
            {
                overlappingZIndex++;
                SetZIndexValue(componentList[i], overlappingZIndex);
            }
        }

        /// <summary>
        /// Normalizes the Z-index values of the visual components.
        /// </summary>
        /// <param name="visualComponents">List of visual components.</param>
        private void NormalizeZIndex(List<UIElement> visualComponents)
        {
            // 昇順にZIndex値で参照する
            ZIndexComparer comparer = new ZIndexComparer(SortingOrder.Asc, this.isLoadingFromFile);

            int zindex = 0;
            if (visualComponents != null && visualComponents.Count > 1)
            {
                visualComponents.Sort(comparer);
                zindex = Panel.GetZIndex(visualComponents[0]);
                for (int i = 1; i < visualComponents.Count; i++)
                {
                    Panel.SetZIndex(visualComponents[i], zindex + i);
                }
            }
        }

        /// <summary>
        /// The callback runs once per hit visual and only updates overlappingComponent, so the
        /// caller must set targetComponent before this call and read the result after it.
        /// </summary>
        private void TryBringForwardHitTest(Visual visual, Rect rect)
        {
            RectangleGeometry geometry = new RectangleGeometry(rect);
            VisualTreeHelper.HitTest(visual, null, this.BringForwardHitTestCallBackHandler, new GeometryHitTestParameters(geometry));
        }

        /// <summary>
        /// For each hit that is a visual or group component, compares the root-level ancestors of
        /// the hit and of the target, and among those with a higher index keeps the lowest, the
        /// component directly above. Example: target 101, hits at 105 then 103: 105 is kept, then
        /// replaced by 103. The target itself, with an equal index, is never chosen; returning
        /// Continue examines every hit.
        /// </summary>
        private HitTestResultBehavior BringForwardHitTestCallBackHandler(HitTestResult result)
        {
            DependencyObject parent = result.VisualHit;
            int parentZIndex = 0;
            int targetZIndex = 0;
            if (parent != null)
            {
                // Check Visual component if parent is visual component or group component.
                if (DesignerHelper.IsVisual(parent) || DesignerHelper.IsGroup(parent))
                {
                    UIElement newParent = this.GetAncestor((UIElement)parent);
                    UIElement newTargetComponent = this.GetAncestor(this.targetComponent);
                    if (newParent != null && newTargetComponent != null)
                    {
                        parentZIndex = Panel.GetZIndex(newParent);
                        targetZIndex = Panel.GetZIndex(newTargetComponent);
                        if (parentZIndex > targetZIndex)
                        {
                            if (this.overlappingComponent != null)
                            {
                                if (parentZIndex < Panel.GetZIndex(this.overlappingComponent))
                                {
                                    this.overlappingComponent = newParent;
                                }
                            }
                            else
                            {
                                this.overlappingComponent = newParent;
                            }
                        }
                    }
                }
            }
            return HitTestResultBehavior.Continue;
        }

        /// <summary>
        /// Previews the resulting hit test when sending the target component backward.
        /// </summary>
        private void TrySendBackwardHitTest(Visual visual, Rect rect)
        {
            RectangleGeometry geometry = new RectangleGeometry(rect);
            VisualTreeHelper.HitTest(visual, null, this.SendBackwardHitTestCallBackHandler, new GeometryHitTestParameters(geometry));
        }

        /// <summary>
        /// Mirror of the forward callback: among root-level ancestors with a lower index than the
        /// target it keeps the highest, the component directly below. Example: target 105, hits at
        /// 101 then 103: 101 is kept, then replaced by 103.
        /// </summary>
        private HitTestResultBehavior SendBackwardHitTestCallBackHandler(HitTestResult result)
        {
            DependencyObject parent = result.VisualHit;
            int parentZIndex = 0;
            int targetZIndex = 0;
            if (parent != null)
            {
                if (DesignerHelper.IsVisual(parent) || DesignerHelper.IsGroup(parent))
                {
                    UIElement newParent = this.GetAncestor((UIElement)parent);
                    UIElement newTargetComponent = this.GetAncestor(this.targetComponent);
                    if (newParent != null && newTargetComponent != null)
                    {
                        parentZIndex = Panel.GetZIndex(newParent);
                        targetZIndex = Panel.GetZIndex(newTargetComponent);
                        if (parentZIndex < targetZIndex)
                        {
                            if (this.overlappingComponent != null)
                            {
                                if (parentZIndex > Panel.GetZIndex(this.overlappingComponent))
                                {
                                    this.overlappingComponent = newParent;
                                }
                            }
                            else
                            {
                                this.overlappingComponent = newParent;
                            }
                        }
                    }
                }
            }
            return HitTestResultBehavior.Continue;
        }

        /// <summary>
        /// Gets the visual components of the current layer, ordered according to their Z-index.
        /// </summary>
        public IEnumerable<UIElement> ComponentsOrderedByZIndex
        {
            get
            {
                // Both branches return new lists, so sorting or changing the result leaves the
                // layer lists alone; any mode other than Above or Below throws.
                switch (this.mode)
                {
                    case GridLineMode.Above:
                        return CanvasComponentsOrderedByZIndex;
                    case GridLineMode.Below:
                        List<UIElement> returnValue = new List<UIElement>(this.tracingLayerComponents);
                        returnValue.Sort(comparerAsc);
                        return returnValue;
                    default:
                        throw new System.NotSupportedException("Option '" + this.mode.ToString() + "' is not supported.");
                }

            }
        }

        /// <summary>
        /// Gets all the visual components in the designer that are NOT located within the Tracing Layer, ordered according to their Z-index.
        /// </summary>
        public IEnumerable<UIElement> CanvasComponentsOrderedByZIndex
        {
            get
            {
                // Only the first soft-key component, if any, is appended before sorting; any
                // further soft-key components are left out.
                List<UIElement> returnValue = new List<UIElement>(this.defaultLayerComponents);
                if (this.softKeyComponents.Count > 0)
                {
                    returnValue.Add(this.softKeyComponents[0]);
                }
                returnValue.Sort(comparerAsc);
                return returnValue;
            }
        }

        /// <summary>
        /// Changing the mode only switches which list later calls use; tracked components keep
        /// their lists and indexes.
        /// </summary>
        public GridLineMode GridLineMode
        {
            get { return this.mode; }
            set { this.mode = value; }
        }



        /// <summary>
        /// Components that were just grouped stop being tracked in the current layer list.
        /// </summary>
        private void designer_Grouped(object sender, Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.GroupEventArgs args)
        {
            RemoveFromZIndexList(args.Components);
        }

        /// <summary>
        /// Runs before the children return to the root canvas: it sets the ungroup flag so Adjust
        /// writes indexes directly, then numbers the children from the group's slot and moves the
        /// components above the group up.
        /// </summary>
        private void designer_Ungrouping(object sender, GroupEventArgs args)
        {
            if (args.Group != null)
            {
                this.isUnGrouping = true;
                PrepareForComponentsReturnToRootCanvas(args.Group);
            }
        }

        /// <summary>
        /// Adds the freed components to the current layer list with the indexes Adjust gave them,
        /// then clears the ungroup flag; the list is not re-sorted here.
        /// </summary>
        private void designer_Ungrouped(object sender, Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.GroupEventArgs args)
        {
            AddToZIndexList(args.Components);
            this.isUnGrouping = false;
        }

        /// <summary>
        /// Appends without checking for duplicates; a null list is ignored.
        /// </summary>
        private void AddToZIndexList(List<UIElement> list)
        {
            List<UIElement> currentLayerComponents = new List<UIElement>();

            // bind particular lists for located visual components
            switch (this.mode)
            {
                case GridLineMode.Above:
                    currentLayerComponents = this.defaultLayerComponents;
                    break;
                case GridLineMode.Below:
                    currentLayerComponents = this.tracingLayerComponents;
                    break;
            }
            if (list != null)
            {
                foreach (UIElement component in list)
                {
                    currentLayerComponents.Add(component);
                }
            }
        }

        /// <summary>
        /// Removes from the current mode's list only; entries that are not present are ignored.
        /// </summary>
        private void RemoveFromZIndexList(List<UIElement> list)
        {
            List<UIElement> currentLayerComponents = new List<UIElement>();

            // bind particular lists for located visual components
            switch (this.mode)
            {
                case GridLineMode.Above:
                    currentLayerComponents = this.defaultLayerComponents;
                    break;
                case GridLineMode.Below:
                    currentLayerComponents = this.tracingLayerComponents;
                    break;
            }

            if (list != null)
            {
                foreach (UIElement component in list)
                {
                    if (currentLayerComponents.Contains(component))
                    {
                        currentLayerComponents.Remove(component);
                    }
                }
            }
        }

        /// <summary>
        /// Acts only when the group is tracked in the current layer and has children; sorting first
        /// makes startIndex the group's position in stacking order.
        /// </summary>
        private void PrepareForComponentsReturnToRootCanvas(Panel component)
        {
            int startIndex = 0;

            List<UIElement> currentLayerComponents = new List<UIElement>();

            // bind particular lists for located visual components
            switch (this.mode)
            {
                case GridLineMode.Above:
                    currentLayerComponents = this.defaultLayerComponents;
                    break;
                case GridLineMode.Below:
                    currentLayerComponents = this.tracingLayerComponents;
                    break;
            }


            if (currentLayerComponents.Contains(component) && DesignerHelper.IsGroup(component) && component.Children.Count > 0)
            {
                currentLayerComponents.Sort(this.comparerAsc);
                startIndex = currentLayerComponents.IndexOf(component);
                this.Adjust(startIndex, currentLayerComponents);
            }
        }
        #endregion

        #region IDisposable メンバ

        /// <summary>
        /// Clears and drops the three lists, then unsubscribes the handlers added by
        /// OnAddedDesigner; removing a newly created delegate works because delegates compare equal
        /// by target and method. Afterwards the lists and designer are null.
        /// </summary>
        public void Dispose()
        {
            this.defaultLayerComponents.Clear();
            this.tracingLayerComponents.Clear();
            this.softKeyComponents.Clear();

            this.defaultLayerComponents = null;
            this.tracingLayerComponents = null;
            this.softKeyComponents = null;

            this.designer.ComponentAddedEx -= new ComponentEventHandlerEx(designer_ComponentAddedEx);
            this.designer.ComponentRemovedEx -= new ComponentEventHandlerEx(designer_ComponentRemovedEx);
            this.designer.Ungrouped -= new GroupEventHandler(designer_Ungrouped);
            this.designer.Ungrouping -= new GroupEventHandler(designer_Ungrouping);
            this.designer.Grouped -= new GroupEventHandler(designer_Grouped);
            this.designer = null;
        }

        #endregion
    }
}
