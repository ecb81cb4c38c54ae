using System.Windows.Input;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Interfaces
{
    /// <summary>
    /// Saves the function link of a command source; an empty provider removes it.
    /// </summary>
    public interface IFunctionLinkSaveStrategy
    {
        void Save(ICommandSource component, string provider, string functionAndParameter);
    }
}
