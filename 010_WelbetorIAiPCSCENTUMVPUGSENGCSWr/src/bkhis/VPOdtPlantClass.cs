/*
 * Holds one plant-hierarchy record as a value type that can be marshaled to native memory: a plant
 * name kept as a fixed 16-byte buffer, plus the plant and parent numbers, a type code and five
 * ushort values. Only the name is converted, through DataMarshal, on each get and set; every other
 * property reads and writes its field directly. The equality operators call the inherited
 * value-type Equals, which compares field by field, and compares the name array by reference
 * rather than by content.
 */
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

namespace Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper.bkhis
{
    public struct VPOdtPlantClass
    {
        public string PlantName
        {
            get
            {
                // A default-constructed record has never had a name assigned, so the getter gives
                // null instead of converting an empty buffer.
                byte[] array = this.plantName;
                if (array == null)
                {
                    return null;
                }
                return DataMarshal.ByteArrayToString(array);
            }
            set
            {
                // Each set allocates a fresh 16-byte array, the size the marshaling attribute
                // expects. Copies of this struct taken earlier keep the old array, so renaming one
                // copy never changes another.
                byte[] array = new byte[16];
                this.plantName = array;
                DataMarshal.StringToByteArray(value, array);
            }
        }

        public short PlantNo
        {
            get
            {
                return this.plantNo;
            }
            set
            {
                this.plantNo = value;
            }
        }

        public short ParentNo
        {
            get
            {
                return this.parentNo;
            }
            set
            {
                this.parentNo = value;
            }
        }

        public short PlantType
        {
            get
            {
                return this.plantType;
            }
            set
            {
                this.plantType = value;
            }
        }

        public ushort ObsOK
        {
            get
            {
                return this.obsOk;
            }
            set
            {
                this.obsOk = value;
            }
        }

        public ushort OpeOK
        {
            get
            {
                return this.opeOk;
            }
            set
            {
                this.opeOk = value;
            }
        }

        public ushort AckOK
        {
            get
            {
                return this.ackOk;
            }
            set
            {
                this.ackOk = value;
            }
        }

        public ushort MsgOK
        {
            get
            {
                return this.msgOk;
            }
            set
            {
                this.msgOk = value;
            }
        }

        public ushort SysOK
        {
            get
            {
                return this.sysOk;
            }
            set
            {
                this.sysOk = value;
            }
        }

        /// <summary>
        /// The result is marshaled as a one-byte boolean. Two records whose names hold the same
        /// text in different arrays still compare unequal.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(VPOdtPlantClass arg1, VPOdtPlantClass arg2)
        {
            return arg1.Equals(arg2);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(VPOdtPlantClass arg1, VPOdtPlantClass arg2)
        {
            return !arg1.Equals(arg2);
        }

        /// <summary>
        /// SizeConst must stay equal to the 16 bytes allocated in the PlantName setter, because the
        /// native layout reserves exactly that many bytes inline.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        internal byte[] plantName;

        /// <summary>
        /// The struct uses the default sequential layout, so the order and types of these fields
        /// fix the native layout. Reordering them or changing their types shifts every offset after
        /// the name.
        /// </summary>
        private short plantNo;

        private short parentNo;

        private short plantType;

        private ushort obsOk;

        private ushort opeOk;

        private ushort ackOk;

        private ushort msgOk;

        private ushort sysOk;
    }
}
