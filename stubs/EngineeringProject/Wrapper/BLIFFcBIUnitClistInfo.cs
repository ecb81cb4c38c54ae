// Stand-in for the native engineering database libraries: the unit information of a unit instrument.

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper
{
    /// <summary>
    /// Operations and unit procedure of a unit instrument.
    /// </summary>
    public class BLIFFcBIUnitClistInfo
    {
        public string InitOperation;
        public string MonOperation1;
        public string MonOperation2;
        public string SfcProgName;
    }
}
