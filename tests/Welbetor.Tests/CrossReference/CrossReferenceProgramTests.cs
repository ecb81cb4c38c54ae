/*
 * Runs the batch cross reference program from its start on one shared project and checks what it
 * prints and the CSV tables it exports. Most tests call Program.Main through Run, which sends
 * stdout and stderr to one writer and asserts the exit code. Csv then reads one exported table by
 * its name. One test instead drives CrossReferenceDocument directly, so it can watch the
 * document's message and run-status events while another holder has the project lock. The
 * collection keeps the tests from running side by side. They redirect the process-wide Console,
 * edit the project's files and take its lock.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReference;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper;
using Xunit;

namespace Welbetor.Tests.CrossReference
{
    /// <summary>
    /// Turning off parallelization keeps these tests apart, because Console.SetOut is global and
    /// the tests change state shared through the one CrossReferenceProject fixture.
    /// </summary>
    [CollectionDefinition("CrossReference", DisableParallelization = true)]
    public class CrossReferenceCollection : ICollectionFixture<CrossReferenceProject>
    {
    }

    /// <summary>
    /// The batch cross reference program run from its start on a small project.
    /// </summary>
    [Collection("CrossReference")]
    public class CrossReferenceProgramTests
    {
        private readonly CrossReferenceProject project;

        /// <summary>
        /// xUnit passes in the collection's single fixture instance, so every test here works on
        /// the same project folder.
        /// </summary>
        public CrossReferenceProgramTests(CrossReferenceProject project)
        {
            this.project = project;
        }

        [Fact]
        public void ReferenceSearch_FindsEveryKeyKindAndWhatReferencesIt()
        {
            string output = project.NewFolder();
            // The source and recipe projects are the same project here. -S selects reference
            // search, and -E names the folder the CSV tables go to.
            string console = Run(0, "-SPN", CrossReferenceProject.Name, "-SP", project.ProjectPath,
                "-RPN", CrossReferenceProject.Name, "-RP", project.ProjectPath, "-S", "-E", output);

            // The count of 8 matches the eight key rows checked below.
            Assert.Contains("Reference search: finished -- 8 complete, and 0 failed.", console);
            string keys = Csv(output, "Reference Search Key List");
            // Each key row is written as its kind and its name, both quoted, so the whole fragment
            // must match including the quotes.
            foreach (string key in new[] { "\"SEBOL Include File\",\"SYSDEF.h\"", "\"SEBOL Include File\",\"INC01.h\"", "\"Matrix\",\"MX01\"",
                "\"SEBOL User Function\",\"UF01\"", "\"SEBOL User Function\",\"UF02\"", "\"SFC Sequence\",\"SQ01\"",
                "\"Unit Procedure\",\"UP01\"", "\"Recipe Operation\",\"ROP01\"" })
            {
                Assert.Contains(key, keys);
            }
            Assert.Contains("\"INC01.h\",", Csv(output, "Reference Search Result - SEBOL Include"));
            Assert.Contains("\"SEBOL\",\"UF01\",\"Charge function\"", Csv(output, "Reference Search Result - SEBOL Include"));
            Assert.Contains("\"MX01\",", Csv(output, "Reference Search Result - Matrix"));
            // A fragment that starts with a comma matches columns in the middle of a row, so the
            // earlier columns of that row are left unchecked.
            Assert.Contains(",\"UNIT01\",\"Reactor unit\",\"_UTSW\",\"OPE01\"", Csv(output, "Reference Search Result - Matrix"));
            Assert.Contains("\"SEBOL\",\"UF02\",\"SEBOL\",\"UF01\",\"SFC\",\"SQ01\",\"TAG\",\"SFC01\"", Csv(output, "Reference Search Result - SEBOL User Function"));
            Assert.Contains(",\"SFC01\",\"Charge block\",\"_SFCSW\",\"SQ01\",\"FCS0101\",\"DR0001\"", Csv(output, "Reference Search Result - SFC Sequence"));
            Assert.Contains(",\"UNIT01\",\"Reactor unit\",\"_UTSW\",\"UP01\",\"OPE01\"", Csv(output, "Reference Search Result - Unit Procedure"));
            Assert.Contains(",\"UNIT01\",\"FCS0101\",\"DR0001\",\"OPE01\",\"FCS0101\",\"DR0001\",\"CHARGE\"", Csv(output, "Reference Search Result - Recipe Operation"));
        }

        [Fact]
        public void CrossCheck_ChecksSfcBlocksResidentUnitsAndRecipes()
        {
            string output = project.NewFolder();
            // -C selects cross check in place of -S. The WrongArguments rows show that giving both
            // is refused.
            string console = Run(0, "-SPN", CrossReferenceProject.Name, "-SP", project.ProjectPath,
                "-RPN", CrossReferenceProject.Name, "-RP", project.ProjectPath, "-C", "-E", output);

            Assert.Contains("Cross check: finished -- 4 complete, and 0 failed.", console);
            string keys = Csv(output, "Cross Check Key List");
            // Key columns the SFC block does not use are written as empty quoted fields, so the
            // name stays in a fixed column.
            Assert.Contains("\"SFC Block\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"SFC01\"", keys);
            Assert.Contains("\"Resident Unit Instrument\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"UNIT01\"", keys);
            Assert.Contains("\"Recipe\",\"RG01\",\"Sample recipe group\",\"1\",\"CHARGE\",\"Sample recipe\"", keys);

            string result = Csv(output, "Cross Check Result");
            Assert.Contains("\"0xC0020002\",\"compare transition condition and resident instrument\"", result);
            Assert.Contains("\"0xC0020004\",\"compare sequence block and harmonization table table\"", result);
            Assert.Contains("\"0xC00A0002\",\"unit procedure and sequence table output\"", result);
            // A step numbered above 9 is analysed too.
            Assert.Contains("\"SFC01\",\"SQ01\",\"0-12\",\"\",\"ERROR\",\"0x800C0004\"", result);
            // A resident unit whose initial operation names no tag gives its error row and completes.
            Assert.Contains("\"NOOPE\",\"\",\"\",\"\",\"\",\"\",\"ERROR\",\"0xC0080001\",\"resident instrument and sfc block resident instrument\"", result);

            string formulas = Csv(output, "Formula Common Block List");
            Assert.Contains("\"CMB01\",\"QTY\",\"0\",\"0\",\"500\",\"Charge quantity\",\"OK\",\"dword\"", formulas);
            // An item name the common block does not define still gets a row, marked NG, and the
            // run still completes.
            Assert.Contains("\"CMB01\",\"NOSUCH\",\"0\",\"0\",\"1\",\"Undefined item\",\"NG\"", formulas);
            Assert.Contains("\"RG01\",\"1\",\"CHARGE\",\"1\",\"Charge unit recipe\",\"Yes\",\"TRAIN1\",\"PATH1\",\"UNIT01\"", Csv(output, "Equipment List"));

            // Continued statements, joined transition conditions, non-resident units, CSV quoting.
            Assert.Contains("\"SFC Block\",\"\",\"\",\"SFC01\",\"\",\"\",\"\",\"\",\"SQ01\",\"\",\"PID\",\"\",\"\",\"\",\"Optional\",\"block\",\"\",\"TIC001\"",
                Csv(output, "Compare Generic Name Instrument Type List"));
            Assert.Contains("\"UP01\",\"\",\"10\",\"40\",\"Wait\",\"TEMP.PV> 50\"", Csv(output, "Unit Procedure Transition List"));
            // UNIT02 is a non-resident unit, so it gets no Cross Check key row.
            Assert.DoesNotContain("UNIT02", keys);
            // The generic name value is Temp, "main". In CSV it is enclosed in quotes and its
            // inner quotes are doubled.
            Assert.Contains("\"Temp, \"\"main\"\"\"", Csv(output, "Tag Generic Name List"));
        }

        [Fact]
        public void Export_WithT_WritesOneCsvPerTableIntoADatedFolder()
        {
            string output = project.NewFolder();
            // -T is given with only a source project and reference search, so only the reference
            // search tables are expected.
            Run(0, "-SPN", CrossReferenceProject.Name, "-SP", project.ProjectPath, "-S", "-E", output, "-T");

            // Single() also asserts that the run made exactly one subfolder, named with 14 digits.
            string dated = Directory.GetDirectories(output).Single();
            Assert.Matches(new Regex("^\\d{14}$"), Path.GetFileName(dated));
            // Names are sorted so the check does not depend on the order the file system returns
            // them. No cross check table is in the list, because -C was not given.
            string[] tables = Directory.GetFiles(dated, "*.csv").Select(Path.GetFileNameWithoutExtension).OrderBy(n => n).ToArray();
            Assert.Equal(new[] { "Reference Search Key List", "Reference Search Result - Matrix", "Reference Search Result - SEBOL Include",
                "Reference Search Result - SEBOL User Function", "Reference Search Result - SFC Sequence", "Reference Search Result - Unit Procedure" }, tables);
        }

        [Fact]
        public void CrossCheck_FunctionCallingAFunctionThatCannotBeRead_Completes()
        {
            string functions = Path.Combine(project.ProjectPath, "FCS0101", "SEQ_LIBRARY", "SEBOL_USER_FUNCTION");
            string uf01 = Path.Combine(functions, "UF01.edf");
            string uf03 = Path.Combine(functions, "UF03.edf");
            string source = File.ReadAllText(uf01);
            // UF03 gets a file with a comment field and no source, and UF01 is made to declare it
            // as a function it calls.
            File.WriteAllText(uf03, "[FIELDS]\r\nCOMMENT=No source\r\n");
            File.WriteAllText(uf01, source.Replace("integer UF02()", "integer UF02()\r\ninteger UF03()"));
            try
            {
                // The run is on a task so that a hang fails the test after 60 seconds instead of
                // blocking the whole suite.
                Task<string> run = Task.Run(() => Run(0, "-SPN", CrossReferenceProject.Name, "-SP", project.ProjectPath,
                    "-RPN", CrossReferenceProject.Name, "-RP", project.ProjectPath, "-C"));
                Assert.True(run.Wait(TimeSpan.FromSeconds(60)), "The cross check did not end.");
                Assert.Contains("Cross check: finished -- 4 complete, and 0 failed.", run.Result);
            }
            finally
            {
                // Restoring UF01 and deleting UF03 in finally keeps the shared project unchanged
                // for later tests, even when an assert fails.
                File.WriteAllText(uf01, source);
                File.Delete(uf03);
            }
        }

        [Fact]
        public void Export_AfterARunRefusedByTheProjectLock_WritesOnTheNextRun()
        {
            string output = project.NewFolder();
            // The document is built from parsed arguments, not from Main, so the test can attach
            // handlers before it starts and can start it again.
            ArgsParser args = new ArgsParser(new[] { "-SPN", CrossReferenceProject.Name, "-SP", project.ProjectPath, "-S", "-E", output });
            using (CrossReferenceDocument document = new CrossReferenceDocument(args))
            using (AutoResetEvent refused = new AutoResetEvent(false))
            using (AutoResetEvent started = new AutoResetEvent(false))
            using (AutoResetEvent ended = new AutoResetEvent(false))
            {
                StringWriter messages = new StringWriter();
                // The handlers may be called from the document's run thread, so writes to the
                // shared StringWriter are locked.
                document.AttachDisplayUpdateEventHandler(EventType.AppendMessageType, delegate(object sender, EventArgs e)
                {
                    string message = ((AppendMessageEventArgs)e).NewMessage;
                    lock (messages)
                    {
                        messages.WriteLine(message);
                    }
                    if (message.EndsWith("Project database lock failed!"))
                    {
                        refused.Set();
                    }
                });
                document.AttachDisplayUpdateEventHandler(EventType.RunStatusChangedType, delegate(object sender, EventArgs e)
                {
                    RunStatus status = ((RunStatusChangedEventArgs)e).RunStatus;
                    if (status == RunStatus.Start)
                    {
                        started.Set();
                    }
                    else if (status == RunStatus.End)
                    {
                        ended.Set();
                    }
                });

                // Another holder of the project lock makes the first run stop before its work.
                CBKEEdaLockWrapper otherHolder = new CBKEEdaLockWrapper();
                string message = string.Empty;
                // Taking the project lock before StartAction makes the first run fail to lock and
                // stop.
                otherHolder.LockProject(CrossReferenceProject.Name, null, 0, 0, ref message);
                try
                {
                    document.StartAction();
                    Assert.True(refused.WaitOne(TimeSpan.FromSeconds(30)), "The locked run did not stop.");
                }
                finally
                {
                    // The lock is released in finally, so a failed wait does not leave later tests
                    // facing a locked project.
                    otherHolder.Unlock();
                }

                // The refused run's thread may still be ending; a start is ignored until it has.
                for (int attempt = 0; attempt < 100 && !started.WaitOne(100); attempt++)
                {
                    document.StartAction();
                }
                Assert.True(ended.WaitOne(TimeSpan.FromSeconds(60)), "The second run did not end.");
                // The second run must write its export even though the refused run before it used
                // the same document and output folder.
                Assert.DoesNotContain("Failed to create export file", messages.ToString());
                Assert.Contains("\"Matrix\",\"MX01\"", Csv(output, "Reference Search Key List"));
            }
        }

        [Theory]
        [InlineData("No project name in start args !", "-SP", "{dir}", "-S")]
        [InlineData("SystemView project name error!", "-SPN", "TOOLONGNM", "-SP", "{dir}", "-S")]
        [InlineData("No SystemView data folder in start args !", "-SPN", "TPJ", "-S")]
        [InlineData("SystemView data folder error!", "-SPN", "TPJ", "-SP", "{dir}/missing", "-S")]
        [InlineData("Field of args[5] in start args is  reduplicate!", "-SPN", "TPJ", "-SP", "{dir}", "-S", "-C")]
        [InlineData("No start mode in start args !", "-SPN", "TPJ", "-SP", "{dir}")]
        [InlineData("No csv file export folder in start args !", "-SPN", "TPJ", "-SP", "{dir}", "-S", "-T")]
        [InlineData("Export folder error!", "-SPN", "TPJ", "-SP", "{dir}", "-S", "-E", "-T")]
        [InlineData("No recipe data folder in start args !", "-SPN", "TPJ", "-SP", "{dir}", "-RPN", "TPJ", "-S")]
        [InlineData("No recipe project name in start args !", "-SPN", "TPJ", "-SP", "{dir}", "-RP", "{dir}", "-S")]
        [InlineData("RecipeView data folder error!", "-SPN", "TPJ", "-SP", "{dir}", "-RPN", "TPJ", "-RP", "{dir}/Recipe", "-S")]
        [InlineData("SystemView lock failed!", "-SPN", "NOPJT", "-SP", "{dir}", "-S")]
        public void WrongArguments_ExitNonZeroWithTheMessage(string message, params string[] args)
        {
            // "{dir}" in each row becomes the fixture's project path, and every row expects exit
            // code 1 and its message in the output. In the "-E", "-T" row, -E is followed directly
            // by -T, which gives the export folder error.
            string error = Run(1, args.Select(a => a.Replace("{dir}", project.ProjectPath)).ToArray());
            Assert.Contains(message, error);
        }

        private static string Csv(string folder, string table)
        {
            return File.ReadAllText(Path.Combine(folder, table + ".csv"));
        }

        /// <summary>
        /// Runs the program's Main and returns what it printed (stdout and stderr).
        /// </summary>
        private static string Run(int expectedExitCode, params string[] args)
        {
            // The Console writers are saved so they can be put back in finally, even when the
            // exit-code assert throws.
            TextWriter stdout = Console.Out;
            TextWriter stderr = Console.Error;
            StringWriter printed = new StringWriter();
            Console.SetOut(printed);
            // Error messages go to the same writer, so the WrongArguments rows find their message
            // whether it was written to stdout or stderr.
            Console.SetError(printed);
            try
            {
                Assert.Equal(expectedExitCode, Program.Main(args));
            }
            finally
            {
                Console.SetOut(stdout);
                Console.SetError(stderr);
            }
            return printed.ToString();
        }
    }
}
