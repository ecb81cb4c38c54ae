/*
 * Picks a search engine by the component's runtime type and hands the component to it, returning
 * whatever collection that engine builds; engines are obtained through SingletonProvider rather
 * than created per call.
 */
using System;
using System.Windows;
using System.Collections;
using System.Windows.Input;
using System.Windows.Controls;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.Services;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.Interfaces;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.SearchEngine
{
    /// <summary>
    /// CommandSourceSearchEngineで汎用的な検索
    /// </summary>
    class CommandSourceSearchEngineManager
    {   
        public CommandSourceSearchEngineManager(){}

        #region Interface

        public ICollection GetCommandSources(Object component)
        {
            ICommandSourceSearchEngine csse = null;
            // ICommandSource is tested before Panel, so an object matching both goes to the
            // default engine; anything else, including null, falls through to the generic engine.
            if(component is ICommandSource)
            {
                csse = SingletonProvider<DefaultCommandSourceSearchEngine>.Instance;
            }
            else if (component is Panel)
            {
                csse = SingletonProvider<PanelCommandSourceSearchEngine>.Instance;
            }
            else
            {
                csse = SingletonProvider<GenericCommandSourceSearchEngine>.Instance;
            }

            return (csse.GetCommandSources(component));
        }
        #endregion Interface
    }
}
