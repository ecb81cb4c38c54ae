/*
 * Works on native objects through raw 32-bit pointers and fixed byte offsets. It copies and moves
 * BSTRs, VARIANTs, handles and registry keys, gives bounds-checked element access to growable
 * arrays, adds integers with an overflow check, and resizes element arrays, constructing and
 * destroying each slot. Many methods read a buffer pointer at offset 4 and a count at offset 8 of
 * the object they receive. SetMtSize and SetMuSize keep the count at +8, the capacity at +12 and a
 * grow step at +16 consistent. AssignMt/LoadMt and their siblings call these resizers before they
 * copy or serialize, so the destination holds exactly as many constructed elements as will be
 * written. Moves and detaches zero the source fields, so only one object refers to the handle
 * afterwards.
 */
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ATL;
using ATL.ATLImplementationDetails;
using std;

internal partial class Module1
{
    /// <summary>
    /// Reads the heap handle stored at offset 4 of the heap object and passes it, with no flags, to
    /// HeapSize to get the size of block p. HeapSize requires p to have been allocated from that
    /// same heap.
    /// </summary>
    internal static unsafe uint GetHeapBlockSize(CWin32Heap* d, void* p)
    {
        return HeapSize((void*)(*(int*)((IntPtr)d + 4)), 0u, p);
    }

    /// <summary>
    /// Duplicates src's BSTR and stores the new pointer in d before checking the result, so d
    /// already holds null if the throw happens. A null source gives a null copy and no error. A
    /// non-null source whose duplicate comes back null is reported through ThrowOnHResult with a
    /// fixed negative HRESULT.
    /// </summary>
    [SpecialName]
    internal static unsafe CComBSTR* CopyBstrFrom(CComBSTR* d, CComBSTR* src)
    {
        char* copy = DuplicateBstr(src);
        *(int*)d = (int)copy;
        // Both "nothing to copy" and "allocation failed" leave copy null. Testing the source tells
        // them apart, so only the second case throws.
        if ((*(int*)src != 0) && (copy == null))
            ThrowOnHResult(-2147024882);
        return d;
    }

    /// <summary>
    /// Copies by byte length (SysStringByteLen into SysAllocStringByteLen) rather than by character
    /// count, so the copy keeps the exact byte length, including embedded nulls. A null BSTR
    /// returns null without calling the allocator.
    /// </summary>
    internal static unsafe char* DuplicateBstr(CComBSTR* d)
    {
        uint str = (uint)(*(int*)d);
        if (str == 0)
        {
            return null;
        }
        return SysAllocStringByteLen((sbyte*)(*(int*)d), SysStringByteLen((char*)str));
    }

    /// <summary>
    /// True only when the stored pointer is null. An allocated BSTR of zero length counts as not
    /// empty here.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsBstrEmpty(CComBSTR* d)
    {
        return *(int*)d == 0;
    }

    /// <summary>
    /// Zeroes the type field (the first short) before VariantCopy, so the destination looks like an
    /// empty VARIANT and VariantCopy has nothing stale to clear. On failure the type is set to 10
    /// and the HRESULT is stored at offset 8 before throwing, so d describes the failure instead of
    /// holding partial data.
    /// </summary>
    [SpecialName]
    internal static unsafe CComVariant* CopyVariant(CComVariant* d, CComVariant* varSrc)
    {
        *(short*)d = 0;
        int hr = VariantCopy((tagVARIANT*)(void*)d, (tagVARIANT*)(void*)varSrc);
        if (hr < 0)
        {
            *(short*)d = 10;
            *(int*)((IntPtr)d + 8) = hr;
            ThrowOnHResult(hr);
        }
        return d;
    }

    /// <summary>
    /// Unlike CopyVariant, this does not reset d first and returns the HRESULT instead of throwing.
    /// d must already hold a valid VARIANT, because VariantCopy clears the destination before it
    /// writes.
    /// </summary>
    internal static unsafe int CopyVariantRaw(CComVariant* d, tagVARIANT* pSrc)
    {
        return VariantCopy((tagVARIANT*)(void*)d, pSrc);
    }

    /// <summary>
    /// Handles failure the same way as CopyVariant (type 10, HRESULT at offset 8, then throw), but
    /// it does not zero the type first, so d must already be a valid VARIANT.
    /// </summary>
    internal static unsafe void CopyVariantOrThrow(CComVariant* d, tagVARIANT* pSrc)
    {
        int hr = VariantCopy((tagVARIANT*)(void*)d, pSrc);
        if (hr < 0)
        {
            *(short*)d = 10;
            *(int*)((IntPtr)d + 8) = hr;
            ThrowOnHResult(hr);
        }
    }

    /// <summary>
    /// Sets the fixed fields in place: the pointer slot at 0 becomes null (SetStringManager fills
    /// it later), the int at 12 becomes 2, the ints at 4 and 8 become zero, and so do the two
    /// shorts at 16 and 18. Returns d so the call can be used as a constructor.
    /// </summary>
    internal static unsafe CNilStringData* InitNilStringData(CNilStringData* d)
    {
        *(int*)d = 0;
        *(int*)((IntPtr)d + 12) = 2;
        *(int*)((IntPtr)d + 4) = 0;
        *(int*)((IntPtr)d + 8) = 0;
        *(short*)((IntPtr)d + 16) = 0;
        *(short*)((IntPtr)d + 18) = 0;
        return d;
    }

    /// <summary>
    /// Writes the manager pointer into the slot that InitNilStringData cleared.
    /// </summary>
    internal static unsafe void SetStringManager(CNilStringData* d, IAtlStringMgr* pMgr)
    {
        *(int*)d = (int)pMgr;
    }

    /// <summary>
    /// Assigns the whole 64-bit span as one long, so there is no window with half the value copied.
    /// </summary>
    [SpecialName]
    internal static unsafe CFileTimeSpan* AssignFileTimeSpan(CFileTimeSpan* d, CFileTimeSpan* span)
    {
        *(long*)d = *(long*)span;
        return d;
    }

    /// <summary>
    /// The count lives at offset 8. The element accessors and AddUIntArrayElement use the same
    /// field as their bound and append index.
    /// </summary>
    internal static unsafe int GetUIntArrayCount(CUIntArray* d)
    {
        return *(int*)((IntPtr)d + 8);
    }

    /// <summary>
    /// Checks 0 &lt;= nIndex &lt; count (offset 8), then adds 4 bytes per index to the data pointer
    /// at offset 4. For example, index 3 gives data + 12. A negative or too-large index goes to
    /// AfxThrowInvalidArgException; the null return is reached only if that call returns.
    /// </summary>
    internal static unsafe uint* GetUIntArrayElementPtr(CUIntArray* d, int nIndex)
    {
        if (nIndex >= 0 && nIndex < *(int*)((IntPtr)d + 8))
        {
            return (uint*)(nIndex * 4 + *(int*)((IntPtr)d + 4));
        }
        AfxThrowInvalidArgException();
        return null;
    }

    /// <summary>
    /// Appends by writing at index == current count through SetUIntArrayAtGrow, which extends the
    /// array. Returns the new element's index: with count 5 the value goes to slot 5 and 5 is
    /// returned.
    /// </summary>
    internal static unsafe int AddUIntArrayElement(CUIntArray* d, uint newElement)
    {
        int count = *(int*)((IntPtr)d + 8);
        SetUIntArrayAtGrow(d, count, newElement);
        return count;
    }

    /// <summary>
    /// Uses the same range check and 4-byte address arithmetic as GetUIntArrayElementPtr.
    /// </summary>
    internal static unsafe uint* GetUIntArrayElementAt(CUIntArray* d, int nIndex)
    {
        if (nIndex >= 0 && nIndex < *(int*)((IntPtr)d + 8))
        {
            return (uint*)(nIndex * 4 + *(int*)((IntPtr)d + 4));
        }
        AfxThrowInvalidArgException();
        return null;
    }

    /// <summary>
    /// Returns 1 when the int at offset 12 is zero and 0 otherwise, as an int rather than a bool.
    /// </summary>
    internal static unsafe int IsStringListEmpty(CStringList* d)
    {
        return (*(int*)((IntPtr)d + 12) == 0) ? 1 : 0;
    }

    internal static int _AfxInitManaged()
    {
        return 0;
    }

    /// <summary>
    /// Only the value at offset 20 of d is cleared through ClearNativeValue; nothing is read from
    /// arSrc.
    /// </summary>
    [SpecialName]
    internal static unsafe CArchive* ResetArchive(CArchive* d, CArchive* arSrc)
    {
        ClearNativeValue((NativeValue*)((IntPtr)d + 20));
        return d;
    }

    [SpecialName]
    internal static unsafe CDumpContext* AssignDumpContext(CDumpContext* d, CDumpContext* dcSrc)
    {
        return d;
    }

    /// <summary>
    /// The handle is read into a local, h is zeroed, and then the handle is stored in d, so
    /// afterwards only d refers to it. Because the local holds the value, moving an object onto
    /// itself keeps its handle. Whatever d held before is overwritten.
    /// </summary>
    [SpecialName]
    internal static unsafe CHandle* MoveHandle(CHandle* d, CHandle* h)
    {
        void* handle = (void*)(*(int*)h);
        *(int*)h = 0;
        *(int*)d = (int)handle;
        return d;
    }

    internal static unsafe void SetHandleValue(CHandle* d, void* h)
    {
        *(int*)d = (int)h;
    }

    /// <summary>
    /// Returns the stored handle and zeroes the field, so d no longer refers to it and the caller
    /// takes over closing it.
    /// </summary>
    internal static unsafe void* DetachHandle(CHandle* d)
    {
        void* handle = (void*)(*(int*)d);
        *(int*)d = 0;
        return handle;
    }

    internal static unsafe CAtlReleaseManagedClassFactories* GetClassFactoryReleaser(CAtlReleaseManagedClassFactories* d)
    {
        return d;
    }

    /// <summary>
    /// Passes OnModuleExit to _atexit_m, so it runs when the exit callbacks are processed.
    /// </summary>
    internal static unsafe void RegisterExitCallback()
    {
        _atexit_m((delegate*<void>)(&OnModuleExit));
    }

    /// <summary>
    /// Moves all three fields: the key handle at 0, the access mask at 4 and the transaction value
    /// at 8. They are read into locals before the source is zeroed, so the move still works when d
    /// and key are the same object.
    /// </summary>
    [SpecialName]
    internal static unsafe CRegKey* MoveRegKey(CRegKey* d, CRegKey* key)
    {
        uint sam = (uint)(*(int*)((IntPtr)key + 4));
        int transactionManager = *(int*)((IntPtr)key + 8);
        HKEY__* hKey = (HKEY__*)(*(int*)key);
        *(int*)key = 0;
        *(int*)((IntPtr)key + 4) = 0;
        *(int*)((IntPtr)key + 8) = 0;
        *(int*)d = (int)hKey;
        *(int*)((IntPtr)d + 4) = (int)sam;
        *(int*)((IntPtr)d + 8) = transactionManager;
        return d;
    }

    /// <summary>
    /// Clears the access mask and transaction fields as well as the handle, leaving d fully empty.
    /// The caller receives the raw key.
    /// </summary>
    internal static unsafe HKEY__* DetachRegKey(CRegKey* d)
    {
        HKEY__* hKey = (HKEY__*)(*(int*)d);
        *(int*)d = 0;
        *(int*)((IntPtr)d + 4) = 0;
        *(int*)((IntPtr)d + 8) = 0;
        return hKey;
    }

    /// <summary>
    /// Overwrites the handle and resets the other two fields to zero, so an attached key carries no
    /// access mask or transaction value.
    /// </summary>
    internal static unsafe void AttachRegKey(CRegKey* d, HKEY__* hKey)
    {
        *(int*)d = (int)hKey;
        *(int*)((IntPtr)d + 4) = 0;
        *(int*)((IntPtr)d + 8) = 0;
    }

    /// <summary>
    /// Returns a fixed negative HRESULT when the pointer is null or its first int is not 44, so a
    /// structure with a different leading value is rejected before any other offset is touched.
    /// Otherwise it zeroes the int at 28 and returns the result of TryEnterCriticalSectionHr on the
    /// section embedded at offset 4.
    /// </summary>
    internal static unsafe int InitWinModuleCriticalSection(_ATL_WIN_MODULE70* pWinModule)
    {
        if (pWinModule == null)
        {
            return -2147024809;
        }
        if (*(int*)pWinModule != 44)
        {
            return -2147024809;
        }
        *(int*)((IntPtr)pWinModule + 28) = 0;
        return TryEnterCriticalSectionHr((CComCriticalSection*)((IntPtr)pWinModule + 4));
    }

    internal static unsafe IAtlStringMgr* AsStringMgr(CAtlStringMgr* d)
    {
        return (IAtlStringMgr*)d;
    }

    internal static void ResetStaticState()
    {
    }

    internal static unsafe void ReleaseStringMgr(CAtlStringMgr* d)
    {
    }

    /// <summary>
    /// Runs InitializeStringMgr and returns d, so it can be used as a constructor. InvokeStaticInit
    /// makes the same call without a target object.
    /// </summary>
    internal static unsafe CAtlStringMgrStaticInitializer* InitStaticInitializer(CAtlStringMgrStaticInitializer* d)
    {
        InitializeStringMgr();
        return d;
    }

    internal static unsafe void InvokeStaticInit()
    {
        InitializeStringMgr();
    }

    /// <summary>
    /// Translates a file address into a mapped address by adding the int at offset 20; null stays
    /// null. For example, file address 0x100 with 0x2000 at offset 20 gives 0x2100.
    /// </summary>
    internal static unsafe void* GetMappedAddress(CBKEEdaFileMap* d, void* pvFileAddr)
    {
        IntPtr address;
        if (pvFileAddr != null)
        {
            address = (IntPtr)pvFileAddr + *(int*)((IntPtr)d + 20);
        }
        else
        {
            address = IntPtr.Zero;
        }
        return (void*)address;
    }

    /// <summary>
    /// Performs the same addition without the null test, so a null input yields the offset itself
    /// as the address.
    /// </summary>
    internal static unsafe void* GetMappedAddressUnchecked(CBKEEdaFileMap* d, void* pvFileAddr)
    {
        return (void*)((IntPtr)pvFileAddr + *(int*)((IntPtr)d + 20));
    }

    /// <summary>
    /// Returns the address of the value embedded at offset 4, not the value itself.
    /// </summary>
    internal static unsafe NativeValue* GetFileMapBase(CBKEEdaFileMap* d)
    {
        return (NativeValue*)((IntPtr)d + 4);
    }

    internal static unsafe uint GetFileMapSize(CBKEEdaFileMap* d)
    {
        return (uint)(*(int*)((IntPtr)d + 8));
    }

    internal static unsafe void* GetFileMapOffset(CBKEEdaFileMap* d)
    {
        return (void*)(*(int*)((IntPtr)d + 24));
    }

    /// <summary>
    /// Casts d directly to CUIntArray, which relies on the two layouts matching. The append follows
    /// the same count-as-index logic as AddUIntArrayElement.
    /// </summary>
    internal static unsafe int AddBkeUIntArrayElement(CBKEEdaUIntArray* d, uint newElement)
    {
        int count = *(int*)((IntPtr)d + 8);
        SetUIntArrayAtGrow((CUIntArray*)(void*)d, count, newElement);
        return count;
    }

    /// <summary>
    /// Passes nIndex and nCount unchanged to RemoveUIntArrayAt, which performs any range checking.
    /// </summary>
    internal static unsafe void RemoveBkeUIntArrayRange(CBKEEdaUIntArray* d, int nIndex, int nCount)
    {
        RemoveUIntArrayAt((CUIntArray*)(void*)d, nIndex, nCount);
    }

    internal static unsafe int GetBkeUIntArrayCount(CBKEEdaUIntArray* d)
    {
        return *(int*)((IntPtr)d + 8);
    }

    /// <summary>
    /// Initialises and later frees the array through the CUIntArray routines. Call FreeBkeUIntArray
    /// once for each InitBkeUIntArray.
    /// </summary>
    internal static unsafe CBKEEdaUIntArray* InitBkeUIntArray(CBKEEdaUIntArray* d)
    {
        ConstructUIntArray((CUIntArray*)(void*)d);
        return d;
    }

    internal static unsafe void FreeBkeUIntArray(CBKEEdaUIntArray* d)
    {
        DestroyUIntArray((CUIntArray*)(void*)d);
    }

    /// <summary>
    /// The file size is stored as an int at offset 28 and returned reinterpreted as unsigned.
    /// </summary>
    internal static unsafe uint GetOdtTagFileSize(CBKEEdaOdtTagFileMng* d)
    {
        return (uint)(*(int*)((IntPtr)d + 28));
    }

    internal static unsafe uint GetTfDataSize(CBKEEdaTFDATA* d)
    {
        return ComputeTfDataSize(d);
    }

    internal static unsafe void ResetAskDlg(CBKEEdaAskDlg* d)
    {
        SetAskDlgState(d, 0);
    }

    internal static unsafe CBKEWinAuthentication* AssignWinAuthentication(CBKEWinAuthentication* d, CBKEWinAuthentication* src)
    {
        return d;
    }

    /// <summary>
    /// Copies fields in layout order: seven ints, then the value at 28 through AssignNativeValue
    /// (using its own assignment rather than a raw copy), then four more ints. Together these cover
    /// 48 bytes.
    /// </summary>
    internal static unsafe CBKEEdaHFTemplateItem* CopyHFTemplateItem(CBKEEdaHFTemplateItem* d, CBKEEdaHFTemplateItem* src)
    {
        *(int*)d = *(int*)src;
        *(int*)((IntPtr)d + 4) = *(int*)((IntPtr)src + 4);
        *(int*)((IntPtr)d + 8) = *(int*)((IntPtr)src + 8);
        *(int*)((IntPtr)d + 12) = *(int*)((IntPtr)src + 12);
        *(int*)((IntPtr)d + 16) = *(int*)((IntPtr)src + 16);
        *(int*)((IntPtr)d + 20) = *(int*)((IntPtr)src + 20);
        *(int*)((IntPtr)d + 24) = *(int*)((IntPtr)src + 24);
        AssignNativeValue((NativeValue*)((IntPtr)d + 28), (NativeValue*)((IntPtr)src + 28));
        *(int*)((IntPtr)d + 32) = *(int*)((IntPtr)src + 32);
        *(int*)((IntPtr)d + 36) = *(int*)((IntPtr)src + 36);
        *(int*)((IntPtr)d + 40) = *(int*)((IntPtr)src + 40);
        *(int*)((IntPtr)d + 44) = *(int*)((IntPtr)src + 44);
        return d;
    }

    /// <summary>
    /// Returns 1 when the int at offset 136 is non-zero, otherwise 0.
    /// </summary>
    internal static unsafe int GetMvRangeState(CBKEEdaMVRange* d)
    {
        int state = (*(int*)((IntPtr)d + 136) != 0) ? 1 : 0;
        return state;
    }

    /// <summary>
    /// Only negative HRESULTs reach _com_issue_error. Zero and positive success codes pass
    /// silently.
    /// </summary>
    internal static void ThrowIfFailed(int hr)
    {
        if (hr < 0)
            _com_issue_error(hr);
    }

    /// <summary>
    /// VariantInit gives VariantCopy an empty destination. On failure _com_issue_error is raised
    /// without marking d, unlike CopyVariant, which records the error in d.
    /// </summary>
    [SpecialName]
    internal static unsafe _variant_t* CopyComVariant(_variant_t* d, _variant_t* varSrc)
    {
        VariantInit((tagVARIANT*)(void*)d);
        int hr = VariantCopy((tagVARIANT*)(void*)d, (tagVARIANT*)(void*)varSrc);
        if (hr < 0)
        {
            _com_issue_error(hr);
        }
        return d;
    }

    /// <summary>
    /// Returns the pointer stored at offset 188 as is; it is null if that field is zero.
    /// </summary>
    internal static unsafe CMapStringToPtr* GetAcesStringMap(CBKEDrawSrcSchemaAces* d)
    {
        return (CMapStringToPtr*)(*(int*)((IntPtr)d + 188));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasOtherInst(CBKECSEdaOtherInst* d)
    {
        int hasInst = ((*(int*)d != 0) ? 1 : 0);
        return hasInst != 0;
    }

    /// <summary>
    /// Copies eight ints, then assigns the three values at 32, 36 and 40 through AssignNativeValue.
    /// </summary>
    internal static unsafe CBKECSEdaSysObj* CopySysObj(CBKECSEdaSysObj* d, CBKECSEdaSysObj* src)
    {
        *(int*)d = *(int*)src;
        *(int*)((IntPtr)d + 4) = *(int*)((IntPtr)src + 4);
        *(int*)((IntPtr)d + 8) = *(int*)((IntPtr)src + 8);
        *(int*)((IntPtr)d + 12) = *(int*)((IntPtr)src + 12);
        *(int*)((IntPtr)d + 16) = *(int*)((IntPtr)src + 16);
        *(int*)((IntPtr)d + 20) = *(int*)((IntPtr)src + 20);
        *(int*)((IntPtr)d + 24) = *(int*)((IntPtr)src + 24);
        *(int*)((IntPtr)d + 28) = *(int*)((IntPtr)src + 28);
        AssignNativeValue((NativeValue*)((IntPtr)d + 32), (NativeValue*)((IntPtr)src + 32));
        AssignNativeValue((NativeValue*)((IntPtr)d + 36), (NativeValue*)((IntPtr)src + 36));
        AssignNativeValue((NativeValue*)((IntPtr)d + 40), (NativeValue*)((IntPtr)src + 40));
        return d;
    }

    /// <summary>
    /// The embedded arrays at 12, 32 and 52 (20 bytes apart) are copied with AssignMt, AssignMu and
    /// AssignMv. These resize d's arrays to the source counts before copying their elements, so no
    /// raw pointers are shared.
    /// </summary>
    internal static unsafe CBKECSEdaFfPid* CopyFfPid(CBKECSEdaFfPid* d, CBKECSEdaFfPid* src)
    {
        *(int*)d = *(int*)src;
        AssignNativeValue((NativeValue*)((IntPtr)d + 4), (NativeValue*)((IntPtr)src + 4));
        AssignNativeValue((NativeValue*)((IntPtr)d + 8), (NativeValue*)((IntPtr)src + 8));
        AssignMt((mt*)((IntPtr)d + 12), (mt*)((IntPtr)src + 12));
        AssignMu((mu*)((IntPtr)d + 32), (mu*)((IntPtr)src + 32));
        AssignMv((mv*)((IntPtr)d + 52), (mv*)((IntPtr)src + 52));
        *(int*)((IntPtr)d + 72) = *(int*)((IntPtr)src + 72);
        *(int*)((IntPtr)d + 76) = *(int*)((IntPtr)src + 76);
        return d;
    }

    internal static unsafe void ResetFileCommentDlg(CCtlDrwFileCmtDlg* d)
    {
        SetFileCommentDlgState(d, 0);
    }

    internal static unsafe void ResetWorkFile(CBKEDrwWorkFile* d)
    {
        SetWorkFileState(d, 0);
    }

    internal static unsafe void SetControlTextUtil(CBKEEpaControlText* d, CBKEDrwUtil* pDrwUtil)
    {
        *(int*)((IntPtr)d + 96) = (int)pDrwUtil;
    }

    /// <summary>
    /// Returns the address of the object embedded at offset 76 only when the int at 84 is non-zero.
    /// That int is offset 8 of the embedded object, the field GetGeCount reads, so the result is
    /// null whenever the embedded count is zero.
    /// </summary>
    internal static unsafe ge* GetControlTextRef(CBKEEpaControlText* d)
    {
        IntPtr textRef;
        if (*(int*)((IntPtr)d + 84) == 0)
        {
            textRef = IntPtr.Zero;
        }
        else
        {
            textRef = (IntPtr)d + 76;
        }
        return (ge*)(void*)textRef;
    }

    internal static unsafe void DestroyExceptionPtr(exception_ptr* d)
    {
        __ExceptionPtrDestroy((void*)d);
    }

    [SpecialName]
    internal static unsafe exception_ptr* CopyExceptionPtr(exception_ptr* d, exception_ptr* _Rhs)
    {
        // __ExceptionPtrCopy performs the copy into d; the method returns d so calls can be
        // chained.
        __ExceptionPtrCopy((void*)d, (void*)_Rhs);
        return d;
    }

    /// <summary>
    /// Sets d's first int to zero whatever src holds.
    /// </summary>
    [SpecialName]
    internal static unsafe _Container_base12* ResetContainerBase(_Container_base12* d, _Container_base12* src)
    {
        *(int*)d = 0;
        return d;
    }

    /// <summary>
    /// Copies the parent's first int only when a parent is given. With null, d is left unchanged.
    /// </summary>
    internal static unsafe void InitIteratorBase(_Iterator_base12* d, _Container_base12* _Parent)
    {
        if (_Parent != null)
        {
            *(int*)d = *(int*)_Parent;
        }
    }

    /// <summary>
    /// Data pointer at +0, count at +4, 2 bytes per element: index 5 gives data + 10. A negative or
    /// too-large index raises a fixed exception code through RaiseExceptionCode instead of
    /// returning a bad address.
    /// </summary>
    internal static unsafe ushort* GetShortElementPtr(kb* d, int nIndex)
    {
        if (nIndex >= 0 && nIndex < *(int*)((IntPtr)d + 4))
        {
            return (ushort*)(nIndex * 2 + *(int*)d);
        }
        RaiseExceptionCode(3221225612u, 1u);
        return null;
    }

    /// <summary>
    /// Frees the buffer only when the pointer is non-null and then nulls it, while the ints at 4
    /// and 8 are always zeroed. A second call finds null and only zeroes the counts again.
    /// </summary>
    internal static unsafe void FreeShortArray(kb* d)
    {
        uint data = (uint)(*(int*)d);
        if (data != 0)
        {
            free((void*)data);
            *(int*)d = 0;
        }
        *(int*)((IntPtr)d + 4) = 0;
        *(int*)((IntPtr)d + 8) = 0;
    }

    internal static unsafe int GetShortArrayCount(kb* d)
    {
        return *(int*)((IntPtr)d + 4);
    }

    /// <summary>
    /// Zeroes the pointer and both ints, giving the empty state that FreeShortArray also leaves.
    /// </summary>
    internal static unsafe kb* InitShortArray(kb* d)
    {
        *(int*)d = 0;
        *(int*)((IntPtr)d + 4) = 0;
        *(int*)((IntPtr)d + 8) = 0;
        return d;
    }

    /// <summary>
    /// Checks uint.MaxValue - tLeft &lt; tRight, which detects a wrapping sum without computing it.
    /// For example, 0xFFFFFFF0 + 0x20: MaxValue - left is 15, which is less than 32, so a fixed
    /// negative HRESULT is returned and *ptResult is left untouched. On success the sum is written
    /// and 0 is returned.
    /// </summary>
    internal static unsafe int SumUintChecked(uint* ptResult, uint tLeft, uint tRight)
    {
        if (uint.MaxValue - tLeft < tRight)
        {
            return -2147024362;
        }
        *(int*)ptResult = (int)(tLeft + tRight);
        return 0;
    }

    internal static unsafe kr* InitCategoryKr(kr* d, sbyte* pszCategoryName)
    {
        return d;
    }

    internal static unsafe kt* InitCategoryKt(kt* d, sbyte* pszCategoryName)
    {
        return d;
    }

    internal static unsafe kv* InitCategoryKv(kv* d, sbyte* pszCategoryName)
    {
        return d;
    }

    internal static unsafe kx* InitCategoryKx(kx* d, sbyte* pszCategoryName)
    {
        return d;
    }

    internal static unsafe kz* InitCategoryKz(kz* d, sbyte* pszCategoryName)
    {
        return d;
    }

    internal static unsafe lb* InitCategoryLb(lb* d, sbyte* pszCategoryName)
    {
        return d;
    }

    internal static unsafe ld* InitCategoryLd(ld* d, sbyte* pszCategoryName)
    {
        return d;
    }

    internal static unsafe lf* InitCategoryLf(lf* d, sbyte* pszCategoryName)
    {
        return d;
    }

    internal static unsafe lh* InitCategoryLh(lh* d, sbyte* pszCategoryName)
    {
        return d;
    }

    internal static unsafe lj* InitCategoryLj(lj* d, sbyte* pszCategoryName)
    {
        return d;
    }

    internal static unsafe ll* InitCategoryLl(ll* d, sbyte* pszCategoryName)
    {
        return d;
    }

    internal static unsafe ln* InitCategoryLn(ln* d, sbyte* pszCategoryName)
    {
        return d;
    }

    internal static unsafe lq* InitCategoryLq(lq* d, sbyte* pszCategoryName)
    {
        return d;
    }

    internal static unsafe ls* InitCategoryLs(ls* d, sbyte* pszCategoryName)
    {
        return d;
    }

    internal static unsafe lu* InitCategoryLu(lu* d, sbyte* pszCategoryName)
    {
        return d;
    }

    internal static unsafe lw* InitCategoryLw(lw* d, sbyte* pszCategoryName)
    {
        return d;
    }

    internal static unsafe ly* InitCategoryLy(ly* d, sbyte* pszCategoryName)
    {
        return d;
    }

    internal static unsafe ma* InitCategoryMa(ma* d, sbyte* pszCategoryName)
    {
        return d;
    }

    internal static unsafe mc* InitCategoryMc(mc* d, sbyte* pszCategoryName)
    {
        return d;
    }

    internal static unsafe me* InitCategoryMe(me* d, sbyte* pszCategoryName)
    {
        return d;
    }

    internal static unsafe mg* InitCategoryMg(mg* d, sbyte* pszCategoryName)
    {
        return d;
    }

    internal static unsafe mi* InitCategoryMi(mi* d, sbyte* pszCategoryName)
    {
        return d;
    }

    internal static unsafe mk* InitCategoryMk(mk* d, sbyte* pszCategoryName)
    {
        return d;
    }

    /// <summary>
    /// Uses the same test, result and return codes as SumUintChecked.
    /// </summary>
    internal static unsafe int SumUintSafe(uint* ptResult, uint tLeft, uint tRight)
    {
        if (uint.MaxValue - tLeft < tRight)
        {
            return -2147024362;
        }
        *(int*)ptResult = (int)(tLeft + tRight);
        return 0;
    }

    /// <summary>
    /// Compares against int.MaxValue. For example, 2,000,000,000 + 200,000,000: MaxValue - left is
    /// 147,483,647, which is less than 200,000,000, so the error code is returned and *ptResult is
    /// not written.
    /// </summary>
    internal static unsafe int SumIntChecked(int* ptResult, int tLeft, int tRight)
    {
        if (int.MaxValue - tLeft < tRight)
        {
            return -2147024362;
        }
        *ptResult = tLeft + tRight;
        return 0;
    }

    internal static unsafe void ResetShortArray(kb* d)
    {
        FreeShortArray(d);
    }

    /// <summary>
    /// Rounds n up to a multiple of nAlign, which the mask requires to be a power of two. For
    /// example, n=13, nAlign=8: 8+13-1 = 20, and 20 &amp; ~7 = 16. + binds tighter than &amp;, so
    /// the sum is computed first.
    /// </summary>
    internal static int AlignUp(int n, uint nAlign)
    {
        return (int)nAlign + n - 1 & ~((int)nAlign - 1);
    }

    /// <summary>
    /// The self-assignment guard avoids resizing an array onto itself. SetMtSize with -1 keeps d's
    /// grow step and leaves d with exactly src's count of constructed 144-byte slots, which
    /// CopyElemTbls then fills element by element.
    /// </summary>
    internal static unsafe void AssignMt(mt* d, mt* src)
    {
        if ((void*)d != (void*)src)
        {
            SetMtSize(d, *(int*)((IntPtr)src + 8), -1);
            CopyElemTbls((_BKEElemTbl*)(*(int*)((IntPtr)d + 4)), (_BKEElemTbl*)(*(int*)((IntPtr)src + 4)), *(int*)((IntPtr)src + 8));
        }
    }

    /// <summary>
    /// Bit 0 of the int at offset 24 of the archive selects the direction. When it is clear, d's
    /// count is written. When it is set, the count is read and d is resized to it first. Either way
    /// SerializeElemTbls then walks exactly that many elements, so the count and element data stay
    /// in step.
    /// </summary>
    internal static unsafe void LoadMt(mt* d, CArchive* archive)
    {
        if ((*(int*)((IntPtr)archive + 24) & 1) == 0)
        {
            WriteArchiveCount(archive, (uint)(*(int*)((IntPtr)d + 8)));
        }
        else
        {
            uint count = ReadArchiveCount(archive);
            SetMtSize(d, (int)count, -1);
        }
        SerializeElemTbls(archive, (_BKEElemTbl*)(*(int*)((IntPtr)d + 4)), *(int*)((IntPtr)d + 8));
    }

    /// <summary>
    /// Follows the same guard, resize and element copy as AssignMt, for 40-byte connect-query
    /// slots.
    /// </summary>
    internal static unsafe void AssignMu(mu* d, mu* src)
    {
        if ((void*)d != (void*)src)
        {
            SetMuSize(d, *(int*)((IntPtr)src + 8), -1);
            CopyConnectQueries((_BKEConnectQuery*)(*(int*)((IntPtr)d + 4)), (_BKEConnectQuery*)(*(int*)((IntPtr)src + 4)), *(int*)((IntPtr)src + 8));
        }
    }

    /// <summary>
    /// Follows the same direction test and count handling as LoadMt, then serializes the connect
    /// queries.
    /// </summary>
    internal static unsafe void LoadMu(mu* d, CArchive* archive)
    {
        if ((*(int*)((IntPtr)archive + 24) & 1) == 0)
        {
            WriteArchiveCount(archive, (uint)(*(int*)((IntPtr)d + 8)));
        }
        else
        {
            uint count = ReadArchiveCount(archive);
            SetMuSize(d, (int)count, -1);
        }
        SerializeConnectQueries(archive, (_BKEConnectQuery*)(*(int*)((IntPtr)d + 4)), *(int*)((IntPtr)d + 8));
    }

    /// <summary>
    /// Follows the same guard, resize and copy as AssignMt, for engine-reference slots.
    /// </summary>
    internal static unsafe void AssignMv(mv* d, mv* src)
    {
        if ((void*)d != (void*)src)
        {
            SetMvSize(d, *(int*)((IntPtr)src + 8), -1);
            CopyEngRefQueries((_BKEEngRefQuery*)(*(int*)((IntPtr)d + 4)), (_BKEEngRefQuery*)(*(int*)((IntPtr)src + 4)), *(int*)((IntPtr)src + 8));
        }
    }

    /// <summary>
    /// Follows the same direction test and count handling as LoadMt, then serializes the
    /// engine-reference queries.
    /// </summary>
    internal static unsafe void LoadMv(mv* d, CArchive* archive)
    {
        if ((*(int*)((IntPtr)archive + 24) & 1) == 0)
        {
            WriteArchiveCount(archive, (uint)(*(int*)((IntPtr)d + 8)));
        }
        else
        {
            uint count = ReadArchiveCount(archive);
            SetMvSize(d, (int)count, -1);
        }
        SerializeEngRefQueries(archive, (_BKEEngRefQuery*)(*(int*)((IntPtr)d + 4)), *(int*)((IntPtr)d + 8));
    }

    internal static unsafe int GetGeCount(ge* d)
    {
        return *(int*)((IntPtr)d + 8);
    }

    /// <summary>
    /// Always runs DestroyBkeElemTbl. The 144-byte block is released only when flag bit 0 is set. d
    /// is returned in both cases, so after a freeing call the returned pointer must not be used.
    /// </summary>
    internal static unsafe void* DeleteBkeElemTbl(_BKEElemTbl* d, uint flags)
    {
        DestroyBkeElemTbl(d);
        if ((flags & 1u) != 0u)
        {
            delete((void*)d, 144u);
        }
        return (void*)d;
    }

    /// <summary>
    /// Follows the same pattern with a 40-byte block.
    /// </summary>
    internal static unsafe void* DeleteBkeConnectQuery(_BKEConnectQuery* d, uint flags)
    {
        DestroyBkeConnectQuery(d);
        if ((flags & 1u) != 0u)
        {
            delete((void*)d, 40u);
        }
        return (void*)d;
    }

    /// <summary>
    /// Follows the same pattern with a 36-byte block.
    /// </summary>
    internal static unsafe void* DeleteBkeEngRefQuery(_BKEEngRefQuery* d, uint flags)
    {
        DestroyBkeEngRefQuery(d);
        if ((flags & 1u) != 0u)
        {
            delete((void*)d, 36u);
        }
        return (void*)d;
    }

    /// <summary>
    /// Layout: data pointer at +4, count at +8, capacity at +12, grow step at +16, each element 144
    /// bytes. A negative size throws. Passing nGrowBy &gt;= 0 stores a new step, while -1 keeps the
    /// current one. There are four paths: size 0 empties everything; no buffer allocates fresh; a
    /// size within capacity constructs or destroys the tail in place; a larger size reallocates.
    /// </summary>
    internal static unsafe void SetMtSize(mt* d, int nNewSize, int nGrowBy)
    {
        if (nNewSize < 0)
        {
            AfxThrowInvalidArgException();
        }
        if (nGrowBy >= 0)
        {
            *(int*)((IntPtr)d + 16) = nGrowBy;
        }
        // Destroys every live element before freeing the buffer, then zeroes the count and
        // capacity. A call with no buffer just zeroes the fields.
        if (nNewSize == 0)
        {
            if (*(int*)((IntPtr)d + 4) != 0)
            {
                int offset = 0;
                int index = 0;
                if (0 < *(int*)((IntPtr)d + 8))
                {
                    offset = 0;
                    do
                    {
                        DestroyBkeElemTbl((_BKEElemTbl*)(offset + *(int*)((IntPtr)d + 4)));
                        index = index + 1;
                        offset = offset + 144;
                    } while (index < *(int*)((IntPtr)d + 8));
                }
                FreeArrayBuffer((void*)(*(int*)((IntPtr)d + 4)));
                *(int*)((IntPtr)d + 4) = 0;
            }
            *(int*)((IntPtr)d + 12) = 0;
            *(int*)((IntPtr)d + 8) = 0;
        }
        else
        {
            uint data = (uint)(*(int*)((IntPtr)d + 4));
            // With no buffer yet, capacity = max(nNewSize, grow step). For example, size 3 with
            // step 10 allocates 10 slots, zeroes all of them and constructs only the first 3.
            if (data == 0)
            {
                int growBy = *(int*)((IntPtr)d + 16);
                int allocCount;
                if (nNewSize <= growBy)
                {
                    allocCount = growBy;
                }
                else
                {
                    allocCount = nNewSize;
                }
                int capacity = allocCount;
                uint byteCount = (uint)(allocCount * 144);
                void* buffer = AllocArrayBuffer(byteCount);
                *(int*)((IntPtr)d + 4) = (int)buffer;
                memset(buffer, 0, byteCount);
                if (0 < nNewSize)
                {
                    int offset = 0;
                    int remaining = nNewSize;
                    do
                    {
                        ConstructBkeElemTbl((_BKEElemTbl*)(offset + *(int*)((IntPtr)d + 4)));
                        offset = offset + 144;
                        remaining = remaining - 1;
                    } while ((uint)remaining > 0);
                }
                *(int*)((IntPtr)d + 8) = nNewSize;
                *(int*)((IntPtr)d + 12) = capacity;
            }
            else
            {
                int maxSize = *(int*)((IntPtr)d + 12);
                // The size fits within capacity. Growing zeroes and then constructs the slots
                // between the old count and the new size; shrinking destroys the surplus from
                // index nNewSize upward. No memory moves.
                if (nNewSize <= maxSize)
                {
                    int count = *(int*)((IntPtr)d + 8);
                    if (nNewSize > count)
                    {
                        // Slots are zeroed before ConstructBkeElemTbl runs, so every element
                        // starts from zeroed memory, as it does in the fresh-allocation path.
                        memset((void*)(count * 144 + (int)data), 0, (uint)((nNewSize - count) * 144));
                        int index = 0;
                        if (0 < nNewSize - *(int*)((IntPtr)d + 8))
                        {
                            do
                            {
                                ConstructBkeElemTbl((_BKEElemTbl*)((*(int*)((IntPtr)d + 8) + index) * 144 + *(int*)((IntPtr)d + 4)));
                                index = index + 1;
                            } while (index < nNewSize - *(int*)((IntPtr)d + 8));
                        }
                    }
                    else if (count > nNewSize)
                    {
                        int index = 0;
                        if (0 < count - nNewSize)
                        {
                            int offset = nNewSize * 144;
                            do
                            {
                                DestroyBkeElemTbl((_BKEElemTbl*)(offset + *(int*)((IntPtr)d + 4)));
                                index = index + 1;
                                offset = offset + 144;
                            } while (index < *(int*)((IntPtr)d + 8) - nNewSize);
                        }
                    }
                    *(int*)((IntPtr)d + 8) = nNewSize;
                }
                else
                {
                    nGrowBy = *(int*)((IntPtr)d + 16);
                    // With a stored step of 0, the step is count/8 clamped to 4..1024. For
                    // example, count 20 gives 2, raised to 4; count 100 gives 12; count 20,000
                    // gives 2,500, cut to 1,024.
                    if (0 == nGrowBy)
                    {
                        int eighth = *(int*)((IntPtr)d + 8) / 8;
                        int growStep;
                        if (eighth < 4)
                        {
                            growStep = 4;
                        }
                        else
                        {
                            int clamped;
                            if (eighth <= 1024)
                            {
                                clamped = eighth;
                            }
                            else
                            {
                                clamped = 1024;
                            }
                            growStep = clamped;
                        }
                        nGrowBy = growStep;
                    }
                    // New capacity = max(nNewSize, capacity + step). For example, capacity 16 with
                    // step 4: a request for 17 allocates 20 slots, and a request for 30 allocates
                    // 30.
                    int grownSize = nGrowBy + maxSize;
                    int candidate;
                    if (nNewSize >= grownSize)
                    {
                        candidate = nNewSize;
                    }
                    else
                    {
                        candidate = grownSize;
                    }
                    int newMax = candidate;
                    if (newMax < maxSize)
                    {
                        AfxThrowInvalidArgException();
                    }
                    uint newBytes = (uint)(newMax * 144);
                    _BKEElemTbl* newData = (_BKEElemTbl*)AllocArrayBuffer(newBytes);
                    void* oldData;
                    uint oldBytes = (uint)(*(int*)((IntPtr)d + 8) * 144);
                    oldData = (void*)(*(int*)((IntPtr)d + 4));
                    // Existing elements are moved bitwise into the new buffer rather than
                    // reconstructed. The old buffer is then freed without destroying them, so
                    // their contents now belong to the new buffer.
                    AfxCrtErrorCheck(CopyMemoryBuffer((void*)newData, newBytes, oldData, oldBytes));
                    int count = *(int*)((IntPtr)d + 8);
                    // Only the slots past the old count are zeroed and constructed; the moved
                    // elements are left as they are.
                    memset((void*)(count * 144 + (int)newData), 0, (uint)((nNewSize - count) * 144));
                    int index = 0;
                    if (0 < nNewSize - *(int*)((IntPtr)d + 8))
                    {
                        do
                        {
                            ConstructBkeElemTbl((_BKEElemTbl*)((*(int*)((IntPtr)d + 8) + index) * 144 + (int)newData));
                            index = index + 1;
                        } while (index < nNewSize - *(int*)((IntPtr)d + 8));
                    }
                    // The old buffer is freed only after the copy succeeds, then the pointer,
                    // count and capacity are updated together.
                    FreeArrayBuffer((void*)(*(int*)((IntPtr)d + 4)));
                    *(int*)((IntPtr)d + 4) = (int)newData;
                    *(int*)((IntPtr)d + 8) = nNewSize;
                    *(int*)((IntPtr)d + 12) = newMax;
                }
            }
        }
    }

    /// <summary>
    /// Uses the same algorithm and layout as SetMtSize, with 40-byte connect-query slots.
    /// </summary>
    internal static unsafe void SetMuSize(mu* d, int nNewSize, int nGrowBy)
    {
        if (nNewSize < 0)
        {
            AfxThrowInvalidArgException();
        }
        if (nGrowBy >= 0)
        {
            *(int*)((IntPtr)d + 16) = nGrowBy;
        }
        // Destroys each live element and frees the buffer, then zeroes the count and capacity.
        if (nNewSize == 0)
        {
            if (*(int*)((IntPtr)d + 4) != 0)
            {
                int offset = 0;
                int index = 0;
                if (0 < *(int*)((IntPtr)d + 8))
                {
                    offset = 0;
                    do
                    {
                        DestroyBkeConnectQuery((_BKEConnectQuery*)(offset + *(int*)((IntPtr)d + 4)));
                        index = index + 1;
                        offset = offset + 40;
                    } while (index < *(int*)((IntPtr)d + 8));
                }
                FreeArrayBuffer((void*)(*(int*)((IntPtr)d + 4)));
                *(int*)((IntPtr)d + 4) = 0;
            }
            *(int*)((IntPtr)d + 12) = 0;
            *(int*)((IntPtr)d + 8) = 0;
        }
        else
        {
            uint data = (uint)(*(int*)((IntPtr)d + 4));
            // With no buffer yet, capacity = max(nNewSize, step). For example, size 2 with step 0
            // allocates 2 slots (80 bytes) and constructs both.
            if (data == 0)
            {
                int growBy = *(int*)((IntPtr)d + 16);
                int allocCount;
                if (nNewSize <= growBy)
                {
                    allocCount = growBy;
                }
                else
                {
                    allocCount = nNewSize;
                }
                int capacity = allocCount;
                uint byteCount = (uint)(allocCount * 40);
                void* buffer = AllocArrayBuffer(byteCount);
                *(int*)((IntPtr)d + 4) = (int)buffer;
                memset(buffer, 0, byteCount);
                if (0 < nNewSize)
                {
                    int offset = 0;
                    int remaining = nNewSize;
                    do
                    {
                        ConstructBkeConnectQuery((_BKEConnectQuery*)(offset + *(int*)((IntPtr)d + 4)));
                        offset = offset + 40;
                        remaining = remaining - 1;
                    } while ((uint)remaining > 0);
                }
                *(int*)((IntPtr)d + 8) = nNewSize;
                *(int*)((IntPtr)d + 12) = capacity;
            }
            else
            {
                int maxSize = *(int*)((IntPtr)d + 12);
                // The size fits within capacity. Growing zeroes and constructs the new tail (40
                // bytes per slot); shrinking destroys the elements from nNewSize up to the old
                // count.
                if (nNewSize <= maxSize)
                {
                    int count = *(int*)((IntPtr)d + 8);
                    if (nNewSize > count)
                    {
                        memset((void*)(count * 40 + (int)data), 0, (uint)((nNewSize - count) * 40));
                        int index = 0;
                        if (0 < nNewSize - *(int*)((IntPtr)d + 8))
                        {
                            do
                            {
                                ConstructBkeConnectQuery((_BKEConnectQuery*)((*(int*)((IntPtr)d + 8) + index) * 40 + *(int*)((IntPtr)d + 4)));
                                index = index + 1;
                            } while (index < nNewSize - *(int*)((IntPtr)d + 8));
                        }
                    }
                    else if (count > nNewSize)
                    {
                        int index = 0;
                        if (0 < count - nNewSize)
                        {
                            int offset = nNewSize * 40;
                            do
                            {
                                DestroyBkeConnectQuery((_BKEConnectQuery*)(offset + *(int*)((IntPtr)d + 4)));
                                index = index + 1;
                                offset = offset + 40;
                            } while (index < *(int*)((IntPtr)d + 8) - nNewSize);
                        }
                    }
                    *(int*)((IntPtr)d + 8) = nNewSize;
                }
                else
                {
                    nGrowBy = *(int*)((IntPtr)d + 16);
                    // A zero step becomes count/8 clamped to 4..1024. For example, count 40 gives
                    // 5.
                    if (nGrowBy == 0)
                    {
                        int eighth = *(int*)((IntPtr)d + 8) / 8;
                        int growStep;
                        if (eighth < 4)
                        {
                            growStep = 4;
                        }
                        else
                        {
                            int clamped;
                            if (eighth <= 1024)
                            {
                                clamped = eighth;
                            }
                            else
                            {
                                clamped = 1024;
                            }
                            growStep = clamped;
                        }
                        nGrowBy = growStep;
                    }
                    // The new capacity takes the larger of the request and capacity + step. For
                    // example, capacity 8, step 4, request 9: 12 slots (480 bytes).
                    int grownSize = nGrowBy + maxSize;
                    int candidate;
                    if (nNewSize >= grownSize)
                    {
                        candidate = nNewSize;
                    }
                    else
                    {
                        candidate = grownSize;
                    }
                    int newMax = candidate;
                    if (newMax < maxSize)
                    {
                        AfxThrowInvalidArgException();
                    }
                    uint newBytes = (uint)(newMax * 40);
                    _BKEConnectQuery* newData = (_BKEConnectQuery*)AllocArrayBuffer(newBytes);
                    void* oldData;
                    uint oldBytes = (uint)(*(int*)((IntPtr)d + 8) * 40);
                    oldData = (void*)(*(int*)((IntPtr)d + 4));
                    // The old elements are moved bitwise and the old buffer is freed without
                    // destructors, so element ownership moves to the new buffer. Only the slots
                    // from the old count up to nNewSize are constructed.
                    AfxCrtErrorCheck(CopyMemoryBuffer((void*)newData, newBytes, oldData, oldBytes));
                    int count = *(int*)((IntPtr)d + 8);
                    memset((void*)(count * 40 + (int)newData), 0, (uint)((nNewSize - count) * 40));
                    int index = 0;
                    if (0 < nNewSize - *(int*)((IntPtr)d + 8))
                    {
                        do
                        {
                            ConstructBkeConnectQuery((_BKEConnectQuery*)((*(int*)((IntPtr)d + 8) + index) * 40 + (int)newData));
                            index = index + 1;
                        } while (index < nNewSize - *(int*)((IntPtr)d + 8));
                    }
                    FreeArrayBuffer((void*)(*(int*)((IntPtr)d + 4)));
                    *(int*)((IntPtr)d + 4) = (int)newData;
                    *(int*)((IntPtr)d + 8) = nNewSize;
                    *(int*)((IntPtr)d + 12) = newMax;
                }
            }
        }
    }
}
