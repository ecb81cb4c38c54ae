// Stand-in for the native engineering database libraries: one data item of an instrument model.

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper
{
    /// <summary>
    /// A data item of an instrument model, with its array sizes.
    /// </summary>
    public class OdtItemDataInfo
    {
        public string DataItemName;
        public int Array1;
        public int Array2;
    }
}
