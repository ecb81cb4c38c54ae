namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
    /// <summary>
    /// Resets the designer's mouse event strategy around XAML export.
    /// </summary>
    public interface IMouseEventStrategyNortifier : IDesignerExtensionService, IDesignerSerializeInformer
    {
    }
}
