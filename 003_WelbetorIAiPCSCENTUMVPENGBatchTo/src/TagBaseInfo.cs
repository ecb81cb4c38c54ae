/*
 * Public record of a tag's name, station, drawing and comment, an unsigned instCategory and
 * instName.
 */
namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    public struct TagBaseInfo
    {
        public string tagName;
        public string stationName;
        public string drawingName;
        public string comment;
        public uint instCategory;
        public string instName;
    }
}
