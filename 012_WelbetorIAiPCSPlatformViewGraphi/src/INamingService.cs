namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
    /// <summary>
    /// Gives each component added to the designer a unique name.
    /// </summary>
    public interface INamingService : IDesignerExtensionService
    {
    }
}
