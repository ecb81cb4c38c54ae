// Stand-in for the native engineering database libraries: one row of the tag table.

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper
{
    /// <summary>
    /// One tag: station, drawing file, tag name, tag type, instrument model, category, comment.
    /// </summary>
    public class BKETagTblInfo
    {
        public string strStatinName;
        public string strFileName;
        public string strTagName;
        public string strTagType;
        public string strInstName;
        public uint nInstCategory;
        public string strTagComment;
    }
}
