// Stand-in for the native engineering database libraries: one data item of a common block definition.

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper
{
    /// <summary>
    /// One data item of a common block.
    /// </summary>
    public class CommonBlockDataItemDef
    {
        public string ItemName;
        public int DataType;
        public int DataSize;
        public int Array1;
        public int Array2;
        public string InitValue;
        public string MinValue;
        public string MaxValue;
        public int AccessLevle;
        public string ItemComment;
    }
}
