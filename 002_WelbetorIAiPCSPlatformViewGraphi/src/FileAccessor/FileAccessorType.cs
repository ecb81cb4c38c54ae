/*
 * Lists the four kinds of file accessor as plain enum values.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileAccessor
{
    /// <summary>
    /// Values are implicitly numbered 0 to 3 in declaration order.
    /// </summary>
    public enum FileAccessorType
    {
        GB,
        GE,
        BAML,
        Binary
    }
}
