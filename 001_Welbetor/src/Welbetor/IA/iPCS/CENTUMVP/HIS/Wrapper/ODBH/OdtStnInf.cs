/*
 * Holds one station-information record in a form that can be marshaled to and from unmanaged
 * memory. Text and reserved areas are fixed-length byte arrays, and the numeric fields sit between
 * them in declaration order. String properties turn the text arrays into strings and back through
 * DataMarshal, and every other property reads or writes its field directly. Equality and hashing
 * both look at text fields through their decoded strings rather than through array references.
 * Because of that, two records built separately with the same text compare equal and hash alike.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH
{
	/// <summary>
	/// A struct has sequential layout by default, so the order, types and SizeConst values of the
	/// fields below set the unmanaged layout; moving, resizing or inserting a field shifts every
	/// later offset. In a default-constructed value every array field is null.
	/// </summary>
	public struct OdtStnInf
	{
		/// <summary>
		/// Each text field's SizeConst matches the length its property setter allocates; here
		/// StnName creates an 8-byte array, so the two numbers must change together.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		internal byte[] stnName;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		internal byte[] stnType;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
		internal byte[] description;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		internal byte[] plantName;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		internal byte[] vhName;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		internal byte[] etName;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		internal byte[] miName;

		/// <summary>
		/// The numeric block starts here, after the seven text arrays, which take 8+8+24+8+8+8+8 =
		/// 72 bytes; these uint fields then take four bytes each in the order written.
		/// </summary>
		private uint vhAddr;

		private uint etAddr;

		private uint miAddr;

		private uint stnCode;

		private uint vhNetMask;

		private uint miNetMask;

		private uint areaPointer;

		private uint areaNumber;

		private uint areaMaxNo;

		private uint subnetMask;

		private ushort stnNo;

		private byte busType;

		private byte busLine;

		private byte accessType;

		private byte onLineMethod;

		private byte loadingMethod;

		private byte backupUnitLoading;

		private byte offLineSave;

		private byte onLineSave;

		private byte reserveRelease;

		/// <summary>
		/// Exposed as Reserved123; the same goes for aux127, aux128 and aux133, which sit between
		/// named flags.
		/// </summary>
		private byte aux123;

		private byte backupUnit;

		private byte defaultUnit;

		private byte powerOnStartAddress;

		private byte aux127;

		private byte ddcCommunication;

		private byte aux128;

		private byte tagList;

		private byte tagListContain;

		private byte tagFileType;

		private byte aux133;

		private byte dioName;

		private byte timerCounterType;

		private byte batchDatabase;

		private byte panelList;

		private byte fastTrend;

		private byte dataFormat;

		private byte cpuType;

		private byte testFunc;

		private byte assignMasterFlag;

		private byte spcWork;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
		internal byte[] statusDisp;

		private uint pgwPointer;

		private ushort stnNo2;

		private ushort numStn;

		private byte busType2;

		private byte busLine2;

		/// <summary>
		/// The two reserved arrays have no string property; Reserved170 and Reserved210 hand out
		/// and store the array object itself, so a caller who changes its bytes changes what this
		/// struct holds.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
		internal byte[] reserved170;

		private uint fcsGenTime;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		internal byte[] anotherStnName;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		internal byte[] engStnType;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		internal byte[] engArea;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
		internal byte[] projectId;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
		internal byte[] tagSuffixId;

		private byte otherPjt;

		private byte forceTagSuffix;

		private byte fsubstance;

		private byte dataSourcePerformance;

		private byte fvdLinkTransmission;

		private byte integratedEngineering;

		/// <summary>
		/// At 46 bytes this is the last field, so any field added after it moves the end of the
		/// layout.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 46)]
		internal byte[] reserved210;

		/// <summary>
		/// Each string property follows the same pattern: the getter decodes the current array and
		/// the setter replaces it with a new buffer of the field's SizeConst length.
		/// </summary>
		public string StnName
		{
			get
			{
				byte[] s = stnName;
				// A default-constructed struct has a null array here, and this returns null
				// instead of calling DataMarshal on it.
				return s == null ? null : DataMarshal.ByteArrayToString(s);
			}
			set
			{
				// Copies of a struct share its array references, so writing a new array instead of
				// filling the old one keeps a copy made earlier from seeing the new text.
				byte[] s = new byte[8];
				stnName = s;
				// The field already points at s, so filling s after the assignment still fills the
				// stored array.
				DataMarshal.StringToByteArray(value, s);
			}
		}

		public string StnType
		{
			get
			{
				byte[] s = stnType;
				return s == null ? null : DataMarshal.ByteArrayToString(s);
			}
			set
			{
				byte[] s = new byte[8];
				stnType = s;
				DataMarshal.StringToByteArray(value, s);
			}
		}

		public string Description
		{
			get
			{
				byte[] s = description;
				return s == null ? null : DataMarshal.ByteArrayToString(s);
			}
			set
			{
				// Description is the longest text field, at 24 bytes instead of 8.
				byte[] s = new byte[24];
				description = s;
				DataMarshal.StringToByteArray(value, s);
			}
		}

		public string PlantName
		{
			get
			{
				byte[] s = plantName;
				return s == null ? null : DataMarshal.ByteArrayToString(s);
			}
			set
			{
				byte[] s = new byte[8];
				plantName = s;
				DataMarshal.StringToByteArray(value, s);
			}
		}

		public string VhName
		{
			get
			{
				byte[] s = vhName;
				return s == null ? null : DataMarshal.ByteArrayToString(s);
			}
			set
			{
				byte[] s = new byte[8];
				vhName = s;
				DataMarshal.StringToByteArray(value, s);
			}
		}

		public string EtName
		{
			get
			{
				byte[] s = etName;
				return s == null ? null : DataMarshal.ByteArrayToString(s);
			}
			set
			{
				byte[] s = new byte[8];
				etName = s;
				DataMarshal.StringToByteArray(value, s);
			}
		}

		public string MiName
		{
			get
			{
				byte[] s = miName;
				return s == null ? null : DataMarshal.ByteArrayToString(s);
			}
			set
			{
				byte[] s = new byte[8];
				miName = s;
				DataMarshal.StringToByteArray(value, s);
			}
		}

		/// <summary>
		/// The numeric properties below only pass values through; they check no range, so any value
		/// of the field's type is stored as given.
		/// </summary>
		public uint VhAddr
		{
			get
			{
				return vhAddr;
			}
			set
			{
				vhAddr = value;
			}
		}

		public uint EtAddr
		{
			get
			{
				return etAddr;
			}
			set
			{
				etAddr = value;
			}
		}

		public uint MiAddr
		{
			get
			{
				return miAddr;
			}
			set
			{
				miAddr = value;
			}
		}

		public uint StnCode
		{
			get
			{
				return stnCode;
			}
			set
			{
				stnCode = value;
			}
		}

		public uint VhNetMask
		{
			get
			{
				return vhNetMask;
			}
			set
			{
				vhNetMask = value;
			}
		}

		public uint MiNetMask
		{
			get
			{
				return miNetMask;
			}
			set
			{
				miNetMask = value;
			}
		}

		public uint AreaPointer
		{
			get
			{
				return areaPointer;
			}
			set
			{
				areaPointer = value;
			}
		}

		public uint AreaNumber
		{
			get
			{
				return areaNumber;
			}
			set
			{
				areaNumber = value;
			}
		}

		public uint AreaMaxNo
		{
			get
			{
				return areaMaxNo;
			}
			set
			{
				areaMaxNo = value;
			}
		}

		public uint SubnetMask
		{
			get
			{
				return subnetMask;
			}
			set
			{
				subnetMask = value;
			}
		}

		public ushort StnNo
		{
			get
			{
				return stnNo;
			}
			set
			{
				stnNo = value;
			}
		}

		public byte BusType
		{
			get
			{
				return busType;
			}
			set
			{
				busType = value;
			}
		}

		public byte BusLine
		{
			get
			{
				return busLine;
			}
			set
			{
				busLine = value;
			}
		}

		public byte AccessType
		{
			get
			{
				return accessType;
			}
			set
			{
				accessType = value;
			}
		}

		public byte OnLineMethod
		{
			get
			{
				return onLineMethod;
			}
			set
			{
				onLineMethod = value;
			}
		}

		public byte LoadingMethod
		{
			get
			{
				return loadingMethod;
			}
			set
			{
				loadingMethod = value;
			}
		}

		public byte BackupUnitLoading
		{
			get
			{
				return backupUnitLoading;
			}
			set
			{
				backupUnitLoading = value;
			}
		}

		public byte OffLineSave
		{
			get
			{
				return offLineSave;
			}
			set
			{
				offLineSave = value;
			}
		}

		public byte OnLineSave
		{
			get
			{
				return onLineSave;
			}
			set
			{
				onLineSave = value;
			}
		}

		public byte ReserveRelease
		{
			get
			{
				return reserveRelease;
			}
			set
			{
				reserveRelease = value;
			}
		}

		/// <summary>
		/// The Reserved-named byte properties are backed by the aux fields and behave like every
		/// other byte property.
		/// </summary>
		public byte Reserved123
		{
			get
			{
				return aux123;
			}
			set
			{
				aux123 = value;
			}
		}

		public byte BackupUnit
		{
			get
			{
				return backupUnit;
			}
			set
			{
				backupUnit = value;
			}
		}

		public byte DefaultUnit
		{
			get
			{
				return defaultUnit;
			}
			set
			{
				defaultUnit = value;
			}
		}

		public byte PowerOnStartAddress
		{
			get
			{
				return powerOnStartAddress;
			}
			set
			{
				powerOnStartAddress = value;
			}
		}

		public byte Reserved127
		{
			get
			{
				return aux127;
			}
			set
			{
				aux127 = value;
			}
		}

		public byte DDCCommunication
		{
			get
			{
				return ddcCommunication;
			}
			set
			{
				ddcCommunication = value;
			}
		}

		public byte Reserved128
		{
			get
			{
				return aux128;
			}
			set
			{
				aux128 = value;
			}
		}

		public byte TagList
		{
			get
			{
				return tagList;
			}
			set
			{
				tagList = value;
			}
		}

		public byte TagListContain
		{
			get
			{
				return tagListContain;
			}
			set
			{
				tagListContain = value;
			}
		}

		public byte TagFileType
		{
			get
			{
				return tagFileType;
			}
			set
			{
				tagFileType = value;
			}
		}

		public byte Reserved133
		{
			get
			{
				return aux133;
			}
			set
			{
				aux133 = value;
			}
		}

		public byte DIOName
		{
			get
			{
				return dioName;
			}
			set
			{
				dioName = value;
			}
		}

		public byte TimerCounterType
		{
			get
			{
				return timerCounterType;
			}
			set
			{
				timerCounterType = value;
			}
		}

		public byte BatchDatabase
		{
			get
			{
				return batchDatabase;
			}
			set
			{
				batchDatabase = value;
			}
		}

		public byte PanelList
		{
			get
			{
				return panelList;
			}
			set
			{
				panelList = value;
			}
		}

		public byte FastTrend
		{
			get
			{
				return fastTrend;
			}
			set
			{
				fastTrend = value;
			}
		}

		public byte DataFormat
		{
			get
			{
				return dataFormat;
			}
			set
			{
				dataFormat = value;
			}
		}

		public byte CPUType
		{
			get
			{
				return cpuType;
			}
			set
			{
				cpuType = value;
			}
		}

		public byte TestFunc
		{
			get
			{
				return testFunc;
			}
			set
			{
				testFunc = value;
			}
		}

		public byte AssignMasterFlag
		{
			get
			{
				return assignMasterFlag;
			}
			set
			{
				assignMasterFlag = value;
			}
		}

		public byte SpcWork
		{
			get
			{
				return spcWork;
			}
			set
			{
				spcWork = value;
			}
		}

		/// <summary>
		/// StatusDisp is a 16-byte text field placed after the byte flags, not beside the other
		/// text fields.
		/// </summary>
		public string StatusDisp
		{
			get
			{
				byte[] s = statusDisp;
				return s == null ? null : DataMarshal.ByteArrayToString(s);
			}
			set
			{
				byte[] s = new byte[16];
				statusDisp = s;
				DataMarshal.StringToByteArray(value, s);
			}
		}

		public uint PGWPointer
		{
			get
			{
				return pgwPointer;
			}
			set
			{
				pgwPointer = value;
			}
		}

		public ushort StnNo2
		{
			get
			{
				return stnNo2;
			}
			set
			{
				stnNo2 = value;
			}
		}

		public ushort NumStn
		{
			get
			{
				return numStn;
			}
			set
			{
				numStn = value;
			}
		}

		public byte BusType2
		{
			get
			{
				return busType2;
			}
			set
			{
				busType2 = value;
			}
		}

		public byte BusLine2
		{
			get
			{
				return busLine2;
			}
			set
			{
				busLine2 = value;
			}
		}

		/// <summary>
		/// No length check happens here; the marshaled layout expects 2 bytes, and a null array
		/// compares equal only to another null in Equals.
		/// </summary>
		public byte[] Reserved170
		{
			get
			{
				return reserved170;
			}
			set
			{
				reserved170 = value;
			}
		}

		public uint FCSGenTime
		{
			get
			{
				return fcsGenTime;
			}
			set
			{
				fcsGenTime = value;
			}
		}

		public string AnotherStnName
		{
			get
			{
				byte[] s = anotherStnName;
				return s == null ? null : DataMarshal.ByteArrayToString(s);
			}
			set
			{
				byte[] s = new byte[8];
				anotherStnName = s;
				DataMarshal.StringToByteArray(value, s);
			}
		}

		public string ENGStnType
		{
			get
			{
				byte[] s = engStnType;
				return s == null ? null : DataMarshal.ByteArrayToString(s);
			}
			set
			{
				byte[] s = new byte[8];
				engStnType = s;
				DataMarshal.StringToByteArray(value, s);
			}
		}

		public string ENGArea
		{
			get
			{
				byte[] s = engArea;
				return s == null ? null : DataMarshal.ByteArrayToString(s);
			}
			set
			{
				byte[] s = new byte[8];
				engArea = s;
				DataMarshal.StringToByteArray(value, s);
			}
		}

		/// <summary>
		/// ProjectId and TagSuffixId have 2-byte buffers, so their strings come from just two
		/// bytes.
		/// </summary>
		public string ProjectId
		{
			get
			{
				byte[] s = projectId;
				return s == null ? null : DataMarshal.ByteArrayToString(s);
			}
			set
			{
				byte[] s = new byte[2];
				projectId = s;
				DataMarshal.StringToByteArray(value, s);
			}
		}

		public string TagSuffixId
		{
			get
			{
				byte[] s = tagSuffixId;
				return s == null ? null : DataMarshal.ByteArrayToString(s);
			}
			set
			{
				byte[] s = new byte[2];
				tagSuffixId = s;
				DataMarshal.StringToByteArray(value, s);
			}
		}

		public byte OtherPjt
		{
			get
			{
				return otherPjt;
			}
			set
			{
				otherPjt = value;
			}
		}

		public byte ForceTagSuffix
		{
			get
			{
				return forceTagSuffix;
			}
			set
			{
				forceTagSuffix = value;
			}
		}

		public byte FSubstance
		{
			get
			{
				return fsubstance;
			}
			set
			{
				fsubstance = value;
			}
		}

		public byte DataSourcePerformance
		{
			get
			{
				return dataSourcePerformance;
			}
			set
			{
				dataSourcePerformance = value;
			}
		}

		public byte FVDLinkTransmission
		{
			get
			{
				return fvdLinkTransmission;
			}
			set
			{
				fvdLinkTransmission = value;
			}
		}

		public byte IntegratedEngineering
		{
			get
			{
				return integratedEngineering;
			}
			set
			{
				integratedEngineering = value;
			}
		}

		public byte[] Reserved210
		{
			get
			{
				return reserved210;
			}
			set
			{
				reserved210 = value;
			}
		}

		/// <summary>
		/// The hash combines every numeric field with the decoded string of each text array, and a
		/// null array adds 0. The reserved arrays are left out, which keeps the hash consistent
		/// with Equals, because two values that Equals treats as equal always agree on everything
		/// that is hashed.
		/// </summary>
		public override int GetHashCode()
		{
			// Hashing the decoded strings instead of the array references matches Equals. Two
			// separately built records with the same names then get the same hash, while
			// reference-based array hashes would differ.
			return this.accessType.GetHashCode() ^ this.areaMaxNo.GetHashCode() ^ this.areaNumber.GetHashCode() ^ this.areaPointer.GetHashCode() ^ this.assignMasterFlag.GetHashCode() ^ this.aux123.GetHashCode() ^ this.aux127.GetHashCode() ^ this.aux128.GetHashCode() ^ this.aux133.GetHashCode() ^ this.backupUnit.GetHashCode() ^ this.backupUnitLoading.GetHashCode() ^ this.batchDatabase.GetHashCode() ^ this.busLine.GetHashCode() ^ this.busLine2.GetHashCode() ^ this.busType.GetHashCode() ^ this.busType2.GetHashCode() ^ this.cpuType.GetHashCode() ^ this.dataFormat.GetHashCode() ^ this.dataSourcePerformance.GetHashCode() ^ this.ddcCommunication.GetHashCode() ^ this.defaultUnit.GetHashCode() ^ this.dioName.GetHashCode() ^ this.etAddr.GetHashCode() ^ this.fastTrend.GetHashCode() ^ this.fcsGenTime.GetHashCode() ^ this.forceTagSuffix.GetHashCode() ^ this.fsubstance.GetHashCode() ^ this.fvdLinkTransmission.GetHashCode() ^ this.integratedEngineering.GetHashCode() ^ this.loadingMethod.GetHashCode() ^ this.miAddr.GetHashCode() ^ this.miNetMask.GetHashCode() ^ this.numStn.GetHashCode() ^ this.offLineSave.GetHashCode() ^ this.onLineMethod.GetHashCode() ^ this.onLineSave.GetHashCode() ^ this.otherPjt.GetHashCode() ^ this.panelList.GetHashCode() ^ this.pgwPointer.GetHashCode() ^ this.powerOnStartAddress.GetHashCode() ^ this.reserveRelease.GetHashCode() ^ this.spcWork.GetHashCode() ^ this.stnCode.GetHashCode() ^ this.stnNo.GetHashCode() ^ this.stnNo2.GetHashCode() ^ this.subnetMask.GetHashCode() ^ this.tagFileType.GetHashCode() ^ this.tagList.GetHashCode() ^ this.tagListContain.GetHashCode() ^ this.testFunc.GetHashCode() ^ this.timerCounterType.GetHashCode() ^ this.vhAddr.GetHashCode() ^ this.vhNetMask.GetHashCode() ^ (this.anotherStnName == null ? 0 : DataMarshal.ByteArrayToString(this.anotherStnName).GetHashCode()) ^ (this.description == null ? 0 : DataMarshal.ByteArrayToString(this.description).GetHashCode()) ^ (this.engArea == null ? 0 : DataMarshal.ByteArrayToString(this.engArea).GetHashCode()) ^ (this.engStnType == null ? 0 : DataMarshal.ByteArrayToString(this.engStnType).GetHashCode()) ^ (this.etName == null ? 0 : DataMarshal.ByteArrayToString(this.etName).GetHashCode()) ^ (this.miName == null ? 0 : DataMarshal.ByteArrayToString(this.miName).GetHashCode()) ^ (this.plantName == null ? 0 : DataMarshal.ByteArrayToString(this.plantName).GetHashCode()) ^ (this.projectId == null ? 0 : DataMarshal.ByteArrayToString(this.projectId).GetHashCode()) ^ (this.statusDisp == null ? 0 : DataMarshal.ByteArrayToString(this.statusDisp).GetHashCode()) ^ (this.stnName == null ? 0 : DataMarshal.ByteArrayToString(this.stnName).GetHashCode()) ^ (this.stnType == null ? 0 : DataMarshal.ByteArrayToString(this.stnType).GetHashCode()) ^ (this.tagSuffixId == null ? 0 : DataMarshal.ByteArrayToString(this.tagSuffixId).GetHashCode()) ^ (this.vhName == null ? 0 : DataMarshal.ByteArrayToString(this.vhName).GetHashCode());
		}

		/// <summary>
		/// Text fields compare by their decoded strings, as in GetHashCode, and the reserved bytes by
		/// content; the copy then takes these arrays, so ValueType.Equals compares the other fields.
		/// </summary>
		public override bool Equals(object obj)
		{
			// A null, or a boxed value of any other type, is never equal.
			if (!(obj is OdtStnInf))
			{
				return false;
			}
			// Unboxing gives a private copy, so the array assignments below change only this local
			// and never the caller's boxed value.
			OdtStnInf other = (OdtStnInf)obj;
			// Text fields go through their properties, so a null array reads as a null string, and
			// two nulls count as equal under string inequality. The reserved arrays compare by
			// element values through StructuralEqualityComparer, which also treats two nulls as
			// equal.
			if (this.StnName != other.StnName || this.StnType != other.StnType || this.Description != other.Description ||
				this.PlantName != other.PlantName || this.VhName != other.VhName || this.EtName != other.EtName ||
				this.MiName != other.MiName || this.StatusDisp != other.StatusDisp || this.AnotherStnName != other.AnotherStnName ||
				this.ENGStnType != other.ENGStnType || this.ENGArea != other.ENGArea || this.ProjectId != other.ProjectId ||
				this.TagSuffixId != other.TagSuffixId ||
				!StructuralComparisons.StructuralEqualityComparer.Equals(this.reserved170, other.reserved170) ||
				!StructuralComparisons.StructuralEqualityComparer.Equals(this.reserved210, other.reserved210))
			{
				return false;
			}
			// ValueType.Equals compares array fields by reference, so two equal arrays allocated
			// separately would make it return false. The text and reserved arrays were already
			// checked above, so giving the copy the same references means only the numeric fields
			// can still differ.
			other.stnName = this.stnName;
			other.stnType = this.stnType;
			other.description = this.description;
			other.plantName = this.plantName;
			other.vhName = this.vhName;
			other.etName = this.etName;
			other.miName = this.miName;
			other.statusDisp = this.statusDisp;
			other.anotherStnName = this.anotherStnName;
			other.engStnType = this.engStnType;
			other.engArea = this.engArea;
			other.projectId = this.projectId;
			other.tagSuffixId = this.tagSuffixId;
			other.reserved170 = this.reserved170;
			other.reserved210 = this.reserved210;
			// Passing the struct boxes the modified copy, and ValueType.Equals then compares its
			// fields one by one with this instance's fields.
			return base.Equals(other);
		}

		/// <summary>
		/// Both operators call Equals, which boxes arg2, so they follow the same rules of decoded
		/// text and element-wise reserved arrays.
		/// </summary>
		public static bool operator ==(OdtStnInf arg1, OdtStnInf arg2)
		{
			return arg1.Equals(arg2);
		}

		public static bool operator !=(OdtStnInf arg1, OdtStnInf arg2)
		{
			return !arg1.Equals(arg2);
		}
	}
}
