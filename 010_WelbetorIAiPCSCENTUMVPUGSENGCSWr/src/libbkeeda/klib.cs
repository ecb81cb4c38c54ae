/*
 * Declares value types that mirror engineering table records so they can be exchanged with native
 * code through interop marshaling. The first two records hold element and tag attributes as
 * strings and unsigned integers, each exposed through a get/set property that reads or writes its
 * private field directly, with no checks or conversion. The remaining records are fixed-size byte
 * layouts with inline arrays. Read-only properties turn their text buffers into strings through
 * DataMarshal.ByteArrayToString, or copy them out as fresh byte arrays. BKEBcvStnConstTbl2 embeds
 * BCVENetTbl by value, so its layout depends on that struct's 48-byte size.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;

using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;

namespace Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper.libbkeeda
{
    ///////////////////////////////////////////////////////////////////////
    /////Start of BKElemTbl.h : Common Engineering Element data structure// |
    /////////////////////////////////////////////////////////////////////// |
    /// <summary>
    /// Element Table
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 8)]
    public struct VPBKEElemTbl
    {

        // CMP - ELM - AREA 
        // AreaID    : workID
        private string strAreaName;
        /// <summary>
        /// None of the string fields in this struct carries a MarshalAs attribute, so under
        /// CharSet.Ansi each one marshals as a pointer to a null-terminated ANSI string rather than
        /// as an inline buffer. The native side therefore sees pointer-sized slots mixed with the
        /// 4-byte uint fields, aligned under Pack = 8.
        /// </summary>
        private string strFileName;	    // CMP & CRITERIA

        private string strElemName;		// main
        private string strElemType;

        /// <summary>
        /// Numeric form of the element number; strElemNum holds a text form. The two are stored
        /// independently, so setting ElemNum leaves ElemNumText unchanged and callers must keep
        /// them in step themselves.
        /// </summary>
        private uint u32ElemNum;		    // system
        private string strElemNum;		    // HEX string,for fcs v6
        private string strInstName;	    // This data is unused, except v3.
        private uint u32InstNum;		    // This data is unused, except v3.

        private uint u32InstCategory;

        private string strComment;
        private uint u32UnitID;
        private string strWindowName;
        private uint u32HelpNum;
        private uint u32Scan;		        // Scan
        /// <summary>
        /// Fields with the n prefix are declared uint like the u32 fields, so each occupies the
        /// same 4 bytes in the marshaled layout.
        /// </summary>
        private uint nUncomplete;		    // Uncomplete
        private uint nToChange;
        /// <summary>
        /// The four limit fields SH, SL, RH and RL are held as strings, not numbers, so nothing
        /// here parses or range-checks them; any formatting or conversion is left to the code that
        /// fills or reads them.
        /// </summary>
        private string strSH;
        private string strSL;
        private string strRH;
        private string strRL;
        private uint nUnitInst;		    // UnitInstID
        private uint nSFCInst;
        private uint nUnitSeq;
        private uint u32LabelID;
        private uint u32Date;
        private uint u32MVUnitID;
        private uint u32ItemSize;
        private uint u32IOMActMode;
        private uint u32IOMDataType;
        private uint u32PrevBlock;
        private uint u32NextBlock;
        private uint u32AlarmLevel;

        private string strIOMFile;
        private uint u32UAID;
        private uint nFacter;		        // factor
        /// <summary>
        /// Area Name
        /// </summary>
        public string AreaName
        {
            #region GET
            // Every property in this struct reads or writes its backing field directly, with no
            // validation, trimming or null handling, so a null or empty string set here is stored
            // and later marshaled as it is.
            get
            {
                return this.strAreaName;
            }
            #endregion

            #region SET
            // Because VPBKEElemTbl is a struct, this setter changes only the variable it is called
            // on; after copying a table into a local, the edited copy must be written back to
            // where it came from or the change is lost.
            set
            {
                this.strAreaName = value;
            }
            #endregion
        }

        /// <summary>
        /// File Name
        /// </summary>
        public string FileName
        {
            #region GET
            get
            {
                return this.strFileName;
            }
            #endregion

            #region SET
            set
            {
                this.strFileName = value;
            }
            #endregion
        }

        /// <summary>
        /// Element Name
        /// </summary>
        public string ElemName
        {
            #region GET
            get
            {
                return this.strElemName;
            }
            #endregion

            #region SET
            set
            {
                this.strElemName = value;
            }
            #endregion
        }

        /// <summary>
        /// Element Type
        /// </summary>
        public string ElemType
        {
            #region GET
            get
            {
                return this.strElemType;
            }
            #endregion

            #region SET
            set
            {
                this.strElemType = value;
            }
            #endregion
        }

        /// <summary>
        /// Element Number
        /// </summary>
        public uint ElemNum
        {
            #region GET
            get
            {
                return this.u32ElemNum;
            }
            #endregion

            #region SET
            set
            {
                this.u32ElemNum = value;
            }
            #endregion
        }

        /// <summary>
        /// Element Number in HEX String
        /// </summary>
        public string ElemNumText
        {
            #region GET
            // Returns the stored text exactly as it was set; nothing derives it from ElemNum, so
            // it can be null or empty while ElemNum holds a nonzero value.
            get
            {
                return this.strElemNum;
            }
            #endregion

            #region SET
            set
            {
                this.strElemNum = value;
            }
            #endregion
        }

        /// <summary>
        /// Instance Name
        /// </summary>
        public string InstName
        {
            #region GET
            get
            {
                return this.strInstName;
            }
            #endregion

            #region SET
            set
            {
                this.strInstName = value;
            }
            #endregion
        }

        /// <summary>
        /// Instance Number
        /// </summary>
        public uint InstNum
        {
            #region GET
            get
            {
                return this.u32InstNum;
            }
            #endregion

            #region SET
            set
            {
                this.u32InstNum = value;
            }
            #endregion
        }

        /// <summary>
        /// InstCategory 
        /// </summary>
        public uint InstCategory
        {
            #region GET
            get
            {
                return this.u32InstCategory;
            }
            #endregion

            #region SET
            set
            {
                this.u32InstCategory = value;
            }
            #endregion
        }

        /// <summary>
        /// Comment
        /// </summary>
        public string Comment
        {
            #region GET
            get
            {
                return this.strComment;
            }
            #endregion

            #region SET
            set
            {
                this.strComment = value;
            }
            #endregion
        }

        /// <summary>
        /// Unit ID
        /// </summary>
        public uint UnitID
        {
            #region GET
            get
            {
                return this.u32UnitID;
            }
            #endregion

            #region SET
            set
            {
                this.u32UnitID = value;
            }
            #endregion
        }

        /// <summary>
        /// Window Name
        /// </summary>
        public string WindowName
        {
            #region GET
            get
            {
                return this.strWindowName;
            }
            #endregion

            #region SET
            set
            {
                this.strWindowName = value;
            }
            #endregion
        }

        /// <summary>
        /// Help Number
        /// </summary>
        public uint HelpNum
        {
            #region GET
            get
            {
                return this.u32HelpNum;
            }
            #endregion

            #region SET
            set
            {
                this.u32HelpNum = value;
            }
            #endregion
        }

        /// <summary>
        /// Scan
        /// </summary>
        public uint Scan
        {
            #region GET
            get
            {
                return this.u32Scan;
            }
            #endregion

            #region SET
            set
            {
                this.u32Scan = value;
            }
            #endregion
        }

        /// <summary>
        /// Uncomplete
        /// </summary>
        public uint Uncomplete
        {
            #region GET
            get
            {
                return this.nUncomplete;
            }
            #endregion

            #region SET
            set
            {
                this.nUncomplete = value;
            }
            #endregion
        }

        /// <summary>
        /// to Change
        /// </summary>
        public uint ToChange
        {
            #region GET
            get
            {
                return this.nToChange;
            }
            #endregion

            #region SET
            set
            {
                this.nToChange = value;
            }
            #endregion
        }

        /// <summary>
        /// Status High Alarm Limit
        /// </summary>
        public string SH
        {
            #region GET
            get
            {
                return this.strSH;
            }
            #endregion

            #region SET
            set
            {
                this.strSH = value;
            }
            #endregion
        }

        /// <summary>
        /// Status Low Alarm Limit
        /// </summary>
        public string SL
        {
            #region GET
            get
            {
                return this.strSL;
            }
            #endregion

            #region SET
            set
            {
                this.strSL = value;
            }
            #endregion
        }

        /// <summary>
        /// RATE High Alarm Limit
        /// </summary>
        public string RH
        {
            #region GET
            get
            {
                return this.strRH;
            }
            #endregion

            #region SET
            set
            {
                this.strRH = value;
            }
            #endregion
        }

        /// <summary>
        /// RATE Low Alarm Limit
        /// </summary>
        public string RL
        {
            #region GET
            get
            {
                return this.strRL;
            }
            #endregion

            #region SET
            set
            {
                this.strRL = value;
            }
            #endregion
        }

        /// <summary>
        /// Unit Instance
        /// </summary>
        public uint UnitInst
        {
            #region GET
            get
            {
                return this.nUnitInst;
            }
            #endregion

            #region SET
            set
            {
                this.nUnitInst = value;
            }
            #endregion
        }

        /// <summary>
        /// SFC Instance / SubSequenceBlockInstance
        /// </summary>
        public uint SFCInst
        {
            #region GET
            get
            {
                return this.nSFCInst;
            }
            #endregion

            #region SET
            set
            {
                this.nSFCInst = value;
            }
            #endregion
        }

        /// <summary>
        /// Unit Sequence / SubSequenceBlockNo
        /// </summary>
        public uint UnitSeq
        {
            #region GET
            get
            {
                return this.nUnitSeq;
            }
            #endregion

            #region SET
            set
            {
                this.nUnitSeq = value;
            }
            #endregion
        }

        /// <summary>
        /// Label Identification(Hex)
        /// </summary>
        public uint LabelID
        {
            #region GET
            // The value is a plain uint; hex is only a way of writing it, and no conversion to or
            // from a hex string happens in this property.
            get
            {
                return this.u32LabelID;
            }
            #endregion

            #region SET
            set
            {
                this.u32LabelID = value;
            }
            #endregion
        }

        /// <summary>
        /// ACF Duty(Date)
        /// </summary>
        public uint Date
        {
            #region GET
            get
            {
                return this.u32Date;
            }
            #endregion

            #region SET
            set
            {
                this.u32Date = value;
            }
            #endregion
        }

        /// <summary>
        /// ACF Duty(Unit)
        /// </summary>
        public uint MVUnitID
        {
            #region GET
            get
            {
                return this.u32MVUnitID;
            }
            #endregion

            #region SET
            set
            {
                this.u32MVUnitID = value;
            }
            #endregion
        }

        /// <summary>
        /// Item Size (FCS V6)
        /// </summary>
        public uint ItemSize
        {
            #region GET
            get
            {
                return this.u32ItemSize;
            }
            #endregion

            #region SET
            set
            {
                this.u32ItemSize = value;
            }
            #endregion
        }

        /// <summary>
        /// IOM Action Mode
        /// </summary>
        public uint IOMActMode
        {
            #region GET
            get
            {
                return this.u32IOMActMode;
            }
            #endregion

            #region SET
            set
            {
                this.u32IOMActMode = value;
            }
            #endregion
        }

        /// <summary>
        /// IOM Data Type
        /// </summary>
        public uint IOMDataType
        {
            #region GET
            get
            {
                return this.u32IOMDataType;
            }
            #endregion

            #region SET
            set
            {
                this.u32IOMDataType = value;
            }
            #endregion
        }

        /// <summary>
        /// Prev-Comm. Block Name
        /// </summary>
        public uint PrevBlock
        {
            #region GET
            get
            {
                return this.u32PrevBlock;
            }
            #endregion

            #region SET
            set
            {
                this.u32PrevBlock = value;
            }
            #endregion
        }

        /// <summary>
        /// Next-Comm. Block Name
        /// </summary>
        public uint NextBlock
        {
            #region GET
            get
            {
                return this.u32NextBlock;
            }
            #endregion

            #region SET
            set
            {
                this.u32NextBlock = value;
            }
            #endregion
        }

        /// <summary>
        /// IOM Alarm Level
        /// </summary>
        public uint AlarmLevel
        {
            #region GET
            get
            {
                return this.u32AlarmLevel;
            }
            #endregion

            #region SET
            set
            {
                this.u32AlarmLevel = value;
            }
            #endregion
        }

        /// <summary>
        /// IOM Data File
        /// </summary>
        public string IOMFile
        {
            #region GET
            get
            {
                return this.strIOMFile;
            }
            #endregion

            #region SET
            set
            {
                this.strIOMFile = value;
            }
            #endregion
        }

        /// <summary>
        /// User Attribute
        /// </summary>
        public uint UAID
        {
            #region GET
            get
            {
                return this.u32UAID;
            }
            #endregion

            #region SET
            set
            {
                this.u32UAID = value;
            }
            #endregion
        }

        /// <summary>
        /// Factor
        /// </summary>
        public uint Facter
        {
            #region GET
            get
            {
                return this.nFacter;
            }
            #endregion

            #region SET
            set
            {
                this.nFacter = value;
            }
            #endregion
        }
    }
    ///////////////////////////////////////////////////////////////////////
    /////End of BKElemTbl.h : Common Engineering Element data structure// ||
    /////////////////////////////////////////////////////////////////////// |
    ///////////////////////////////////////////////////////////////////////

    ///////////////////////////////////////////////////////////////////////
    /////Start of BKETagTbl.h : Common Engineering Tag data structure// ||||
    /////////////////////////////////////////////////////////////////////// |
    /// <summary>
    /// Tag Table
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 8)]
    public struct VPBKETagTbl
    {
        /// <summary>
        /// As in the element table, these string fields have no MarshalAs and marshal as ANSI
        /// string pointers. This record repeats the area, file, instance and category fields of the
        /// element table, adds a station name, and has no numeric fields beyond InstNum and
        /// InstCategory.
        /// </summary>
        private string strStationName;
        private string strAreaName;
        private string strFileName;		// CMP & CRITERIA

        private string strTagName;		    // main
        private string strTagType;		    // sub1

        private string strInstName;
        private uint u32InstNum;

        private uint u32InstCategory;

        private string strTagComment;
        /// <summary>
        /// Station Name
        /// </summary>
        public string StationName
        {
            #region GET
            // Accessors are plain pass-through like those of VPBKEElemTbl, and the same struct
            // copy rule applies: an edit made on a copy must be stored back.
            get
            {
                return this.strStationName;
            }
            #endregion

            #region SET
            set
            {
                this.strStationName = value;
            }
            #endregion
        }

        /// <summary>
        /// Area Name
        /// </summary>
        public string AreaName
        {
            #region GET
            get
            {
                return this.strAreaName;
            }
            #endregion

            #region SET
            set
            {
                this.strAreaName = value;
            }
            #endregion
        }

        /// <summary>
        /// FileName
        /// </summary>
        public string FileName
        {
            #region GET
            get
            {
                return this.strFileName;
            }
            #endregion

            #region SET
            set
            {
                this.strFileName = value;
            }
            #endregion
        }

        /// <summary>
        /// Tag Name
        /// </summary>
        public string TagName
        {
            #region GET
            get
            {
                return this.strTagName;
            }
            #endregion

            #region SET
            set
            {
                this.strTagName = value;
            }
            #endregion
        }

        /// <summary>
        /// Tag Type
        /// </summary>
        public string TagType
        {
            #region GET
            get
            {
                return this.strTagType;
            }
            #endregion

            #region SET
            set
            {
                this.strTagType = value;
            }
            #endregion
        }

        /// <summary>
        /// Instance Name
        /// </summary>
        public string InstName
        {
            #region GET
            get
            {
                return this.strInstName;
            }
            #endregion

            #region SET
            set
            {
                this.strInstName = value;
            }
            #endregion
        }

        /// <summary>
        /// Instance Number
        /// </summary>
        public uint InstNum
        {
            #region GET
            get
            {
                return this.u32InstNum;
            }
            #endregion

            #region SET
            set
            {
                this.u32InstNum = value;
            }
            #endregion
        }

        /// <summary>
        /// Instance Category
        /// </summary>
        public uint InstCategory
        {
            #region GET
            get
            {
                return this.u32InstCategory;
            }
            #endregion

            #region SET
            set
            {
                this.u32InstCategory = value;
            }
            #endregion
        }

        /// <summary>
        /// Comment
        /// </summary>
        public string TagComment
        {
            #region GET
            get
            {
                return this.strTagComment;
            }
            #endregion

            #region SET
            set
            {
                this.strTagComment = value;
            }
            #endregion
        }
    }
    ///////////////////////////////////////////////////////////////////////
    /////End of BKETagTbl.h : Common Engineering Tag data structure// ||||
    /////////////////////////////////////////////////////////////////////// |
    ///////////////////////////////////////////////////////////////////////

    ///////////////////////////////////////////////////////////////////////
    /////Struct BKEBcvStnConstTbl to a record in BCVSTNCONST.DAT file// |||
    /////////////////////////////////////////////////////////////////////// |
    ///////////////////////////////////////////////////////////////////////
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
    public struct BKEBcvStnConstTbl
    {
        /// <summary>
        /// Unlike the two tables above, text here is stored inline as fixed ByValArray buffers, so
        /// the marshaled record has a fixed size. With Pack = 4 the fields land at stationName 0,
        /// stationType 8, stationMode 16, the three shorts at 18, 20 and 22, domainNo 24, stationNo
        /// 28, componentNo 32 and bcvcomment 36, with the twelve uints from 60, giving 108 bytes
        /// per record.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        byte[] stationName;           // Station Name

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        byte[] stationType;           // Station Type

        /// <summary>
        /// These two raw bytes are exposed only through StationMode as a byte copy, not as a
        /// string.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        byte[] stationMode;           // Station Mode

        /// <summary>
        /// The three shorts fill bytes 18 to 23 exactly, so domainNo starts on a 4-byte boundary at
        /// 24 without padding; inserting or widening a field here shifts every later offset and
        /// breaks reading of the 108-byte record.
        /// </summary>
        public short acklsTimeInval;       // Ack. Less Time Interval
        public short acklsTimeRcv;         // Ack. Less Time Recover
        public short acklsOpnNo;           // Ack. Less Operation No.

        public uint domainNo;             // Domain No.
        public uint stationNo;            // Station No.

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        byte[] componentNo;           // ALSXX Component No.

        /// <summary>
        /// This 24-byte buffer starts at offset 36 and is exposed as text through Description.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
        byte[] bcvcomment;             // description/comment

        public uint lowStationDomainNo;   // Upper in Level No.
        public uint lowStationNo;         // Upper in Level No.
        public uint fcsMessageToUp;       // n/n/receiving FCS/ call-up
        public uint fcsMessageToLow;      // n/n/    FCS/ inform P/U
        public uint hisMessageToUp;       // n/n/    EBV.HIS call-up
        public uint hisMessageToLow;      // n/n/    EBV.HIS commands
        public uint selfMessageToUp;      // n/n/    BCV call-up
        public uint selfMessageToLow;     // n/n/    BCV P/U
        public uint systemtimeToUp;       // n/n/    Time Ref.
        public uint systemtimeToLow;      // n/n/    Time Ref.
        public uint tcpipCommunicate;     // TCP/IP(vnet/IP)
        public uint vnetipToUpDomain;     // MFV top level node of domain

        /// <summary>
        /// The name of BKEBcvStnConstTbl
        /// </summary>
        public string StationName
        {
            // Array fields are null in a default-constructed struct and are filled only when a
            // record is marshaled in, so this getter returns null until then; otherwise it
            // converts the 8 name bytes with DataMarshal.ByteArrayToString.
            get
            {
                if (stationName != null)
                {
                    return DataMarshal.ByteArrayToString(stationName);
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// The description string of BKEBcvStnConstTbl
        /// </summary>
        public string Description
        {
            // Uses the same null guard as StationName, applied to the 24-byte comment buffer.
            get
            {
                if (bcvcomment != null)
                {
                    return DataMarshal.ByteArrayToString(bcvcomment);
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// The type of BKEBcvStnConstTbl
        /// </summary>
        public string StationType
        {
            // Uses the same null guard as StationName, applied to the 8-byte type buffer.
            get
            {
                if (stationType != null)
                {
                    return DataMarshal.ByteArrayToString(stationType);
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// The mode of BKEBcvStnConstTbl
        /// </summary>
        public byte[] StationMode
        {
            // Copies exactly two bytes into a new array so the caller cannot write through to
            // stationMode, whose reference every copy of this struct shares. Unlike the string
            // getters it has no null check, so it needs a marshaled record whose array holds at
            // least two elements.
            get
            {
                byte[] stnmMode = new byte[2];
                for (int i = 0; i < 2; i++)
                {
                    stnmMode[i] = stationMode[i];
                }
                return stnmMode;
            }
        }

        /// <summary>
        /// The component number of ALSXX Component
        /// </summary>
        public string ComponentNumber
        {
            // Uses the same null guard as StationName, applied to the 4-byte component buffer.
            get
            {
                if (componentNo != null)
                {
                    return DataMarshal.ByteArrayToString(componentNo);
                }
                else
                    return null;
            }
        }
    }
    ///////////////////////////////////////////////////////////////////
    /////End of Struct BKEBcvStnConstTbl to a record in// ||||||||||||
    /////       BCVSTNCONST.DAT file////////////////////// ||||||||||||
    ///////////////////////////////////////////////////////////////////

    ///////////////////////////////////////////////////////////////////
    //// Start of BCV_ENET_TBL in BKEBcvStnConstTbl2 struct /////////// |
    ///////////////////////////////////////////////////////////////////
    /// <summary>
    /// BCV_ENET_TBL
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
    public struct BCVENetTbl
    {

        /// <summary>
        /// All four fields are byte buffers, so Pack = 4 adds no padding: szHostName sits at 0,
        /// reserved1 at 10, szIpAddr at 16 and szSubNetMask at 32, for 48 bytes in total. Together
        /// with reserved1, the host name slot spans 16 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        byte[] szHostName;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        byte[] reserved1;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        byte[] szIpAddr;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        byte[] szSubNetMask;

        /// <summary>
        /// Host Name
        /// </summary>
        public byte[] HostName
        {
            // Returns a fresh 10-byte copy rather than a string, so any terminator or trailing
            // bytes inside the buffer reach the caller unchanged. szHostName must already be
            // filled with at least 10 elements, because there is no null check.
            get
            {
                byte[] bytes = new byte[10];
                for (int i = 0; i < 10; i++)
                {
                    bytes[i] = szHostName[i];
                }
                return bytes;
            }
        }

        /// <summary>
        /// IP Address: nnn.nnn.nnn.nnn<null>
        /// </summary>
        public byte[] IPAddress
        {
            get
            {
                // The 16 bytes fit a dotted address of up to fifteen characters plus its
                // terminator. The whole buffer is copied, including anything after the terminator.
                byte[] bytes = new byte[16];
                for (int i = 0; i < 16; i++)
                {
                    bytes[i] = szIpAddr[i];
                }
                return bytes;
            }
        }

        /// <summary>
        /// SubNetMask
        /// </summary>
        public byte[] SubNetMask
        {
            get
            {
                // Uses the same 16-byte copy as IPAddress, taken from the subnet mask buffer.
                byte[] bytes = new byte[16];
                for (int i = 0; i < 16; i++)
                {
                    bytes[i] = szSubNetMask[i];
                }
                return bytes;
            }
        }
    };
    /////////////////////////////////////////////////////////////////
    //// End of BCV_ENET_TBL in BKEBcvStnConstTbl2 struct /////////// |
    /////////////////////////////////////////////////////////////////

    ///////////////////////////////////////////////////////////////////
    //// Start of BKEBcvStnConstTbl2 struct ////////////////////////// |
    ///////////////////////////////////////////////////////////////////
    /// <summary>
    /// BKEBcvStnConstTbl2
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
    public struct BKEBcvStnConstTbl2
    {
        /// <summary>
        /// Offsets under Pack = 4 are szStnNickName 0, reserved1 10, szStnDisplay 16, reserved2 34,
        /// heavy_load_index 48, reserved3 52, the inline BCVENetTbl 64 to 111, the four single
        /// bytes 112 to 115, and bcvuOptionDef from 116. The reserved arrays hold these positions,
        /// so removing one moves every later field.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        byte[] szStnNickName;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        byte[] reserved1;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 18)]
        byte[] szStnDisplay;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 14)]
        byte[] reserved2;

        public uint heavy_load_index;		//Input as index for Dual LAN switch function

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        byte[] reserved3;

        /// <summary>
        /// This struct is embedded by value, so its 48 bytes are marshaled inline inside this
        /// record, not as a pointer; a change to BCVENetTbl's size would shift bcvActMode and
        /// everything after it.
        /// </summary>
        public BCVENetTbl BCVENetTbl;		//OPC Server and DCOM ConfigUration

        public byte bcvActMode;
        public byte broadcastSpec;
        public byte virtualDLT;
        public byte reserved4;

        /// <summary>
        /// Option bit definition
        /// </summary>
        public BKEBcvuOptionDef bcvuOptionDef;

        /// <summary>
        /// These are 76 trailing reserved bytes, so the whole record is 116 bytes plus the size of
        /// BKEBcvuOptionDef plus these 76.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 76)]
        byte[] reserved5;

        /// <summary>
        /// Station Nick Name of BKEBcvStnConstTbl2
        /// </summary>
        public string StationNickName
        {
            // Returns null while the buffer is unset, as in a default struct; otherwise it returns
            // the conversion of all 10 nickname bytes.
            get
            {
                if (szStnNickName != null)
                {
                    return DataMarshal.ByteArrayToString(szStnNickName);
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// Display mode during booting of BKEBcvStnConstTbl2
        /// </summary>
        public string StatusDisplay
        {
            // Uses the same null guard as StationNickName, applied to the 18-byte display buffer
            // at offset 16.
            get
            {
                if (szStnDisplay != null)
                {
                    return DataMarshal.ByteArrayToString(szStnDisplay);
                }
                else
                    return null;
            }
        }
    };
    /////////////////////////////////////////////////////////////////
    //// End of BKEBcvStnConstTbl2 struct //////////////////////////// |
    /////////////////////////////////////////////////////////////////

    //////////////////////////////////////////////////////////////////
    //// BKEPlantClassRecord struct //////////////////////////////////// |
    //////////////////////////////////////////////////////////////////
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct BKEPlantClassRecord
    {
        /// <summary>
        /// With Pack = 1 nothing is padded: plantName sits at 0, PlantNo at 16, PlantType at 18,
        /// dummy at 20, ParentPlantName at 24 and comment at 40, for 64 bytes per record.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        byte[] plantName;     // name of plant or area
        public short PlantNo;		// plant number
        public short PlantType;	// plant type
        /// <summary>
        /// These four bytes keep ParentPlantName at offset 24; dropping them would move both later
        /// buffers 4 bytes down and misread every record.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        byte[] dummy;		// reserved for alignment

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        byte[] ParentPlantName;	// parent plant name
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
        byte[] comment;		// your comment here

        /// <summary>
        /// Name of plant
        /// </summary>
        public byte[] PlantName
        {
            // Unlike the station tables, the getters here return raw byte copies rather than
            // strings, so the caller must decode and trim them. None of them checks for null, so
            // the record must come from marshaling.
            get
            {
                byte[] bytes = new byte[16];
                for (int i = 0; i < 16; i++)
                {
                    bytes[i] = plantName[i];
                }
                return bytes;
            }
        }

        /// <summary>
        /// Name of upper equipment
        /// </summary>
        public byte[] UpperEquipment
        {
            // Copies the 16 bytes of ParentPlantName in the same way PlantName copies plantName;
            // the property name differs from the field name.
            get
            {
                byte[] bytes = new byte[16];
                for (int i = 0; i < 16; i++)
                {
                    bytes[i] = ParentPlantName[i];
                }
                return bytes;
            }
        }

        /// <summary>
        /// comment of plant
        /// </summary>
        public byte[] Description
        {
            // Copies all 24 comment bytes into a new array, so the result is exactly 24 bytes long
            // whatever text it holds.
            get
            {
                byte[] bytes = new byte[24];
                for (int i = 0; i < 24; i++)
                {
                    bytes[i] = comment[i];
                }
                return bytes;
            }
        }
    };

    /// <summary>
    /// Pack = 1 gives a 48-byte item record. dataItemName sits at 0, Array1 at 8, Array2 at 10, the
    /// four type and size bytes at 12 to 15 and CheckMethod at 16. The eighteen single-byte fields
    /// fill 20 to 37, followed by DataControl at 38, Address1 at 40, Address2 at 42, AuxPtr1 at 44
    /// and AuxPtr2 at 46.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct OdtItemData
    {
        /// <summary>
        /// This field is private, so its 8 raw bytes are reachable only as text through
        /// DataItemName.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        private byte[] dataItemName;         // また…はパラメタ名(ASCII)

        public ushort Array1;
        public ushort Array2;
        public byte DataType;	// data type
        public byte DataSize;	// データサイズ

        public byte FcsdType;	// データ型
        public byte FcsdSize;	// データサイズ

        /// <summary>
        /// This is a public array field, unlike the private buffers elsewhere, so a caller can
        /// write into it. Because struct copies share the same array reference, such a write shows
        /// in every copy of the record.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] CheckMethod;		// user check method(ASCII)

        public byte EngUnitType;
        public byte EngUnitCode;	// supplement table
        public byte Figure;
        public byte Format;

        public byte DispForm;
        public byte AuxII25;
        public byte DPType;	// DEVIATION PRINT type
        public byte DPNo;		// DEVIATION PRINT number

        public byte XPosition;	// X-axis position
        public byte YPosition;	// Y-axis position
        public byte IncDecMethod;
        public byte ManipulateValue;

        public byte AccessLevel;
        public byte AuxII33;
        public byte TrendGather;
        public byte TrendType;

        public byte DataConv;
        public byte TableNo;
        /// <summary>
        /// DataControl is a two-byte field at offset 38. With Pack = 1 it follows TableNo directly,
        /// and its even offset comes from the eighteen single bytes before it, not from padding.
        /// </summary>
        public ushort DataControl;			// fix,cmm,cas ...

        public ushort Address1;
        public ushort Address2;

        public ushort AuxPtr1;		// reserved by FCS for future revision
        public ushort AuxPtr2;

        /// <summary>
        /// Data Item Name of OdtItemData
        /// </summary>
        public string DataItemName
        {
            // Uses the same null guard as the station getters: it returns null while the buffer is
            // unset, and otherwise converts the 8 name bytes with DataMarshal.ByteArrayToString.
            get
            {
                if (dataItemName != null)
                {
                    return DataMarshal.ByteArrayToString(dataItemName);
                }
                return null;
            }
        }
    };
}
