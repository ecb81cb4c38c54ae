// Stand-in for the native engineering database libraries: one non-resident unit.

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper
{
    /// <summary>
    /// One non-resident unit instrument tag.
    /// </summary>
    public class BKENonResidentUnitInfo
    {
        public string strNonResidentUnit;
    }
}
