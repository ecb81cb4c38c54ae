// Stand-in for the native drawing source schema reader (CBKEDrawSrcSchemaAces): ReadDrawSrcSchema
// loads the instruction templates of a schema folder, one EDF file <ID>_<SUBID>.edf per
// instruction ([FIELDS] DEFAULT = 1/0; [INST] one INST option value per row; [COLUMNS] rows type,
// dataID, dataIndex, maxLen, max, min, cmbDataFnc, checkFnc, checkFncParm, title, title IDs
// (comma-separated), combo items (comma-separated)). ReadInstData hands out one instruction's
// record (CBKEInstData) in native memory that stays valid until the next read.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using EngineeringProject;
using Welbetor.IA.iPCS.ChronusENG.CSWrapper;

namespace EngineeringDatabase
{
    internal sealed unsafe class DrawSchema : IDisposable
    {
        private readonly List<IntPtr> blocks = new List<IntPtr>();

        private Dictionary<string, EdfFile> instructions;

        public uint Read(string folder)
        {
            if (folder == null)
            {
                return EdaStatus.InvalidArgument;
            }
            if (!Directory.Exists(folder) || Directory.GetFiles(folder, "*.edf").Length == 0)
            {
                return EdaStatus.NotFound;
            }
            Dictionary<string, EdfFile> read = new Dictionary<string, EdfFile>();
            foreach (string file in Directory.GetFiles(folder, "*.edf"))
            {
                read[Path.GetFileNameWithoutExtension(file).ToUpperInvariant()] = EdfFile.Read(file);
            }
            instructions = read;
            return EdaStatus.OK;
        }

        public uint ReadInstData(string id, string subId, string inst, CBKEInstData** data)
        {
            *data = null;
            if (instructions == null)
            {
                return EdaStatus.NotInitialized;
            }
            EdfFile edf;
            if (id == null || subId == null || !instructions.TryGetValue((id + "_" + subId).ToUpperInvariant(), out edf))
            {
                return EdaStatus.NotFound;
            }
            List<string[]> insts = edf.Rows("INST");
            if (!string.IsNullOrEmpty(inst) && !insts.Exists(row => row[0] == inst))
            {
                return EdaStatus.NoInfo;
            }
            Dispose();
            CBKEInstData* record = (CBKEInstData*)Keep(sizeof(CBKEInstData));
            record->defaultInf = edf.Field("DEFAULT", "0") == "1" ? 1 : 0;
            record->instCount = insts.Count;
            record->insts = (sbyte**)Keep(sizeof(sbyte*) * insts.Count);
            for (int i = 0; i < insts.Count; i++)
            {
                record->insts[i] = Text(insts[i][0]);
            }
            List<string[]> cols = edf.Rows("COLUMNS");
            record->colCount = cols.Count;
            record->cols = (CBKEColData*)Keep(sizeof(CBKEColData) * cols.Count);
            for (int i = 0; i < cols.Count; i++)
            {
                string[] row = cols[i];
                CBKEColData* col = record->cols + i;
                col->type = Int(row, 0);
                col->dataID = Int(row, 1);
                col->dataIndex = Int(row, 2);
                col->maxLen = Int(row, 3);
                col->max = Double(row, 4);
                col->min = Double(row, 5);
                col->cmbDataFnc = Int(row, 6);
                col->checkFnc = Int(row, 7);
                col->checkFncParm = Text(row.Length > 8 ? row[8] : string.Empty);
                col->title = Text(row.Length > 9 ? row[9] : string.Empty);
                string[] titleIDs = List(row, 10);
                col->titleIDCount = titleIDs.Length;
                col->titleIDs = (int*)Keep(sizeof(int) * titleIDs.Length);
                for (int j = 0; j < titleIDs.Length; j++)
                {
                    col->titleIDs[j] = int.Parse(titleIDs[j], CultureInfo.InvariantCulture);
                }
                string[] combo = List(row, 11);
                col->comboCount = combo.Length;
                col->comboItems = (sbyte**)Keep(sizeof(sbyte*) * combo.Length);
                for (int j = 0; j < combo.Length; j++)
                {
                    col->comboItems[j] = Text(combo[j]);
                }
            }
            *data = record;
            return EdaStatus.OK;
        }

        public void Dispose()
        {
            foreach (IntPtr block in blocks)
            {
                NativeObjects.Free((void*)block);
            }
            blocks.Clear();
        }

        private void* Keep(int size)
        {
            void* block = NativeObjects.Allocate((ulong)size);
            blocks.Add((IntPtr)block);
            return block;
        }

        private sbyte* Text(string text)
        {
            byte[] bytes = System.Text.Encoding.Default.GetBytes(text);
            sbyte* p = (sbyte*)Keep(bytes.Length + 1);
            AnsiText.Write(text, p, bytes.Length + 1);
            return p;
        }

        private static int Int(string[] row, int index)
        {
            int value;
            return row.Length > index && int.TryParse(row[index], NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        private static double Double(string[] row, int index)
        {
            double value;
            return row.Length > index && double.TryParse(row[index], NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0.0;
        }

        private static string[] List(string[] row, int index)
        {
            return row.Length > index && row[index].Length > 0 ? row[index].Split(',') : new string[0];
        }
    }
}
