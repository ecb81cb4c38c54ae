/*
 * Names the three modes a datalink can work in.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink
{
    public enum DataLinkMode
    {
        DesignMode,
        RuntimeMode,
        DebugMode
    }
}
