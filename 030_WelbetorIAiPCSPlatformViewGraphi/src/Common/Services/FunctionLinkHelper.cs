namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Services
{
    /// <summary>
    /// Helpers of function links.
    /// </summary>
    public static class FunctionLinkHelper
    {
    }
}
