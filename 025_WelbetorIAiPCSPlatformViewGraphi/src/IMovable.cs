namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common
{
    /// <summary>
    /// Decides whether a component may be moved; named by <see cref="MovableAttribute"/>.
    /// </summary>
    public interface IMovable
    {
        bool CanMove(object component);
    }
}
