using Welbetor.IA.iPCS.Platform.View.Graphic.Common;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls
{
    /// <summary>
    /// Move participant of the soft key (named by its Movable attribute): the soft key bar is
    /// docked under the page, so it is never moved with the other components.
    /// </summary>
    public class SoftkeyMovable : IMovable
    {
        public bool CanMove(object component)
        {
            return !(component is SoftKey);
        }
    }
}
