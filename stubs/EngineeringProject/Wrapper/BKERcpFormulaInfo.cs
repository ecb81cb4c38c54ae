// Stand-in for the native engineering database libraries: one formula of a recipe header.

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper
{
    /// <summary>
    /// One formula: common block, data item, indexes, value and comment.
    /// </summary>
    public class BKERcpFormulaInfo
    {
        public string CommonBlockName;
        public string ItemName;
        public ushort Array1;
        public ushort Array2;
        public string Value;
        public string Comment;
    }
}
