namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency
{
    using Dotnet.Commons.Logging;

    /// <summary>
    /// Class for Log 
    /// </summary>
    internal static class Logger
    {
        /// <summary>
        /// Field
        /// </summary>
        private static ILog logger = LogFactory.GetLogger("Persistency");

        /// <summary>
        /// Property for the Logger
        /// </summary>
        public static ILog Instance
        {
            get
            {
                // All persistency classes log through this one "Persistency" logger.
                return logger;
            }
        }
    }
}
