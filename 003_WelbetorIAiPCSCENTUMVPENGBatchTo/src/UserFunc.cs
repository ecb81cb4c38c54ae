/*
 * Loads a SEBOL user function file and checks its statements against a unit instrument tag. The
 * constructor gets the FCS name from the path and parses the file's HISR text statement by
 * statement. It throws if either step fails, so CheckSebolFunction only runs on a parsed file.
 * Checking walks the block statements first and then the generic-name declarations. Afterwards it
 * stamps the function name, taken from the file name, and the SFC step number onto the rows this
 * call added.
 */
using System;
using System.IO;
using System.Collections.Generic;

using Welbetor.IA.iPCS.Platform.Infra.Common;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    /// <summary>
    /// Analyse the SEBOL user function file.
    /// </summary>
    internal class UserFunc:SebolBase
    {
        /// <summary>
        /// Construction 
        /// </summary>
        /// <param name="path"></param>
        public  UserFunc(string path)
            :base(path)
        {
            // fcsName is an inherited field filled through the ref argument. Failure is logged and
            // then thrown as an Exception with no message.
            if(!GetFCSNameBySebolFilePath(path, ref fcsName))
            {
                Logger.SetLog(LogType.Error, 0, this.GetType().Name, "Fail to get the fcs name");
 				throw new Exception();
            }
            BaseFileContents bfc = new BaseFileContents(path);
            // The HISR text is read from the same file the base class was constructed with.
            string hisr = bfc.GetHISR();
            if(!AnalyzeHISR(hisr))
            {
                string errorInfo = String.Format("Invalid hisr string of file: {0}.", path); ;
                Logger.SetLog(LogType.Error, 0, this.GetType().Name, errorInfo);
                throw new Exception();
            }
        }

        /// <summary>
        /// Check each statement in user function sebol file.
        /// </summary>
        /// <param name="unitInstTag"></param>
        /// <param name="sfcStepNo"></param>
        /// <param name="checkResultList"></param>
        /// <param name="gennameInstTypeCheckResultList"></param>
        /// <returns></returns>
        public bool  CheckSebolFunction(UnitInstTag unitInstTag, string sfcStepNo, ref List<CheckResult> checkResultList, 
                                        ref List<GenericNameInstrumentTypeCheckResult> gennameInstTypeCheckResultList)
        {
            bool ret = true;

            // Both counts are recorded before checking, so the stamping at the end touches only
            // rows added by this call.
            int startPos =  gennameInstTypeCheckResultList.Count;
            int oldCount = checkResultList.Count;
            foreach (BlockStatementInfo bsi in sebolFileInfo.blockStatementInfoList)
            {
                // Each block statement gets its own result object, which is appended only when its
                // check succeeds.
                GenericNameInstrumentTypeCheckResult gentypeResult = new GenericNameInstrumentTypeCheckResult(); 
                ret = CheckOneBlockStatementInfo(bsi, ref checkResultList, ref gentypeResult);
                if (!ret)
                {
                    // Returning early skips the stamping, so rows already added by this call are
                    // left without a function name.
                    return false;
                }
                gennameInstTypeCheckResultList.Add(gentypeResult);
            }

            foreach (GennameStatementInfo gsi in sebolFileInfo.genericStatementInfoList)
            {
                // Unit-level generic names, including global ones, are checked against the unit
                // tag. Every other declaration is checked without it.
                if (gsi.declaration.Equals("unit genname")||gsi.declaration.Equals("global unit genname"))
                {
                    ret = CheckOneUnitGennameStatementInfo(gsi, unitInstTag, ref checkResultList, ref gennameInstTypeCheckResultList);
                }
                else
                {
                    ret = CheckOneGennameStatementInfo(gsi, ref checkResultList, ref gennameInstTypeCheckResultList);
                }

                if (!ret)
                {
                    return false;
                }            
            }

            string functionName = string.Empty;
            // If no function name can be derived, no rows are stamped, but the method still
            // returns true.
            if (GetFunctionName(ref functionName))
            {
                for (int ix = startPos; ix < gennameInstTypeCheckResultList.Count; ix++)
                {
                    gennameInstTypeCheckResultList[ix].sebolUserFunctionName = functionName; 
                }

                for (int ix = oldCount; ix < checkResultList.Count; ix++)
                {
                    checkResultList[ix].sebolUserFunctionName = functionName;
                    // Only check result rows carry the SFC step number. Generic-name type rows get
                    // the function name alone.
                    checkResultList[ix].SFCStepNo = sfcStepNo;
                }
            }

            return true;
        }

        /// <summary>
        /// Analyse the hisr string.
        /// </summary>
        /// <param name="hisr"></param>
        /// <returns></returns>
        private bool AnalyzeHISR(string hisr)
        {
            // An empty HISR makes the constructor throw.
            if (string.IsNullOrEmpty(hisr))
            {
                return false;
            }

            bool bFoundSource = false;
            string statement = string.Empty; 
            // Lines are split on CRLF only, and empty lines are dropped.
            string[] statementLine = hisr.Split(new string[] {"\r\n"},  StringSplitOptions.RemoveEmptyEntries);
       		for (int i = 0; i < statementLine.Length; ++i)
            {
                if (string.IsNullOrEmpty(statementLine[i]))
                {
                    return false;
                }
                string oneStatement = statementLine[i].Trim();
                // Source marker lines and lines starting with "*" are skipped before any other
                // test.
                if (oneStatement.Equals(":::SOURCE") || oneStatement.Equals("::::SOURCE") ||oneStatement.StartsWith("*"))
                {//Delete the "::::SOURCE" , and comment line
                    continue; 
                }
                string[] terminalSingns = oneStatement.Split(new Char[] {':', ',', ';'});
                // A line whose first field is empty and whose second is "FCPC", such as ":FCPC",
                // opens the source region. Only lines inside that region are analysed.
                if (terminalSingns.Length >= 2 && terminalSingns[0].Trim().Equals("")
                    && terminalSingns[1].Trim().Equals("FCPC"))
                {
                    bFoundSource = true; 
                }
                else if (bFoundSource)
                {
                    // A line such as "::FCPC", with two empty fields before "FCPC", closes the
                    // region. The third field is compared without trimming.
                    if (terminalSingns.Length >= 3 && terminalSingns[0].Trim().Equals("")
                        && terminalSingns[1].Trim().Equals("") && terminalSingns[2].Equals("FCPC"))
                    {
                        bFoundSource = false;
                        continue; 
                    }
                    // Only lines for which the inherited comment stripper returns true are used.
                    if (DeleteCommentAtEndOfStatement(ref oneStatement))
                    {//Delete two ' if have
                        // A trailing backslash or "//" marks a continuation. The marker is dropped
                        // and the text joined with a space, so "x = 1 +\" followed by "2" becomes
                        // "x = 1 + 2".
                        if (oneStatement.EndsWith("\\"))
                        {
                            statement = statement + oneStatement.Substring(0, oneStatement.Length - 1) + " ";
                        }
                        else if (oneStatement.EndsWith("//"))//"//" equal to "\\"
                        {
                            statement = statement + oneStatement.Substring(0, oneStatement.Length - 2) + " ";
                        }
                        else
                        {    
                            statement += oneStatement;
                            // Once a line ends without a continuation marker, the accumulated
                            // statement is analysed into sebolFileInfo and the buffer is reset.
                            this.AnalyzeOneStatement(statement, "1", "1", ref sebolFileInfo);  
                            statement = string.Empty; 
                        }
                    }
                }
            }
            
            // Returns true even if no FCPC region was found and nothing was analysed.
            return true;
        }

        /// <summary>
        /// Get the file name of the user function.
        /// </summary>
        /// <param name="functionName"></param>
        /// <returns></returns>
        private bool GetFunctionName(ref string functionName)
        {
            bool ret = false; 
            // Example: "C:\a\func1.sf" gives "func1". The name is cut at the first dot, and a path
            // with no directory separator or no dot gives an empty name and false.
            int index = sebolFilePath.LastIndexOf(Path.DirectorySeparatorChar);
            // A separator at position 0 also fails the test, so a name directly under the root
            // gives false.
            if (index > 0 && index < sebolFilePath.Length)
            {
                functionName = sebolFilePath.Substring(index + 1); 
                // IndexOf('.') > 0 also rejects a file name that starts with a dot.
                if (functionName.IndexOf('.') > 0)
                {
                    functionName = functionName.Substring(0, functionName.IndexOf('.'));
                    ret = true; 
                }
            }

            if (!ret)
            {
                functionName = string.Empty;
            }

            return ret; 
        }
    }
}
