using System;
using System.IO;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common
{
    /// <summary>
    /// Where the graphic package keeps its installed data.
    /// </summary>
    public static class ProductEnvironment
    {
        /// <summary>
        /// The data folder of the graphic package (textures and other shared data), in the
        /// machine's common application data folder.
        /// </summary>
        public static string GetGraphicPackageDataPath()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                "Welbetor", "iPCS", "Graphic");
        }
    }
}
