/*
 * Builds a throwaway engineering project on disk and makes it the installation root while the
 * tests run. The constructor writes every entry of Files() under a fresh temp folder and only then
 * points the registry value TOP at that folder, saving the value it replaces. Dispose puts that
 * value back, or deletes it when there was none, and then deletes the whole folder, along with any
 * folder NewFolder made in it. Tests create one instance, use ProjectPath and NewFolder while it
 * lives, and dispose it when they are done.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;

namespace Welbetor.Tests.CrossReference
{
    /// <summary>
    /// A small engineering project in a temp folder (layout of stubs/EngineeringProject/LAYOUT.md),
    /// made the installation root (registry TOP) while the tests run.
    /// </summary>
    public sealed class CrossReferenceProject : IDisposable
    {
        /// <summary>
        /// Project folder name; Files() and ProjectPath both build their paths from it.
        /// </summary>
        public const string Name = "TPJ";
        /// <summary>
        /// Key under HKEY_LOCAL_MACHINE that holds TOP; creating it and writing its values needs
        /// write access to that hive.
        /// </summary>
        private const string CommonKey = "SOFTWARE\\WELBETOR\\CS3K\\COMMON";

        private readonly string top;
        /// <summary>
        /// Value TOP had before the constructor set it; null when the value did not exist, which
        /// makes Dispose delete TOP instead of restoring it.
        /// </summary>
        private readonly object previousTop;

        public CrossReferenceProject()
        {
            // A GUID in "N" form (32 hex digits, no dashes) gives each instance its own root, so
            // instances never share files.
            top = Path.Combine(Path.GetTempPath(), "xref-" + Guid.NewGuid().ToString("N"));
            ProjectPath = Path.Combine(top, "eng", "BKProject", Name);
            foreach (KeyValuePair<string, string> file in Files())
            {
                // File keys use '/' and are relative to the root, such as
                // "eng/BKProject/TPJ/STATIONS.txt", which is converted to the platform's separator
                // here.
                string path = Path.Combine(top, file.Key.Replace('/', Path.DirectorySeparatorChar));
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                // Every text uses bare "\n", so the replacement ends each line with CRLF.
                File.WriteAllText(path, file.Value.Replace("\n", "\r\n"));
            }
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(CommonKey))
            {
                // Read before the write so Dispose can restore it.
                previousTop = key.GetValue("TOP");
                key.SetValue("TOP", top);
            }
        }

        public string ProjectPath { get; private set; }

        /// <summary>
        /// Each call makes an empty "out-" folder with a new GUID under the root; Dispose removes
        /// it along with the rest of the tree.
        /// </summary>
        public string NewFolder()
        {
            string folder = Path.Combine(top, "out-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public void Dispose()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(CommonKey))
            {
                if (previousTop == null)
                {
                    // Passing false means no exception is thrown if TOP is already absent.
                    key.DeleteValue("TOP", false);
                }
                else
                {
                    key.SetValue("TOP", previousTop);
                }
            }
            // Recursive delete of the whole root, project and output folders included.
            Directory.Delete(top, true);
        }

        /// <summary>
        /// Maps each file's path, relative to the root, to its text. SYSDEF.h sits under
        /// eng/BKSystem, outside the project; the others are under the project, station FCS0101 or
        /// its function-block folder DR0001.
        /// </summary>
        private static Dictionary<string, string> Files()
        {
            string p = "eng/BKProject/" + Name + "/";
            // Folder of station FCS0101, the one station that STATIONS.txt lists.
            string s = p + "FCS0101/";
            string b = s + "FUNCTION_BLOCK/DR0001/";
            // ENGREF.tsv links SFC01 to SQ01, SQ01 to UF01, UF01 to UF02 and INC01.h, and UNIT01
            // to UP01 and MX01. UNIT03 names an initial operation, NOOPE, that has no block file,
            // and the recipe formula uses an item, NOSUCH, that Batch/COMMON/1.edf does not
            // define.
            return new Dictionary<string, string>
            {
                { "eng/BKSystem/data/ENG/SEBOL/INCLUDE/SYSDEF.h", "#define SYSMAX 100\n" },
                { p + "STATIONS.txt", "FCS0101\n" },
                { p + "NONRESIDENT.tsv", "2\tUNIT02\n" },
                { p + "Common/MATRIX/MX01.edf", "[FIELDS]\nMODE=SIGNAL\nCOMMENT=Reactor matrix\n" },
                { p + "Common/SEBOL/INCLUDE/INC01.h", "#define PJTMAX 10\n" },
                { p + "Batch/COMMON.tsv", "1\tCMB01\n" },
                { p + "Batch/COMMON/1.edf", "[ITEMS]\nQTY\t20\t4\t0\t0\t0\t0\t1000\t1\tCharge quantity\n" },
                { p + "Batch/RG1/TrainName.edf", "[TRAIN1]\n[PATH1]\nUNIT01\n" },
                { s + "ENGREF.tsv", "SFS_NAME\tSQ01\tSFN_NAME\tUF01\nSFN_NAME\tUF01\tSFN_NAME\tUF02\nITG_NAME\tSFC01\tSFS_NAME\tSQ01\n"
                    + "ITG_NAME\tUNIT01\tPRC_NAME\tUP01\nSFN_NAME\tUF01\tINC_NAME\tINC01.h\nITG_NAME\tUNIT01\tMRX_NAME\tMX01\n" },
                { s + "INSTRUMENT.tsv", "PID\tPV\t0\t0\n" },
                { s + "MATRIX.txt", "# no matrix assigned\n" },
                { b + "TIC001.edf", "[FIELDS]\nTYPE=PID\nINSTRUMENT=PID\nCATEGORY=1\nCOMMENT=Temp, \"main\"\n" },
                { b + "SFC01.edf", "[FIELDS]\nTYPE=_SFCSW\nINSTRUMENT=_SFCSW\nCATEGORY=7\nCOMMENT=Charge block\nSFCSEQUENCE=SQ01\n" },
                { b + "OPE01.edf", "[FIELDS]\nTYPE=_SFCSW\nINSTRUMENT=_SFCSW\nCATEGORY=9\nCOMMENT=Charge operation\nSFCSEQUENCE=SQ01\n" },
                { b + "UNIT01.edf", "[FIELDS]\nTYPE=_UTSW\nINSTRUMENT=_UTSW\nCATEGORY=32\nCOMMENT=Reactor unit\nINITOPERATION=OPE01\n"
                    + "UNITPROCEDURE=UP01\nMATRIX=MX01\n[TAGGENERIC]\nTEMP\t0\tTIC001\n[OPEGENERIC]\nCHARGE\tOPE01\n" },
                { b + "UNIT03.edf", "[FIELDS]\nTYPE=_UTSW\nINSTRUMENT=_UTSW\nCATEGORY=32\nCOMMENT=Unit with an unknown operation\nINITOPERATION=NOOPE\nUNITPROCEDURE=UP01\nMATRIX=MX01\n" },
                { b + "UNIT02.edf", "[FIELDS]\nTYPE=_UTSW\nINSTRUMENT=_UTSW\nCATEGORY=32\nCOMMENT=Mobile unit\n" },
                { s + "SEQ_LIBRARY/SFC_SEQUENCE/SQ01.edf", "[FIELDS]\nCOMMENT=Charge sequence\n[HISR]\n:SFC:1\n1,STST,1;\nblock PID \\\nTIC001 ! temperature\n"
                    + "integer UF01()\n1,STFN,1;\n1,STST,12;\nblock PID TIC012\n1,STFN,12;\n::SFC:1\n" },
                { s + "SEQ_LIBRARY/SEBOL_USER_FUNCTION/UF01.edf", "[FIELDS]\nCOMMENT=Charge function\n[HISR]\n:FCPC,UF01\n#include \"INC01.h\"\ninteger UF02()\n::FCPC\n" },
                { s + "SEQ_LIBRARY/SEBOL_USER_FUNCTION/UF02.edf", "[FIELDS]\nCOMMENT=Temperature function\n[HISR]\n:FCPC,UF02\nblock PID TIC001\n::FCPC\n" },
                { s + "SEQ_LIBRARY/UNIT_PROCEDURE/UP01.edf", "[FIELDS]\nCOMMENT=Reactor procedure\n[HISR]\n0:SFCR:1:10:20:ST:0:1:Charge:0:ROP01:G,CHARGE:0:0:0\n"
                    + "0:SFCR:2:10:40:TR:0:1:Wait:0\n0:TTST,1;\nTEMP.PV\n> 50\n0:TTFN,1;\n" },
                { p + "Recipe/OPERATIONS/ROP01.edf", "[FIELDS]\nCOMMENT=Charge recipe operation\n[HISR]\n0:SFCR:1:10:20:ST:0:1:Charge:0::G,CHARGE:0:0:0\n" },
                { p + "Recipe/RG01/RcpGroup.edf", "[FIELDS]\nCOMMENT=Sample recipe group\n" },
                { p + "Recipe/RG01/RCP0001/RcpHead.edf", "[FIELDS]\nNAME=CHARGE\nCOMMENT=Sample recipe\n[TRAINPATH]\nTRAIN1\tPATH1\n[FORMULA]\n"
                    + "CMB01\tQTY\t0\t0\t500\tCharge quantity\nCMB01\tQTY\t0\t0\t5000\tToo much\nCMB01\tNOSUCH\t0\t0\t1\tUndefined item\n"
                    + "[EQUIPMENT]\n1\tUNIT01\n[UNITRECIPE]\n1\tCharge unit recipe\n" },
                { p + "Recipe/RG01/RCP0001/RcpPT01.edf", "[FIELDS]\nCOMMENT=Charge unit recipe\n[HISR]\n0:SFCR:1:10:20:ST:0:1:Charge:0:ROP01:G,CHARGE:0:0:0\n" },
            };
        }
    }
}
