namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Interfaces
{
    /// <summary>
    /// The design-time part of a function provider: its name to show and the check of a function
    /// and its parameters.
    /// </summary>
    public interface IFunctionDesignProvider
    {
        string DisplayName { get; }

        bool Validate(string functionAndParameter);
    }
}
