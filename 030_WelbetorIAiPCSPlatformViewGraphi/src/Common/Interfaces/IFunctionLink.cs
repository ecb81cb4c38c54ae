using System.Collections.Generic;
using System.Windows.Input;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Interfaces
{
    /// <summary>
    /// The function link of a graphic: command sources are linked to functions of providers, and
    /// may carry a command condition.
    /// </summary>
    public interface IFunctionLink
    {
        void RegisterCommandCondition(ICommandSource component, string condition);

        IList<string> GetReplaceableParameterString(ICommandSource component);

        void SetReplaceableParameterString(ICommandSource component, IList<string> parameters);

        ICollection<ICommandSource> GetReplaceableCommandSources(object source);
    }
}
