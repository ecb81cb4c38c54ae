/*
 * Covers two resident helpers. The first is the equalize notification receiver, whose Initialize,
 * WaitForNotification, CheckIfEqualizeSuccessed, Cancel and Dispose are driven through
 * OdeqEqualizer.Equalize. The second is CCheckEngDBMadeTime, which reads a made-time value out of
 * a file header.
 */
using System;
using System.IO;
using System.Threading;
using StationRuntime;
using Welbetor.IA.iPCS.CENTUMVP.HIS.AlarmSetpoint.Common.CustomException;
using Welbetor.IA.iPCS.CENTUMVP.HIS.AlarmSetpoint.ResidentCPP.EngDB;
using Welbetor.IA.iPCS.CENTUMVP.HIS.AlarmSetpoint.ResidentCPP.ODEQ;
using Xunit;

namespace Welbetor.Tests.StationRuntime
{
    public class ResidentCppTests
    {
        [Fact]
        public void ReceiverWakesOnEqualizeAndReportsItsResult()
        {
            using (COdeqNotificationReceiver receiver = new COdeqNotificationReceiver())
            {
                Assert.True(receiver.Initialize());
                // The 100 ms sleep lets the main thread enter WaitForNotification before
                // Equalize(true) is raised, so the wait has to wake on it.
                new Thread(() => { Thread.Sleep(100); OdeqEqualizer.Equalize(true); }).Start();
                Assert.True(receiver.WaitForNotification());
                Assert.True(receiver.CheckIfEqualizeSuccessed());

                // This time Equalize runs before the wait, and the wait still returns true. A
                // notification raised while nobody is waiting is therefore not lost.
                OdeqEqualizer.Equalize(false);
                Assert.True(receiver.WaitForNotification());
                Assert.False(receiver.CheckIfEqualizeSuccessed());
            }
        }

        [Fact]
        public void CancelEndsTheWaitAndCleanupEndsTheReceiver()
        {
            COdeqNotificationReceiver receiver = new COdeqNotificationReceiver();
            Assert.True(receiver.Initialize());
            receiver.Cancel();
            Assert.False(receiver.WaitForNotification());

            // After Dispose the result reads false, and both waiting and initialising again throw.
            receiver.Dispose();
            Assert.False(receiver.CheckIfEqualizeSuccessed());
            Assert.Throws<ASPUnexpectedApplicationProcessingException>(() => receiver.WaitForNotification());
            Assert.Throws<ASPUnexpectedApplicationProcessingException>(() => receiver.Initialize());
        }

        [Fact]
        public void MadeTimeIsReadFromTheFileHeader()
        {
            string file = Path.GetTempFileName();
            try
            {
                byte[] header = new byte[512];
                // The made time is the four bytes at offset 52, in the byte order BitConverter
                // uses. The rest of the 512-byte header is zero.
                BitConverter.GetBytes(1700000000u).CopyTo(header, 52);
                File.WriteAllBytes(file, header);
                uint madeTime;

                Assert.True(new CCheckEngDBMadeTime().GetMadeTime(file, out madeTime));
                Assert.Equal(1700000000u, madeTime);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void MadeTimeOfAMissingFileIsNotRead()
        {
            uint madeTime;

            Assert.False(new CCheckEngDBMadeTime().GetMadeTime(Path.Combine(Path.GetTempPath(), "missing-engineering-db.odt"), out madeTime));
            Assert.Equal(0u, madeTime);
        }
    }
}
