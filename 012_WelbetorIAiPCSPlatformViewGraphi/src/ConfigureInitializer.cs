using System.Diagnostics;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Properties;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
    //ControlLibary's own configure which has different name from In-house configure is NOT loaded by ConfigurationManager
    //To solve it, try to get some config setting by ConfigurationManager before executing UIDesigner's function.
    public static class ConfigureInitializer
    {
        /// <summary>
        /// Reading any setting forces the library's own settings section to load before the
        /// designer runs.
        /// </summary>
        public static void TryInitConfigSection()
        {
            // The value is unused; only the side effect of reading it matters.
            var dumy = Settings.Default.CanvasMaxWidth;
            Trace.WriteLine("End:     Designer:Configure Initilize");
            return;
        }
    }
}
