// Stand-in for the native engineering libraries that part 011 calls as static members of its
// (global) Module1 (C++/CLI global functions and the native classes' members): operator
// new/delete and the unwind helper, the reference, file map, plant hierarchy, lock, path,
// certification, function-block, FCS database, project attribute, drawing schema, matrix and
// instrument objects, forwarding to the state kept in the EngineeringDatabase classes
// (stubs/EngineeringDatabase/Common). The names are the ones the wrappers call.
// CBKEFDACertifyManage_IsLogonSystemView takes four inputs it does not use (function type,
// program ID, program name, operation): it answers whether the current user is listed in the
// current project's LOGON.tsv.
using System;
using System.Runtime.InteropServices;
using EngineeringDatabase;
using Welbetor.IA.iPCS.ChronusENG.CSWrapper;

internal unsafe partial class Module1
{
    public static void* Allocate(uint size)
    {
        return NativeObjects.Allocate(size);
    }

    public static void delete(void* block, uint size)
    {
        NativeObjects.Free(block);
    }

    public static void OperatorDelete(void* block)
    {
        NativeObjects.Free(block);
    }

    /// <summary>Runs the deleter on a block whose constructor threw.</summary>
    public static void ___CxxCallUnwindDelDtor(delegate*<void*, void> deleter, void* block)
    {
        deleter(block);
    }

    public static uint GetLastError()
    {
        // Win32 GetLastError returns the calling thread's current last-error code, whereas this
        // stub returns Marshal.GetLastWin32Error, which is only the code saved after the most
        // recent P/Invoke call declared with SetLastError = true.
        return (uint)Marshal.GetLastWin32Error();
    }

    public static void AfxThrowInvalidArgException()
    {
        // MFC's AfxThrowInvalidArgException throws a CInvalidArgException; this stub throws a .NET
        // ArgumentException with no message instead.
        throw new ArgumentException();
    }

    public static char* CStringW_GetString(ATL.CStringW* text)
    {
        return text->m_pszData;
    }

    public static void NativeValue_Assign(ATL.NativeValue* target, ATL.NativeValue* source)
    {
        *target = *source;
    }

    public static void NativeValue_Destructor(ATL.NativeValue* value)
    {
        *(int*)value = 0;
    }

    public static void OperatorDeleteArray(sbyte* text)
    {
        Marshal.FreeHGlobal((IntPtr)text);
    }

    // Unit (common) file reference.
    public static CBKEEdaRefCom* CBKEEdaRefCom_Constructor(CBKEEdaRefCom* self)
    {
        return self;
    }

    public static void CBKEEdaRefCom_Destructor(CBKEEdaRefCom* self)
    {
        RdbFile rdb = NativeObjects.State<RdbFile>(self);
        if (rdb.IsOpen)
        {
            rdb.Close();
        }
    }

    public static uint CBKEEdaRDBFile_DbOpen(CBKEEdaRDBFile* self, sbyte* pcszName, int bExclusive, int bReadOnly)
    {
        return NativeObjects.State<RdbFile>(self).Open(AnsiText.Read(pcszName), bExclusive != 0, bReadOnly != 0);
    }

    public static int CBKEEdaRDBFile_IsOpen(CBKEEdaRDBFile* self)
    {
        return NativeObjects.State<RdbFile>(self).IsOpen ? 1 : 0;
    }

    public static uint CBKEEdaRefCom_LabelTblOpen(CBKEEdaRefCom* self, int bDenyWrite, int bReadOnly)
    {
        return NativeObjects.State<RdbFile>(self).OpenTable("LABEL", bDenyWrite != 0, bReadOnly != 0);
    }

    public static uint CBKEEdaRefCom_UnitTblOpen(CBKEEdaRefCom* self, int bDenyWrite, int bReadOnly)
    {
        return NativeObjects.State<RdbFile>(self).OpenTable("UNIT", bDenyWrite != 0, bReadOnly != 0);
    }

    public static uint CBKEEdaRefCom_UserGroupTblOpen(CBKEEdaRefCom* self, int bDenyWrite, int bReadOnly)
    {
        return NativeObjects.State<RdbFile>(self).OpenTable("USERGROUP", bDenyWrite != 0, bReadOnly != 0);
    }

    public static uint CBKEEdaRefCom_LabelTblClose(CBKEEdaRefCom* self)
    {
        return NativeObjects.State<RdbFile>(self).CloseTable("LABEL");
    }

    public static uint CBKEEdaRefCom_UnitTblClose(CBKEEdaRefCom* self)
    {
        return NativeObjects.State<RdbFile>(self).CloseTable("UNIT");
    }

    public static uint CBKEEdaRefCom_UserGroupTblClose(CBKEEdaRefCom* self)
    {
        return NativeObjects.State<RdbFile>(self).CloseTable("USERGROUP");
    }

    public static void CBKEEdaRefCom_DbClose(CBKEEdaRefCom* self)
    {
        NativeObjects.State<RdbFile>(self).Close();
    }

    // Plant hierarchy.
    public static CBKEEdaPlantClass* CBKEEdaPlantClass_Constructor(CBKEEdaPlantClass* self)
    {
        return self;
    }

    public static uint CBKEEdaPlantClass_Open(CBKEEdaPlantClass* self, sbyte* pcszProject, uint nMode)
    {
        return NativeObjects.State<PlantHierarchy>(self).Open(AnsiText.Read(pcszProject));
    }

    public static uint CBKEEdaPlantClass_Close(CBKEEdaPlantClass* self)
    {
        return NativeObjects.State<PlantHierarchy>(self).Close();
    }

    public static void CBKEEdaPlantClass_Destructor(CBKEEdaPlantClass* self)
    {
        NativeObjects.State<PlantHierarchy>(self).Close();
    }

    // File map.
    public static CBKEEdaFileMap* CBKEEdaFileMap_Constructor(CBKEEdaFileMap* self)
    {
        return self;
    }

    public static uint CBKEEdaFileMap_CheckInitialized(CBKEEdaFileMap* self, int bInitialized)
    {
        return NativeObjects.State<FileMap>(self).CheckInitialized(self, bInitialized != 0);
    }

    public static uint CBKEEdaFileMap_AddModifyList(CBKEEdaFileMap* self, void* nOffset, uint nSize)
    {
        return NativeObjects.State<FileMap>(self).AddModifyList(nOffset, nSize);
    }

    public static uint CBKEEdaFileMap_CommitAll(CBKEEdaFileMap* self)
    {
        return NativeObjects.State<FileMap>(self).CommitAll();
    }

    public static uint CBKEEdaFileMap_Rollback(CBKEEdaFileMap* self)
    {
        return NativeObjects.State<FileMap>(self).Rollback();
    }

    public static void CBKEEdaFileMap_Close(CBKEEdaFileMap* self)
    {
        NativeObjects.State<FileMap>(self).Close(self);
    }

    public static void CBKEEdaFileMap_Destructor(CBKEEdaFileMap* self)
    {
        NativeObjects.State<FileMap>(self).Close(self);
    }

    // Locks.
    private static bool backupLockNext;

    /// <summary>
    /// Constructs a lock. Its one caller, ChxBKECHGLock, constructs its project lock and then its
    /// backup lock, so the locks are named PROJECT and BACKUP in turn.
    /// </summary>
    public static CBKEEdaLock* CBKEEdaLock_Constructor(CBKEEdaLock* self)
    {
        NativeObjects.State<ProjectLocks>(self).Name = backupLockNext ? "BACKUP" : "PROJECT";
        backupLockNext = !backupLockNext;
        return self;
    }

    public static uint CBKEEdaLock_Unlock(CBKEEdaLock* self)
    {
        return NativeObjects.State<ProjectLocks>(self).Unlock();
    }

    public static void CBKEEdaLock_Destructor(CBKEEdaLock* self)
    {
    }

    // Control drawing utility.
    public static CBKEDrwUtil* CBKEDrwUtil_Constructor(CBKEDrwUtil* self)
    {
        return self;
    }

    public static void CBKEDrwUtil_Destructor(CBKEDrwUtil* self)
    {
    }

    // Instrument definitions.
    public static CBKECSEdaInstAll* CBKECSEdaInstAll_Constructor(CBKECSEdaInstAll* self)
    {
        return self;
    }

    public static void CBKECSEdaInstAll_Destructor(CBKECSEdaInstAll* self)
    {
    }

    public static uint CBKECSEdaInstAll_ReadFile(CBKECSEdaInstAll* self, sbyte* project, sbyte* station)
    {
        return NativeObjects.State<InstrumentDefinitions>(self).ReadFile(AnsiText.Read(project), AnsiText.Read(station));
    }

    // Change history.
    /// <summary>Disconnects from the history server; the stand-in keeps no connection.</summary>
    public static void CBKECHGHISTSVRAccess_DisconnectSvr()
    {
    }

    public static void CBKECHGHistLog_Destructor(CBKECHGHistLog* self)
    {
    }

    public static int BKEEngFreeLibrary(HINSTANCE__* handle)
    {
        return ResourceLibraries.Free(handle);
    }

    // Path resolver.
    public static CBKEFilePath* CBKEFilePath_Constructor(CBKEFilePath* self)
    {
        return self;
    }

    public static void CBKEFilePath_Destructor(CBKEFilePath* self)
    {
    }

    public static uint CBKEFilePath_InitProject(CBKEFilePath* self, sbyte* pszProject)
    {
        return NativeObjects.State<PathResolver>(self).InitProject(AnsiText.Read(pszProject));
    }

    // Certification.
    public static CBKEFDACertifyManage* CBKEFDACertifyManage_Constructor(CBKEFDACertifyManage* self)
    {
        return self;
    }

    public static int CBKEFDACertifyManage_IsLogonSystemView(uint nFunctionType, uint u32ProgramID, sbyte* pcszProgramName, uint u32Operation)
    {
        return AccessControl.IsLogonSystemView() ? 1 : 0;
    }

    // Function-block database.
    public static CBKEEdtEpaFBRDBCtrl* CBKEEdtEpaFBRDBCtrl_Constructor(CBKEEdtEpaFBRDBCtrl* self)
    {
        return self;
    }

    public static void CBKEEdtEpaFBRDBCtrl_Destructor(CBKEEdtEpaFBRDBCtrl* self)
    {
        NativeObjects.State<FunctionBlockDb>(self).CloseAll();
    }

    public static uint CBKEEdtEpaFBRDBCtrl_OpenFBRDB(CBKEEdtEpaFBRDBCtrl* self, sbyte* pszProjectName, sbyte* pszStationName)
    {
        return NativeObjects.State<FunctionBlockDb>(self).Open(AnsiText.Read(pszProjectName), AnsiText.Read(pszStationName));
    }

    public static uint CBKEEdtEpaFBRDBCtrl_CloseFBRDB(CBKEEdtEpaFBRDBCtrl* self, sbyte* pszProjectName, sbyte* pszStationName)
    {
        return NativeObjects.State<FunctionBlockDb>(self).Close(AnsiText.Read(pszProjectName), AnsiText.Read(pszStationName));
    }

    // Project attributes.
    public static int IsProjectRevisionUp(CFileProjectAtr* self)
    {
        return ProjectAttributes.IsRevisionUp() ? 1 : 0;
    }

    public static void CFileProjectAtr_Destructor(CFileProjectAtr* self)
    {
    }

    // FCS database.
    public static uint OpenFcsDatabase(CBKEEdaFcsDatabase* self, sbyte* pcszFile, uint nMode)
    {
        return NativeObjects.State<FcsDatabase>(self).Open(AnsiText.Read(pcszFile));
    }

    public static uint OpenFcsDatabase(CBKEEdaFcsDatabase* self, sbyte* pcszProject, sbyte* pcszStnName, uint nMode)
    {
        return NativeObjects.State<FcsDatabase>(self).Open(AnsiText.Read(pcszProject), AnsiText.Read(pcszStnName));
    }

    public static void CBKEEdaFcsDatabase_Destructor(CBKEEdaFcsDatabase* self)
    {
    }

    // Drawing source schema.
    public static uint ReadDrawSrcSchema(CBKEDrawSrcSchemaAces* self, sbyte* schemaFolderPath)
    {
        return NativeObjects.State<DrawSchema>(self).Read(AnsiText.Read(schemaFolderPath));
    }

    public static uint ReadInstData(CBKEDrawSrcSchemaAces* self, sbyte* id, sbyte* subId, sbyte* inst, CBKEInstData** data)
    {
        return NativeObjects.State<DrawSchema>(self).ReadInstData(AnsiText.Read(id), AnsiText.Read(subId), AnsiText.Read(inst), data);
    }

    public static void CBKEDrawSrcSchemaAces_Destructor(CBKEDrawSrcSchemaAces* self)
    {
        NativeObjects.State<DrawSchema>(self).Dispose();
    }

    // Matrix tables (file type 0 = project, 1 = FCS).
    public static CBKEFcsMatrixEpa* CBKEFcsMatrixEpa_Constructor(CBKEFcsMatrixEpa* self)
    {
        return self;
    }

    public static void CBKEFcsMatrixEpa_Destructor(CBKEFcsMatrixEpa* self)
    {
    }

    public static uint CBKEFcsMatrixEpa_GetTableNumberByMatrix(CBKEFcsMatrixEpa* self, int fileType, sbyte* pszMatrix, ushort* blkStsTbl, ushort* stsChgTbl)
    {
        return MatrixTables.GetTableNumber(fileType == 1, AnsiText.Read(pszMatrix), out *blkStsTbl, out *stsChgTbl);
    }

    // Function-block definitions, system view FCS file, edit file.
    public static CBKEMfbEpa* CBKEMfbEpa_Constructor(CBKEMfbEpa* self)
    {
        return self;
    }

    public static void CBKEMfbEpa_Destructor(CBKEMfbEpa* self)
    {
    }

    public static void ExitSVFileFcsl(CBKESVFileFcsl* self)
    {
    }

    public static void CBKESVFileFcsl_Destructor(CBKESVFileFcsl* self)
    {
    }

    public static void CEditFile_Destructor(CEditFile* self)
    {
    }
}
