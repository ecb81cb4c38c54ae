/*
 * Plain value type that pairs a numeric label ID with four label strings, with no validation or
 * conversion in any accessor. A default instance has ID 0 and all four labels null, so readers
 * must allow null strings. Because it is a struct, assigning it copies the ID and the string
 * references, and setting a label on a copy leaves the original unchanged.
 */
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

namespace Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper.libbkeeda
{
    public struct VPBKELabelTbl
    {
        private uint u32LabelID;

        private string strLabel1;

        private string strLabel2;

        private string strLabel3;

        private string strLabel4;

        /// <summary>
        /// Any uint is accepted. Nothing here checks for uniqueness or range.
        /// </summary>
        public uint LabelID
        {
            get
            {
                return this.u32LabelID;
            }
            set
            {
                this.u32LabelID = value;
            }
        }

        public string Label1
        {
            get
            {
                return this.strLabel1;
            }
            set
            {
                this.strLabel1 = value;
            }
        }

        public string Label2
        {
            get
            {
                return this.strLabel2;
            }
            set
            {
                this.strLabel2 = value;
            }
        }

        public string Label3
        {
            get
            {
                return this.strLabel3;
            }
            set
            {
                this.strLabel3 = value;
            }
        }

        public string Label4
        {
            get
            {
                return this.strLabel4;
            }
            set
            {
                this.strLabel4 = value;
            }
        }
    }
}
