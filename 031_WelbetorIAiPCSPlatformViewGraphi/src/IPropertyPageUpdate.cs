namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Common
{
    /// <summary>
    /// A property page that saves its pending edits when asked (before the dialog applies or
    /// closes).
    /// </summary>
    public interface IPropertyPageUpdate
    {
        void Update();
    }
}
