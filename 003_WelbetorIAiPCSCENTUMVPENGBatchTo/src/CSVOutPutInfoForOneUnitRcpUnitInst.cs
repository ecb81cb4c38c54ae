/*
 * Holds one output row as plain strings, pairing a unit recipe's number, comment and updated date
 * with a tag's comment, station and drawing.
 */
namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    struct CSVOutPutInfoForOneUnitRcpUnitInst
    {
        public string unitRcpNo;   
        public string unitRcpComment;   
        public string unitRcpUpdatedDate;   
        public string tagName;   
        public string tagComment;   
        public string stationName;   
        public string drawingName;
    }
}
