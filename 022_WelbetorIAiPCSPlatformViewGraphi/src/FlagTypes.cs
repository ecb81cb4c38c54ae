/*
 * Bit flags, each a distinct power of two, so several can be combined in one uint and tested with
 * bitwise AND.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary
{
    enum FlagTypes : uint
    {
        NONE = 0,
        ISNULL = 1,
        ISNAN = 2,
        ISCOMPOSITE = 4,
        ISATTACHED = 8,
        ISKEY = 16,
        ISVALUE = 32,
        ISSURROGATE = 64,
        ISPRIMITIVE = 128,
        ISNEGATIVE_INFINITY = 256,
        ISPOSITIVE_INFINITY = 512
    }
}
