/*
 * Exposes one static ILog, named "Builder.Designer" and obtained from LogFactory, through
 * Instance.
 */
using Dotnet.Commons.Logging;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
    class Logger
    {
        private static ILog logger = LogFactory.GetLogger("Builder.Designer");

        public static ILog Instance
        {
            get { return logger; }
        }
    }
}
