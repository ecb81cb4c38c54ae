/*
 * Thin unsafe helpers over native MFC, ATL, CRT and Win32 objects, reading and writing their
 * fields at fixed offsets instead of through their own members. Arrays share one layout: the int
 * at index 1 holds the element buffer address and the int at index 2 the count, so every indexed
 * getter bounds-checks against that count and every Add helper appends with SetAtGrow at that
 * count. Archive serializers choose store or load from one mode bit, then copy elements in bounded
 * chunks. Delete helpers run a cleanup routine, then free the memory only when the caller's flags
 * ask for it. The rest copies memory, converts strings, maps Win32 errors to HRESULTs and wraps
 * critical sections and heaps.
 */
using System;
using System.Runtime.CompilerServices;
using Welbetor.IA.iPCS.ChronusENG.CSWrapper;

internal partial class Module1
{
  /// <summary>
  /// Stores or loads nCount 8-byte user group entries through the archive, splitting the work into
  /// chunks of at most 268435455 elements so that the byte count, chunk * 8 = 2147483640 at most,
  /// never wraps a uint.
  /// </summary>
  internal static unsafe void SerializeUserGroupElements(CArchive* ar, _BKEUserGroupTbl* pElements, int nCount)
  {
    // A null buffer is only accepted when there is nothing to transfer, so nCount 0 with a null
    // pointer returns without touching the archive.
    if (nCount != 0 && pElements == null)
      AfxThrowInvalidArgException();
    // Bit 0 of the int at index 6 of the archive selects the direction: clear means the store
    // branch runs, set means the load branch runs.
    if ((*((int*) ar + 6) & 1) == 0)
    {
      uint remaining = (uint) nCount;
      _BKEUserGroupTbl* elem = pElements;
      // Casting to uint makes this a zero check, so an empty array returns before the do-while
      // loop, which would otherwise run once.
      if ((uint) nCount <= 0U)
        return;
      do
      {
        uint chunk;
        if (remaining >= 268435455U)
          chunk = 268435455U;
        else
          chunk = remaining;
        // Each chunk is written as raw bytes, so the string slot at offset 4 goes out as its
        // stored pointer value, and the load branch never uses that value.
        ArchiveWrite(ar, (void*) elem, chunk * 8);
        remaining -= chunk;
        // The element pointer moves by bytes, not elements, so the chunk advance is chunk * 8 to
        // match the 8-byte stride.
        elem = (_BKEUserGroupTbl*) ((byte*) elem + chunk * 8U);
      }
      while (remaining > 0U);
    }
    else
    {
      uint remaining = (uint) nCount;
      _BKEUserGroupTbl* dataBuf = pElements;
      if ((uint) nCount <= 0U)
        return;
      do
      {
        uint chunk;
        if (remaining >= 268435455U)
          chunk = 268435455U;
        else
          chunk = remaining;
        // Example: with 3 elements left, chunk is 3 and byteCount is 24, so the inner loop below
        // runs for i = 0, 1, 2.
        uint byteCount = chunk * 8;
        // A short read means the archive ended before the expected data, so it throws archive
        // exception 3 rather than leaving the buffer partly filled. Each element keeps its own
        // constructed string at offset 4; the stored bytes for that slot are read and dropped.
        for (uint i = 0U; i < byteCount / 8U; ++i)
        {
          byte* item = (byte*) dataBuf + i * 8U;
          // The string slot is saved before the read and written back after it, so the element
          // keeps its own string rather than the raw value that came from the archive.
          int strSlot = *(int*) (item + 4);
          int got = (int) ArchiveRead(ar, (void*) item, 8U);
          *(int*) (item + 4) = strSlot;
          // The check runs after the slot has been restored, so even a short read leaves the
          // element's string slot intact before the exception is thrown.
          if (got != 8)
            AfxThrowArchiveException(3, 0);
        }
        remaining -= chunk;
        dataBuf = (_BKEUserGroupTbl*) ((byte*) dataBuf + chunk * 8U);
      }
      while (remaining > 0U);
    }
  }

  /// <summary>
  /// Constructs the string member at byte offset 4 in place and returns the same pointer. Use it on
  /// raw memory before any other helper reads that string.
  /// </summary>
  internal static unsafe _BKEUnitTbl* InitUnitTbl(_BKEUnitTbl* d)
  {
    ConstructString((NativeValue*) ((IntPtr) d + 4));
    return d;
  }

  internal static unsafe _BKEUserGroupTbl* InitUserGroupTbl(_BKEUserGroupTbl* d)
  {
    ConstructString((NativeValue*) ((IntPtr) d + 4));
    return d;
  }

  /// <summary>
  /// memcpy with CRT-style checks. It returns 0 on success, or an errno code (22 for invalid
  /// argument, 34 for out of range) after reporting the invalid parameter.
  /// </summary>
  internal static unsafe int CopyMemorySafe(
    void* _Destination,
    uint _DestinationSize,
    void* _Source,
    uint _SourceSize)
  {
    // A zero source size counts as success even when both pointers are null, because nothing is
    // copied.
    if ((int) _SourceSize == 0)
      return 0;
    if (_Destination == null)
    {
      *_errno() = 22;
      _invalid_parameter_noinfo();
      return 22;
    }
    if (_Source != null && _DestinationSize >= (uint) (int) _SourceSize)
    {
      memcpy(_Destination, _Source, _SourceSize);
      return 0;
    }
    // On any failure past the null-destination check, the whole destination is zeroed first, so
    // the caller never sees part of an old value. Example: destination 4 bytes and source 8 bytes
    // clears all 4 bytes, then returns 34.
    memset(_Destination, 0, _DestinationSize);
    if (_Source == null)
    {
      *_errno() = 22;
      _invalid_parameter_noinfo();
      return 22;
    }
    if (_DestinationSize >= (uint) (int) _SourceSize)
      return 22;
    *_errno() = 34;
    _invalid_parameter_noinfo();
    return 34;
  }

  /// <summary>
  /// Reading the first int of the pointer tests the pointer itself, so a null char pointer yields a
  /// null string instead of an empty one.
  /// </summary>
  internal static unsafe string CreateStringFromLength(char** _from_object)
  {
    uint _length = (uint) *(int*) _from_object;
    return _length == (uint) 0 ? (string) null : new string(*_from_object);
  }

  internal static unsafe string CreateStringFromLengthSafe(char** _from_object)
  {
    uint _length = (uint) *(int*) _from_object;
    return _length == (uint) 0 ? (string) null : new string(*_from_object);
  }

  /// <summary>
  /// Releases the dispatch interface first, then frees the 8-byte object only when bit 0 of flags
  /// is set, so the same routine serves both in-place destruction and full deletion.
  /// </summary>
  internal static unsafe void* DestroyDispatchDriver(COleDispatchDriver* d, uint flags)
  {
    ReleaseDispatch(d);
    if (((int) flags & 1) != 0)
      delete((void*) d, 8U);
    return (void*) d;
  }

  internal static unsafe void ReleaseDispatchDriver(COleDispatchDriver* d)
  {
    ReleaseDispatch(d);
  }

  /// <summary>
  /// The safe array wrapper begins with its VARIANT, so a plain cast gives the variant view of it.
  /// </summary>
  internal static unsafe tagVARIANT* GetVariantView(COleSafeArray* d) => (tagVARIANT*) d;

  internal static unsafe void ClearSafeArrayVariant(COleSafeArray* d)
  {
    VariantClear((tagVARIANT*) d);
  }

  internal static unsafe void ClearSafeArrayData(COleSafeArray* d)
  {
    VariantClear((tagVARIANT*) d);
  }

  /// <summary>
  /// After the safe-array init, the short at offset 0 (the VARIANT type field) is set to zero, so a
  /// new wrapper starts out empty.
  /// </summary>
  internal static unsafe COleSafeArray* InitSafeArray(COleSafeArray* d)
  {
    AfxSafeArrayInit(d);
    *(short*) d = (short) 0;
    return d;
  }

  /// <summary>
  /// Example: for index 3 with count 5, the result is the buffer address plus 12. An index below 0
  /// or at or above the count throws an invalid-argument exception.
  /// </summary>
  internal static unsafe NativeValue* GetStringAt(CStringArray* d, int nIndex)
  {
    if (nIndex >= 0 && nIndex < *((int*) d + 2))
      return (NativeValue*) (nIndex * 4 + *((int*) d + 1));
    AfxThrowInvalidArgException();
    return (NativeValue*) 0;
  }

  internal static unsafe NativeValue* GetStringSlotAt(CStringArray* d, int nIndex)
  {
    if (nIndex >= 0 && nIndex < *((int*) d + 2))
      return (NativeValue*) (nIndex * 4 + *((int*) d + 1));
    AfxThrowInvalidArgException();
    return (NativeValue*) 0;
  }

  internal static unsafe int GetStringCount(CStringArray* d) => *((int*) d + 2);

  /// <summary>
  /// The count lives in the int at index 12 (byte 48) of the access object.
  /// </summary>
  internal static unsafe uint GetTypicalFileCount(CBKETypicalFileAccess* d) => (uint) *((int*) d + 12);

  /// <summary>
  /// Returns the address of the list embedded at byte offset 56, not a copy, so changes through it
  /// affect the access object.
  /// </summary>
  internal static unsafe CPtrList* GetTypicalFileList(CBKETypicalFileAccess* d)
  {
    return (CPtrList*) ((IntPtr) d + 56);
  }

  internal static unsafe _BKEEdtFileHeader* GetTypicalFileHeader(CBKETypicalFileAccess* d)
  {
    return (_BKEEdtFileHeader*) *((int*) d + 5);
  }

  internal static unsafe _BKE_TYP_GUIDELINE_INFO* GetTypicalGuidelineInfo(CBKETypicalFileAccess* d)
  {
    return (_BKE_TYP_GUIDELINE_INFO*) *((int*) d + 22);
  }

  /// <summary>
  /// The system, instrument and controller names are three string slots at byte offsets 32, 36 and
  /// 40. Each setter assigns from a native char string.
  /// </summary>
  internal static unsafe void SetTypicalSystemName(CBKETypicalFileAccess* d, sbyte* pcszTYPS)
  {
    AssignString((NativeValue*) ((IntPtr) d + 32), pcszTYPS);
  }

  internal static unsafe void SetTypicalInstrumentName(CBKETypicalFileAccess* d, sbyte* pcszTYPI)
  {
    AssignString((NativeValue*) ((IntPtr) d + 36), pcszTYPI);
  }

  internal static unsafe void SetTypicalControllerName(CBKETypicalFileAccess* d, sbyte* pcszTYPC)
  {
    AssignString((NativeValue*) ((IntPtr) d + 40), pcszTYPC);
  }

  /// <summary>
  /// The revision counter is the int at index 13. The new value is returned, so a revision of 7
  /// becomes 8 and 8 is returned. The decrement below mirrors this.
  /// </summary>
  internal static unsafe int IncrementTypicalRevision(CBKETypicalFileAccess* d)
  {
    int revision = *((int*) d + 13) + 1;
    *((int*) d + 13) = revision;
    return revision;
  }

  internal static unsafe int DecrementTypicalRevision(CBKETypicalFileAccess* d)
  {
    int revision = *((int*) d + 13) - 1;
    *((int*) d + 13) = revision;
    return revision;
  }

  /// <summary>
  /// Copies both strings, at offsets 0 and 4, with string assignment, then the two ints at indexes
  /// 2 and 3. The destination's strings must already be constructed.
  /// </summary>
  internal static unsafe CBKEMfbEnableColumnInf* AssignEnableColumnInf(
    CBKEMfbEnableColumnInf* d,
    CBKEMfbEnableColumnInf* source)
  {
    AssignString((NativeValue*) d, (NativeValue*) source);
    AssignString((NativeValue*) ((IntPtr) d + 4), (NativeValue*) ((IntPtr) source + 4));
    *((int*) d + 2) = *((int*) source + 2);
    *((int*) d + 3) = *((int*) source + 3);
    return d;
  }

  internal static unsafe void CleanupEnableColumnArray(NativeTerminateBridge* d)
  {
    DestroyPtrArray((CPtrArray*) d);
  }

  /// <summary>
  /// Bit 0 of flags frees the memory after destruction. Bit 2 (value 4) picks the sized delete with
  /// the 20-byte size over the unsized one.
  /// </summary>
  internal static unsafe void* DeleteEnableColInfArray(CBKEMfbEnableColInfAry* d, uint flags)
  {
    DestroyEnableColInfAry(d);
    if (((int) flags & 1) != 0)
    {
      if (((int) flags & 4) == 0)
        delete((void*) d);
      else
        delete((void*) d, 20U);
    }
    return (void*) d;
  }

  internal static unsafe void* DeleteEnableColumnArray(NativeTerminateBridge* d, uint flags)
  {
    DestroyPtrArray((CPtrArray*) d);
    if (((int) flags & 1) != 0)
    {
      if (((int) flags & 4) == 0)
        delete((void*) d);
      else
        delete((void*) d, 20U);
    }
    return (void*) d;
  }

  internal static unsafe CBKEMfbRevupLinkParts* AssignRevupLinkParts(
    CBKEMfbRevupLinkParts* d,
    CBKEMfbRevupLinkParts* source)
  {
    return d;
  }

  internal static unsafe CBKEMfbRevupLinkParts* CopyRevupLinkParts(
    CBKEMfbRevupLinkParts* d,
    CBKEMfbRevupLinkParts* source)
  {
    return d;
  }

  internal static unsafe uint ExecuteEpaCommandOne(
    ChxBKEEpaExtFunc* d,
    sbyte* pcszParam,
    sbyte* pcszInputData)
  {
    return EpaCommandOne((CBKEMfbEpa*) d, pcszParam, pcszInputData);
  }

  internal static unsafe uint ExecuteEpaCommandTwo(ChxBKEEpaExtFunc* d, sbyte* pcszParam, sbyte* pcszInputData)
  {
    return EpaCommandTwo((CBKEMfbEpa*) d, pcszParam, pcszInputData);
  }

  internal static unsafe uint ExecuteEpaCommandThree(ChxBKEEpaExtFunc* d, sbyte* pcszParam, sbyte* pcszInputData)
  {
    return EpaCommandThree((CBKEMfbEpa*) d, pcszParam, pcszInputData);
  }

  internal static unsafe uint ExecuteEpaCommandFour(ChxBKEEpaExtFunc* d, sbyte* pcszParam, sbyte* pcszInputData)
  {
    return EpaCommandFour((CBKEMfbEpa*) d, pcszParam, pcszInputData);
  }

  internal static unsafe uint ExecuteEpaCommandFive(ChxBKEEpaExtFunc* d, sbyte* pcszParam, sbyte* pcszInputData)
  {
    return EpaCommandFive((CBKEMfbEpa*) d, pcszParam, pcszInputData);
  }

  internal static unsafe uint ExecuteEpaCommandSix(ChxBKEEpaExtFunc* d, sbyte* pcszParam, sbyte* pcszInputData)
  {
    return EpaCommandSix((CBKEMfbEpa*) d, pcszParam, pcszInputData);
  }

  internal static unsafe uint ExecuteEpaCommandSeven(ChxBKEEpaExtFunc* d, sbyte* pcszParam, sbyte* pcszInputData)
  {
    return EpaCommandSeven((CBKEMfbEpa*) d, pcszParam, pcszInputData);
  }

  internal static unsafe uint ExecuteEpaCommandEight(ChxBKEEpaExtFunc* d, sbyte* pcszParam, sbyte* pcszInputData)
  {
    return EpaCommandEight((CBKEMfbEpa*) d, pcszParam, pcszInputData);
  }

  internal static unsafe uint ExecuteEpaCommandNine(ChxBKEEpaExtFunc* d, sbyte* pcszParam, sbyte* pcszInputData)
  {
    return EpaCommandNine((CBKEMfbEpa*) d, pcszParam, pcszInputData);
  }

  internal static unsafe uint ExecuteEpaCommandTen(ChxBKEEpaExtFunc* d, sbyte* pcszParam, sbyte* pcszInputData)
  {
    return EpaCommandTen((CBKEMfbEpa*) d, pcszParam, pcszInputData);
  }

  internal static unsafe uint ExecuteEpaCommandEleven(ChxBKEEpaExtFunc* d, sbyte* pcszParam, sbyte* pcszInputData)
  {
    return EpaCommandEleven((CBKEMfbEpa*) d, pcszParam, pcszInputData);
  }

  internal static unsafe uint ExecuteEpaCommandTwelve(ChxBKEEpaExtFunc* d, sbyte* pcszParam, sbyte* pcszInputData)
  {
    return EpaCommandTwelve((CBKEMfbEpa*) d, pcszParam, pcszInputData);
  }

  internal static unsafe uint ExecuteEpaCommandThirteen(ChxBKEEpaExtFunc* d, sbyte* pcszParam, sbyte* pcszInputData)
  {
    return EpaCommandThirteen((CBKEMfbEpa*) d, pcszParam, pcszInputData);
  }

  internal static unsafe uint ExecuteEpaDrawTypeCommand(
    ChxBKEEpaExtFunc* d,
    sbyte* pcszSrcData,
    CPtrArray* pBlockInfoAry,
    _BKE_MFB_DRW_TYPI* pDrwTYPIInfo)
  {
    return EpaDrawTypeCommand((CBKEMfbEpa*) d, pcszSrcData, pBlockInfoAry, pDrwTYPIInfo);
  }

  internal static unsafe uint ExecuteEpaCommandFourteen(ChxBKEEpaExtFunc* d, sbyte* pcszParam, sbyte* pcszInputData)
  {
    return EpaCommandFourteen((CBKEMfbEpa*) d, pcszParam, pcszInputData);
  }

  internal static unsafe uint ExecuteEpaCommandFifteen(ChxBKEEpaExtFunc* d, sbyte* pcszParam, sbyte* pcszInputData)
  {
    return EpaCommandFifteen((CBKEMfbEpa*) d, pcszParam, pcszInputData);
  }

  internal static unsafe uint ExecuteEpaCommandSixteen(ChxBKEEpaExtFunc* d, sbyte* pcszParam, sbyte* pcszInputData)
  {
    return EpaCommandSixteen((CBKEMfbEpa*) d, pcszParam, pcszInputData);
  }

  /// <summary>
  /// Same bounds rule as the other indexed getters. It returns the slot address, so the caller can
  /// replace the stored pointer in place.
  /// </summary>
  internal static unsafe CBKEMfbEnableColumnInf** GetEnableColumnInfAt(NativeTerminateBridge* d, int nIndex)
  {
    if (nIndex >= 0 && nIndex < *((int*) d + 2))
      return (CBKEMfbEnableColumnInf**) (nIndex * 4 + *((int*) d + 1));
    AfxThrowInvalidArgException();
    return (CBKEMfbEnableColumnInf**) 0;
  }

  internal static unsafe void InsertArrayRangeAt(NativeTerminateBridge* d, int nStartIndex, NativeTerminateBridge* pNewArray)
  {
    PtrArrayInsertAt((CPtrArray*) d, nStartIndex, (CPtrArray*) pNewArray);
  }

  internal static unsafe void InsertRepeatedEnableColumnAt(
    NativeTerminateBridge* d,
    int nIndex,
    CBKEMfbEnableColumnInf* newElement,
    int nCount)
  {
    PtrArrayInsertAt((CPtrArray*) d, nIndex, (void*) newElement, nCount);
  }

  internal static unsafe void CopyEnableColumnArray(NativeTerminateBridge* d, NativeTerminateBridge* src)
  {
    PtrArrayCopy((CPtrArray*) d, (CPtrArray*) src);
  }

  /// <summary>
  /// Appends every pointer from src onto the end of d and returns whatever the append routine
  /// returns.
  /// </summary>
  internal static unsafe int CompareEnableColumnArrays(NativeTerminateBridge* d, NativeTerminateBridge* src)
  {
    return PtrArrayAppend((CPtrArray*) d, (CPtrArray*) src);
  }

  /// <summary>
  /// Appending is done by SetAtGrow at index count. Example: with 4 entries, the new one lands at
  /// index 4, the array grows to 5, and 4 is returned.
  /// </summary>
  internal static unsafe int AddEnableColumnInf(NativeTerminateBridge* d, CBKEMfbEnableColumnInf* newElement)
  {
    int index = *((int*) d + 2);
    PtrArraySetAtGrow((CPtrArray*) d, index, (void*) newElement);
    return index;
  }

  internal static unsafe void SetEnableColumnInfAt(NativeTerminateBridge* d, int nIndex, CBKEMfbEnableColumnInf* newElement)
  {
    PtrArraySetAtGrow((CPtrArray*) d, nIndex, (void*) newElement);
  }

  internal static unsafe CBKEMfbEnableColumnInf** GetEnableColumnInfSlotAt(NativeTerminateBridge* d, int nIndex)
  {
    if (nIndex >= 0 && nIndex < *((int*) d + 2))
      return (CBKEMfbEnableColumnInf**) (nIndex * 4 + *((int*) d + 1));
    AfxThrowInvalidArgException();
    return (CBKEMfbEnableColumnInf**) 0;
  }

  internal static unsafe int AddPointerElement(CPtrArray* d, void* newElement)
  {
    int index = *((int*) d + 2);
    PtrArraySetAtGrow(d, index, newElement);
    return index;
  }

  internal static unsafe void** GetPointerSlotAt(CPtrArray* d, int nIndex)
  {
    if (nIndex >= 0 && nIndex < *((int*) d + 2))
      return (void**) (nIndex * 4 + *((int*) d + 1));
    AfxThrowInvalidArgException();
    return (void**) 0;
  }

  internal static unsafe void** GetPointerSlotChecked(CPtrArray* d, int nIndex)
  {
    if (nIndex >= 0 && nIndex < *((int*) d + 2))
      return (void**) (nIndex * 4 + *((int*) d + 1));
    AfxThrowInvalidArgException();
    return (void**) 0;
  }

  internal static unsafe CBKEFDACertifyManage* AssignCertifyManage(
    CBKEFDACertifyManage* d,
    CBKEFDACertifyManage* source)
  {
    return d;
  }

  /// <summary>
  /// The 4-byte object is destroyed, and freed only when bit 0 of flags is set. The delete helpers
  /// below follow the same pattern with their own object sizes.
  /// </summary>
  internal static unsafe void* DeleteCertifyManage(CBKEFDACertifyManage* d, uint flags)
  {
    DestroyCertifyManage(d);
    if (((int) flags & 1) != 0)
      delete((void*) d, 4U);
    return (void*) d;
  }

  internal static unsafe void* DeleteTypicalData(CBKETypicalData* d, uint flags)
  {
    DestroyTypicalData(d);
    if (((int) flags & 1) != 0)
      delete((void*) d, 40U);
    return (void*) d;
  }

  internal static unsafe void* DeleteFuncInfo(CBKEFuncInfo* d, uint flags)
  {
    DestroyFuncInfo(d);
    if (((int) flags & 1) != 0)
      delete((void*) d, 44U);
    return (void*) d;
  }

  internal static unsafe void* DeleteFuncData(CBKEFuncData* d, uint flags)
  {
    DestroyFuncData(d);
    if (((int) flags & 1) != 0)
      delete((void*) d, 112U);
    return (void*) d;
  }

  internal static unsafe int AddFuncDataElement(FuncDataArray* d, CBKEFuncData* newElement)
  {
    int index = *((int*) d + 2);
    PtrArraySetAtGrow((CPtrArray*) d, index, (void*) newElement);
    return index;
  }

  internal static unsafe int GetStringArraySize(CStringArray* d) => *((int*) d + 2);

  internal static unsafe int AddStringElement(CStringArray* d, NativeValue* newElement)
  {
    int index = *((int*) d + 2);
    StringArraySetAtGrow(d, index, newElement);
    return index;
  }

  internal static unsafe int GetPointerCount(CPtrArray* d) => *((int*) d + 2);

  internal static unsafe int GetEpaSeqCount(EpaSeqListArray* d) => *((int*) d + 2);

  /// <summary>
  /// EPA sequence entries are 8 bytes wide, so index 3 maps to the buffer address plus 24.
  /// </summary>
  internal static unsafe _FCSSEQLibEpaSeqList* GetEpaSeqAt(EpaSeqListArray* d, int nIndex)
  {
    if (nIndex >= 0 && nIndex < *((int*) d + 2))
      return (_FCSSEQLibEpaSeqList*) (nIndex * 8 + *((int*) d + 1));
    AfxThrowInvalidArgException();
    return (_FCSSEQLibEpaSeqList*) 0;
  }

  /// <summary>
  /// On store, the count is written before the elements. On load, the count is read and the array
  /// resized first, and only then are the buffer pointer and count read again, so the element pass
  /// fills the resized storage.
  /// </summary>
  internal static unsafe void SerializeEpaSeqArray(EpaSeqListArray* d, CArchive* ar)
  {
    if ((*((int*) ar + 6) & 1) == 0)
    {
      ArchiveWriteCount(ar, (uint) *((int*) d + 2));
    }
    else
    {
      uint nCount = ArchiveReadCount(ar);
      // The -1 grow-by argument keeps the array's current growth setting.
      SetEpaSeqArraySize(d, (int) nCount, -1);
    }
    SerializeEpaSeqElements(ar, (_FCSSEQLibEpaSeqList*) *((int*) d + 1), *((int*) d + 2));
  }

  internal static unsafe void SerializeEpaSeqElements(CArchive* ar, _FCSSEQLibEpaSeqList* pElements, int nCount)
  {
    if (nCount != 0 && pElements == null)
      AfxThrowInvalidArgException();
    if ((*((int*) ar + 6) & 1) == 0)
    {
      uint remaining = (uint) nCount;
      _FCSSEQLibEpaSeqList* elem = pElements;
      if ((uint) nCount <= 0U)
        return;
      do
      {
        uint chunk;
        if (remaining >= 268435455U)
          chunk = 268435455U;
        else
          chunk = remaining;
        ArchiveWrite(ar, (void*) elem, chunk * 8);
        remaining -= chunk;
        elem = (_FCSSEQLibEpaSeqList*) ((byte*) elem + chunk * 8U);
      }
      while (remaining > 0U);
    }
    else
    {
      uint remaining = (uint) nCount;
      _FCSSEQLibEpaSeqList* dataBuf = pElements;
      if ((uint) nCount <= 0U)
        return;
      do
      {
        uint chunk;
        if (remaining >= 268435455U)
          chunk = 268435455U;
        else
          chunk = remaining;
        uint byteCount = chunk * 8;
        // Unlike the user group reader, each chunk arrives in one read straight into the buffer,
        // since these entries have no embedded objects to keep. A short read throws archive
        // exception 3.
        if ((int) ArchiveRead(ar, (void*) dataBuf, byteCount) != (int) byteCount)
          AfxThrowArchiveException(3, 0);
        remaining -= chunk;
        dataBuf = (_FCSSEQLibEpaSeqList*) ((byte*) dataBuf + chunk * 8U);
      }
      while (remaining > 0U);
    }
  }

  internal static unsafe int CopyMemoryChecked(
    void* _Destination,
    uint _DestinationSize,
    void* _Source,
    uint _SourceSize)
  {
    if ((int) _SourceSize == 0)
      return 0;
    if (_Destination == null)
    {
      *_errno() = 22;
      _invalid_parameter_noinfo();
      return 22;
    }
    if (_Source != null && _DestinationSize >= (uint) (int) _SourceSize)
    {
      memcpy(_Destination, _Source, _SourceSize);
      return 0;
    }
    memset(_Destination, 0, _DestinationSize);
    if (_Source == null)
    {
      *_errno() = 22;
      _invalid_parameter_noinfo();
      return 22;
    }
    if (_DestinationSize >= (uint) (int) _SourceSize)
      return 22;
    *_errno() = 34;
    _invalid_parameter_noinfo();
    return 34;
  }

  /// <summary>
  /// Copy-constructs the string at offset 4 from the source, so the destination must be raw,
  /// unconstructed memory. CloneInputField below assigns instead and needs an already built
  /// destination.
  /// </summary>
  [SpecialName]
  internal static unsafe CInputField* CopyInputField(CInputField* d, CInputField* source)
  {
    *(int*) d = *(int*) source;
    ConstructString((NativeValue*) ((IntPtr) d + 4), (NativeValue*) ((IntPtr) source + 4));
    return d;
  }

  internal static unsafe CInputField* CloneInputField(CInputField* d, CInputField* source)
  {
    *(int*) d = *(int*) source;
    AssignString((NativeValue*) ((IntPtr) d + 4), (NativeValue*) ((IntPtr) source + 4));
    return d;
  }

  internal static unsafe CRegCtrl* AssignRegCtrl(CRegCtrl* d, CRegCtrl* source) => d;

  internal static unsafe CSVWaitCursor* AssignWaitCursor(CSVWaitCursor* d, CSVWaitCursor* source) => d;

  /// <summary>
  /// The status and flags are the ints at indexes 8 and 9 of the project attribute object.
  /// </summary>
  internal static unsafe int GetProjectAtrStatus(CFileProjectAtr* d) => *((int*) d + 8);

  internal static unsafe int GetProjectAtrFlags(CFileProjectAtr* d) => *((int*) d + 9);

  internal static unsafe void* GetFilePlantHandle(CBKESVFilePlantCls* d) => (void*) *((int*) d + 37);

  /// <summary>
  /// After cleanup, bit 0 of flags requests freeing, and bit 2 chooses the 104-byte sized delete.
  /// The Acgl and Pgdatal variants use the same layout and size.
  /// </summary>
  internal static unsafe void* DeleteFileBcvl(CBKESVFileBcvl* d, uint flags)
  {
    CleanupFileBcvl(d);
    if (((int) flags & 1) != 0)
    {
      if (((int) flags & 4) == 0)
        delete((void*) d);
      else
        delete((void*) d, 104U);
    }
    return (void*) d;
  }

  internal static unsafe void* DeleteFileAcgl(CBKESVFileAcgl* d, uint flags)
  {
    CleanupFileAcgl(d);
    if (((int) flags & 1) != 0)
    {
      if (((int) flags & 4) == 0)
        delete((void*) d);
      else
        delete((void*) d, 104U);
    }
    return (void*) d;
  }

  internal static unsafe void* DeleteFilePgdatal(CBKESVFilePgdatal* d, uint flags)
  {
    CleanupFilePgdatal(d);
    if (((int) flags & 1) != 0)
    {
      if (((int) flags & 4) == 0)
        delete((void*) d);
      else
        delete((void*) d, 104U);
    }
    return (void*) d;
  }

  /// <summary>
  /// Constructs the UInt array embedded at byte offset 4, which CleanupPrhBldInfo later destroys.
  /// The int at offset 0 is not set here.
  /// </summary>
  internal static unsafe CBKESVPrhBldInfo* InitPrhBldInfo(CBKESVPrhBldInfo* d)
  {
    ConstructUIntArray((CUIntArray*) ((IntPtr) d + 4));
    return d;
  }

  internal static unsafe void CleanupPrhBldInfo(CBKESVPrhBldInfo* d)
  {
    DestroyUIntArray((CUIntArray*) ((IntPtr) d + 4));
  }

  /// <summary>
  /// Copies the leading int, then the whole UInt array element by element, into the destination's
  /// array.
  /// </summary>
  internal static unsafe CBKESVPrhBldInfo* AssignPrhBldInfo(
    CBKESVPrhBldInfo* d,
    CBKESVPrhBldInfo* prhBldInfo)
  {
    *(int*) d = *(int*) prhBldInfo;
    CopyUIntArray((CUIntArray*) ((IntPtr) d + 4), (CUIntArray*) ((IntPtr) prhBldInfo + 4));
    return d;
  }

  internal static unsafe CBKESVFileBldIDList* AssignFileBldIdList(
    CBKESVFileBldIDList* d,
    CBKESVFileBldIDList* source)
  {
    return d;
  }

  internal static unsafe void CleanupFileMultiPjt(CBKEFileMultiPjt* d)
  {
    DestroyEditFileAccess((CBKESVEditFileAccess*) d);
  }

  /// <summary>
  /// Builds the destination string from the source, so it suits raw memory. CopyDomainBusType
  /// assigns into a string that already exists.
  /// </summary>
  [SpecialName]
  internal static unsafe CBKESVDomainBusType* AssignDomainBusType(
    CBKESVDomainBusType* d,
    CBKESVDomainBusType* source)
  {
    ConstructString((NativeValue*) d, (NativeValue*) source);
    return d;
  }

  internal static unsafe CBKESVDomainBusType* CopyDomainBusType(
    CBKESVDomainBusType* d,
    CBKESVDomainBusType* source)
  {
    AssignString((NativeValue*) d, (NativeValue*) source);
    return d;
  }

  internal static unsafe void* GetFileGeneralHandle(CBKESVFileGeneral* d) => (void*) *((int*) d + 152);

  /// <summary>
  /// A null name throws before anything changes. Otherwise the string at byte offset 12 of the file
  /// object is replaced.
  /// </summary>
  internal static unsafe void SetFileNewName(CFile* d, sbyte* lpszNewName)
  {
    if (lpszNewName == null)
      AfxThrowInvalidArgException();
    AssignString((NativeValue*) ((IntPtr) d + 12), lpszNewName);
  }

  internal static unsafe int AddFuncInfoElement(FuncInfoArray* d, CBKEFuncInfo* newElement)
  {
    int index = *((int*) d + 2);
    PtrArraySetAtGrow((CPtrArray*) d, index, (void*) newElement);
    return index;
  }

  internal static unsafe void CleanupEpaExtFunc(ChxBKEEpaExtFunc* d) => DestroyMfbEpa((CBKEMfbEpa*) d);

  internal static unsafe void* DeleteColData(CBKEColData* d, uint flags)
  {
    DestroyColData(d);
    if (((int) flags & 1) != 0)
      delete((void*) d, 80U);
    return (void*) d;
  }

  /// <summary>
  /// Destroys the string at offset 4 and, if bit 0 of flags is set, frees the 24-byte item.
  /// </summary>
  internal static unsafe void* DeleteMfbItemInfo(_BKE_MFB_ITEM_INF* d, uint flags)
  {
    DestroyString((NativeValue*) ((IntPtr) d + 4));
    if (((int) flags & 1) != 0)
      delete((void*) d, 24U);
    return (void*) d;
  }

  internal static unsafe void* DeleteMfbBlockInfo(_BKE_MFB_BLOCK_INFO* d, uint flags)
  {
    CleanupMfbBlockInfo(d);
    if (((int) flags & 1) != 0)
      delete((void*) d, 68U);
    return (void*) d;
  }

  /// <summary>
  /// The string member sits at offset 12 of this 16-byte record, and it is the only part that needs
  /// destruction.
  /// </summary>
  internal static unsafe void* DeleteMfbDrwTmem(_BKE_MFB_DRW_TMEM* d, uint flags)
  {
    DestroyString((NativeValue*) ((IntPtr) d + 12));
    if (((int) flags & 1) != 0)
      delete((void*) d, 16U);
    return (void*) d;
  }

  internal static unsafe void* DeleteMfbDrwTypi(_BKE_MFB_DRW_TYPI* d, uint flags)
  {
    CleanupMfbDrwTypi(d);
    if (((int) flags & 1) != 0)
      delete((void*) d, 40U);
    return (void*) d;
  }

  internal static unsafe void CleanupMfbItemInfo(_BKE_MFB_ITEM_INF* d)
  {
    DestroyString((NativeValue*) ((IntPtr) d + 4));
  }

  internal static unsafe void CleanupMfbDrwTmem(_BKE_MFB_DRW_TMEM* d)
  {
    DestroyString((NativeValue*) ((IntPtr) d + 12));
  }

  internal static unsafe int GetIntArrayCount(IntArray* d) => *((int*) d + 2);

  internal static unsafe int* GetIntSlotAt(IntArray* d, int nIndex)
  {
    if (nIndex >= 0 && nIndex < *((int*) d + 2))
      return (int*) (nIndex * 4 + *((int*) d + 1));
    AfxThrowInvalidArgException();
    return (int*) 0;
  }

  internal static unsafe int* GetIntSlotChecked(IntArray* d, int nIndex)
  {
    if (nIndex >= 0 && nIndex < *((int*) d + 2))
      return (int*) (nIndex * 4 + *((int*) d + 1));
    AfxThrowInvalidArgException();
    return (int*) 0;
  }

  /// <summary>
  /// Sets the size to 0 without changing the grow setting, since -1 means leave it as is.
  /// </summary>
  internal static unsafe void RemoveAllPointers(CPtrArray* d) => PtrArraySetSize(d, 0, -1);

  /// <summary>
  /// Returns an all-ones position as the start marker when the int at index 3 (the entry count) is
  /// non-zero, and null otherwise, so iterating an empty map stops at once.
  /// </summary>
  internal static unsafe __POSITION* GetMapHeadPosition(CMapStringToPtr* d)
  {
    int position = 0;
    if (*((int*) d + 3) != 0)
      position = ~position;
    return (__POSITION*) position;
  }

  /// <summary>
  /// Asks MultiByteToWideChar, with code page argument 3, for the needed length without writing.
  /// The extra 1 leaves room for a terminator: 5 converted chars give 6.
  /// </summary>
  internal static unsafe uint GetWideCharCountFromMultiByte(sbyte* _str, uint _count)
  {
    if (_count > (uint) int.MaxValue)
      throw new ArgumentOutOfRangeException("Size of string exceeds INT_MAX.");
    uint _SizeInWords = (uint) MultiByteToWideChar(3U, 0U, _str, (int) _count, (char*) null, 0);
    // A zero result for non-empty input means conversion failed. A zero count legitimately gives
    // 0, so 1 is returned.
    if ((int) _SizeInWords == 0 && (int) _count != 0)
      throw new ArgumentException("Conversion from MultiByte to WideChar failed.  Please check the content of the string and/or locale settings.");
    return _SizeInWords + 1U;
  }

  internal static unsafe void ConvertMultiByteToWide(char* _dest, uint _size, sbyte* _src, uint _count)
  {
    if (_size > (uint) int.MaxValue || _count > (uint) int.MaxValue)
      throw new ArgumentOutOfRangeException("Size of string exceeds INT_MAX.");
    uint written = (uint) MultiByteToWideChar(3U, 0U, _src, (int) _count, _dest, (int) _size);
    // The call fails if it fills the whole buffer, since no slot would be left for the terminator,
    // or if it writes nothing into a buffer larger than one char.
    if (written >= _size || (int) written == 0 && (int) _size != 1)
      throw new ArgumentException("Conversion from MultiByte to WideChar failed.  Please check the content of the string and/or locale settings.");
    *(short*) ((IntPtr) _dest + (int) (written * 2U)) = (short) 0;
  }

  /// <summary>
  /// A null ANSI pointer yields null. Otherwise the length comes from strlen, so only text up to
  /// the first zero byte is converted.
  /// </summary>
  internal static unsafe string ReadStringFromPointer(sbyte** _from_object)
  {
    uint _length = (uint) *(int*) _from_object;
    return _length == (uint) 0 ? (string) null : ConvertAnsiToStringWithLength(*_from_object, strlen(*_from_object));
  }

  internal static unsafe char* GetMarshalBufferPointer(MarshalCharBuffer* d) => (char*) *(int*) d;

  internal static unsafe void FreeMarshalBuffer(MarshalCharBuffer* d)
  {
    FreeMemory((void*) *(int*) d);
  }

  /// <summary>
  /// The size is in chars and is doubled to bytes. Example: 10 chars request 20 bytes. Sizes over
  /// int.MaxValue request uint.MaxValue instead of letting the shift wrap to a small value.
  /// </summary>
  internal static unsafe MarshalCharBuffer* AllocateMarshalBuffer(MarshalCharBuffer* d, uint _size)
  {
    *(int*) d = (int) AllocateMemory(_size <= (uint) int.MaxValue ? _size << 1 : uint.MaxValue);
    return d;
  }

  internal static unsafe string ConvertAnsiToString(sbyte* _from_object) => _from_object == null ? (string) null : ConvertAnsiToStringWithLength(_from_object, strlen(_from_object));

  internal static unsafe int CopyMemoryBuffer(
    void* _Destination,
    uint _DestinationSize,
    void* _Source,
    uint _SourceSize)
  {
    if ((int) _SourceSize == 0)
      return 0;
    if (_Destination == null)
    {
      *_errno() = 22;
      _invalid_parameter_noinfo();
      return 22;
    }
    if (_Source != null && _DestinationSize >= (uint) (int) _SourceSize)
    {
      memcpy(_Destination, _Source, _SourceSize);
      return 0;
    }
    memset(_Destination, 0, _DestinationSize);
    if (_Source == null)
    {
      *_errno() = 22;
      _invalid_parameter_noinfo();
      return 22;
    }
    if (_DestinationSize >= (uint) (int) _SourceSize)
      return 22;
    *_errno() = 34;
    _invalid_parameter_noinfo();
    return 34;
  }

  /// <summary>
  /// Positive Win32 codes keep their low 16 bits and are ORed with 0x80070000, so 5 becomes
  /// 0x80070005. Zero and values that are already negative pass through unchanged.
  /// </summary>
  internal static int HRESULT_FROM_WIN32(uint x) => (int) ((int) x > 0 ? x & ushort.MaxValue | 2147942400U : x);

  /// <summary>
  /// The product is formed in 64 bits. Example: 65536 * 65536 = 4294967296 exceeds uint.MaxValue,
  /// so the error HRESULT is returned and piResult is left untouched.
  /// </summary>
  internal static unsafe int MultiplyUintChecked(uint* piResult, uint iLeft, uint iRight)
  {
    ulong product = (ulong) iLeft * (ulong) iRight;
    if (product > (ulong) uint.MaxValue)
      return -2147024362;
    *piResult = (uint) product;
    return 0;
  }

  internal static unsafe int MultiplyUintSafe(uint* piResult, uint iLeft, uint iRight)
  {
    ulong product = (ulong) iLeft * (ulong) iRight;
    if (product > (ulong) uint.MaxValue)
      return -2147024362;
    *piResult = (uint) product;
    return 0;
  }

  internal static unsafe void RaiseExceptionCode(uint dwExceptionCode, uint dwExceptionFlags)
  {
    // Raises the exception with no arguments attached.
    RaiseException(dwExceptionCode, dwExceptionFlags, 0U, (uint*) null);
  }

  /// <summary>
  /// One specific HRESULT is turned into an MFC memory exception, and every other value, including
  /// success codes, becomes an OLE exception. Call this only once hr is known to be a failure.
  /// </summary>
  internal static void ThrowOnHResult(int hr)
  {
    if (hr == -2147024882)
      AfxThrowMemoryException();
    AfxThrowOleException(hr);
  }

  /// <summary>
  /// Only zeroes the 24-byte structure. The real initialization happens in
  /// TryEnterCriticalSectionHr, which must run before the section is used.
  /// </summary>
  internal static unsafe ATL.CComCriticalSection* InitCriticalSectionWrapper(ATL.CComCriticalSection* d)
  {
    memset((void*) d, 0, 24U);
    return d;
  }

  internal static unsafe void CleanupCriticalSectionNoOp(ATL.CComCriticalSection* d)
  {
  }

  internal static unsafe int TryEnterCriticalSectionHr(ATL.CComCriticalSection* d)
  {
    int val = 0;
    // On failure, GetLastError is mapped to an HRESULT with the same rule as HRESULT_FROM_WIN32.
    // Success returns 0.
    if (InitializeCriticalSectionCore((_RTL_CRITICAL_SECTION*) d, 0U, 0U) == 0)
    {
      uint lastError = GetLastError();
      uint hresult = (int) lastError <= 0 ? lastError : lastError & ushort.MaxValue | 2147942400U;
      val = (int) hresult;
    }
    return val;
  }

  internal static unsafe int DeleteCriticalSectionWrapper(ATL.CComCriticalSection* d)
  {
    DeleteCriticalSection((_RTL_CRITICAL_SECTION*) d);
    return 0;
  }

  /// <summary>
  /// The instance handle is the second pointer-sized field of the module object.
  /// </summary>
  internal static unsafe HINSTANCE__* GetModuleInstanceHandle(ATL.CAtlBaseModule* d) => *((HINSTANCE__**) d + 1);

  /// <summary>
  /// The heap handle is the second pointer-sized field of the heap wrapper. Memory is allocated
  /// with no flags, so it is not zeroed.
  /// </summary>
  internal static unsafe void* AllocateHeapMemory(ATL.CWin32Heap* d, uint nBytes)
  {
    return HeapAlloc(*((void**) d + 1), 0U, nBytes);
  }

  internal static unsafe void FreeHeapMemory(ATL.CWin32Heap* d, void* p)
  {
    // A null pointer is ignored, so freeing null never reaches HeapFree.
    if (p == null)
      return;
    HeapFree(*((void**) d + 1), 0U, p);
  }
}
