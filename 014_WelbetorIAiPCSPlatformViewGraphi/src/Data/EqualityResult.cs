namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
    /// <summary>
    /// Result of comparing two numbers within a precision margin.
    /// </summary>
    public enum EqualityResult
    {
        Less,
        Equal,
        Greater
    }
}
