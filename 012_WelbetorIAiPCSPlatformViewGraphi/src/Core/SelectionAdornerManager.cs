/*
 * Shows adorners on the designer surface's adorner layer for the components chosen in the
 * selection service. Invalide, called directly or by setting SelectionAdorner, clears every
 * tracked adorner and rebuilds them. One selected component gets its own adorner, several are
 * framed by a MultipleSelectionRectangle, and none leaves the layer empty. Refresh only re-lays
 * out the adorners already shown. Every adorner added is kept in listAdorners so the next rebuild
 * can remove it, and layout updates are queued on the surface dispatcher at Render priority.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Threading;
using System.ComponentModel;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Core
{
    internal class SelectionAdornerManager
    {
        private IDesignerSurface designer;
        /// <summary>
        /// Set by Invalide and cleared only after a rebuild completes, so it stays true while the
        /// surface has no adorner layer.
        /// </summary>
        private bool invalide;
        private Type defaultAdornerType;
        /// <summary>
        /// Null stands for the default PrimarySelectionAdorner. A non-null value overrides per-type
        /// adorner attributes for every single selection.
        /// </summary>
        private Type currentAdornerType;
        private ISelectionService selectionService;
        private AdornerLayer adornerLayer;
        private MultipleSelectionRectangle selectionRect;
        /// <summary>
        /// Every adorner this manager currently has on the layer, needed by ClearAllAdorner and
        /// RefreshSelectionAdorners.
        /// </summary>
        private IList<Adorner> listAdorners;

        public SelectionAdornerManager(IDesignerSurface designer, ISelectionService selectionService)
        {
            this.designer = designer;
            this.selectionService = selectionService;
            selectionRect = new MultipleSelectionRectangle(designer);
            listAdorners = new List<Adorner>();
            defaultAdornerType = typeof(PrimarySelectionAdorner);
            currentAdornerType = null;
        }

        public bool IsInvalide
        {
            get { return invalide; }
        }

        /// <summary>
        /// Get/Set selection adorner
        /// </summary>
        public Type SelectionAdorner
        {
            get
            {
                if (null == currentAdornerType)
                {
                    return defaultAdornerType;
                }
                return currentAdornerType;
            }
            set { OnAdornerChanged(value); }
        }

        /// <summary>
        /// Invalidate property of selectionAdornerManager
        /// </summary>
        public void Invalide()
        {
            invalide = true;
            UpdateAdorner();
        }

        /// <summary>
        /// Update each SelectionAdorner
        /// </summary>
        public void Refresh()
        {
            // With nothing shown there is nothing to re-lay out, so no dispatcher work is queued.
            if (listAdorners.Count > 0)
            {
                RefreshSelectionAdorners();
            }
        }

        private void OnAdornerChanged(Type requestAdorner)
        {
            Type selectedAdorner = null;
            if (null == requestAdorner)
            {
                selectedAdorner = defaultAdornerType;
            }
            else
            {
                selectedAdorner = requestAdorner;
            }

            // A request for the default type, or null, is stored as null, so GetAdorner goes back
            // to honouring ExtentionAdornerAttribute on component types.
            if (selectedAdorner == defaultAdornerType)
            {
                currentAdornerType = null;
            }
            else
            {
                currentAdornerType = selectedAdorner;
            }
            Invalide();
        }

        private void UpdateAdorner()
        {
            if (!invalide)
            {
                return;
            }
            adornerLayer = AdornerLayer.GetAdornerLayer(designer.Surface);
            // Without an adorner layer, such as before the surface sits under an adorner decorator
            // in the visual tree, the rebuild is skipped and invalide stays set.
            if (null == adornerLayer)
            {
                return;
            }

            // Old adorners are removed first so a changed selection or adorner type leaves none of
            // the previous ones on the layer.
            ClearAllAdorner();
            DisplayAdorner(selectionService.GetSelectedComponent());
            invalide = false;
        }

        private void ClearAllAdorner()
        {
            IEnumerator<Adorner> enumerator = listAdorners.GetEnumerator();
            while (enumerator.MoveNext())
            {
                adornerLayer.Remove(enumerator.Current);
            }
            listAdorners.Clear();
            selectionRect.RemoveAll();
        }

        private void DisplayAdorner(IList<UIElement> listSelectedComponent)
        {
            int selectedItemCount = listSelectedComponent.Count;
            // Zero selected components leave the layer empty after ClearAllAdorner.
            if (1 == selectedItemCount)
            {
                UpdateSingleComponent(listSelectedComponent[0]);
            }
            else if (1 < selectedItemCount)
            {
                UpdateMultiSelectionRectangle(listSelectedComponent);
            }
        }

        private void UpdateSingleComponent(UIElement component)
        {
            Adorner adorner = GetAdorner(component);
            if (null != adorner)
            {
                AddAdornerToLayer(adorner);
                RefreshSelectionAdorners();
            }
        }

        private void UpdateMultiSelectionRectangle(IList<UIElement> listSelectedComponent)
        {
            // Components the rectangle does not take each get a plain SelectionAdorner. The
            // rectangle itself then gets a PrimarySelectionAdorner through GetAdorner's exact-type
            // check.
            IList<UIElement> failedToSelectedComponent = selectionRect.AddComponent(listSelectedComponent);
            IEnumerator<UIElement> enumerator = failedToSelectedComponent.GetEnumerator();
            while (enumerator.MoveNext())
            {
                AddAdornerToLayer(new SelectionAdorner((FrameworkElement)enumerator.Current));
            }
            AddAdornerToLayer(GetAdorner(selectionRect));
            RefreshSelectionAdorners();
        }

        private void AddAdornerToLayer(Adorner adorner)
        {
            listAdorners.Add(adorner);
            adornerLayer.Add(adorner);
        }

        private void RefreshSelectionAdorners()
        {
            if (null != designer.Surface)
            {
                // Queued at Render priority. The layer is fetched again and listAdorners is read
                // when the callback runs, so it updates whichever adorners exist at that time.
                designer.Surface.Dispatcher.BeginInvoke(DispatcherPriority.Render, (DispatcherOperationCallback)delegate(object arg)
                {
                    AdornerLayer aLayer = AdornerLayer.GetAdornerLayer(designer.Surface);
                    if (null == aLayer)
                    {
                        return null;
                    }
                    foreach (Adorner adorner in listAdorners)
                    {
                        aLayer.Update(adorner.AdornedElement);
                    }
                    return null;
                }, null);
            }
        }

        private Adorner GetAdorner(UIElement component)
        {
            // Exact type comparison, so a subclass of MultipleSelectionRectangle would take the
            // normal path below.
            if (typeof(MultipleSelectionRectangle) == component.GetType())
            {
                return new PrimarySelectionAdorner((FrameworkElement)component);
            }

            if (DesignerHelper.IsRoot(component))
            {
                return new SelectionAdorner((FrameworkElement)component);
            }

            // Non-visual components get no adorner, and UpdateSingleComponent then adds nothing.
            if (DesignerHelper.IsNonVisual(component))
            {
                return null;
            }

            Type adornerType = null;
            // Precedence is an explicitly set adorner type, then the component's
            // ExtentionAdornerAttribute, then PrimarySelectionAdorner.
            if (null != currentAdornerType)
            {
                adornerType = currentAdornerType;
            }
            else
            {
                AttributeCollection attributes = TypeDescriptor.GetAttributes(component);
                ExtentionAdornerAttribute attr = attributes[typeof(ExtentionAdornerAttribute)]
                                                as ExtentionAdornerAttribute;
                if (null != attr)
                {
                    adornerType = attr.AdornerType;
                }
                else
                {
                    adornerType = defaultAdornerType;
                }
            }
            Adorner ret = CreateAdornerInstance(adornerType, component);
            return ret;
        }

        private Adorner CreateAdornerInstance(Type adornerType, UIElement component)
        {
            // The adorner type needs a public constructor taking the component. A type that is not
            // an Adorner yields null through the as-cast.
            Object adorner = Activator.CreateInstance(adornerType, new object[] { component });
            return adorner as Adorner;
        }
    }
}
