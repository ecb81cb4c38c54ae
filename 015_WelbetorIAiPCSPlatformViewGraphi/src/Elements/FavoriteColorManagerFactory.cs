using System.IO;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.Elements
{
    /// <summary>
    /// Gives the configuration manager of the favourite colours: the colours listed in
    /// FavoriteColors.xml in the graphic package data folder.
    /// </summary>
    public static class FavoriteColorManagerFactory
    {
        /// <summary>
        /// Most favourite colours the colour picker shows.
        /// </summary>
        public const int MaxFavoriteColorCount = 16;

        /// <summary>
        /// Name of the favourite colour file in the graphic package data folder.
        /// </summary>
        public const string FavoriteColorFileName = "FavoriteColors.xml";

        /// <summary>
        /// Gives the favourite colour manager.
        /// </summary>
        public static IFavoriteColorConfigManager GetConfigurationManager()
        {
            return new FavoriteColorFileConfigManager(Path.Combine(ProductEnvironment.GetGraphicPackageDataPath(), FavoriteColorFileName));
        }
    }
}
