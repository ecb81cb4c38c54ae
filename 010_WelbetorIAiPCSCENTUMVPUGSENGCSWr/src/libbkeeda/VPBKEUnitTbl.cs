/*
 * Plain value type pairing a numeric unit ID with its unit text. Neither accessor does any
 * conversion or checking.
 */
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

namespace Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper.libbkeeda
{
    public struct VPBKEUnitTbl
    {
        private uint u32UnitID;

        private string strUnit;

        public uint UnitID
        {
            get
            {
                return this.u32UnitID;
            }
            set
            {
                this.u32UnitID = value;
            }
        }

        /// <summary>
        /// Stays null until assigned, because the struct's default leaves the string unset.
        /// </summary>
        public string Unit
        {
            get
            {
                return this.strUnit;
            }
            set
            {
                this.strUnit = value;
            }
        }
    }
}
