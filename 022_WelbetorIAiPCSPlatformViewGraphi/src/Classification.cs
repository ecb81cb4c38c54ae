/*
 * Byte-sized value categories; NONE is zero and the rest count upward from one.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary
{
    public enum Classification : byte
    {
        NONE = 0,
        LIST,
        DICTIONARY,
        UIELEMENTCOLLECTION,
        ARRAY,
        ENUM,
        DEFAULT,
    }
}
