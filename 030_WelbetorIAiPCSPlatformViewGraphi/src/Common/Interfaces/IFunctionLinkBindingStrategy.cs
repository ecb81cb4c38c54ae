namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Interfaces
{
    /// <summary>
    /// Binds the command sources of a component to the function link command.
    /// </summary>
    public interface IFunctionLinkBindingStrategy
    {
        void CreateFunctionLinkCommandBindings();
    }
}
