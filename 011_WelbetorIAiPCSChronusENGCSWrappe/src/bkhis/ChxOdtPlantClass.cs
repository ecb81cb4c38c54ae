/*
 * Lays out a plant record for marshaling with native code. A 16-byte ANSI name buffer comes first,
 * then three 16-bit numbers, then five 16-bit permission flags, in field order. The name is kept
 * as raw bytes and converted to or from a string through DataMarshal on each property access.
 */
using System.Runtime.InteropServices;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;

namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper.bkhis
{
	/// <summary>
	/// ChxOdtPlantClass
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct ChxOdtPlantClass
	{
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
		internal byte[] plantName;
		/// <summary>
		/// plantName
		/// </summary>
		public string PlantName
		{
			get
			{
				// A default struct has no buffer yet, so the getter returns null instead of
				// converting.
				byte[] data = this.plantName;
				if (data == null)
				{ return null; }
				return DataMarshal.ByteArrayToString(data);
			}
			set
			{
				// Each set allocates a new zeroed 16-byte buffer before filling it, so no bytes
				// from a longer previous name remain. How a string longer than 16 bytes is handled
				// is up to DataMarshal.
				byte[] data = new byte[16];
				this.plantName = data;
				DataMarshal.StringToByteArray(value, data);
			}
		}
		private short plantNo;
		/// <summary>
		/// プラントボタン番号
		/// </summary>
		public short PlantNo
		{
			get { return this.plantNo; }
			set { this.plantNo = value; }
		}
		private short parentNo;
		/// <summary>
		/// 親プラント番号
		/// </summary>
		public short ParentNo
		{
			get { return this.parentNo; }
			set { this.parentNo = value; }
		}
		private short plantType;
		/// <summary>
		/// プラントの型
		/// </summary>
		public short PlantType
		{
			get { return this.plantType; }
			set { this.plantType = value; }
		}
		private ushort obsOk;
		/// <summary>
		/// 監視操作使用可否フラグ
		/// </summary>
		public ushort ObsOK
		{
			get { return this.obsOk; }
			set { this.obsOk = value; }
		}
		private ushort opeOk;
		/// <summary>
		/// 計器操作操作可否フラグ
		/// </summary>
		public ushort OpeOK
		{
			get { return this.opeOk; }
			set { this.opeOk = value; }
		}
		private ushort ackOk;
		/// <summary>
		/// アラーム確認使用可否フラグ
		/// </summary>
		public ushort AckOK
		{
			get { return this.ackOk; }
			set { this.ackOk = value; }
		}
		private ushort msgOk;
		/// <summary>
		/// メッセージ登録使用可否フラグ
		/// </summary>
		public ushort MsgOK
		{
			get { return this.msgOk; }
			set { this.msgOk = value; }
		}
		private ushort sysOk;
		/// <summary>
		/// システムアラーム登録使用可否フラグ
		/// </summary>
		public ushort SysOK
		{
			get { return this.sysOk; }
			set { this.sysOk = value; }
		}
	}
}
