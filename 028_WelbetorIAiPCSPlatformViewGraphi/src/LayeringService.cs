using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Commands;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Module.Layer;
using ModuleLayer = Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Module.Layer.Layer;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder
{
    /// <summary>
    /// The layers of one surface, as the graphic keeps them on its root canvas
    /// (CanvasLayerProperty.Layers). A component is on the layer its ComponentProperties.LayerID
    /// names; a component without one (new, or pasted) joins the non-visual layer or the active
    /// layer. Components of a hidden layer are hidden and can't be selected; a hidden layer takes no
    /// component.
    /// </summary>
    public class LayeringService : ILayeringService
    {
        private const string LayerIDFormat = "Normal Drawing Layer {0}";

        private IDesignerSurface designer;

        private readonly HashSet<string> hiddenLayerIDs = new HashSet<string>();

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

        /// <summary>The layers of the graphic; null for a graphic that keeps none.</summary>
        private CanvasLayers Layers
        {
            get { return CanvasLayerProperty.GetLayers(designer.RootCanvas); }
        }

        public bool ActivateLayer(string layerID)
        {
            if (FindLayer(layerID) == null || hiddenLayerIDs.Contains(layerID))
            {
                return false;
            }
            Layers.ActiveLayerID = layerID;
            return true;
        }

        public void ShowLayer(string layerID)
        {
            hiddenLayerIDs.Remove(layerID);
            SetVisibility(ComponentsOf(layerID), Visibility.Visible);
        }

        public void HideLayer(string layerID)
        {
            hiddenLayerIDs.Add(layerID);
            List<UIElement> components = ComponentsOf(layerID);
            SetVisibility(components, Visibility.Hidden);
            designer.ServiceManager.LookUpService<ISelectionService>().SetSelectedComponent(components, SelectionModes.REMOVE);
        }

        /// <summary>
        /// A new drawing layer, with the next free ID of the form the default canvas uses.
        /// </summary>
        public void CreateLayer(string layerName)
        {
            int number = 1;
            while (FindLayer(string.Format(LayerIDFormat, number)) != null)
            {
                number++;
            }
            Layers.NormalDrawingLayers.Add(new ModuleLayer
            {
                ID = string.Format(LayerIDFormat, number),
                Name = layerName,
                LayerType = LayerType.NormalDrawingLayer
            });
        }

        /// <summary>
        /// A drawing layer goes with the components on it (one undo step for them); the last drawing
        /// layer stays. When it was the active layer, the first drawing layer becomes active.
        /// </summary>
        public void DeleteLayer(string layerID)
        {
            ModuleLayer layer = FindLayer(layerID);
            if (layer == null || layer.LayerType != LayerType.NormalDrawingLayer || Layers.NormalDrawingLayers.Count == 1)
            {
                return;
            }
            List<UIElement> components = ComponentsOf(layerID);
            if (components.Count > 0)
            {
                ITransaction transaction = designer.TransactionManager.CreateTransaction("Delete the layer's components.");
                try
                {
                    designer.CommandInvoker.Invoke(new RemoveComponentCommand(designer, components));
                    transaction.Commit();
                }
                catch
                {
                    transaction.Cancel();
                    throw;
                }
            }
            Layers.NormalDrawingLayers.Remove(layer);
            hiddenLayerIDs.Remove(layerID);
            if (Layers.ActiveLayerID == layerID)
            {
                Layers.ActiveLayerID = Layers.NormalDrawingLayers[0].ID;
            }
        }

        public void MoveComponentsToLayer(ICollection<UIElement> components, string sourceLayerID, string targetLayerID)
        {
            List<UIElement> moved = new List<UIElement>();
            foreach (UIElement component in components)
            {
                if (ComponentProperties.GetLayerID(component) == sourceLayerID)
                {
                    ComponentProperties.SetLayerID(component, targetLayerID);
                    moved.Add(component);
                }
            }
            SetVisibility(moved, hiddenLayerIDs.Contains(targetLayerID) ? Visibility.Hidden : Visibility.Visible);
        }

        public bool CanAdd(UIElement component)
        {
            string layerID = ComponentProperties.GetLayerID(component);
            return Layers == null || (FindLayer(layerID) != null && !hiddenLayerIDs.Contains(layerID));
        }

        public bool CanSelect(UIElement component)
        {
            return !hiddenLayerIDs.Contains(ComponentProperties.GetLayerID(component));
        }

        private ModuleLayer FindLayer(string layerID)
        {
            CanvasLayers layers = Layers;
            if (layers == null)
            {
                return null;
            }
            return new[] { layers.NonVisualLayer, layers.TracingLayer }.Concat(layers.NormalDrawingLayers)
                .FirstOrDefault(layer => layer != null && layer.ID == layerID);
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
        /// Non-visual components stay hidden whatever their layer shows.
        /// </summary>
        private static void SetVisibility(IEnumerable<UIElement> components, Visibility visibility)
        {
            foreach (UIElement component in components)
            {
                if (!DesignerHelper.IsNonVisual(component))
                {
                    component.Visibility = visibility;
                }
            }
        }

        /// <summary>
        /// A component that comes without a layer (new or pasted) joins the non-visual layer or the
        /// active one; a hidden layer refuses it.
        /// </summary>
        private void Designer_ComponentAddingEx(object sender, ComponentEventArgsEx args)
        {
            CanvasLayers layers = Layers;
            if (layers == null)
            {
                return;
            }
            foreach (UIElement component in args.Components)
            {
                // The root canvas is tested itself: DesignerHelper.IsRoot is false while it is registered.
                if (component == designer.RootCanvas || ComponentProperties.GetLayerID(component).Length > 0)
                {
                    continue;
                }
                ComponentProperties.SetLayerID(component,
                    DesignerHelper.IsNonVisual(component) ? layers.NonVisualLayer.ID : layers.ActiveLayerID);
                if (!CanAdd(component))
                {
                    throw new AbortedProcedureException(Resource.Common.ExceptionMessage_InstantiationCancelled);
                }
            }
        }
    }
}
