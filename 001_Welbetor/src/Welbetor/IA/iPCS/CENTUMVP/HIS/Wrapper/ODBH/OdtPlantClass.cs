/*
 * Mirrors a 32-byte native plant record for by-value marshaling: a 16-byte name buffer followed by
 * three signed and five unsigned 16-bit fields. PlantName decodes and encodes the buffer through
 * DataMarshal, and Equals and the hash both read it as text so they stay consistent.
 */
namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH
{
#region Using Directives
using System;
using System.Runtime.InteropServices;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;
#endregion

	public struct OdtPlantClass
	{
		
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
		internal Byte[]  plantName;
		private short  plantNo;
		private short  parentNo;
		private short  plantType;
		private UInt16  obsOk;
		private UInt16  opeOk;
		private UInt16  ackOk;
		private UInt16  msgOk;
		private UInt16  sysOk;
		public String PlantName
		{
			get 
			{
				// Null when the buffer was never set or marshaled, as in a default struct.
				return plantName == null ? null : DataMarshal.ByteArrayToString(plantName);				
			}
			set 
			{
				// A fresh 16-byte buffer per set keeps earlier copies of the struct unchanged.
				plantName = new Byte[16];
				DataMarshal.StringToByteArray(value, plantName);
			}
		}
		public Int16 PlantNo
		{
			get { return plantNo; }
			set{ plantNo = value; }
		}
		public Int16 ParentNo
		{
			get { return parentNo; }
			set{ parentNo = value; }
		}
		public Int16 PlantType
		{
			get { return plantType; }
			set{ plantType = value; }
		}
		public UInt16 ObsOK
		{
			get { return obsOk; }
			set{ obsOk = value; }
		}
		public UInt16 OpeOK
		{
			get { return opeOk; }
			set{ opeOk = value; }
		}
		public UInt16 AckOK
		{
			get { return ackOk; }
			set{ ackOk = value; }
		}
		public UInt16 MsgOK
		{
			get { return msgOk; }
			set{ msgOk = value; }
		}
		public UInt16 SysOK
		{
			get { return sysOk; }
			set{ sysOk = value; }
		}
		public override int GetHashCode()
		        {
		            // Uses the same fields as Equals, so equal values hash alike. Unsigned 16-bit
		            // hashes are the values themselves, so ackOk 1 with msgOk 1 gives 1 ^ 1 = 0,
		            // the same as both being 0; Equals still tells them apart.
		            return (PlantName == null ? 0 : PlantName.GetHashCode()) ^ parentNo.GetHashCode() ^ plantNo.GetHashCode() ^ plantType.GetHashCode() ^ ackOk.GetHashCode() ^ msgOk.GetHashCode() ^ opeOk.GetHashCode()
		^ obsOk.GetHashCode() ^ sysOk.GetHashCode();
		        }
		public override bool Equals(object obj)
		        {
		            // Compares plantName as decoded text, as the hash does.
		            if (!(obj is OdtPlantClass))
		                return false;
		            OdtPlantClass other = (OdtPlantClass)obj;
		            // Every field is compared, the name by its decoded text, so differing bytes
		            // that decode alike still match.
		            return PlantName == other.PlantName && plantNo == other.plantNo && parentNo == other.parentNo
		                && plantType == other.plantType && obsOk == other.obsOk && opeOk == other.opeOk
		                && ackOk == other.ackOk && msgOk == other.msgOk && sysOk == other.sysOk;
		        }
		
		 public static bool operator ==(OdtPlantClass arg1, OdtPlantClass arg2)
		{
		            // Equals compares plantName by text, as the hash does.
		            return arg1.Equals(arg2);
		}
		
		        public static bool operator !=(OdtPlantClass arg1, OdtPlantClass arg2)
		{
		            return !arg1.Equals(arg2);
		}
	}
}
