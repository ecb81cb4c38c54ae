/*
 * Mirrors a fixed-size native project record for by-value marshaling: numbers sit inline and each
 * byte array crosses as exactly its SizeConst elements. Text properties decode and encode those
 * buffers through DataMarshal, while the reserve arrays and the domain table are handed out as the
 * arrays themselves. Equals and GetHashCode both read text in decoded form, so a field added or
 * retyped here must be added to both in step.
 */
namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH
{
#region Using Directives
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;
#endregion

	/// <summary>
	/// With the default sequential layout the record is 384 bytes: 8 for type, id, flag and first
	/// reserve, 40 for the five 8-byte names, 16 for the address, 6 for the two counters, 58
	/// reserved, 128 for the path and 128 for 64 two-byte domain entries.
	/// </summary>
	public struct OdtMultiProject
	{
		private UInt16  projectType;
		
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
		internal Byte[]  projectId;
		private Byte  fcurrent;
		
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
		private Byte[]  reserve1;
		
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		internal Byte[]  project;
		
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		internal Byte[]  projectNickName;
		
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		internal Byte[]  host;
		
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		internal Byte[]  hostNickName;
		
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		internal Byte[]  user;
		
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
		internal Byte[]  iPAddress;
		private UInt32  pjtPoint;
		private UInt16  pjtUAID;
		
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 58)]
		private Byte[]  reserved2;
		
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
		internal Byte[]  projectDBPath;
		
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
		private OdtDomTable[]  domainTable;
		public UInt16 ProjectType
		{
			get { return projectType; }
			set{ projectType = value; }
		}
		public String ProjectId
		{
			get 
			{
				// A default struct holds no arrays, so each text getter returns null until its
				// setter runs or marshaling fills the buffer.
				return projectId == null ? null : DataMarshal.ByteArrayToString(projectId);				
			}
			set 
			{
				// Each set allocates a new buffer instead of writing into the old one, so an
				// earlier copy of this struct keeps its previous text.
				projectId = new Byte[2];
				DataMarshal.StringToByteArray(value, projectId);
			}
		}
		public Byte FCurrent
		{
			get { return fcurrent; }
			set{ fcurrent = value; }
		}
		public Byte[] Reserve1
		{
			// Returns the array itself, not a copy, so writes through it reach every struct copy
			// that shares the reference.
			get { return reserve1; }
			set{ reserve1 = value; }
		}
		public String Project
		{
			get 
			{
				return project == null ? null : DataMarshal.ByteArrayToString(project);				
			}
			set 
			{
				project = new Byte[8];
				DataMarshal.StringToByteArray(value, project);
			}
		}
		public String ProjectNickName
		{
			get 
			{
				return projectNickName == null ? null : DataMarshal.ByteArrayToString(projectNickName);				
			}
			set 
			{
				projectNickName = new Byte[8];
				DataMarshal.StringToByteArray(value, projectNickName);
			}
		}
		public String Host
		{
			get 
			{
				return host == null ? null : DataMarshal.ByteArrayToString(host);				
			}
			set 
			{
				host = new Byte[8];
				DataMarshal.StringToByteArray(value, host);
			}
		}
		public String HostNickName
		{
			get 
			{
				return hostNickName == null ? null : DataMarshal.ByteArrayToString(hostNickName);				
			}
			set 
			{
				hostNickName = new Byte[8];
				DataMarshal.StringToByteArray(value, hostNickName);
			}
		}
		public String User
		{
			get 
			{
				return user == null ? null : DataMarshal.ByteArrayToString(user);				
			}
			set 
			{
				user = new Byte[8];
				DataMarshal.StringToByteArray(value, user);
			}
		}
		public String IPAddress
		{
			get 
			{
				return iPAddress == null ? null : DataMarshal.ByteArrayToString(iPAddress);				
			}
			set 
			{
				iPAddress = new Byte[16];
				DataMarshal.StringToByteArray(value, iPAddress);
			}
		}
		public UInt32 PjtPoint
		{
			get { return pjtPoint; }
			set{ pjtPoint = value; }
		}
		public UInt16 PjtUAID
		{
			get { return pjtUAID; }
			set{ pjtUAID = value; }
		}
		public Byte[] Reserved2
		{
			get { return reserved2; }
			set{ reserved2 = value; }
		}
		public String ProjectDBPath
		{
			get 
			{
				return projectDBPath == null ? null : DataMarshal.ByteArrayToString(projectDBPath);				
			}
			set 
			{
				// Sized to match the 128-byte SizeConst so the marshaled field and the buffer
				// agree.
				projectDBPath = new Byte[128];
				DataMarshal.StringToByteArray(value, projectDBPath);
			}
		}
		public OdtDomTable[] DomainTable
		{
			// Shared the same way as Reserve1; when marshaled this carries 64 entries.
			get { return domainTable; }
			set{ domainTable = value; }
		}
		public override int GetHashCode()
		        {
		            // Only numbers and decoded text feed the hash; the reserve arrays and the
		            // domain table are left out, which still keeps equal values hashing alike
		            // because Equals checks those too. A null buffer adds 0.
		            return pjtPoint.GetHashCode() ^ pjtUAID.GetHashCode() ^ fcurrent.GetHashCode() ^ projectType.GetHashCode()
		^ (project == null ? 0 : DataMarshal.ByteArrayToString(project).GetHashCode())
		^ (projectDBPath == null ? 0 : DataMarshal.ByteArrayToString(projectDBPath).GetHashCode())
		^ (projectId == null ? 0 : DataMarshal.ByteArrayToString(projectId).GetHashCode())
		^ (projectNickName == null ? 0 : DataMarshal.ByteArrayToString(projectNickName).GetHashCode())
		^ (user == null ? 0 : DataMarshal.ByteArrayToString(user).GetHashCode())
		^ (host == null ? 0 : DataMarshal.ByteArrayToString(host).GetHashCode())
		^ (hostNickName == null ? 0 : DataMarshal.ByteArrayToString(hostNickName).GetHashCode())
		^ (iPAddress == null ? 0 : DataMarshal.ByteArrayToString(iPAddress).GetHashCode());
		        }
		public override bool Equals(object obj)
		        {
		            // Compares the decoded text, as the hash does, and the reserve fields and the
		            // domain table by content.
		            if (!(obj is OdtMultiProject))
		                return false;
		            OdtMultiProject other = (OdtMultiProject)obj;
		            // Compares arrays element by element: two nulls match, null against an array
		            // does not, and domainTable entries use OdtDomTable equality.
		            IEqualityComparer content = StructuralComparisons.StructuralEqualityComparer;
		            // Text goes through the properties, so a null buffer differs from any filled
		            // one and buffers count as equal whenever they decode to the same string.
		            return projectType == other.projectType && fcurrent == other.fcurrent
		                && pjtPoint == other.pjtPoint && pjtUAID == other.pjtUAID
		                && ProjectId == other.ProjectId && Project == other.Project
		                && ProjectNickName == other.ProjectNickName && Host == other.Host
		                && HostNickName == other.HostNickName && User == other.User
		                && IPAddress == other.IPAddress && ProjectDBPath == other.ProjectDBPath
		                && content.Equals(reserve1, other.reserve1) && content.Equals(reserved2, other.reserved2)
		                && content.Equals(domainTable, other.domainTable);
		        }
		
		 public static bool operator ==(OdtMultiProject arg1, OdtMultiProject arg2)
		{
		            // Equals compares the text by content, as the hash does.
		            return arg1.Equals(arg2);
		}
		
		        public static bool operator !=(OdtMultiProject arg1, OdtMultiProject arg2)
		{
		            return !arg1.Equals(arg2);
		}
	}
}
