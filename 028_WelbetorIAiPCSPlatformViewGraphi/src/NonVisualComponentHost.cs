using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control;
using Welbetor.IA.iPCS.Platform.View.Graphic.GenericName;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder
{
    /// <summary>
    /// Joins components to the non-visual components of their graphic, as their code expects of a
    /// host: each data link and the function link get the graphic's generic names (each data link
    /// also its container; the function link is set on the root canvas, whose elements inherit
    /// it); components that call the data link or resolve generic names are given them.
    /// </summary>
    public static class NonVisualComponentHost
    {
        /// <summary>
        /// Returns the graphic's data links.
        /// </summary>
        public static List<DataLinkComponent> Join(Canvas canvas, IEnumerable<UIElement> components)
        {
            List<DataLinkComponent> dataLinks = canvas.Children.OfType<DataLinkComponent>().ToList();
            DataLinkComponent dataLink = dataLinks.FirstOrDefault();
            IGenericName genericName = canvas.Children.OfType<IGenericName>().FirstOrDefault();
            foreach (UIElement component in components)
            {
                DataLinkComponent joinedDataLink = component as DataLinkComponent;
                if (joinedDataLink != null)
                {
                    if (string.IsNullOrEmpty(joinedDataLink.Name))
                    {
                        // A data link dropped from the toolbox is known by the unique name the
                        // designer's naming gave it, as its modifiers and the saved file key it.
                        joinedDataLink.Name = ComponentProperties.GetName(joinedDataLink);
                    }
                    joinedDataLink.SetControlContainer(canvas);
                    joinedDataLink.SetGenericName(genericName);
                }
                FunctionLinkControl functionLink = component as FunctionLinkControl;
                if (functionLink != null)
                {
                    functionLink.SetGenericNameComponent(genericName);
                    FunctionLinkControl.SetFunctionLink(canvas, functionLink);
                }
                IRequireDataLinkAPI requireDataLink = component as IRequireDataLinkAPI;
                if (requireDataLink != null && dataLink != null)
                {
                    requireDataLink.DataLinkComponent = dataLink;
                }
                IRequireGenericName requireGenericName = component as IRequireGenericName;
                if (requireGenericName != null && genericName != null)
                {
                    requireGenericName.GenericNameComponent = genericName;
                }
            }
            return dataLinks;
        }

        /// <summary>
        /// The components on the panel, those inside its groups included.
        /// </summary>
        public static List<UIElement> GetComponents(Panel panel)
        {
            List<UIElement> components = new List<UIElement>();
            foreach (UIElement component in panel.Children)
            {
                components.Add(component);
                if (DesignerHelper.IsGroup(component))
                {
                    components.AddRange(GetComponents((Panel)component));
                }
            }
            return components;
        }

        /// <summary>
        /// The data link's pages list only the elements that already hold a modifier of that data
        /// link; at design time each visual component and group on the graphic, those inside groups
        /// included, is given an empty one (set with no data) of each data link it has none of yet.
        /// </summary>
        public static void AddToDataLinks(Canvas canvas)
        {
            foreach (DataLinkComponent dataLink in canvas.Children.OfType<DataLinkComponent>())
            {
                foreach (UIElement element in GetComponents(canvas))
                {
                    if ((DesignerHelper.IsVisual(element) || DesignerHelper.IsGroup(element)) && dataLink.GetData(element) == null)
                    {
                        dataLink.SetData(element, null);
                    }
                }
            }
        }
    }
}
