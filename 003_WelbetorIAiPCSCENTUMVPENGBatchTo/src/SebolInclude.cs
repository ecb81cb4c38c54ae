/*
 * Parses a SEBOL include file once, at construction, into the inherited sebolFileInfo, whose
 * define, block, generic name, assign and function lists are exposed as properties. AnalyzeFile
 * reads line by line and skips blank lines and lines starting with "*". It strips trailing
 * comments and joins lines ending in "\" or "//" into one statement, then passes each finished
 * statement to AnalyzeOneStatement. IsIndentifierDefined then lets callers replace an identifier
 * with the quoted string it was defined as.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Welbetor.IA.iPCS.Platform.Infra.Common;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    class SebolInclude : SebolBase
    {
        /// <summary>
        /// DefineStatementInfoList
        /// </summary>
        public List<DefineStatementInfo> DefineStatementInfoList
        {
            // Each property returns the list held in sebolFileInfo, not a copy, and the list is
            // filled only by the constructor's parse.
            get { return sebolFileInfo.defineStatementInfoList; }
        }

        /// <summary>
        /// BlockStatementInfoList
        /// </summary>
        public List<BlockStatementInfo> BlockStatementInfoList
        {
            get { return sebolFileInfo.blockStatementInfoList; }
        }

        /// <summary>
        /// GennameStatementInfoList
        /// </summary>
        public List<GennameStatementInfo> GennameStatementInfoList
        {
            get { return sebolFileInfo.genericStatementInfoList; }
        }

        /// <summary>
        /// AssignStatementInfoList
        /// </summary>
        public List<AssignStatementInfo> AssignStatementInfoList
        {
            get { return sebolFileInfo.assignStatementInfoList; }
        }

        /// <summary>
        /// FunctionList
        /// </summary>
        public List<FunctionStatementInfo> FunctionList
        {
            get { return sebolFileInfo.functionList; }
        }

        /// <summary>
        /// SebolInclude
        /// </summary>
        /// <param name="path">path of the sebol include file</param>
        public SebolInclude(string path) : base(path)
        {
            string msg = string.Empty;

            // the param "path" is null
            if (string.IsNullOrEmpty(path))
            {
                msg = string.Format("The parameter of Sebol include file path is null or empty, when the object is constructed.");
                Logger.SetLog(LogType.Warn, 0, GetType().Name, msg);
                throw new ArgumentNullException();
            }

            // file is not exist
            if (!File.Exists(path))
            {
                msg = string.Format("Can not find the sebol include file {0}.", path);
                Logger.SetLog(LogType.Warn, 0, GetType().Name, msg);
                throw new FileNotFoundException();
            }

            // the HISR string of a file is invlalid
            if (!AnalyzeFile(path))
            {
                msg = string.Format("Invalid hisr string of file: {0}.", path);
                Logger.SetLog(LogType.Warn, 0, GetType().Name, msg);
                throw new Exception();
            }
        }

        /// <summary>
        /// Determine if the parameter is defined in the sebol include file
        /// </summary>
        /// <param name="indentifier">identifier to look for</param>
        /// <param name="substitutedString">the defined string without its double quotes</param>
        /// <returns>true if the identifier is defined as a quoted string</returns>
        public bool IsIndentifierDefined(string indentifier, ref string substitutedString)
        {
            foreach (DefineStatementInfo info in sebolFileInfo.defineStatementInfoList)
            {
                // The identifier compare ignores case. The first define with that name whose value
                // matches the double-quoted string pattern wins; a same-named define with an
                // unquoted value is passed over.
                if (String.Compare(indentifier, info.indentifier, true) == 0 && Regex.IsMatch(info.characterString, Misc.PATTERN_OF_STRING_IN_DOUBLE_QUTOES, RegexOptions.IgnoreCase))
                {
                    // Drops the first and last characters, the quotes: "\"ABC\"" has length 5, and
                    // Substring(1, 3) gives ABC.
                    substitutedString = info.characterString.Substring(1, info.characterString.Length - 2);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// AnalyzeFile, private method
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private bool AnalyzeFile(string filePath)
        {
            string msg = string.Empty;

            StreamReader sr = null;
            try
            {
                // Only IOException, which includes a missing file, is turned into false; other
                // constructor exceptions propagate.
                sr = new StreamReader(filePath);
            }
            catch (IOException ex)
            {
                msg = string.Format("There is exception occured in reading include file {0} : {1}.", filePath, ex.ToString());
                Logger.SetLog(LogType.Warn, 0, GetType().Name, msg);
                return false;
            }

            string statement = string.Empty;
            string statementTemp = string.Empty;
            while (sr.Peek() >= 0)
            {
                try
                {
                    statement = sr.ReadLine();
                }
                catch (OutOfMemoryException ex)
                {
                    sr.Close();
                    msg = string.Format("There is exception({0}) occured in reading file {1}.", ex.ToString(), filePath);
                    Logger.SetLog(LogType.Warn, 0, GetType().Name, msg);
                    return false;
                }
                catch (IOException ex)
                {
                    sr.Close();
                    msg = string.Format("There is exception({0}) occured in reading file {1}.", ex.ToString(), filePath);
                    Logger.SetLog(LogType.Warn, 0, GetType().Name, msg);
                    return false;
                }

                // A null line after Peek reported data fails the whole parse.
                if (statement == null)
                {
                    sr.Close();
                    return false;
                }

                statement = statement.Trim();
                if (!string.Empty.Equals(statement) && !statement.StartsWith("*"))
                {
                    // When DeleteCommentAtEndOfStatement returns false, the line is dropped and
                    // any pending continuation text is kept as it is.
                    if (DeleteCommentAtEndOfStatement(ref statement))
                    {
                        if (statement.EndsWith("\\"))
                        {
                            // The trailing "\" becomes a space. For example, "A = 1 + \" followed
                            // by "2" builds "A = 1 +  2" as one statement.
                            statementTemp = statementTemp + statement.Substring(0, statement.Length - 1) + " ";
                        }
                        else if (statement.EndsWith("//"))
                        {
                            // A trailing "//" is treated as a continuation marker in the same way,
                            // with its two characters replaced by a space.
                            statementTemp = statementTemp + statement.Substring(0, statement.Length - 2) + " ";
                        }
                        else
                        {
                            statementTemp += statement;
                            // A continued statement that is still pending when the file ends is
                            // never passed to AnalyzeOneStatement.
                            AnalyzeOneStatement(statementTemp, "1", "1", ref sebolFileInfo);
                            statementTemp = string.Empty;
                        }
                    }
                }
            }

            sr.Close();
            return true;
        }

    }
}
