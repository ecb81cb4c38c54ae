/*
 * Owns a native CBKEMfbEpa object in a 176-byte block and turns native CBKEFuncData records into
 * ChxBKEFuncData values. The constructor allocates and constructs the native object, and Dispose,
 * Delete or the finalizer all call Deinitialize. ConvertUnManagedToManagedFuncData reads each
 * field at a fixed byte offset and copies strings out of their CStringW buffers into new managed
 * strings.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper
{
    public partial class ChxBKEMfbEpa : IDisposable
    {
        public unsafe ChxBKEMfbEpa()
        {
            // On a null block the field stays null. If the native constructor throws, the same 176
            // bytes are freed with delete and the exception is rethrown.
            CBKEMfbEpa* ptr = (CBKEMfbEpa*)Module1.Allocate(176U);
            try
            {
                if (ptr != null)
                {
                    this.mfbEpa = Module1.CBKEMfbEpa_Constructor(ptr);
                }
                else
                {
                    this.mfbEpa = null;
                }
            }
            catch
            {
                Module1.delete((void*)ptr, 176U);
                throw;
            }
        }
        ~ChxBKEMfbEpa()
        {
            this.Dispose(false);
        }
        private void Delete()
        {
            this.Deinitialize();
        }
        /// <summary>
        /// Offsets must match the native record layout exactly; a field moved on the native side
        /// would be read from the wrong place. Every string is copied into a new managed string, so
        /// the result does not point into the native record.
        /// </summary>
        private unsafe void ConvertUnManagedToManagedFuncData(CBKEFuncData* unmanagedFuncData, ref ChxBKEFuncData managedFuncData)
        {
            byte* data = (byte*)unmanagedFuncData;
            managedFuncData.Id = new string(Module1.CStringW_GetString((ATL.CStringW*)data));
            managedFuncData.SubId = new string(Module1.CStringW_GetString((ATL.CStringW*)(data + 4)));
            managedFuncData.InputType = *(int*)(data + 8);
            managedFuncData.CmbDataArray = new List<string>();
            managedFuncData.DataIndex = *(int*)(data + 32);
            managedFuncData.MaxLen = *(int*)(data + 36);
            managedFuncData.ChildFlg = *(int*)(data + 40);
            managedFuncData.EditChkFlg = *(int*)(data + 44);
            managedFuncData.ChkFuncNo = *(int*)(data + 48);
            managedFuncData.ChkFuncParam = new string(Module1.CStringW_GetString((ATL.CStringW*)(data + 52)));
            managedFuncData.CombFuncNo = *(int*)(data + 56);
            managedFuncData.Title = new string(Module1.CStringW_GetString((ATL.CStringW*)(data + 60)));
            managedFuncData.TypicalData = new string(Module1.CStringW_GetString((ATL.CStringW*)(data + 64)));
            managedFuncData.TypObjectData = new string(Module1.CStringW_GetString((ATL.CStringW*)(data + 68)));
            managedFuncData.ReplaceStr = new string(Module1.CStringW_GetString((ATL.CStringW*)(data + 72)));
            managedFuncData.TypComment = new string(Module1.CStringW_GetString((ATL.CStringW*)(data + 76)));
            managedFuncData.DispNo = *(int*)(data + 80);
            managedFuncData.Max = *(double*)(data + 88);
            managedFuncData.Min = *(double*)(data + 96);
            managedFuncData.SaveInputType = *(int*)(data + 104);
            managedFuncData.SubDispNo = *(int*)(data + 108);
            // The combo strings are stored as an array, with the count at offset 20 and the
            // element pointer at offset 16. With a count of 3, items are read from that pointer
            // plus 0, 4 and 8 bytes; a count of 0 skips the loop and leaves an empty list.
            uint count = (uint)(*(int*)(data + 20));
            uint index = 0U;
            if (0U < count)
            {
                do
                {
                    // An index outside the stored size calls AfxThrowInvalidArgException and stops
                    // filling, leaving the items already added.
                    if ((int)index < 0 || (int)index >= *(int*)(data + 12 + 8))
                    {
                        Module1.AfxThrowInvalidArgException();
                        return;
                    }
                    string item = new string(Module1.CStringW_GetString((ATL.CStringW*)((int)(index * 4U) + *(int*)(data + 12 + 4))));
                    managedFuncData.CmbDataArray.Add(item);
                    index += 1U;
                }
                while (index < count);
            }
        }
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.Deinitialize();
            }
            else
            {
                this.Deinitialize();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private unsafe CBKEMfbEpa* mfbEpa;
    }
}
