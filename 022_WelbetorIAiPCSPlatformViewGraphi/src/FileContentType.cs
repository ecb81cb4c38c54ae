/*
 * Byte-sized codes for a file's content kind, with NONE as zero.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary
{
    public enum FileContentType : byte
    {
        NONE = 0,
        GRAPHIC,
        DATALINK,
        GENERICNAME
    }
}
