using System;
using System.Runtime.InteropServices;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.FCDBH
{
    /// <summary>
    /// One process-data value in its native 8-byte slot; the ValueTypeCode kept beside it says
    /// which member holds it.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 8)]
    public struct FcDbDataValue
    {
        [FieldOffset(0)] private Int16 sint16;
        [FieldOffset(0)] private UInt16 uint16;
        [FieldOffset(0)] private Int32 sint32;
        [FieldOffset(0)] private UInt32 uint32;
        [FieldOffset(0)] private float float32;
        [FieldOffset(0)] private double float64;

        /// <summary>
        /// Reads the value as the given type; null for ValueTypeCode.None.
        /// </summary>
        public object GetValueObject(ValueTypeCode type)
        {
            switch (type)
            {
                case ValueTypeCode.None: return null;
                case ValueTypeCode.Int16: return sint16;
                case ValueTypeCode.UInt16: return uint16;
                case ValueTypeCode.Int32: return sint32;
                case ValueTypeCode.UInt32: return uint32;
                case ValueTypeCode.Float: return float32;
                case ValueTypeCode.Double: return float64;
                default: throw new ArgumentOutOfRangeException("type");
            }
        }

        /// <summary>
        /// Stores a value and returns its type code; null stores nothing and returns None.
        /// </summary>
        public ValueTypeCode SetValueObject(object value)
        {
            float64 = 0;
            if (value == null) return ValueTypeCode.None;
            if (value is Int16) { sint16 = (Int16)value; return ValueTypeCode.Int16; }
            if (value is UInt16) { uint16 = (UInt16)value; return ValueTypeCode.UInt16; }
            if (value is Int32) { sint32 = (Int32)value; return ValueTypeCode.Int32; }
            if (value is UInt32) { uint32 = (UInt32)value; return ValueTypeCode.UInt32; }
            if (value is float) { float32 = (float)value; return ValueTypeCode.Float; }
            if (value is double) { float64 = (double)value; return ValueTypeCode.Double; }
            throw new ArgumentException("Unsupported process-data value type: " + value.GetType().Name);
        }
    }
}
