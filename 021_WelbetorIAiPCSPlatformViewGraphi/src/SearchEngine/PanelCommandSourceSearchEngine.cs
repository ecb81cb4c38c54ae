/*
 * Gathers everything on a panel that function link binding may need to visit, and returns it as
 * one flat list with no filtering. The graphic file command source collection attached to the
 * panel comes first. Next come the child elements the component iterator yields that are command
 * sources or carry a command source path attribute. Last, when the panel itself carries that
 * attribute, come the results of the generic search engine for it. The list mixes command sources,
 * collections and plain elements, which GraphicSystemBindingStrategy binds directly, walks, or
 * searches again.
 */
#region Using Directives

using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.ComponentIterator;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Services;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.Interfaces;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.Services;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.WindowLink;

#endregion

namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.SearchEngine
{
    /// <summary>
    /// This class looks for command sources in a panel component. 
    /// </summary>
    class PanelCommandSourceSearchEngine : ICommandSourceSearchEngine
    {
        #region ICommandSourceSearchEngine

        /// <summary>
        /// Gets the command sources of the specified panel component.
        /// </summary>
        /// <param name="component">The logic to process panel functionlink command source  </param>
        /// <returns>A list of the panel commands</returns>
        public ICollection GetCommandSources(object component)
        {
            Panel panel = component as Panel;
            // An empty list is returned when nothing qualifies, and entries are not checked for
            // duplicates.
            ArrayList commandSources = new ArrayList();

            GraphicFileCommandSourceCollection source = GraphicFileCommandSourceCollection.GetSource(panel);
            if (source != null)
            {
                commandSources.Add(source);
            }

            IComponentIterator iterateAllPanelChildren = ComponentIteratorFactory.CreateIterator<IComponentIterator>(panel);
            IEnumerable<UIElement> commandSourceList = iterateAllPanelChildren.AllChildren;

            foreach (UIElement eachElement in commandSourceList)
            {
                // A child that is a command source is added once even if it also has the
                // attribute. Children with only the attribute are added as plain elements.
                if (eachElement is ICommandSource)
                {
                    commandSources.Add(eachElement);
                }
                else if (FunctionLinkHelper.GetCommandSourcePathAttribute(eachElement) != null)
                {
                    commandSources.Add(eachElement);
                }
            }

            if (FunctionLinkHelper.GetCommandSourcePathAttribute(component) != null)
            {
                foreach (object element in SingletonProvider<GenericCommandSourceSearchEngine>.Instance.GetCommandSources(component))
                {
                    commandSources.Add(element);
                }
            }

            return commandSources;
        }

        #endregion
    }
}
