namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Interfaces
{
    /// <summary>
    /// The run-time part of a function provider: carries out functions.
    /// </summary>
    public interface IFunctionRuntimeProvider
    {
        void Execute(string functionAndParameter, ExecutionArgs args);
    }
}
