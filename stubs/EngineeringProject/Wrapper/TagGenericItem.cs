// Stand-in for the native engineering database libraries: one tag generic name of a unit instrument.

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper
{
    /// <summary>
    /// A tag generic name of a unit instrument (array number 0 when not an array element).
    /// </summary>
    public class TagGenericItem
    {
        public string GenericName;
        public int ArrayNumber;
        public string TagName;
    }
}
