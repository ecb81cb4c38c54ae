// Stand-in for the native batch engineering libraries: the batch data of a project
// (non-resident units, common blocks, train paths, operation generic names), read from the
// project folder (stubs/EngineeringProject/LAYOUT.md).
using System;
using System.Collections.Generic;
using System.IO;
using EngineeringProject;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper
{
    /// <summary>
    /// Answers batch queries on one engineering project.
    /// </summary>
    public class CBKEBatchEpaPrcMngWrapper
    {
        private string projectPath;

        public uint Initialize(string projectName, string option)
        {
            projectPath = ProjectFolder.Find(projectName);
            return projectPath == null ? EngineeringProjectFolder.FAILED : EngineeringProjectFolder.SUCCEED;
        }

        /// <summary>
        /// Non-resident unit tags of one mode (1 = SN, 2 = N) from NONRESIDENT.tsv.
        /// </summary>
        public uint NonResidentUnitList(ref BKENonResidentUnitInfo[] units, uint mode)
        {
            if (projectPath == null)
            {
                return EngineeringProjectFolder.FAILED;
            }
            List<BKENonResidentUnitInfo> found = new List<BKENonResidentUnitInfo>();
            foreach (string[] row in ProjectFolder.ReadRows(Path.Combine(projectPath, "NONRESIDENT.tsv")))
            {
                if (EngineeringProjectFolder.IntColumn(row, 0) == mode)
                {
                    BKENonResidentUnitInfo info = new BKENonResidentUnitInfo();
                    info.strNonResidentUnit = EngineeringProjectFolder.Column(row, 1);
                    found.Add(info);
                }
            }
            units = found.ToArray();
            return EngineeringProjectFolder.SUCCEED;
        }

        /// <summary>
        /// Common blocks from Batch/COMMON.tsv: file number, name.
        /// </summary>
        public uint CommonBlockNameList(ref BKECommonBlockNameInfo[] blocks)
        {
            if (projectPath == null)
            {
                return EngineeringProjectFolder.FAILED;
            }
            List<BKECommonBlockNameInfo> found = new List<BKECommonBlockNameInfo>();
            foreach (string[] row in ProjectFolder.ReadRows(Path.Combine(projectPath, "Batch", "COMMON.tsv")))
            {
                BKECommonBlockNameInfo info = new BKECommonBlockNameInfo();
                info.nFileNumber = (uint)EngineeringProjectFolder.IntColumn(row, 0);
                info.strName = EngineeringProjectFolder.Column(row, 1);
                found.Add(info);
            }
            blocks = found.ToArray();
            return EngineeringProjectFolder.SUCCEED;
        }

        /// <summary>
        /// Train paths of a recipe group from Batch/RG&lt;n&gt;/TrainName.edf: a "[train]" line, a
        /// "[path]" line, then the unit instruments of that path, one per line.
        /// </summary>
        public uint TrainPathUnitList(int recipeGroupNo, ref BKETrainPathUnitInfo[] trainPaths, string train, string path)
        {
            string file = projectPath == null ? null : Path.Combine(projectPath, "Batch", "RG" + recipeGroupNo, "TrainName.edf");
            if (file == null || !File.Exists(file))
            {
                return EngineeringProjectFolder.FAILED;
            }
            List<BKETrainPathUnitInfo> found = new List<BKETrainPathUnitInfo>();
            BKETrainPathUnitInfo current = null;
            List<string> units = new List<string>();
            string pendingTrain = null;
            foreach (string line in ProjectFolder.ReadLines(file))
            {
                string text = line.Trim();
                if (text.StartsWith("[") && text.EndsWith("]"))
                {
                    string name = text.Substring(1, text.Length - 2);
                    if (pendingTrain == null)
                    {
                        if (current != null)
                        {
                            current.aryUnit = units.ToArray();
                        }
                        pendingTrain = name;
                    }
                    else
                    {
                        current = new BKETrainPathUnitInfo();
                        current.strTrain = pendingTrain;
                        current.strPath = name;
                        units = new List<string>();
                        found.Add(current);
                        pendingTrain = null;
                    }
                }
                else if (current != null && pendingTrain == null)
                {
                    units.Add(text);
                }
            }
            if (current != null)
            {
                current.aryUnit = units.ToArray();
            }
            trainPaths = found.ToArray();
            return EngineeringProjectFolder.SUCCEED;
        }

        /// <summary>
        /// Converts operation generic names of a unit instrument to operation tag names, from the
        /// [OPEGENERIC] rows (generic name, tag name) of the unit's function block file.
        /// </summary>
        public uint ConvGenToTag(BKEOpeGenNameInfo[] generics, ref BKEOpeTagNameInfo[] tags)
        {
            if (projectPath == null || generics == null)
            {
                return EngineeringProjectFolder.FAILED;
            }
            List<BKEOpeTagNameInfo> found = new List<BKEOpeTagNameInfo>();
            foreach (BKEOpeGenNameInfo generic in generics)
            {
                string unitFile = FindTagFile(generic.strUnitName);
                if (unitFile == null)
                {
                    return EngineeringProjectFolder.FAILED;
                }
                List<string[]> rows = EdfFile.Read(unitFile).Rows("OPEGENERIC");
                BKEOpeTagNameInfo info = new BKEOpeTagNameInfo();
                info.strUnitName = generic.strUnitName;
                List<string> names = new List<string>();
                foreach (string genericName in generic.aryOpeGenName ?? new string[0])
                {
                    foreach (string[] row in rows)
                    {
                        if (EngineeringProjectFolder.Column(row, 0) == genericName)
                        {
                            names.Add(EngineeringProjectFolder.Column(row, 1));
                            break;
                        }
                    }
                }
                info.aryTagName = names.ToArray();
                found.Add(info);
            }
            tags = found.ToArray();
            return EngineeringProjectFolder.SUCCEED;
        }

        private string FindTagFile(string tagName)
        {
            if (string.IsNullOrEmpty(tagName))
            {
                return null;
            }
            foreach (string station in EngineeringProjectFolder.Stations(projectPath))
            {
                string blocks = Path.Combine(projectPath, station, "FUNCTION_BLOCK");
                if (!Directory.Exists(blocks))
                {
                    continue;
                }
                foreach (string drawing in Directory.GetDirectories(blocks))
                {
                    string file = Path.Combine(drawing, tagName + ".edf");
                    if (File.Exists(file))
                    {
                        return file;
                    }
                }
            }
            return null;
        }
    }
}
