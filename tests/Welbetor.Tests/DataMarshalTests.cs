using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;
using Xunit;

namespace Welbetor.Tests
{
    public class DataMarshalTests
    {
        [Fact]
        public void StringFillsBufferAndReadsBackUpToNul()
        {
            byte[] buffer = { 9, 9, 9, 9, 9, 9 };
            DataMarshal.StringToByteArray("AB", buffer);
            Assert.Equal(new byte[] { 65, 66, 0, 0, 0, 0 }, buffer);
            Assert.Equal("AB", DataMarshal.ByteArrayToString(buffer));

            DataMarshal.StringToByteArray("ABCDEFGH", buffer);
            Assert.Equal("ABCDEF", DataMarshal.ByteArrayToString(buffer));
        }
    }
}
