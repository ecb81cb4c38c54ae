using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;

namespace msclr
{
    namespace interop
    {
        internal partial class marshal_context
        {
            /// <summary>
            /// Writes a string into a fixed native character field of the given length, the way
            /// the managed records fill their byte arrays (DataMarshal.StringToByteArray).
            /// </summary>
            internal static unsafe void CopyText(string value, byte* field, int length)
            {
                byte[] buffer = new byte[length];
                DataMarshal.StringToByteArray(value, buffer);
                for (int i = 0; i < length; i++)
                {
                    field[i] = buffer[i];
                }
            }
        }
    }
}
