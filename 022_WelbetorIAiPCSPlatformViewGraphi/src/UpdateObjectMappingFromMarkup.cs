using System.Windows.Markup.Primitives;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary
{
    /// <summary>
    /// Refreshes an existing object mapping from markup.
    /// </summary>
    delegate void UpdateObjectMappingFromMarkup(ObjectMapping objMapping, MarkupObject markupObject);
}
