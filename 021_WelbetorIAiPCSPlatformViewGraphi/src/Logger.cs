using Dotnet.Commons.Logging;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control
{
    /// <summary>
    /// The log of the function link control.
    /// </summary>
    internal static class Logger
    {
        private static readonly ILog instance = LogFactory.GetLogger("Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control");

        public static ILog Instance
        {
            get { return instance; }
        }
    }
}
