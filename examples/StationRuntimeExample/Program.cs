/*
 * Runs the station runtime wrappers one after another and prints each result. Record types come
 * first, then notification, file-time, message and write-request calls. A ConsoleTraceListener is
 * added before any wrapper runs, so trace output from the wrappers appears among the printed
 * lines. Each step uses its own objects; the one temporary .odt file is written just before its
 * check and deleted after it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using StationRuntime;
using Welbetor.IA.iPCS.CENTUMVP.HIS.AlarmSetpoint.ResidentCPP.EngDB;
using Welbetor.IA.iPCS.CENTUMVP.HIS.AlarmSetpoint.ResidentCPP.ODEQ;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.MessageManagement;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.PDBH;

namespace StationRuntimeExample
{
    /// <summary>
    /// Calls each job of the station runtime wrappers (parts 001, 006, 008, 009) against the
    /// stand-ins of the native runtime; the suite's log goes to the console.
    /// </summary>
    internal static class Program
    {
        private static int Main()
        {
            Trace.Listeners.Add(new ConsoleTraceListener());

            // 001: Odt records.
            OdtTagPlant a = new OdtTagPlant();
            a.PlantName = "FCS0101";
            a.TagName = "FIC100";
            OdtTagPlant b = new OdtTagPlant();
            b.PlantName = "FCS0101";
            b.TagName = "FIC100";
            // a and b are built separately with the same plant and tag, so this prints whether ==
            // and GetHashCode agree for equal fields.
            Console.WriteLine("001 OdtTagPlant equal: {0}, same hash: {1}", a == b, a.GetHashCode() == b.GetHashCode());
            try
            {
                // This tag has 23 characters. The catch prints the message and the TagName that a
                // still has, showing whether the old value was kept; nothing is printed if no
                // ArgumentException is thrown.
                a.TagName = "TAG-NAME-LONGER-THAN-16";
            }
            catch (ArgumentException e)
            {
                Console.WriteLine("001 OdtTagPlant long tag rejected: {0} (kept {1})", e.Message, a.TagName);
            }
            OdtNames item = new OdtNames();
            item.Name = "PV";
            Console.WriteLine("001 OdtNames: {0}", item.Name);

            // 001: trend tag definitions of a tag of the sample project (its TRENDTAG.tsv, found
            // through the registry value TOP that .ci/setup writes).
            OdtTagPlant trendTag = new OdtTagPlant();
            trendTag.PlantName = "MYPJT";
            trendTag.TagName = "TIC001";
            OdtTrTagDef[] definitions;
            // The status prints in hex with the number of definitions, and each definition then
            // prints on its own line.
            ulong trRet = new OdbhOpecon().OdTrTagDef(trendTag, out definitions);
            Console.WriteLine("001 OdTrTagDef MYPJT TIC001: 0x{0:X}, {1} definitions", trRet, definitions.Length);
            foreach (OdtTrTagDef d in definitions)
            {
                Console.WriteLine("    group {0} pen {1}: {2}.{3} every {4} s from {5} block {6}",
                    d.GroupNo, d.PenNo, d.TagName, d.ItemName, d.GatherPeriod, d.RefStnName, d.RefBlockNo);
            }

            // 001: login time kept as time_t, check data kept by its type code.
            OdtConsInf consInf = new OdtConsInf();
            // The time carries 750 ms and the print shows milliseconds, so the output shows
            // whether that fraction survives being kept as time_t, which holds whole seconds.
            consInf.LoginTime = new DateTime(2024, 5, 1, 8, 30, 15, 750);
            Console.WriteLine("001 OdtConsInf.LoginTime: {0:yyyy/MM/dd HH:mm:ss.fff}", consInf.LoginTime);
            OdtCheckInf checkInf = new OdtCheckInf();
            // Data1 takes a string, a float and a ushort array in turn, and DType1 is printed
            // after each to show the type code following the value. The last print casts Data1
            // back to ushort[].
            checkInf.Data1 = "SETPOINT-HIGH";
            Console.WriteLine("001 OdtCheckInf.Data1 text: \"{0}\" (type {1})", checkInf.Data1, checkInf.DType1);
            checkInf.Data1 = 42.5f;
            Console.WriteLine("001 OdtCheckInf.Data1 float: {0} (type {1})", checkInf.Data1, checkInf.DType1);
            checkInf.Data1 = new ushort[] { 7, 8, 9, 10, 11 };
            Console.WriteLine("001 OdtCheckInf.Data1 bits: {0} (type {1})", string.Join(",", (ushort[])checkInf.Data1), checkInf.DType1);

            // 006: ODEQ notification.
            using (COdeqNotificationReceiver receiver = new COdeqNotificationReceiver())
            {
                Console.WriteLine("006 Initialize: {0}", receiver.Initialize());
                // The thread waits 200 ms before equalizing, so WaitForNotification on the next
                // line is already waiting when Equalize(true) runs.
                new Thread(() => { Thread.Sleep(200); OdeqEqualizer.Equalize(true); }).Start();
                Console.WriteLine("006 WaitForNotification: {0}", receiver.WaitForNotification());
                Console.WriteLine("006 CheckIfEqualizeSuccessed: {0}", receiver.CheckIfEqualizeSuccessed());
                // Cancel is followed by a second wait to show what a cancelled receiver returns.
                receiver.Cancel();
                Console.WriteLine("006 WaitForNotification after Cancel: {0}", receiver.WaitForNotification());
            }

            // 006: made time of an engineering-database file.
            string file = Path.Combine(Path.GetTempPath(), "StationRuntimeExample.odt");
            // A zeroed 512-byte header with one uint written at byte offset 52, in the machine's
            // byte order as BitConverter gives it.
            byte[] header = new byte[512];
            BitConverter.GetBytes(1700000000u).CopyTo(header, 52);
            File.WriteAllBytes(file, header);
            using (CCheckEngDBMadeTime check = new CCheckEngDBMadeTime())
            {
                uint madeTime;
                bool ok = check.GetMadeTime(file, out madeTime);
                Console.WriteLine("006 GetMadeTime: {0}, {1}", ok, madeTime);
                // Appending .missing names a file that does not exist, to show the result and the
                // out value for a missing file.
                ok = check.GetMadeTime(file + ".missing", out madeTime);
                Console.WriteLine("006 GetMadeTime of a missing file: {0}, {1}", ok, madeTime);
            }
            File.Delete(file);

            // 008: change notice register / cancel, notice reset.
            MessageRead read = new MessageRead();
            IntPtr window = new IntPtr(0x1234);
            // The handle is only a number here. Registering and then cancelling twice shows the
            // status of a repeat cancel.
            Console.WriteLine("008 BKHMsRegistChange: 0x{0:X}", read.BKHMsRegistChange(window, 0x8001u, MessageBufferKind.Alarm));
            Console.WriteLine("008 BKHMsCancelChange: 0x{0:X}", read.BKHMsCancelChange(window));
            Console.WriteLine("008 BKHMsCancelChange again: 0x{0:X}", read.BKHMsCancelChange(window));
            using (MessageReceive receive = new MessageReceive())
            {
                // Reset is tried before any registration and again after BKHMsRegNotice, so the
                // two statuses can be compared.
                Console.WriteLine("008 BKHMsResetNotice unregistered: 0x{0:X}", receive.BKHMsResetNotice());
                Console.WriteLine("008 BKHMsRegNotice: 0x{0:X}", receive.BKHMsRegNotice("HIS", "ALARM", "SETPOINT"));
                Console.WriteLine("008 BKHMsResetNotice: 0x{0:X}", receive.BKHMsResetNotice());
            }

            // 009: write request value kept by its type code.
            PdWrtReq writeReq = new PdWrtReq();
            // Pd is null until set; ?? prints "null" in place of an empty field.
            Console.WriteLine("009 PdWrtReq.Pd unset: {0}", writeReq.Pd ?? "null");
            // A double and then a ushort are assigned, and Type is printed after each to show the
            // type code following the value.
            writeReq.Pd = 75.25;
            Console.WriteLine("009 PdWrtReq.Pd: {0} (type {1})", writeReq.Pd, writeReq.Type);
            writeReq.Pd = (ushort)3;
            Console.WriteLine("009 PdWrtReq.Pd: {0} (type {1})", writeReq.Pd, writeReq.Type);

            // 009: PdProCancel.
            using (EventWaitHandle done = new EventWaitHandle(false, EventResetMode.ManualReset))
            {
                // The event starts unsignalled and is manual-reset, so WaitOne(0) checks without
                // blocking whether PdProCancel signalled it. pdbh is disposed before the using
                // block disposes the event.
                PdbhProcessAsynchronous pdbh = new PdbhProcessAsynchronous("PJT", 10, done);
                Console.WriteLine("009 PdProCancel: 0x{0:X}, event set: {1}", pdbh.PdProCancel(), done.WaitOne(0));
                pdbh.Dispose();
            }
            return 0;
        }
    }
}
