/*
 * Checks that cancelling through PdbhProcessAsynchronous returns 0 on an open connection and
 * signals the handle passed in. Once the object is disposed, the same call returns a code with
 * BkCommon.ErrorBit set.
 */
using System.Threading;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.PDBH;
using Xunit;

namespace Welbetor.Tests.StationRuntime
{
    public class PdbhTests
    {
        [Fact]
        public void CancelReachesTheConnectionAndSetsItsEvent()
        {
            using (EventWaitHandle done = new EventWaitHandle(false, EventResetMode.ManualReset))
            using (PdbhProcessAsynchronous pdbh = new PdbhProcessAsynchronous("PJT", 10, done))
            {
                Assert.Equal(0UL, pdbh.PdProCancel());
                // WaitOne(0) only tests the handle without waiting, so the event must already be
                // set when the cancel returns.
                Assert.True(done.WaitOne(0));
            }
        }

        [Fact]
        public void CancelOnAClosedConnectionIsAnError()
        {
            PdbhProcessAsynchronous pdbh = new PdbhProcessAsynchronous();
            Assert.Equal(0UL, pdbh.PdProCancel());
            pdbh.Dispose();

            Assert.NotEqual(0UL, pdbh.PdProCancel() & BkCommon.ErrorBit);
        }
    }
}
