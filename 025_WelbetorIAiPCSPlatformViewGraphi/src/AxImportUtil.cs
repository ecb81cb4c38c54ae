using System;
using System.IO;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common
{
    /// <summary>
    /// Where the wrapper assemblies of imported ActiveX controls are kept.
    /// </summary>
    public static class AxImportUtil
    {
        /// <summary>
        /// The "AxImport" folder beside the application.
        /// </summary>
        public static string DestinationFolder
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AxImport"); }
        }
    }
}
