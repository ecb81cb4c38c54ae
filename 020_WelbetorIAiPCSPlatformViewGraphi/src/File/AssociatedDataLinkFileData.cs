/*
 * Pairs a datalink component name with that component's file data; it is serializable and has a
 * parameterless constructor alongside the two-value one.
 */
using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.File
{
    [Serializable]
    public class AssociatedDataLinkFileData
    {
        public string DlcName { get; set; }

        public DataLinkFileData FileData { get; set; }

        public AssociatedDataLinkFileData() { }

        public AssociatedDataLinkFileData(string name, DataLinkFileData data)
        {
            DlcName = name;
            FileData = data;
        }
    }
}
