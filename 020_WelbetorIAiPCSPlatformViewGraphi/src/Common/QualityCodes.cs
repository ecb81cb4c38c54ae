namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common
{
    /// <summary>
    /// Quality of a data item value.
    /// </summary>
    public static class QualityCodes
    {
        public const uint Good = 0;
        public const uint Uncertain = 1;
        public const uint Bad = 2;
    }
}
