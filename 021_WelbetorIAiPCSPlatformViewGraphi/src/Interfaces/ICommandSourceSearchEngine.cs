using System.Collections;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.Interfaces
{
    /// <summary>
    /// Finds the command sources of a component (the component itself, the children of a panel,
    /// or the items of a container's command source property).
    /// </summary>
    interface ICommandSourceSearchEngine
    {
        ICollection GetCommandSources(object component);
    }
}
