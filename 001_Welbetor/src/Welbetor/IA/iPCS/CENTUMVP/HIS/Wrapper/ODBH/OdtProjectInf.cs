using Microsoft.Win32;
using System;
using System.Collections;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;
using msclr.interop;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH
{
    // This structure defines project which is engineering information
    public struct OdtProjectInf
    {
        #region Private Fields

        // Project name
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        internal byte[] projectName;       // 8byte WORD unit
                                           // Descriptive statement
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        internal byte[] description;      // 32byte        byte unit
                                          // Version number
        private uint version;              // 4byte DWORD unit
                                           // Revision No.
        private uint revision;             // 4byte DWORD unit
                                           // Revision No. 2
        private uint subRevision;          // 4byte DWORD unit
                                           // Max. number of effective characters of tag
        private uint tagLength;            // 4byte DWORD unit
                                           // Presence and absence of use of alphabetic case distinction of tag
        private uint tagFormat;            // 4byte DWORD unit
                                           // Type of tag comment code
        private uint tagCmtFmt;            // 4byte DWORD unit
                                           // Hour,minute and second displaying format
        private uint timeFormat;           // 4byte DWORD unit
                                           // Present year, month,and day displaying format
        private uint dateFormat;           // 4byte DWORD unit
        // Present year, month,and day displaying format separator
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        internal byte[] timeDivision;     // 4byte         byte unit
        // Year, month and day displaying format separator
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        internal byte[] dateDivision;     // 4byte         byte unit
                                          // Kana displaying language selection,and presence and absence of display of system message
        private uint languageType;         // 4byte DWORD unit
        /// <summary>
        /// These fields keep their declared order because marshaling lays them out in that order;
        /// inserting or moving one shifts every later offset.
        /// </summary>
        private uint messageType;          // 4byte DWORD unit
        private uint busSystem;            // 4byte DWORD unit
        /// <summary>
        /// A single byte followed by the 3-byte aux93 block, so the next DWORD starts on a 4-byte
        /// boundary.
        /// </summary>
        private byte securityFlag;         // 1byte         byte unit
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        internal byte[] aux93;            // 3byte         byte unit
        // Time zone
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        internal byte[] timeZone;         // 64byte        byte unit
                                          // Number of created project
        private uint numberStn;            // 4byte DWORD unit
                                           // Number of maximum stations
        private uint maxStn;               // 4byte DWORD unit
                                           // Number of maximum area
        private uint maxArea;              // 4byte DWORD unit
                                           // The maximum number of hashing functions
        private uint maxHash;              // 4byte DWORD unit
                                           // The maximum number of cache queues
        private uint maxCache;             // 4byte DWORD unit
                                           // The maximum number of operation menus
        private uint maxPhase;             // 4byte DWORD unit
                                           // Number of maximum controls
        private uint maxBatch;             // 4byte DWORD unit
                                           // The maximum number of work marker file
        private uint maxOpeMark;           // 4byte DWORD unit
                                           // The maximum page number of a trend display
        private uint trPage;               // 4byte DWORD unit
                                           // Status change ring flash/glow type (for CAMS)
        private uint camsAlarmFlashType;   // 4byte DWORD unit
                                           // Status change ring display mask pattern (for CAMS)
        private uint camsAlarmStatusDisplayMaskPattern;    // 4byte DWORD unit
                                                           // Graphic compatible flag (R3)
        private uint r3GraphicCompatibleFlagSet;           // 4byte DWORD unit
                                                           // Multi-project equalization (for CAMS)
        private byte camsMultiPjtEqualize; // 1byte         byte unit
                                           // An function key is "Tree" effectiveness or invalidity
        private byte fkks_Tree;            // 1byte         byte unit
                                           // Display transition flag
        private byte fsheetJump;           // 1byte         byte unit
                                           // A flag whether not displaying unused warning states
        private byte fhideUnusedAlarmStatus;// 1byte        byte unit
                                            // The flag which expands and displays an operation mark
        private byte fexpandAlarmMark;     // 1byte         byte unit
                                           // Alarm supperssion compatibility
        private byte camsSuppressionCompatible;// 1byte      byte unit
                                               // Analytic data preservation mode
        private byte camsSaveAnalyticDataPattern;// 1byte     byte unit
                                                 // Easy keyboard using flag
        private byte uacsOpeKeyBoard;      // 1byte         byte unit
                                           // Ring display masking pattern of status change
        private uint uacsAlarmStatusDisplayMask;// 4byte DWORD unit
        // Remains (Aligner) (R3.02.10 increase)
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 36)]
        private byte[] aux215;            // 36byte        byte unit

        #endregion Private Fields

        #region Public Properties

        // Project name
        public string ProjectName
        {
            // Returns null while the array has never been set, for example on a default struct;
            // otherwise the 8 bytes are converted to a string.
            get
            {
                byte[] internalArray = this.projectName;
                return (internalArray == null) ? null : DataMarshal.ByteArrayToString(internalArray);
            }
            // Always allocates a fresh 8-byte array instead of writing into the old one, so a copy
            // of this struct that shares the old array is left unchanged. Text that does not fit
            // is limited by the array length passed to StringToByteArray.
            set
            {
                // The size must equal SizeConst on projectName; a different length would not match
                // the fixed field the marshaler expects.
                byte[] internalArray = new byte[8];
                this.projectName = internalArray;                                                          // Internal
                DataMarshal.StringToByteArray(value, internalArray);                                       // External
            }
        }

        // Descriptive statement
        public string Description
        {
            // A null array gives a null string, not an empty one, so callers can tell "never set"
            // apart from "set to empty".
            get
            {
                byte[] internalArray = this.description;
                return (internalArray == null) ? null : DataMarshal.ByteArrayToString(internalArray);
            }
            // A new 32-byte buffer is made on every assignment, matching SizeConst = 32 on
            // description.
            set
            {
                byte[] internalArray = new byte[32];
                this.description = internalArray;                                                           // Internal
                DataMarshal.StringToByteArray(value, internalArray);                                        // External
            }
        }

        // Version number
        public UInt32 Version
        {
            get { return this.version; }
            set { this.version = value; }
        }

        // Revision No.
        public UInt32 Revision
        {
            get { return this.revision; }
            set { this.revision = value; }
        }

        // Revision No. 2
        public UInt32 SubRevision
        {
            get { return this.subRevision; }
            set { this.subRevision = value; }
        }

        // Max. number of effective characters of tag
        public UInt32 TagLength
        {
            get { return this.tagLength; }
            set { this.tagLength = value; }
        }

        // Presence and absence of use of alphabetic case distinction of tag
        public UInt32 TagFormat
        {
            get { return this.tagFormat; }
            set { this.tagFormat = value; }
        }

        // Type of tag comment code
        public UInt32 TagCmtFmt
        {
            get { return this.tagCmtFmt; }
            set { this.tagCmtFmt = value; }
        }

        // Hour,minute and second displaying format
        public UInt32 TimeFormat
        {
            get { return this.timeFormat; }
            set { this.timeFormat = value; }
        }

        // Present year, month,and day displaying format
        public UInt32 DateFormat
        {
            get { return this.dateFormat; }
            set { this.dateFormat = value; }
        }

        // Present year, month,and day displaying format separator
        public string TimeDivision
        {
            // Both separator fields are 4-byte fixed text, so they hold at most 4 bytes including
            // any terminator.
            get
            {
                byte[] internalArray = this.timeDivision;
                return (internalArray == null) ? null : DataMarshal.ByteArrayToString(internalArray);
            }
            set
            {
                // The length must stay equal to SizeConst = 4 on timeDivision.
                byte[] internalArray = new byte[4];
                this.timeDivision = internalArray;                                                          // Internal
                DataMarshal.StringToByteArray(value, internalArray);                                        // External
            }
        }

        // Year, month and day displaying format separator
        public string DateDivision
        {
            get
            {
                byte[] internalArray = this.dateDivision;
                return (internalArray == null) ? null : DataMarshal.ByteArrayToString(internalArray);
            }
            set
            {
                // The length must stay equal to SizeConst = 4 on dateDivision.
                byte[] internalArray = new byte[4];
                this.dateDivision = internalArray;                                                          // Internal
                DataMarshal.StringToByteArray(value, internalArray);                                        // External
            }
        }

        // Kana displaying language selection,and presence and absence of display of system message
        public UInt32 LanguageType
        {
            get { return this.languageType; }
            set { this.languageType = value; }
        }

        public UInt32 MessageType
        {
            get { return this.messageType; }
            set { this.messageType = value; }
        }

        public UInt32 BusSystem
        {
            get { return this.busSystem; }
            set { this.busSystem = value; }
        }

        public byte SecurityFlag
        {
            get { return this.securityFlag; }
            set { this.securityFlag = value; }
        }

        // Remains
        public byte[] Aux93
        {
            get { return this.aux93; }
            set { this.aux93 = value; }
        }

        // Time zone
        public string TimeZone
        {
            get
            {
                byte[] internalArray = this.timeZone;
                return (internalArray == null) ? null : DataMarshal.ByteArrayToString(internalArray);
            }
            set
            {
                // The length must stay equal to SizeConst = 64 on timeZone.
                byte[] internalArray = new byte[64];
                this.timeZone = internalArray;                                                          // Internal
                DataMarshal.StringToByteArray(value, internalArray);                                        // External
            }
        }

        // Number of created project
        public UInt32 NumberStn
        {
            get { return this.numberStn; }
            set { this.numberStn = value; }
        }

        // Number of maximum stations
        public UInt32 MaxStn
        {
            get { return this.maxStn; }
            set { this.maxStn = value; }
        }

        // Number of maximum area
        public UInt32 MaxArea
        {
            get { return this.maxArea; }
            set { this.maxArea = value; }
        }

        // The maximum number of hashing functions
        public UInt32 MaxHash
        {
            get { return this.maxHash; }
            set { this.maxHash = value; }
        }

        // The maximum number of cache queues
        public UInt32 MaxCache
        {
            get { return this.maxCache; }
            set { this.maxCache = value; }
        }

        // The maximum number of operation menus
        public UInt32 MaxPhase
        {
            get { return this.maxPhase; }
            set { this.maxPhase = value; }
        }

        // Number of maximum controls
        public UInt32 MaxBatch
        {
            get { return this.maxBatch; }
            set { this.maxBatch = value; }
        }

        // The maximum number of work marker file
        public UInt32 MaxOpeMark
        {
            get { return this.maxOpeMark; }
            set { this.maxOpeMark = value; }
        }

        // The maximum page number of a trend display
        public UInt32 TrPage
        {
            get { return this.trPage; }
            set { this.trPage = value; }
        }

        public UInt32 CAMSAlarmFlashType {
            get { return this.camsAlarmFlashType; }
            set { this.camsAlarmFlashType = value; }
        }

        public UInt32 CAMSAlarmStatusDisplayMaskPattern
        {
            get { return this.camsAlarmStatusDisplayMaskPattern; }
            set { this.camsAlarmStatusDisplayMaskPattern = value; }
        }

        public UInt32 R3GraphicCompatibleFlagSet
        {
            get { return this.r3GraphicCompatibleFlagSet; }
            set { this.r3GraphicCompatibleFlagSet = value; }
        }

        public byte CAMSMultiPjtEqualize
        {
            get { return this.camsMultiPjtEqualize; }
            set { this.camsMultiPjtEqualize = value; }
        }

        // A function key is "Tree" effectiveness or invalidity
        public byte fKKS_Tree
        {
            get { return this.fkks_Tree; }
            set { this.fkks_Tree = value; }
        }

        // Display jump flag
        public byte fSheetJump
        {
            get { return this.fsheetJump; }
            set { this.fsheetJump = value; }
        }

        // A flag whether not displaying unused warning states
        public byte fHideUnusedAlarmStatus
        {
            get { return this.fhideUnusedAlarmStatus; }
            set { this.fhideUnusedAlarmStatus = value; }
        }

        // The flag which expands and displays an operation mark
        public byte fExpandAlarmMark
        {
            get { return this.fexpandAlarmMark; }
            set { this.fexpandAlarmMark = value; }
        }

        public byte CAMSSuppressionCompatible
        {
            get { return this.camsSuppressionCompatible; }
            set { this.camsSuppressionCompatible = value; }
        }

        public byte CAMSSaveAnalyticDataPattern
        {
            get { return this.camsSaveAnalyticDataPattern; }
            set { this.camsSaveAnalyticDataPattern = value; }
        }

        public byte UACSOpeKeyBoard
        {
            get { return this.uacsOpeKeyBoard; }
            set { this.uacsOpeKeyBoard = value; }
        }

        public UInt32 UACSAlarmStatusDisplayMask
        {
            get { return this.uacsAlarmStatusDisplayMask; }
            set { this.uacsAlarmStatusDisplayMask = value; }
        }

        // Remains
        public byte[] Aux215
        {
            get { return this.aux215; }
            set { this.aux215 = value; }
        }

        #endregion Public Properties

        #region Override Methods

        /// <summary>
        /// XOR of every field's hash. Text fields are hashed as decoded strings, so two instances
        /// holding equal text in separate arrays hash alike. Equal values cancel under XOR, for
        /// example version 5 and revision 5 add nothing, so collisions are more likely but still
        /// valid. aux93 and aux215 are left out, which is allowed because leaving fields out can
        /// only cause collisions, never give equal values different hashes.
        /// </summary>
        public override int GetHashCode()
        {
            return this.version.GetHashCode() ^ this.revision.GetHashCode() ^
                this.subRevision.GetHashCode() ^ this.tagLength.GetHashCode() ^ this.tagFormat.GetHashCode() ^ this.tagCmtFmt.GetHashCode() ^
                this.timeFormat.GetHashCode() ^ this.dateFormat.GetHashCode() ^ this.languageType.GetHashCode() ^ this.messageType.GetHashCode() ^
                this.busSystem.GetHashCode() ^ this.securityFlag.GetHashCode() ^ this.numberStn.GetHashCode() ^ this.maxStn.GetHashCode() ^
                this.maxArea.GetHashCode() ^ this.maxHash.GetHashCode() ^ this.maxCache.GetHashCode() ^ this.maxPhase.GetHashCode() ^
                this.maxBatch.GetHashCode() ^ this.maxOpeMark.GetHashCode() ^ this.trPage.GetHashCode() ^
                this.camsAlarmFlashType.GetHashCode() ^ this.camsAlarmStatusDisplayMaskPattern.GetHashCode() ^ this.r3GraphicCompatibleFlagSet.GetHashCode() ^
                this.camsMultiPjtEqualize.GetHashCode() ^ this.fkks_Tree.GetHashCode() ^ this.fsheetJump.GetHashCode() ^ this.fhideUnusedAlarmStatus.GetHashCode() ^
                this.fexpandAlarmMark.GetHashCode() ^ this.camsSuppressionCompatible.GetHashCode() ^ this.camsSaveAnalyticDataPattern.GetHashCode() ^ 
                this.uacsOpeKeyBoard.GetHashCode() ^ this.uacsAlarmStatusDisplayMask.GetHashCode() ^                                    
                (this.dateDivision == null ? 0 : DataMarshal.ByteArrayToString(this.dateDivision).GetHashCode()) ^
                (this.description == null ? 0 : DataMarshal.ByteArrayToString(this.description).GetHashCode()) ^
                (this.projectName == null ? 0 : DataMarshal.ByteArrayToString(this.projectName).GetHashCode()) ^
                (this.timeDivision == null ? 0 : DataMarshal.ByteArrayToString(this.timeDivision).GetHashCode()) ^
                (this.timeZone == null ? 0 : DataMarshal.ByteArrayToString(this.timeZone).GetHashCode());
        }

        /// <summary>
        /// Text fields compare by their decoded strings, as in GetHashCode, and aux93 and aux215 by
        /// content; the copy then takes these arrays, so ValueType.Equals compares the other fields.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is OdtProjectInf))
            {
                return false;
            }
            OdtProjectInf other = (OdtProjectInf)obj;
            if (this.ProjectName != other.ProjectName || this.Description != other.Description ||
                this.TimeDivision != other.TimeDivision || this.DateDivision != other.DateDivision ||
                this.TimeZone != other.TimeZone ||
                !StructuralComparisons.StructuralEqualityComparer.Equals(this.aux93, other.aux93) ||
                !StructuralComparisons.StructuralEqualityComparer.Equals(this.aux215, other.aux215))
            {
                return false;
            }
            other.projectName = this.projectName;
            other.description = this.description;
            other.timeDivision = this.timeDivision;
            other.dateDivision = this.dateDivision;
            other.timeZone = this.timeZone;
            other.aux93 = this.aux93;
            other.aux215 = this.aux215;
            return base.Equals(other);
        }

        /// <summary>
        /// U1 marshals the bool result as a single byte when the operator is called from native
        /// code.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(OdtProjectInf arg1, OdtProjectInf arg2)
        {
            // Delegates to Equals so that == and Equals cannot disagree.
            return arg1.Equals(arg2);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(OdtProjectInf arg1, OdtProjectInf arg2)
        {
            return (arg1.Equals(arg2) == false);
        }

        #endregion Override Methods
    }
}
namespace msclr.interop
{
    // Marshaling context that owns the native copy of the project information
    internal class ProjectInfHandle : context_node_base, IDisposable
    {
        /// <summary>
        /// Native copy owned by this context; it is null when nothing is held.
        /// </summary>
        private unsafe _OdtProjectInf* toPtr;

        /// <summary>
        /// Frees the native copy at most once: the pointer is cleared after delete, so calling this
        /// again or disposing twice does nothing.
        /// </summary>
        private unsafe void ResetOdtProjectInf()
        {
            _OdtProjectInf* ptr = toPtr;

            if (ptr != null)
            {
                // 256 is the byte size of the native project record handed to the sized delete.
                Module1.delete((void*)ptr, 256u);
                toPtr = null;
            }
        }

        /// <summary>
        /// Lets this method catch corrupted-state exceptions raised while the native memory is
        /// being released.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            ResetOdtProjectInf();
        }

        /// <summary>
        /// Standard dispose pattern; the finalizer is suppressed because the native memory has
        /// already been freed.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
