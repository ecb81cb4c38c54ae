// Stand-in for the native engineering database libraries: the instrument models of one station
// and their data items, read from <project>/<station>/INSTRUMENT.tsv
// (instrument model, data item, array size 1, array size 2; stubs/EngineeringProject/LAYOUT.md).
using System;
using System.Collections.Generic;
using System.IO;
using EngineeringProject;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper
{
    /// <summary>
    /// Data items of the instrument models of one station.
    /// </summary>
    public class CBKECSEdaInstWrapper : IDisposable
    {
        private Dictionary<string, List<OdtItemDataInfo>> items;

        public uint ReadFile(string projectName, string stationName)
        {
            string projectPath = ProjectFolder.Find(projectName);
            if (projectPath == null || string.IsNullOrEmpty(stationName) || !Directory.Exists(Path.Combine(projectPath, stationName)))
            {
                return EngineeringProjectFolder.FAILED;
            }
            items = new Dictionary<string, List<OdtItemDataInfo>>(StringComparer.Ordinal);
            foreach (string[] row in ProjectFolder.ReadRows(Path.Combine(projectPath, stationName, "INSTRUMENT.tsv")))
            {
                string model = EngineeringProjectFolder.Column(row, 0);
                if (!items.ContainsKey(model))
                {
                    items.Add(model, new List<OdtItemDataInfo>());
                }
                OdtItemDataInfo info = new OdtItemDataInfo();
                info.DataItemName = EngineeringProjectFolder.Column(row, 1);
                info.Array1 = EngineeringProjectFolder.IntColumn(row, 2);
                info.Array2 = EngineeringProjectFolder.IntColumn(row, 3);
                items[model].Add(info);
            }
            return EngineeringProjectFolder.SUCCEED;
        }

        /// <summary>
        /// The data items of an instrument model; an unknown model fails.
        /// </summary>
        public uint DataItemList(string instrumentName, ref List<OdtItemDataInfo> dataItems)
        {
            List<OdtItemDataInfo> found;
            if (items == null || instrumentName == null || !items.TryGetValue(instrumentName, out found))
            {
                return EngineeringProjectFolder.FAILED;
            }
            dataItems = new List<OdtItemDataInfo>(found);
            return EngineeringProjectFolder.SUCCEED;
        }

        public void Dispose()
        {
            items = null;
        }
    }
}
