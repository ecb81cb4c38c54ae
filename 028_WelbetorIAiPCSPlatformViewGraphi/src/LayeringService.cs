using System;
using System.Collections.Generic;
using System.Windows;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder
{
    /// <summary>
    /// The layers of one surface. A component belongs to the layer its ComponentProperties.LayerID
    /// names; the empty ID is the default layer (a pasted component lands there). New components go
    /// into the active layer, components of a hidden layer are hidden and can't be selected.
    /// </summary>
    public class LayeringService : ILayeringService
    {
        private class Layer
        {
            public string Name;
            public bool IsVisible = true;
        }

        private IDesignerSurface designer;

        private readonly Dictionary<string, Layer> layers = new Dictionary<string, Layer>();

        private string activeLayerID = string.Empty;

        public LayeringService()
        {
            layers.Add(string.Empty, new Layer { Name = Resource.Layer.DefaultLayerName });
        }

        public IDesignerSurface Designer
        {
            get { return designer; }
            set
            {
                if (designer != null)
                {
                    designer.ComponentAddingEx -= Designer_ComponentAddingEx;
                }
                designer = value;
                if (designer != null)
                {
                    designer.ComponentAddingEx += Designer_ComponentAddingEx;
                }
            }
        }

        public Type ServiceType
        {
            get { return typeof(ILayeringService); }
        }

        public bool ActivateLayer(string layerID)
        {
            Layer layer;
            if (!layers.TryGetValue(layerID, out layer) || !layer.IsVisible)
            {
                return false;
            }
            activeLayerID = layerID;
            return true;
        }

        public void ShowLayer(string layerID)
        {
            SetVisible(layerID, true);
        }

        public void HideLayer(string layerID)
        {
            SetVisible(layerID, false);
        }

        public void CreateLayer(string layerName)
        {
            layers.Add(Guid.NewGuid().ToString(), new Layer { Name = layerName });
        }

        /// <summary>
        /// The layer's components go back to the default layer, which itself can't be deleted.
        /// </summary>
        public void DeleteLayer(string layerID)
        {
            if (layerID.Length == 0 || !layers.ContainsKey(layerID))
            {
                return;
            }
            MoveComponentsToLayer(ComponentsOf(layerID), layerID, string.Empty);
            layers.Remove(layerID);
            if (activeLayerID == layerID)
            {
                activeLayerID = string.Empty;
            }
        }

        public void MoveComponentsToLayer(ICollection<UIElement> components, string sourceLayerID, string targetLayerID)
        {
            Layer target = layers[targetLayerID];
            foreach (UIElement component in components)
            {
                if (ComponentProperties.GetLayerID(component) == sourceLayerID)
                {
                    ComponentProperties.SetLayerID(component, targetLayerID);
                    component.Visibility = target.IsVisible ? Visibility.Visible : Visibility.Hidden;
                }
            }
        }

        public bool CanAdd(UIElement component)
        {
            Layer layer;
            return layers.TryGetValue(ComponentProperties.GetLayerID(component), out layer) && layer.IsVisible;
        }

        public bool CanSelect(UIElement component)
        {
            Layer layer;
            return !layers.TryGetValue(ComponentProperties.GetLayerID(component), out layer) || layer.IsVisible;
        }

        private void SetVisible(string layerID, bool isVisible)
        {
            layers[layerID].IsVisible = isVisible;
            List<UIElement> components = ComponentsOf(layerID);
            foreach (UIElement component in components)
            {
                component.Visibility = isVisible ? Visibility.Visible : Visibility.Hidden;
            }
            if (!isVisible)
            {
                designer.ServiceManager.LookUpService<ISelectionService>().SetSelectedComponent(components, SelectionModes.REMOVE);
            }
        }

        private List<UIElement> ComponentsOf(string layerID)
        {
            List<UIElement> list = new List<UIElement>();
            IEnumerator<UIElement> components = designer.Components;
            while (components.MoveNext())
            {
                if (!DesignerHelper.IsRoot(components.Current) && ComponentProperties.GetLayerID(components.Current) == layerID)
                {
                    list.Add(components.Current);
                }
            }
            return list;
        }

        /// <summary>
        /// A newly made component joins the active layer; a layer that is hidden takes none.
        /// </summary>
        private void Designer_ComponentAddingEx(object sender, ComponentEventArgsEx args)
        {
            if (!args.IsNewlyCreated)
            {
                return;
            }
            foreach (UIElement component in args.Components)
            {
                if (DesignerHelper.IsRoot(component))
                {
                    continue;
                }
                ComponentProperties.SetLayerID(component, activeLayerID);
                if (!CanAdd(component))
                {
                    throw new AbortedProcedureException(Resource.Common.ExceptionMessage_InstantiationCancelled);
                }
            }
        }
    }
}
