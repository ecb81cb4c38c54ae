// Stand-in for the native engineering libraries that part 010 calls as static members of its
// Module1 (C++/CLI global functions): operator new/delete, the constructors and members of the
// unit/FCS/tag reference objects, file map, path resolver, audit-trail and change-history log and
// resource libraries. The names are the ones the wrappers call; each forwards to the state
// kept in the EngineeringDatabase classes (stubs/EngineeringDatabase/Common).
using EngineeringDatabase;

namespace Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper
{
    internal static unsafe class Module1
    {
        public static void* @new(uint size)
        {
            return NativeObjects.Allocate(size);
        }

        public static void delete(void* block, uint size)
        {
            NativeObjects.Free(block);
        }

        // Unit (common) file reference: constructor, tables, transaction, close.
        public static CBKEEdaRefCom* CBKEEdaRefCom_Constructor(CBKEEdaRefCom* self)
        {
            return self;
        }

        public static uint CBKEEdaRefCom_LabelTblOpen(CBKEEdaRefCom* self, byte bDenyWrite, byte bReadOnly)
        {
            return Rdb(self).OpenTable("LABEL", bDenyWrite != 0, bReadOnly != 0);
        }

        public static uint CBKEEdaRefCom_UnitTblOpen(CBKEEdaRefCom* self, byte bDenyWrite, byte bReadOnly)
        {
            return Rdb(self).OpenTable("UNIT", bDenyWrite != 0, bReadOnly != 0);
        }

        public static uint CBKEEdaRefCom_LabelTblClose(CBKEEdaRefCom* self)
        {
            return Rdb(self).CloseTable("LABEL");
        }

        public static uint CBKEEdaRefCom_UnitTblClose(CBKEEdaRefCom* self)
        {
            return Rdb(self).CloseTable("UNIT");
        }

        public static uint CBKEEdaRefCom_CommitTrans(CBKEEdaRefCom* self)
        {
            return Rdb(self).Commit();
        }

        public static uint CBKEEdaRefCom_Rollback(CBKEEdaRefCom* self)
        {
            return Rdb(self).Rollback();
        }

        public static void CBKEEdaRefCom_DbClose(CBKEEdaRefCom* self)
        {
            Rdb(self).Close();
        }

        // Database file base shared by the three reference objects: open, begin, open check.
        public static uint CBKEEdaRDBFile_DbOpen(CBKEEdaRDBFile* self, sbyte* pcszName, byte bExclusive, byte bReadOnly)
        {
            return Rdb(self).Open(AnsiText.Read(pcszName), bExclusive != 0, bReadOnly != 0);
        }

        public static uint CBKEEdaRDBFile_BeginTrans(CBKEEdaRDBFile* self)
        {
            return Rdb(self).BeginTrans();
        }

        public static int CBKEEdaRDBFile_IsOpen(CBKEEdaRDBFile* self)
        {
            return Rdb(self).IsOpen ? 1 : 0;
        }

        // FCS file reference: element table.
        public static CBKEEdaRefFCS* CBKEEdaRefFCS_Constructor(CBKEEdaRefFCS* self)
        {
            return self;
        }

        public static uint CBKEEdaRefFCS_ElemTblOpen(CBKEEdaRefFCS* self, byte bDenyWrite, byte bReadOnly)
        {
            return Rdb(self).OpenTable("ELEMENT", bDenyWrite != 0, bReadOnly != 0);
        }

        public static uint CBKEEdaRefFCS_ElemTblDel(CBKEEdaRefFCS* self, sbyte* pcszElemName)
        {
            return Rdb(self).Delete("ELEMENT", AnsiText.Read(pcszElemName));
        }

        public static uint CBKEEdaRefFCS_ElemTblClose(CBKEEdaRefFCS* self)
        {
            return Rdb(self).CloseTable("ELEMENT");
        }

        public static uint CBKEEdaRefFCS_CommitTrans(CBKEEdaRefFCS* self)
        {
            return Rdb(self).Commit();
        }

        public static uint CBKEEdaRefFCS_Rollback(CBKEEdaRefFCS* self)
        {
            return Rdb(self).Rollback();
        }

        public static void CBKEEdaRefFCS_DbClose(CBKEEdaRefFCS* self)
        {
            Rdb(self).Close();
        }

        // Tag file reference: tag table.
        public static CBKEEdaRefTag* CBKEEdaRefTag_Constructor(CBKEEdaRefTag* self)
        {
            return self;
        }

        public static uint CBKEEdaRefTag_TagTblOpen(CBKEEdaRefTag* self, byte bDenyWrite, byte bReadOnly)
        {
            return Rdb(self).OpenTable("TAG", bDenyWrite != 0, bReadOnly != 0);
        }

        public static uint CBKEEdaRefTag_TagTblDel(CBKEEdaRefTag* self, sbyte* pcszStationName, sbyte* pcszTagName)
        {
            return Rdb(self).Delete("TAG", AnsiText.Read(pcszStationName), AnsiText.Read(pcszTagName));
        }

        public static uint CBKEEdaRefTag_TagTblClose(CBKEEdaRefTag* self)
        {
            return Rdb(self).CloseTable("TAG");
        }

        public static uint CBKEEdaRefTag_CommitTrans(CBKEEdaRefTag* self)
        {
            return Rdb(self).Commit();
        }

        public static uint CBKEEdaRefTag_Rollback(CBKEEdaRefTag* self)
        {
            return Rdb(self).Rollback();
        }

        public static void CBKEEdaRefTag_DbClose(CBKEEdaRefTag* self)
        {
            Rdb(self).Close();
        }

        // File map.
        public static uint CBKEEdaFileMap_CheckInitialized(CBKEEdaFileMap* self, int bInitialized)
        {
            return Map(self).CheckInitialized(self, bInitialized != 0);
        }

        public static byte* CBKEEdaFileMap_GetMapAddress(CBKEEdaFileMap* self)
        {
            return Map(self).Address;
        }

        public static void* CBKEEdaFileMap_ConvFileAddr(CBKEEdaFileMap* self, void* pvMapAddr)
        {
            return Map(self).ConvFileAddr(pvMapAddr);
        }

        public static uint CBKEEdaFileMap_AddModifyList(CBKEEdaFileMap* self, void* nOffset, uint nSize)
        {
            return Map(self).AddModifyList(nOffset, nSize);
        }

        public static uint CBKEEdaFileMap_CommitAll(CBKEEdaFileMap* self)
        {
            return Map(self).CommitAll();
        }

        public static uint CBKEEdaFileMap_Rollback(CBKEEdaFileMap* self)
        {
            return Map(self).Rollback();
        }

        public static void CBKEEdaFileMap_Close(CBKEEdaFileMap* self)
        {
            Map(self).Close(self);
        }

        // Large-system and CS system objects: constructors.
        public static CBKEBigSysObj* CBKEBigSysObj_Constructor(CBKEBigSysObj* self)
        {
            return self;
        }

        public static CBKECSEdaSysObj* CBKECSEdaSysObj_Constructor(CBKECSEdaSysObj* self)
        {
            return self;
        }

        // Path resolver.
        public static uint CBKEFilePath_InitProject(CBKEFilePath* self, sbyte* pszProject)
        {
            return NativeObjects.State<PathResolver>(self).InitProject(AnsiText.Read(pszProject));
        }

        /// <summary>nIndex and nFlags are accepted and not used (the callers pass 0).</summary>
        public static uint CBKEFilePath_GetBCVOFilePath(CBKEFilePath* self, sbyte* pszStnName, int nIndex, sbyte* pszSubMenuName, sbyte* pszTagFileType, sbyte* buffer, int size, int nFlags)
        {
            string path;
            uint status = NativeObjects.State<PathResolver>(self).BcvoFilePath(AnsiText.Read(pszStnName), AnsiText.Read(pszSubMenuName), AnsiText.Read(pszTagFileType), out path);
            AnsiText.Write(path, buffer, size);
            return status;
        }

        public static uint CBKEFilePath_GetSystemFilePath(CBKEFilePath* self, sbyte* pszType, sbyte* buffer, int size)
        {
            string path;
            uint status = NativeObjects.State<PathResolver>(self).SystemFilePath(AnsiText.Read(pszType), out path);
            AnsiText.Write(path, buffer, size);
            return status;
        }

        // Audit trail and change history.
        public static uint CBKEFDAHistLog_SetData(CBKEFDAHistLog* self, uint u32OperationID, ushort programID, sbyte* programName, sbyte* operand, sbyte* result, sbyte* comment, int bSetUserName)
        {
            return NativeObjects.State<HistRecord>(self).Set(u32OperationID, programID, AnsiText.Read(programName), AnsiText.Read(operand), AnsiText.Read(result), AnsiText.Read(comment), bSetUserName != 0);
        }

        public static uint CBKECHGHistLog_SetData(CBKECHGHistLog* self, uint u32OperationID, ushort programID, sbyte* programName, sbyte* operand)
        {
            return NativeObjects.State<ChangeRecord>(self).Set(u32OperationID, programID, AnsiText.Read(programName), AnsiText.Read(operand), null, null, false);
        }

        public static uint CBKEFDADBAccess_PutLogAndFile(uint nFunctionType, sbyte* project, sbyte* station, uint nMsgOut, CBKEFDAHistLog* histLog, sbyte* path)
        {
            return HistoryLog.PutAudit(nFunctionType, AnsiText.Read(project), AnsiText.Read(station), NativeObjects.State<HistRecord>(histLog), AnsiText.Read(path));
        }

        public static uint CBKECHGHISTSVRAccess_PutLogAndFile(uint nFunctionType, sbyte* project, sbyte* station, uint nMsgOut, sbyte* path, CBKECHGHistLog* histLog)
        {
            return HistoryLog.PutChange(nFunctionType, AnsiText.Read(project), AnsiText.Read(station), AnsiText.Read(path), NativeObjects.State<ChangeRecord>(histLog));
        }

        public static uint CBKEFDADBAccess_CheckAccessPermission(uint nFunctionType, ushort programID, uint u32OperationID, uint nMsgOut, sbyte* project, sbyte* station, sbyte* path)
        {
            return AccessControl.CheckAccessPermission(programID, u32OperationID, AnsiText.Read(project));
        }

        /// <summary>Disconnects from the history server; the stand-in keeps no connection.</summary>
        public static void CBKECHGHISTSVRAccess_DisconnectSvr()
        {
        }

        // Resource libraries.
        public static HINSTANCE__* BKEEngLoadLibrary(sbyte* name)
        {
            return (HINSTANCE__*)ResourceLibraries.Load(AnsiText.Read(name));
        }

        public static int BKEEngFreeLibrary(HINSTANCE__* handle)
        {
            return ResourceLibraries.Free(handle);
        }

        private static RdbFile Rdb(void* self)
        {
            return NativeObjects.State<RdbFile>(self);
        }

        private static FileMap Map(void* self)
        {
            return NativeObjects.State<FileMap>(self);
        }
    }
}
