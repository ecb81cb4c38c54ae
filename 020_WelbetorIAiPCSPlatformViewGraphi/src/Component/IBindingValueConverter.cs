namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component
{
    /// <summary>
    /// Converts the position of a value between the limits of an advance data link (0 to 1) to
    /// the value between its transform limits.
    /// </summary>
    public interface IBindingValueConverter
    {
        object Convert(object from, object to, double position);
    }
}
