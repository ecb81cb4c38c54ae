/*
 * Callback signature for parsing one MarkupObject into an ObjectMapping within a ParserContext.
 */
using System.Windows.Markup.Primitives;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary
{
    delegate void ParseMarkupObject(ParserContext context, ObjectMapping objMapping, MarkupObject markupObject);
}
