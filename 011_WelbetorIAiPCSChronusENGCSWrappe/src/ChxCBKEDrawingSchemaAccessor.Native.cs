/*
 * Copies instruction data out of the native schema reader into managed lists, and releases that
 * reader. ReadInstData marshals its three strings to ANSI memory, calls the native reader, frees
 * the strings, and then copies the returned structure field by field. UnmanageResources destroys
 * and frees the reader and sets the field to null, so ReadInstData passes a null reader after it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper {

    public partial class ChxCBKEDrawingSchemaAccessor {

        /// <summary>
        /// 命令情報取得: copies the INST data the native schema reader holds for the instruction
        /// (ID, SUBID, INST option) into instData. The native status is returned unchanged; on a
        /// nonzero status instData stays empty.
        /// </summary>
        public virtual unsafe uint ReadInstData(string id, string subId, string inst, out ChxCBKEInstData instData) {
            // Assigned first so the out parameter is set even when the method returns early; its
            // lists are not filled on that path.
            instData = new ChxCBKEInstData();
            // StringToHGlobalAnsi gives IntPtr.Zero for a null string, so a null argument reaches
            // native code as a null pointer.
            IntPtr idPtr = Marshal.StringToHGlobalAnsi(id);
            IntPtr subIdPtr = Marshal.StringToHGlobalAnsi(subId);
            IntPtr instPtr = Marshal.StringToHGlobalAnsi(inst);
            CBKEInstData* data = null;
            // The native call writes a pointer to its own structure into data; this method copies
            // from it and does not free it.
            uint retvalue = Module1.ReadInstData(schemaAces, (sbyte*)idPtr.ToPointer(), (sbyte*)subIdPtr.ToPointer(), (sbyte*)instPtr.ToPointer(), &data);
            // The strings are freed before the status is checked, so the early return still
            // releases them.
            Marshal.FreeHGlobal(idPtr);
            Marshal.FreeHGlobal(subIdPtr);
            Marshal.FreeHGlobal(instPtr);
            // A status of 0 with a null data pointer also returns early, giving 0 with instData
            // unfilled.
            if (retvalue != 0 || data == null) {
                return retvalue;
            }
            instData.DefaultInf = data->defaultInf != 0;
            instData.InstAry = new List<string>();
            // Reads instCount entries of insts; new string(sbyte*) copies each up to its
            // terminating zero.
            for (int i = 0; i < data->instCount; i++) {
                instData.InstAry.Add(new string(data->insts[i]));
            }
            instData.ColDataPtrAry = new List<ChxCBKEColData>();
            for (int i = 0; i < data->colCount; i++) {
                // Pointer arithmetic steps one CBKEColData at a time, treating cols as colCount
                // contiguous entries.
                CBKEColData* col = data->cols + i;
                ChxCBKEColData colData = new ChxCBKEColData();
                colData.Type = col->type;
                colData.DataID = col->dataID;
                colData.DataIndex = col->dataIndex;
                colData.MaxLen = col->maxLen;
                colData.Max = col->max;
                colData.Min = col->min;
                colData.CmbDataFnc = col->cmbDataFnc;
                colData.CheckFnc = col->checkFnc;
                colData.CheckFncParm = new string(col->checkFncParm);
                colData.Title = new string(col->title);
                colData.TitleIDAry = new List<int>();
                // Copies titleIDCount ints; a count of 3 copies titleIDs[0] through titleIDs[2].
                for (int j = 0; j < col->titleIDCount; j++) {
                    colData.TitleIDAry.Add(col->titleIDs[j]);
                }
                colData.ComboItem = new List<string>();
                for (int j = 0; j < col->comboCount; j++) {
                    colData.ComboItem.Add(new string(col->comboItems[j]));
                }
                instData.ColDataPtrAry.Add(colData);
            }
            // Only reached when retvalue is 0.
            return retvalue;
        }

        /// <summary>
        /// Releases the native schema reader, if one is held; a second call finds null.
        /// </summary>
        private unsafe void UnmanageResources() {
            if (schemaAces != null) {
                // The destructor runs before OperatorDelete frees the memory; the other order
                // would run it on freed memory.
                Module1.CBKEDrawSrcSchemaAces_Destructor(schemaAces);
                Module1.OperatorDelete(schemaAces);
                schemaAces = null;
            }
        }
    }
}
