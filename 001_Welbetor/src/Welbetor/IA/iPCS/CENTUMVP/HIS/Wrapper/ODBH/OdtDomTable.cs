/*
 * Holds a physical and a logical domain number as a two-byte value. Equality falls to the default
 * field-by-field comparison, which both operators call.
 */
namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH
{
#region Using Directives
using System;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;
#endregion

	public struct OdtDomTable
	{
		private Byte  physicalDomain;
		private Byte  logicalDomain;
		public Byte PhysicalDomain
		{
			get { return physicalDomain; }
			set{ physicalDomain = value; }
		}
		public Byte LogicalDomain
		{
			get { return logicalDomain; }
			set{ logicalDomain = value; }
			
		}
		public override int GetHashCode()
		        {
		            // Byte hashes are the values themselves, so physical 3 with logical 5 and the
		            // swapped pair both hash to 6.
		            return logicalDomain.GetHashCode() ^ physicalDomain.GetHashCode();
		        }
		
		 public static bool operator ==(OdtDomTable arg1, OdtDomTable arg2)
		{
		            return arg1.Equals(arg2);
		}
		
		        public static bool operator !=(OdtDomTable arg1, OdtDomTable arg2)
		{
		            return !arg1.Equals(arg2);
		}
	}
}
