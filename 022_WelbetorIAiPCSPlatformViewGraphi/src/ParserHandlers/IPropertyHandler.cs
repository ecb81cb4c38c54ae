/*
 * Handler contract for one MarkupProperty of a MarkupObject during parsing, with the parser
 * context and the target ObjectMapping passed to both methods.
 */
using System.Windows.Markup.Primitives;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.ParserHandlers
{
    interface IPropertyHandler
    {
        void ProcessProperty(MarkupObject markupObject, ParserContext context, MarkupProperty property, ObjectMapping objectMapping);

        void SendRequest(MarkupObject markupObject, ParserContext context, MarkupProperty property, ObjectMapping objectMapping);
    }
}
