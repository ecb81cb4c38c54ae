/*
 * Parses the command line, builds a cross-reference document from it and starts its action, then
 * blocks the main thread until a status handler reports End. Messages and progress are printed to
 * the console as the document raises its display-update events. Argument or I/O errors during
 * setup return 1, and a finished run returns 0.
 */
using System;
using System.IO;
using System.Threading;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReference
{
    /// <summary>
    /// Batch start of the cross reference tool:
    /// -SPN name -SP dir [-RPN name -RP dir] -S|-C [-E dir [-T]]
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            ArgsParser parser;
            try
            {
                parser = new ArgsParser(args);
            }
            catch (ArgumentException e)
            {
                Console.Error.WriteLine(e.Message);
                Console.Error.WriteLine("Usage: -SPN <name> -SP <dir> [-RPN <name> -RP <dir>] -S|-C [-E <dir> [-T]]");
                // Every ArgumentException from the parser is treated as bad usage, and its message
                // and the usage line are written to standard error.
                return 1;
            }

            CrossReferenceDocument document;
            try
            {
                document = new CrossReferenceDocument(parser);
            }
            catch (IOException e)
            {
                Console.Error.WriteLine(e.Message);
                return 1;
            }

            using (ManualResetEvent ended = new ManualResetEvent(false))
            using (document)
            {
                // The handlers are attached before StartAction, so messages and status changes
                // raised once the run starts reach the console.
                document.AttachDisplayUpdateEventHandler(EventType.AppendMessageType, delegate(object sender, EventArgs e)
                {
                    Console.WriteLine(((AppendMessageEventArgs)e).NewMessage);
                });
                document.AttachDisplayUpdateEventHandler(EventType.ProgressChangedType, delegate(object sender, EventArgs e)
                {
                    ProgressChangedEventArgs progress = (ProgressChangedEventArgs)e;
                    // Prints the completed size against the total, for example "Progress: 3/10".
                    Console.WriteLine("Progress: {0}/{1}", progress.CompletedSize, progress.SumSize);
                });
                document.AttachDisplayUpdateEventHandler(EventType.RunStatusChangedType, delegate(object sender, EventArgs e)
                {
                    RunStatus status = ((RunStatusChangedEventArgs)e).RunStatus;
                    Console.WriteLine("Status: {0}", status);
                    if (status == RunStatus.End)
                    {
                        ended.Set();
                    }
                });

                document.StartAction();
                // Waits with no timeout and returns only after the status handler has set the
                // event on End.
                ended.WaitOne();
            }
            return 0;
        }
    }
}
