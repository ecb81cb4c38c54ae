using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control;
using Welbetor.IA.iPCS.Platform.View.Graphic.GenericName;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder
{
    /// <summary>
    /// Joins components to the non-visual components of their graphic, as their code expects of a
    /// host: the data link and the function link get the graphic's generic names (the data link also
    /// its container); components that call the data link or resolve generic names are given them.
    /// </summary>
    public static class NonVisualComponentHost
    {
        /// <summary>
        /// Returns the graphic's data link, null when it has none.
        /// </summary>
        public static DataLinkComponent Join(Canvas canvas, IEnumerable<UIElement> components)
        {
            DataLinkComponent dataLink = canvas.Children.OfType<DataLinkComponent>().FirstOrDefault();
            IGenericName genericName = canvas.Children.OfType<IGenericName>().FirstOrDefault();
            foreach (UIElement component in components)
            {
                if (component == dataLink)
                {
                    dataLink.SetControlContainer(canvas);
                    dataLink.SetGenericName(genericName);
                }
                FunctionLinkControl functionLink = component as FunctionLinkControl;
                if (functionLink != null)
                {
                    functionLink.SetGenericNameComponent(genericName);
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
            return dataLink;
        }
    }
}
