using System;
using System.Collections.Generic;
using Welbetor.IA.iPCS.Platform.Infra.Common;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    /// <summary>
    /// Complementary comparison of UnitRcpUnitInstPair
    /// </summary>
    internal class UnitRcpUnitInstPairComparer : IEqualityComparer<UnitRcpUnitInstPair>
    {
        /// <summary>
        /// complementary comparison of UnitRcpUnitInstPair
        /// </summary>
        /// <param name="a">A</param>
        /// <param name="b">B</param>
        /// <returns>True,Comparative results are the same. False, different</returns>
        public bool Equals(UnitRcpUnitInstPair a, UnitRcpUnitInstPair b)
        {
            // Names are compared with string.Equals, so the match is ordinal and case-sensitive; a
            // null unitRcpName or unitInstName on a throws NullReferenceException.
            bool result = false;

            if (a.unitRcpName.Equals(b.unitRcpName) && a.unitInstName.Equals(b.unitInstName))
            {
                result = true;
            }

            return result;
        }

        #region IEqualityComparer<UnitRcpUnitInstPair> Members


        /// <summary>
        /// Hashing is delegated to the pair's own GetHashCode, so the hash follows the pair type
        /// and not the two names that Equals compares.
        /// </summary>
        public int GetHashCode(UnitRcpUnitInstPair obj)
        {
            return obj.GetHashCode();
        }
        #endregion
    }
}
