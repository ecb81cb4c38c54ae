namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common
{
    /// <summary>
    /// Names in the data link configuration.
    /// </summary>
    public static class ComponentConstants
    {
        public const string ConfigReplaceGN = "Replace GN";

        public const string ConfigGenericNameSymbol = "GenericNameSymbol";
    }
}
