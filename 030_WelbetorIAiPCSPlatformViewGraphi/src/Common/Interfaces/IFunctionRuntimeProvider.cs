namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Interfaces
{
    /// <summary>
    /// The run-time part of a function provider: carries out functions.
    /// </summary>
    public interface IFunctionRuntimeProvider
    {
        /// <summary>
        /// Tells whether the provider can carry out the function here.
        /// </summary>
        bool CanExecute(string functionAndParameter);

        void Execute(string functionAndParameter, ExecutionArgs args);
    }
}
