namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Services
{
    /// <summary>
    /// Sets the command properties of command sources.
    /// </summary>
    public static class CommandPropertySetterHelper
    {
    }
}
