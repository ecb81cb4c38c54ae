using System.Collections.Generic;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Interfaces
{
    /// <summary>
    /// The design-time part of a function provider: the editor of a function and its parameters
    /// shown in the function link pages.
    /// </summary>
    public interface IFunctionDesignProvider
    {
        string DisplayName { get; }

        string GetFunctionAndParameterString();

        void SetFunctionAndParameterString(string functionAndParameter);

        /// <summary>
        /// The function alone, without its parameters.
        /// </summary>
        string GetFunctionString();

        /// <summary>
        /// The parameters that may be replaced (e.g. by a search and replace of the builder).
        /// </summary>
        IList<string> GetReplaceableParameterString();

        void SetReplaceableParameterString(IList<string> parameters);
    }
}
