/*
 * Keeps one ConnectionPointAdorner per designer component in a table and puts them into, shows,
 * hides and removes them from the AdornerLayer found above BaseVisual. The layer is looked up
 * lazily and cached on first need, so BaseVisual must be set before any call that resolves it.
 * TryConnectionPointHitTest finds which connection point lies near a pointer position: a filter
 * limits a WPF geometry hit test to the connection point adorners, and the result callback records
 * the first connection point it finds in a field, which the method then reads and clears.
 * RemoveAllAdorners empties the table and drops the cached callback, ending the manager's use.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component.Connector;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Properties;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component.Connector
{
    public class ConnectionPointAdornerManager
    {
        #region Fields

        private Visual baseVisual;
        /// <summary>
        /// Keys are the adorned components and values their ConnectionPointAdorner; one entry per
        /// component.
        /// </summary>
        private Hashtable connectionPointAdornerTable;
        /// <summary>
        /// Cached after the first successful lookup, so later changes to BaseVisual do not change
        /// which layer is used.
        /// </summary>
        private AdornerLayer layer;
        /// <summary>
        /// Written only by the hit-test result callback during one TryConnectionPointHitTest call
        /// and cleared before and after it.
        /// </summary>
        private IConnectionPoint hitConnectionPoint;
        /// <summary>
        /// A circle of radius 3 centred on the pointer, so a connection point counts as hit within
        /// about 3 units instead of needing an exact pixel hit.
        /// </summary>
        private EllipseGeometry expandedHitTestArea;
        private HitTestResultCallback hitTestResultCallback;

        #endregion //Fields

        #region Constructor

        public ConnectionPointAdornerManager()
        {
            connectionPointAdornerTable = new Hashtable();
            expandedHitTestArea = new EllipseGeometry();
            expandedHitTestArea.RadiusX = 3d;
            expandedHitTestArea.RadiusY = 3d;
            hitTestResultCallback = new HitTestResultCallback(this.ConnectionPointHitTestCallBackHandler);
        }

        #endregion //Constructor

        #region Properties

        public Visual BaseVisual
        {
            get
            {
                return baseVisual;
            }
            set
            {
                baseVisual = value;
            }
        }

        #endregion //Properties

        #region METHODS

        #region Adorner METHODS

        public void RegisterAdorner(FrameworkElement component)
        {
            ConnectionPointAdorner adorner = new ConnectionPointAdorner(component);
            // Hashtable.Add throws if the component is already registered, so each component can
            // be registered only once until unregistered.
            connectionPointAdornerTable.Add(component, adorner);

            // Uses the layer field without resolving it: before the layer is known the adorner
            // stays only in the table, and AddAllAdorners puts it into the layer later.
            if (adorner.Parent == null && layer != null)
            {
                layer.Add(adorner);
            }
        }

        public void UnregisterAdorner(FrameworkElement component)
        {
            // The Hashtable indexer returns null for an unknown key, so unregistering an
            // unregistered component does nothing.
            ConnectionPointAdorner adorner = connectionPointAdornerTable[component] as ConnectionPointAdorner;
            if (adorner != null)
            {
                if (adorner.Parent != null)
                {
                    // Reached only when the adorner is in a layer; it throws if no adorner layer
                    // can be found.
                    AdornerLayer gAdornerLayer = this.GetAdornerLayer();
                    gAdornerLayer.Remove(adorner);

                    adorner.ClearReferences();
                    adorner.ClearZoomCanvasSevice();
                }
                connectionPointAdornerTable.Remove(component);
            }
        }

        public ConnectionPointAdorner GetAdorner(FrameworkElement component)
        {
            return connectionPointAdornerTable[component] as ConnectionPointAdorner;
        }

        public void ShowAdorner(FrameworkElement component)
        {
            System.Windows.Documents.Adorner adorner = connectionPointAdornerTable[component] as System.Windows.Documents.Adorner;
            if (adorner != null)
            {
                adorner.Visibility = Visibility.Visible;
            }
        }

        public void ShowAllAdorners()
        {
            foreach (FrameworkElement component in connectionPointAdornerTable.Keys)
            {
                ShowAdorner(component);
            }
        }

        public bool HasAdorner(FrameworkElement component)
        {
            return connectionPointAdornerTable.Contains(component);
        }

        public void HideAdorner(FrameworkElement component)
        {
            System.Windows.Documents.Adorner adorner = connectionPointAdornerTable[component] as System.Windows.Documents.Adorner;
            if (adorner != null)
            {
                adorner.Visibility = Visibility.Hidden;
            }
        }

        public void HideAllAdorners()
        {
            foreach (FrameworkElement component in connectionPointAdornerTable.Keys)
            {
                HideAdorner(component);
            }
        }

        public void RefreshAdorner(FrameworkElement component)
        {
            ConnectionPointAdorner adorner = connectionPointAdornerTable[component] as ConnectionPointAdorner;
            if (adorner != null)
            {
                adorner.Refresh();
            }
        }

        public void AddAllAdorners()
        {
            AdornerLayer gAdornerLayer = this.GetAdornerLayer();

            foreach (System.Windows.Documents.Adorner adorner in connectionPointAdornerTable.Values)
            {
                // Resolving the layer here throws when BaseVisual has none; adorners enter the
                // layer hidden and are shown later with ShowAdorner or ShowAllAdorners.
                gAdornerLayer.Add(adorner);
                adorner.Visibility = Visibility.Hidden;
            }
        }

        public void RemoveAllAdorners()
        {
            // Uses the non-throwing lookup, so teardown still clears references and the table when
            // no layer was ever found.
            AdornerLayer gAdornerLayer = TryToGetAdornerLayer();

            foreach (System.Windows.Documents.Adorner adorner in connectionPointAdornerTable.Values)
            {
                if (adorner != null && adorner is ConnectionPointAdorner)
                {
                    ((ConnectionPointAdorner)adorner).ClearReferences();

                    if (gAdornerLayer != null)
                    {
                        gAdornerLayer.Remove(adorner);
                    }
                }
            }
            connectionPointAdornerTable.Clear();
            // Only the constructor creates this delegate, so after this call the manager is left
            // torn down, not reset for reuse.
            hitTestResultCallback = null;
        }

        #endregion //Adorner METHODS

        #region HitTest METHODS

        public IConnectionPoint TryConnectionPointHitTest(Panel referenceSurface, Point position)
        {
            IConnectionPoint result = null;
            AdornerLayer gAdornerLayer = this.GetAdornerLayer();
            // Converts from surface to layer coordinates; for example (100, 50) on a surface
            // placed at (20, 10) in the layer becomes (120, 60), and the circle then covers about
            // 117 to 123 horizontally.
            Point gPoint = referenceSurface.TranslatePoint(position, gAdornerLayer);

            expandedHitTestArea.Center = gPoint;
            // Cleared before the test so a point left from an earlier call cannot be returned.
            this.hitConnectionPoint = null;

            VisualTreeHelper.HitTest(gAdornerLayer, HitTestFilterCallback, hitTestResultCallback, new GeometryHitTestParameters(expandedHitTestArea));

            // A point found on a component that sits inside a container is rejected and null is
            // returned.
            if (this.hitConnectionPoint != null && CheckComponentCanBeConnected(this.hitConnectionPoint.OwningComponent))
            {
                result = this.hitConnectionPoint;//hitConnectionPoint will be reinitialized with next Hit test call
                this.hitConnectionPoint = null;
            }
            return result;
        }

        private bool CheckComponentCanBeConnected(UIElement component)
        {
            if (DesignerHelper.IsInsideContainer(component))
            {
                return false;
            }
            return true;
        }

        private static readonly HitTestFilterCallback HitTestFilterCallback = new HitTestFilterCallback(ConnectionPointHitTestFilter);
        /// <summary>
        /// Narrows the hit test to connection point visuals: a ConnectionPointAdorner and the
        /// AdornerLayer are skipped but their children are still tested, while every other adorner,
        /// such as selection adorners, is skipped together with its children.
        /// </summary>
        private static HitTestFilterBehavior ConnectionPointHitTestFilter(DependencyObject obj)
        {
            if (obj is ConnectionPointAdorner)
            {
                return HitTestFilterBehavior.ContinueSkipSelf;
            }
            else if (obj is System.Windows.Documents.Adorner)
            {
                return HitTestFilterBehavior.ContinueSkipSelfAndChildren;
            }
            else if (obj is AdornerLayer)
            {
                return HitTestFilterBehavior.ContinueSkipSelf;
            }
            return HitTestFilterBehavior.Continue;
        }

        private HitTestResultBehavior ConnectionPointHitTestCallBackHandler(HitTestResult result)
        {
            if (result == null || result.VisualHit == null)
            {
                return HitTestResultBehavior.Stop;
            }

            DependencyObject hitComponent = result.VisualHit;
            IConnectionPoint connectionPoint = this.FindConnectionPoint(hitComponent);
            if (connectionPoint != null)
            {
                this.hitConnectionPoint = connectionPoint;
                // WPF reports hits from the topmost visual down, so stopping at the first match
                // returns the connection point in front.
                return HitTestResultBehavior.Stop;
            }

            return HitTestResultBehavior.Continue;
        }

        /// <summary>
        /// Walks up the visual parents from the hit element, the element itself included, and
        /// returns the first that implements IConnectionPoint. The walk ends at the adorner layer
        /// or at an element without a parent; a hit that is not a FrameworkElement yields null.
        /// </summary>
        private IConnectionPoint FindConnectionPoint(DependencyObject hitComponent)
        {
            AdornerLayer gAdornerLayer = this.GetAdornerLayer();

            if (hitComponent is FrameworkElement)
            {
                FrameworkElement hitElementParent = (FrameworkElement)hitComponent;
                FrameworkElement hitElementGrandParent = (FrameworkElement)VisualTreeHelper.GetParent(hitElementParent);
                while (hitElementParent != gAdornerLayer && hitElementGrandParent != null)
                {
                    IConnectionPoint connectionPoint = hitElementParent as IConnectionPoint;
                    if (connectionPoint != null)
                    {
                        return connectionPoint;
                    }

                    hitElementParent = hitElementGrandParent;
                    hitElementGrandParent = (FrameworkElement)VisualTreeHelper.GetParent(hitElementParent);
                }
            }
            return null;
        }

        private AdornerLayer GetAdornerLayer()
        {
            if (TryToGetAdornerLayer() == null)
            {
                // Callers that need the layer fail with an ArgumentException here instead of a
                // null reference later.
                throw new ArgumentException(Resources.ObjectNotYetValidFormat("AdornerLayer"));
            }

            return layer;
        }

        private AdornerLayer TryToGetAdornerLayer()
        {
            if (layer == null)
            {
                // Finds the adorner layer above BaseVisual; a null result is not cached, so the
                // lookup is retried on the next call.
                layer = AdornerLayer.GetAdornerLayer(baseVisual);
            }
            return layer;
        }

        #endregion //HitTest METHODS

        #endregion //METHODS
    }
}
