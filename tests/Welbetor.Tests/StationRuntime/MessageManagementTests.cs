/*
 * Checks the return codes of the message read and receive wrappers: 0 means success, and a failure
 * is a non-zero code or one with BkCommon.ErrorBit set. The tests follow each object through
 * registering, cancelling or resetting, and disposing. They check which calls are refused in which
 * state.
 */
using System;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.MessageManagement;
using Xunit;

namespace Welbetor.Tests.StationRuntime
{
    public class MessageManagementTests
    {
        [Fact]
        public void ChangeNoticeIsRegisteredAndCancelledOnce()
        {
            MessageRead read = new MessageRead();
            IntPtr window = new IntPtr(0x4711);

            Assert.Equal(0UL, read.BKHMsRegistChange(window, 0x8001u, MessageBufferKind.All));
            Assert.Equal(0UL, read.BKHMsCancelChange(window));
            // A second cancel finds no registration for the window and returns a code with the
            // error bit set.
            Assert.NotEqual(0UL, read.BKHMsCancelChange(window) & BkCommon.ErrorBit);
        }

        [Fact]
        public void ChangeNoticeForNoBufferIsRefused()
        {
            MessageRead read = new MessageRead();

            Assert.NotEqual(0UL, read.BKHMsRegistChange(new IntPtr(0x4712), 0x8001u, MessageBufferKind.None) & BkCommon.ErrorBit);
        }

        [Fact]
        public void NoticeIsResetOnlyWhileRegistered()
        {
            MessageReceive receive = new MessageReceive();
            Assert.NotEqual(0UL, receive.BKHMsResetNotice());

            Assert.Equal(0UL, receive.BKHMsRegNotice("HIS", "ALARM", "SETPOINT"));
            Assert.Equal(0UL, receive.BKHMsResetNotice());

            receive.Dispose();
            Assert.NotEqual(0UL, receive.BKHMsResetNotice());
        }

        [Fact]
        public void NoticeRegistrationNeedsEveryCategory()
        {
            using (MessageReceive receive = new MessageReceive())
            {
                Assert.Throws<ArgumentNullException>(() => receive.BKHMsRegNotice("HIS", null, "SETPOINT"));
                // A null category throws, while an empty one is refused through the return code.
                Assert.NotEqual(0UL, receive.BKHMsRegNotice("", "ALARM", "SETPOINT"));
            }
        }
    }
}
