/*
 * Marks objects that accept an IMediator through a settable property.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary
{
    public interface IRequireMediator
    {
        IMediator Mediator
        {
            get;
            set;
        }
    }
}
