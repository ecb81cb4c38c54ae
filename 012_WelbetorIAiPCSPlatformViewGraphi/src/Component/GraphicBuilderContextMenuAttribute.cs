using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component
{
/// <summary>
/// GraphicBuilderContextMenuType.
/// </summary>
[AttributeUsage(AttributeTargets.Class, Inherited = false)]
public class GraphicBuilderContextMenuAttribute : Attribute
{
    /// <summary>
    /// Constructs a GraphicBuilderContextMenuAttribute
    /// </summary>
    /// <param name="contextMenuType">Type of context menu.</param>
    public GraphicBuilderContextMenuAttribute(Type contextMenuType)
    {
        // Stored unchecked; ContextMenuExtenderTypeCache instantiates it by reflection later.
        ContextMenuProvider = contextMenuType;
    }

    public Type ContextMenuProvider
    {
        get;
        private set;
    }
}
}
