/*
 * Holds one shared string constant of the data link code.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common
{
    public static class DefinedConstants
    {
        public const string NOT_APPLICABLE_JUSTIFICATION = "Not applicable";
    }
}
