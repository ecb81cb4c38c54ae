// Stand-in for the native engineering database libraries: one operation generic name of a unit instrument.

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper
{
    /// <summary>
    /// An operation generic name of a unit instrument.
    /// </summary>
    public class OperationGenericItem
    {
        public string GenericName;
        public string TagName;
    }
}
