// Stand-in for the native engineering database libraries: the sort order of a tag table query.

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper
{
    /// <summary>
    /// Sort order of a tag table query (0 any, 1 ascending, 2 descending).
    /// </summary>
    public class BKETagTblSortInfo
    {
        public uint nTagName;
    }
}
