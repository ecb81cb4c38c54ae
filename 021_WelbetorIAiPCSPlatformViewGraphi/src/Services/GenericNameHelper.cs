#region Using Directives

using System.Collections.Generic;
using System.Windows;
using Welbetor.IA.iPCS.Platform.View.Graphic.GenericName;
using Welbetor.IA.iPCS.Platform.View.Graphic.GenericName.Common.Exceptions;

#endregion

namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.Services
{
    /// <summary>
    /// Parses the generic names in a function expression and registers them with a generic-name
    /// component.
    /// </summary>
    public static class GenericNameHelper
    {
        /// <summary>
        /// Parses the generic names in a control that supports binding to generic names.
        /// </summary>
        /// <param name="genericName"></param>
        /// <param name="expression">An expression.</param>
        /// <returns>A collection of generic names in binding</returns>
        public static ICollection<string> ParseGenericNames(IGenericName genericName, string expression)
        {
            // Returns null, not an empty collection, when no generic-name component is given.
            // Callers treat null as nothing to register.
            ICollection<string> genericNames = null;
            if (genericName != null)
            {
                // The parser takes a list, so the single expression is wrapped in one.
                List<string> expressionList = new List<string>();
                expressionList.Add(expression);

                // Parse errors reach the caller as GNParseException.
                try
                {
                    genericNames = GNParser.ParseGN(expressionList, true);
                }
                catch (GNParseException)
                {
                    throw;
                }
            }
            return genericNames;
        }

        /// <summary>
        /// Registers the generic names in a control.
        /// </summary>
        /// <param name="functionLink">The FunctionLink component</param>
        /// <param name="genericName"></param>
        /// <param name="control">A UI element that supports binding to a generic name.</param>
        /// <param name="genericNames">A collection of strings.</param>
        public static void RegisterGenericNames(object functionLink, IGenericName genericName , UIElement control, ICollection<string> genericNames)
        {
            // This overload does no checks. A null genericName throws NullReferenceException.
            genericName.RegisterGN(functionLink, control, genericNames);
        }

        /// <summary>
        /// Registers the generic names of an expression in a control.
        /// </summary>
        /// <param name="functionLink">The FunctionLink component</param>
        /// <param name="genericName"></param>
        /// <param name="control">A UI element that supports binding to a generic name.</param>
        /// <param name="functionAndParameter">An expression.</param>
        public static void RegisterGenericNames(object functionLink, IGenericName genericName, UIElement control, string functionAndParameter)
        {
            ICollection<string> genericNames = null;
            // Null or empty text registers nothing. A null genericName also parses to null and
            // skips registration, so this overload accepts it.
            if (!string.IsNullOrEmpty(functionAndParameter))
            {
                try
                {
                    genericNames = ParseGenericNames(genericName,functionAndParameter);
                }
                catch (GNParseException)
                {
                    throw;
                }
                if (genericNames != null)
                {
                    RegisterGenericNames(functionLink, genericName, control, genericNames);
                }
            }
        }
    }
}
