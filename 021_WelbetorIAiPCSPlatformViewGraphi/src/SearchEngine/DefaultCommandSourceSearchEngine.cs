/*
 * Returns the component itself, wrapped in a list, when it is an ICommandSource, without looking
 * inside it.
 */
using System;
using System.Collections;
using System.Windows.Input;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.Interfaces;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.SearchEngine
{
    /// <summary>
    /// CommandSourceSearchEngineで汎用的な検索
    /// </summary>
    class DefaultCommandSourceSearchEngine: ICommandSourceSearchEngine
    {
        public DefaultCommandSourceSearchEngine(){}


        public ICollection GetCommandSources(Object component)
        {            
            // Capacity one suffices because at most one item is added; a component that is not an
            // ICommandSource yields an empty list, never null.
            ArrayList arrylistItemCollection = new ArrayList (1);

            // コンポーネントがICommandSourceならチェックしない
            if (component is ICommandSource)
            {
                arrylistItemCollection.Add(component);
            }

            return arrylistItemCollection;            
        }
    }
}
