using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Welbetor.IA.iPCS.Platform.Infra.Common;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    /// <summary>
    /// Resolve SEBOL document SEBOL semantic class
    /// </summary>
    internal class Sequence : SebolBase
    {

        /// <summary>
        /// Analyze constructor
        /// </summary>
        /// <param name="filePath">SEBOL file path</param>
        public Sequence(string filePath)
            : base(filePath)
        {
            // fcsName must be set before the analysis, because CheckSfcSquence later uses it to
            // load the user function list.
            if (!GetFCSNameBySebolFilePath(filePath, ref fcsName))
            {
                Logger.SetLog(LogType.Error, 0UL,
                    GetType().Name, "Fail to get the fcs name");

                // Construction is aborted so that no half-analysed Sequence can be used; the cause
                // is only in the log.
                throw new Exception();
            }

            BaseFileContents sebolFileContents = new BaseFileContents(filePath);

            // The HISR text is read from the file here; the other constructor receives the same
            // text directly.
            string one_sequence = sebolFileContents.GetHISR();
            if (!AnalyzeHISR(one_sequence))
            {  // An error occurred
                string errorMsg = string.Format("Invalid hisr string of file: {0}.", filePath);
                Logger.SetLog(LogType.Error, 0UL, GetType().Name, errorMsg);
                throw new Exception();
            }

        }

        /// <summary>
        /// Construction functions for analysis
        /// </summary>
        /// <param name="filePath">  SEBOL file path</param>
        /// <param name="hisr">    HISR string of the SEBOL file</param>
        public Sequence(string filePath, string hisr) : base(filePath)
        {
            if (!GetFCSNameBySebolFilePath(filePath, ref fcsName))
            {
                Logger.SetLog(LogType.Error, 0UL,
                    GetType().Name, "Fail to get the fcs name");

                throw new Exception();
            }

            // A null hisr fails here, because AnalyzeHISR returns false for null.
            if (!AnalyzeHISR(hisr))
            {
                string errorMsg = string.Format("Invalid hisr string of file: {0}.", filePath);
                Logger.SetLog(LogType.Error, 0UL, GetType().Name, errorMsg);
                throw new Exception();
            }
        }

        /// <summary>
        /// Some procedures for checking the validity of
        /// </summary>
        /// <param name="unitInstTag">               Tag structure</param>
        /// <param name="checkResultList">         Some procedures for checking the validity of the result</param>
        /// <param name="gennameInstrumentTypeList">GENERIC and instrument classification table</param>
        /// <returns>True:      Non erroneous-results for checking, False:      An error occurred during the check</returns>
        public bool CheckSfcSquence(UnitInstTag unitInstTag, ref List<CheckResult> checkResultList, 
            ref List<GenericNameInstrumentTypeCheckResult> gennameInstrumentTypeList)
        {
            // result is overwritten by each check, so a false from any block or generic check
            // returns at once and nothing more is collected.
            bool result = true;
            
            // Block and statement for confirmation of the effectiveness of the hisr
            foreach (BlockStatementInfo blockStatementInfo in sebolFileInfo.blockStatementInfoList)
            {
                // Check list creation
                List<CheckResult> tempCheckResultList = new List<CheckResult>();

                // Confirmation
                GenericNameInstrumentTypeCheckResult gennameInstrumentType = new GenericNameInstrumentTypeCheckResult();
                // Each block gets a fresh list and result object, so results are stamped with this
                // block's plane and step before they are added.
                result = CheckOneBlockStatementInfo(blockStatementInfo, ref tempCheckResultList, ref gennameInstrumentType);

                // In the event of an error, ends the process
                if (!result)
                {
                    // checkResultList may already hold results from earlier blocks when this
                    // returns false.
                    return false;
                }

                // Genelic and instrument classification to check the results of GENERIC name 
                AddGennameInstrumentTypeCheckResultIntoList(gennameInstrumentType, gennameInstrumentTypeList);

                foreach (CheckResult tempCheckResult in tempCheckResultList)
                {
                    // Screen number
                    tempCheckResult.SFCStepNo = this.GetSFCStepNo(blockStatementInfo.planeNo, blockStatementInfo.stepNo);

                    // Registration check results
                    checkResultList.Add(tempCheckResult);
                }

            }

            // PB generic calling function Function statement used in a tag type of the confirmation(unit genname)
            foreach (GennameStatementInfo genericInfo in sebolFileInfo.genericStatementInfoList)
            {
                // Check list creation
                List<CheckResult> tempCheckResultList = new List<CheckResult>();
                // One generic statement can yield several generic-name results, so a list is used
                // here instead of a single result object.
                List<GenericNameInstrumentTypeCheckResult> tempGennameInstNameList = new List<GenericNameInstrumentTypeCheckResult>();

                // Confirmation
                if (genericInfo.declaration.Equals("unit genname") ||
                    genericInfo.declaration.Equals("global unit genname"))
                {
                    // unit genname Check

                    result = this.CheckOneUnitGennameStatementInfo(genericInfo, unitInstTag, ref tempCheckResultList, ref tempGennameInstNameList);
                }
                else
                {
                    // genname Check
                    result = this.CheckOneGennameStatementInfo(genericInfo, ref tempCheckResultList, ref tempGennameInstNameList);
                }
                // In the event of an error, ends the process
                if (result == false)
                {
                    return false;
                }

                // Genelic and instrument classification to check the results of GENERIC name 
                foreach (GenericNameInstrumentTypeCheckResult item in tempGennameInstNameList)
                {
                    AddGennameInstrumentTypeCheckResultIntoList(item, gennameInstrumentTypeList);
                }

                foreach (CheckResult tempCheckResult in tempCheckResultList)
                {
                    // Screen number
                    tempCheckResult.SFCStepNo = this.GetSFCStepNo(genericInfo.planeNo, genericInfo.stepNo);

                    // Registration check results
                    checkResultList.Add(tempCheckResult);
                }
            }

            // Get list of user-defined functions
            List<string> sebolUserFunctionNameList = new List<string>();
            // The user-defined functions registered for this FCS are looked up so that calls in
            // the source can be checked against them.
            sebolUserFunctionNameList = EdaWrapperDBIF.GetSeqLibFileList(SeqLibFileType.SebolUserFunction, fcsName);

            // A function is to determine whether a define function.
            List<CheckResult> functionCheckResult = new List<CheckResult>();
            List<GenericNameInstrumentTypeCheckResult> tempGennameInstNameList2 = new List<GenericNameInstrumentTypeCheckResult>();
            // Unlike the earlier loops, a failure here does not return early; the results are only
            // skipped and false is returned at the end.
            result = this.CheckFunctionStatementInfoList(sebolFileInfo.functionList, unitInstTag, sebolUserFunctionNameList, ref functionCheckResult, ref tempGennameInstNameList2);
            if (result)
            {
                // Genelic and instrument classification to check the results of GENERIC name 
                foreach (GenericNameInstrumentTypeCheckResult item in tempGennameInstNameList2)
                {
                    AddGennameInstrumentTypeCheckResultIntoList(item, gennameInstrumentTypeList);
                }

                // Function results get no SFCStepNo here, unlike block and generic results.
                foreach (CheckResult tempCheckResult in functionCheckResult)
                {
                    // Registration check results
                    checkResultList.Add(tempCheckResult);
                }
            }

            return result;
        }

        /// <summary>
        /// PB that the specified generic GENERIC name is used in a tag, to check whether the type of tag 
        /// </summary>
        /// <param name="genericName">GENERIC name that wants to check use of the TAG</param>
        /// <returns>True:      To have been used in a tag, False:      Not found</returns>
        public bool IsUsedForTagGeneric(string genericName)
        {
            bool isUsed = false;

            // A null or empty name is never reported as used.
            if (string.IsNullOrEmpty(genericName))
            {
                return false;
            }

            foreach (GennameStatementInfo info in sebolFileInfo.genericStatementInfoList)
            {
                // Only unit genname declarations, global or not, count as use for a tag; plain
                // genname declarations are ignored.
                if (info.declaration.Equals("unit genname") || info.declaration.Equals("global unit genname"))
                {
                    // The match ignores case, so "ABC" and "abc" count as the same generic name.
                    if (string.Compare(info.fullGenericName, genericName, true) == 0)
                    {
                        isUsed = true; 
                        break;
                    }
                }
            }

            return isUsed;
        }

        /// <summary>
        /// Analyze the HISR string and collect the statements of each SFC step
        /// </summary>
        /// <param name="hisr">HISR string</param>
        /// <returns>True: analysis succeeded, False: invalid HISR string</returns>
        private bool AnalyzeHISR(string hisr)
        {
            if (hisr == null)
            {
                return false;
            }

            string planeNo = string.Empty;
            bool inPlane = false;
            bool inStep = false;
            string stepNo = string.Empty;
            string statement = string.Empty;

            // Splitting on "\r\n" only means a file with bare "\n" line ends is read as a single
            // line.
            string[] lines = hisr.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            for (int lineIndex = 0; lineIndex < lines.Length; lineIndex++)
            {
                // With RemoveEmptyEntries no element can be empty, so this guard cannot fire.
                if (string.IsNullOrEmpty(lines[lineIndex]))
                {
                    return false;
                }

                string line = lines[lineIndex].Trim();

                // Skip source headers and comment lines
                if (line.Equals(":::SOURCE") || line.Equals("::::SOURCE") || line.StartsWith("*"))
                {
                    continue;
                }

                // Splitting on ':', ',' and ';' gives ":SFC:3" the fields "", "SFC", "3", which
                // the plane test below checks.
                string[] fields = line.Split(new char[] { ':', ',', ';' });

                // A plane number is one or two digits, e.g. ":SFC:12" opens plane "12".
                if (fields.Length >= 3 && fields[0].Trim().Equals("") && fields[1].Trim().Equals("SFC") &&
                    Regex.IsMatch(fields[2].Trim(), "^\\d{1,2}$", RegexOptions.IgnoreCase))
                {
                    // Start of an SFC plane
                    planeNo = fields[2].Trim();
                    inPlane = true;
                }
                else if (fields.Length >= 4 && fields[0].Trim().Equals("") && fields[1].Trim().Equals("") &&
                    fields[2].Equals("SFC") && Regex.IsMatch(fields[3].Trim(), "^\\d{1,2}$"))
                {
                    // End of an SFC plane
                    if (inPlane && fields[3].Trim().Equals(planeNo))
                    {
                        inPlane = false;
                    }
                }
                else if (fields.Length > 3 && Regex.IsMatch(fields[0].Trim(), "^\\d+$") &&
                    fields[1].Trim().Equals("STST") && Regex.IsMatch(fields[2].Trim(), "^\\d+$"))
                {
                    // Start of a step
                    inStep = true;
                    stepNo = fields[2].Trim();
                }
                else if (inStep)
                {
                    // The step ends only when STFN names the same step number that STST opened.
                    if (fields.Length >= 3 && Regex.IsMatch(fields[0].Trim(), "^\\d+$") &&
                        fields[1].Trim().Equals("STFN") && fields[2].Trim().Equals(stepNo))
                    {
                        // End of the step
                        inStep = false;
                    }
                    else if (DeleteCommentAtEndOfStatement(ref line))
                    {
                        // A trailing backslash or "//" joins the line to the next one with a
                        // single space, so a statement split over lines is analysed only once it
                        // is whole.
                        if (line.EndsWith("\\"))
                        {
                            // Statement continues on the next line
                            statement = statement + line.Substring(0, line.Length - 1) + " ";
                        }
                        else if (line.EndsWith("//"))
                        {
                            statement = statement + line.Substring(0, line.Length - 2) + " ";
                        }
                        else
                        {
                            statement += line;
                            AnalyzeOneStatement(statement, planeNo, stepNo, ref sebolFileInfo);
                            // The buffer is cleared after each statement. A statement that is
                            // still unfinished when its step ends is carried over into the next
                            // step.
                            statement = string.Empty;
                        }
                    }
                }
            }

            // Once past the null check, parsing never fails, even for text with no SFC markers at
            // all.
            return true;
        }

        /// <summary>
        /// Add a generic and Instrument Classification table to the list
        /// </summary>
        /// <param name="gennameInstNameCheckresult">Generic and Instrument Type Table information</param>
        /// <param name="gennameInstTypeList">list of Generic and Instrument Type Table information</param>
        private void AddGennameInstrumentTypeCheckResultIntoList(GenericNameInstrumentTypeCheckResult gennameInstNameCheckresult, List<GenericNameInstrumentTypeCheckResult> gennameInstTypeList)
        {
            // Two results count as duplicates only when all fourteen fields match, each ignoring
            // case, with null and empty treated as equal.
            bool existedPair = false;
            foreach (GenericNameInstrumentTypeCheckResult existGennameInstType in gennameInstTypeList)
            {
                if (this.IsItemEqual(existGennameInstType.aliasName, gennameInstNameCheckresult.aliasName) &&
                    this.IsItemEqual(existGennameInstType.assignVariable, gennameInstNameCheckresult.assignVariable) &&
                    this.IsItemEqual(existGennameInstType.declaration, gennameInstNameCheckresult.declaration) &&
                    this.IsItemEqual(existGennameInstType.drawingname, gennameInstNameCheckresult.drawingname) &&
                    this.IsItemEqual(existGennameInstType.existenceofTagGenericNameTable, gennameInstNameCheckresult.existenceofTagGenericNameTable) &&
                    this.IsItemEqual(existGennameInstType.genericName, gennameInstNameCheckresult.genericName) &&
                    this.IsItemEqual(existGennameInstType.instrumentType, gennameInstNameCheckresult.instrumentType) &&
                    this.IsItemEqual(existGennameInstType.instrumentTypeofTag, gennameInstNameCheckresult.instrumentTypeofTag) &&
                    this.IsItemEqual(existGennameInstType.instrumentTypeofTagGenericNameTable, gennameInstNameCheckresult.instrumentTypeofTagGenericNameTable) &&
                    this.IsItemEqual(existGennameInstType.model, gennameInstNameCheckresult.model) &&
                    this.IsItemEqual(existGennameInstType.stationName, gennameInstNameCheckresult.stationName) &&
                    this.IsItemEqual(existGennameInstType.tagComment, gennameInstNameCheckresult.tagComment) &&
                    this.IsItemEqual(existGennameInstType.tagName, gennameInstNameCheckresult.tagName) &&
                    this.IsItemEqual(existGennameInstType.sebolUserFunctionName, gennameInstNameCheckresult.sebolUserFunctionName))
                {
                    existedPair = true;
                    break;
                }
            }

            if (!existedPair)
            {
                // Results are added in order of first appearance and duplicates are dropped, so
                // the list stays free of repeats.
                gennameInstTypeList.Add(gennameInstNameCheckresult);
            }
        }

        /// <summary>
        /// Compares two strings ignoring case, treating null and empty as the same value. For
        /// example, null equals "", and "Tag1" equals "TAG1".
        /// </summary>
        private bool IsItemEqual(string strA, string strB)
        {
            bool isEqual = false;

            if (string.IsNullOrEmpty(strA))
            {
                if (string.IsNullOrEmpty(strB))
                {
                    isEqual = true;
                }
            }
            else
            {
                if (string.Compare(strA, strB, true) == 0)
                {
                    isEqual = true;
                }
            }

            return isEqual;
        }
    }
}
