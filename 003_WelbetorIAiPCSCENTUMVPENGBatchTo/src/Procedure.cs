/*
 * Parses the HISR text of a unit procedure into step records and transition-condition records,
 * then checks those records against tag data and writes rows into result tables. A derived class's
 * constructor supplies either a file path, read through UnitProcedureFileContents, or the text
 * itself. AnalyzeHISR fills stepInfoList and tranCondInfoList once, and the later methods only
 * read them. The step list drives the operation-tag checks and the tag-name lists, and the
 * transition list drives the operand checks and the transition-condition table. Problems found in
 * the data become CheckResult rows carrying an error code string, while malformed text lines are
 * logged and passed over.
 */
namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    using System.Collections.Generic;
    using System;
    using System.Text.RegularExpressions;
    using Welbetor.IA.iPCS.Platform.Infra.Common;

    /// <summary>
    /// Procedureクラス
    /// </summary>
    class Procedure
    {
        /// <summary>
        /// procedureファイル名
        /// </summary>
        protected string procedureFilePath = string.Empty;

        /// <summary>
        /// プロジェクト名
        /// </summary>
        protected string projectName = string.Empty;

        /// <summary>
        /// ステップ情報リスト
        /// </summary>
        protected List<StepInfo> stepInfoList = new List<StepInfo>();

        /// <summary>
        /// 遷移条件情報リスト
        /// </summary>
        protected List<TransitionConditionInfo> tranCondInfoList = new List<TransitionConditionInfo>();

        /// <summary>
        /// HISファイルの最終更新日時
        /// </summary>
        protected string updatedDate = string.Empty;

        #region 初期化処理

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="filePath">hisファイルパス</param>
        /// <param name="projectNm">プロジェクト名</param>
        protected Procedure(string filePath, string projectNm)
        {
            // Both fields are stored before the path is checked, so they hold the given values
            // even when the constructor then throws. procedureFilePath is used in log messages,
            // and projectName selects the EDA wrapper in CheckOperandTagItem.
            this.projectName = projectNm;
            this.procedureFilePath = filePath;

            string hisr = string.Empty;
            // A null or empty path is rejected with ArgumentNullException, thrown without a
            // parameter name.
            if (string.IsNullOrEmpty(filePath))
            {
                throw new ArgumentNullException();
            }

            // Only I/O failures are caught here. They are logged with their message and rethrown
            // unchanged, so the caller still sees the original IOException. Any other exception
            // from reading passes through without a log entry.
            try
            {
                // 対象となるのはファイルだけ
                UnitProcedureFileContents baseFileContents = new UnitProcedureFileContents(filePath);
                // The HISR text and the last-update date come from the same file read. updatedDate
                // is set only by this constructor; the text-based constructor leaves it empty.
                hisr = baseFileContents.GetHISR();
                this.updatedDate = baseFileContents.GetUpdatedDate();
            }
            catch (System.IO.IOException ex)
            {
                string exMessage = string.Format("Call BaseFileContents() err: " + ex.Message.ToString() + ".");
                Logger.SetLog(LogType.FileError, 0, this.GetType().Name, exMessage);
                throw;
            }

            // Parsing fills the two instance lists in place through ref. The lists start empty
            // from their field initializers, so each instance holds only the records of its own
            // text.
            if (!this.AnalyzeHISR(hisr, ref this.stepInfoList, ref this.tranCondInfoList))
            {
                string message = "Can not make the Procedure analyzer object(" + filePath + ").";
                Logger.SetLog(LogType.FileError, 0, this.GetType().Name, message);
                throw new Exception("Can not make the Procedure analyzer object.");
            }  
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="filePath">シナリオファイルパス ※未使用※</param>
        /// <param name="hisr">シナリオ文字列</param>
        /// <param name="projectNm">プロジェクト名</param>
        protected Procedure(string filePath, string hisr, string projectNm)
        {
            // Takes HISR text that has already been read, so no file access happens here and
            // updatedDate keeps its empty initial value. filePath is still required, although it
            // is only used in messages.
            this.projectName = projectNm;
            this.procedureFilePath = filePath;

            if (string.IsNullOrEmpty(filePath))
            {
                throw new ArgumentNullException();
            }
            if (!this.AnalyzeHISR(hisr, ref this.stepInfoList, ref this.tranCondInfoList))
            {
                string message = "Can not make the Procedure analyzer object(" + filePath + ").";
                Logger.SetLog(LogType.FileError, 0, this.GetType().Name, message);
                throw new Exception("Can not make the Procedure analyzer object.");
            }
        }

        /// <summary>
        /// Walks the HISR text line by line as a small state machine. SFCR lines become step
        /// records or transition records. A TTST line opens a condition block, the plain lines that
        /// follow are joined into the condition text, and the TTFN line with the same number
        /// attaches that text to the transition of that number. Broken block structure is logged
        /// and the offending line is ignored instead of aborting. Every path returns true, and null
        /// or empty text leaves both lists empty.
        /// </summary>
        private bool AnalyzeHISR(string hisr, ref List<StepInfo> stepInfoList, ref List<TransitionConditionInfo> tranCondInfoList)
        {
            if (!string.IsNullOrEmpty(hisr))
            {
                // Lines are split on CRLF only and empty entries are dropped, so blank lines never
                // reach the state machine; text separated by bare LF stays a single line.
                string[] oneLines = hisr.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                string oneLine = string.Empty;
                List<string> oneLineInfos = null;
                // Block state: isTTSTCheck tells whether a TTST has opened a block that is not yet
                // closed, currTransitionNo holds that block's number, and transitionCondi collects
                // the condition lines read inside it.
                bool isTTSTCheck = false;
                string currTransitionNo = string.Empty;
                string isTTFNtransitionNo = string.Empty;
                string transitionCondi = string.Empty;
                for (int i = 0; i < oneLines.Length; i++)
                {
                    oneLine = oneLines[i];
                    // Lines starting with a colon are skipped before any marker test.
                    if (oneLine == null || oneLine.StartsWith(":"))
                    {
                        // nullの場合、SKIP
                        continue;
                    }

                    #region SFCR行&TTST行&TTFN行の解析
                    // A line counts as SFCR, TTST or TTFN only when it contains the marker and
                    // does not start with '#'. A '#' line that carries a marker falls through to
                    // the final else, and inside an open block it is appended to the condition
                    // text. The tests run in this order, so a line containing several markers is
                    // handled by the first one that matches.
                    if (oneLine.Contains(Misc.HISR_LINE_SFCR) && (!oneLine.StartsWith("#")))
                    {
                        // SFCR行
                        oneLineInfos = this.SplitStringBySpecifiedSeparator(oneLine, ":");
                        // The line is split on unescaped colons; field 5 holds the record kind
                        // used by both tests below.
                        if (oneLineInfos != null)
                        {
                            // The five step kinds lead to a step record only when the line has at
                            // least HISR_INFO_CNT_STEP fields. A shorter line is dropped without a
                            // log entry.
                            if (oneLineInfos[5].Equals(Misc.HISR_STEP_IST)
                                || oneLineInfos[5].Equals(Misc.HISR_STEP_ST)
                                  || oneLineInfos[5].Equals(Misc.HISR_STEP_LST)
                                     || oneLineInfos[5].Equals(Misc.HISR_STEP_RO)
                                        || oneLineInfos[5].Equals(Misc.HISR_STEP_LRO))
                            {
                                if(oneLineInfos.Count >= Misc.HISR_INFO_CNT_STEP)
                                {
                                    // ステップ情報登録
                                    this.MakeOneStepInfo(oneLineInfos, ref stepInfoList);
                                }
                            }
                        }

                        // The transition kind needs at least HISR_INFO_CNT_TRAN fields. Its record
                        // is added without a condition, because the condition arrives later from a
                        // TTST/TTFN block. This SFCR line must therefore come before that block,
                        // or the condition finds no record to attach to.
                        if (oneLineInfos != null && oneLineInfos[5].Equals(Misc.HISR_TR)
                            && (oneLineInfos.Count >= Misc.HISR_INFO_CNT_TRAN))
                        {
                            // 遷移条件情報登録
                            this.MakeOneTransCondInfo(oneLineInfos, ref tranCondInfoList);
                        }
                    }
                    else if (oneLine.Contains(Misc.HISR_LINE_TTST) && (!oneLine.StartsWith("#")))
                    {
                        // TTST行
                        if (isTTSTCheck)
                        {
                            // HISファイルが正常でない
                            Logger.SetLog(LogType.FileError, 0, this.GetType().Name, "There are continuous TTST in this HISR, path:" + this.procedureFilePath + ", line:" + oneLine + ".");
                        }
                        else
                        {
                            // A second TTST before any TTFN is logged and ignored. The first block
                            // stays open and keeps its number, and the lines that follow still go
                            // into it.
                            isTTSTCheck = true;
                            currTransitionNo = this.GetTransitionNo(oneLine, Misc.HISR_LINE_TTST);
                        }

                    }
                    else if (oneLine.Contains(Misc.HISR_LINE_TTFN) && (!oneLine.StartsWith("#")))
                    {
                        // TTFN行
                        if (isTTSTCheck)
                        {
                            // The TTFN number is compared with the TTST number as plain strings.
                            // On a match the collected text is attached to the transition; on a
                            // mismatch the text is discarded after the log entry.
                            isTTFNtransitionNo = this.GetTransitionNo(oneLine, Misc.HISR_LINE_TTFN);
                            if (currTransitionNo.Equals(isTTFNtransitionNo))
                            {
                                // 成功
                                this.AddTransCondInfo(currTransitionNo, transitionCondi, ref tranCondInfoList);
                            }
                            else
                            {
                                // HISファイルが正常でない
                                Logger.SetLog(LogType.FileError, 0, this.GetType().Name, "There is no corresponding TTST for this TTFN, path:" + this.procedureFilePath + ", line:" + oneLine + ".");
                            }
                            // The block is closed and all block state is reset whether or not the
                            // numbers matched, so the next TTST starts clean.
                            isTTSTCheck = false;
                            currTransitionNo = string.Empty;
                            isTTFNtransitionNo = string.Empty;
                            transitionCondi = string.Empty;
                        }
                        else
                        {
                            // HISファイルが正常でない
                            Logger.SetLog(LogType.FileError, 0, this.GetType().Name, "There is no TTST for this TTFN, path:" + this.procedureFilePath + ", line:" + oneLine + ".");
                        }
                    }
                    else
                    {
                        // Outside a block, ordinary lines are ignored. Inside one, lines are
                        // joined with no separator, so a condition split over the lines 'A' and
                        // '>= 1' becomes 'A>= 1'. A TTST block still open at the end of the text
                        // is dropped.
                        if (isTTSTCheck)
                        {
                            transitionCondi += oneLine;
                        }
                    }
                    #endregion
                }
            }

            return true;
        }

        /// <summary>
        /// 指定行から遷移番号を抽出
        /// </summary>
        /// <param name="oneLine">1行</param>
        /// <param name="type">遷移タイプ</param>
        /// <returns>遷移番号</returns>
        private string GetTransitionNo(string oneLine, string type)
        {
            // Takes everything after the first occurrence of the marker and drops the final
            // character. With marker M and line 'xM12;' the substring is '12;' and the result is
            // '12'. Both callers test with Contains first, so the marker is present.
            string transitionNo = oneLine.Substring(oneLine.IndexOf(type) + type.Length);
            transitionNo = transitionNo.Substring(0, transitionNo.Length - 1);

            return transitionNo;
        }

        /// <summary>
        /// ステップ情報を登録
        /// </summary>
        /// <param name="oneLineInfos"></param>
        /// <param name="stepInfoList"></param>
        /// <returns></returns>
        private bool MakeOneStepInfo(List<string> oneLineInfos, ref List<StepInfo> stepInfoList)
        {
            // Uses field 7 as the step number, field 10 as the recipe operation file name and
            // field 11 as an optional 'kind,name' pair. The defaults are a generic operation with
            // an empty name. Escapes in the file name are removed, so 'a\:b' is stored as 'a:b'.
            StepInfo stepInfo = new StepInfo();
            stepInfo.stepNo = oneLineInfos[7];
            stepInfo.recipeOperationFileName = this.DeleteEscapeCharacter(oneLineInfos [ 10 ] );
            stepInfo.operationType = OperationType.Type_Gen;
            stepInfo.operationName= "";

            if (!string.IsNullOrEmpty(oneLineInfos[11]))
            {
                // Field 11 is split on unescaped commas and used only when it gives exactly two
                // parts. 'T,OP1' yields a tag-type operation named OP1, while 'G' alone or 'G,a,b'
                // leaves the defaults.
                List<string> operationTypeAndName =  this.SplitStringBySpecifiedSeparator(oneLineInfos[11], ",");
                if (operationTypeAndName != null && operationTypeAndName.Count == 2)
                {
                    // A first part other than G or T keeps the generic type, but the name from the
                    // second part is still stored.
                    if ("G".Equals(operationTypeAndName[0]))
                    {
                        stepInfo.operationType = OperationType.Type_Gen;
                    }
                    else if ("T".Equals(operationTypeAndName[0]))
                    {
                        stepInfo.operationType = OperationType.Type_Tag;
                    }

                    stepInfo.operationName = this.DeleteEscapeCharacter(operationTypeAndName[1]);
                }
            }

            // Steps are appended in file order, and duplicate step numbers stay as separate
            // records. The return value is always true.
            stepInfoList.Add(stepInfo);

            return true;
        }

        /// <summary>
        /// 遷移条件情報登録
        /// </summary>
        /// <param name="oneLineInfos"></param>
        /// <param name="tranCondInfoList"></param>
        /// <returns></returns>
        private bool MakeOneTransCondInfo(List<string> oneLineInfos, ref List<TransitionConditionInfo> tranCondInfoList)
        {
            // Field 7 is the transition number that TTST/TTFN numbers are later matched against.
            // Fields 3 and 4 are the coordinates shown in error rows, and field 8 is the comment
            // with escapes removed. The condition and operands stay unset until AddTransCondInfo
            // runs.
            TransitionConditionInfo tranCondInfo = new TransitionConditionInfo();
            tranCondInfo.trNo = oneLineInfos[7];
            tranCondInfo.x = oneLineInfos[3];
            tranCondInfo.y = oneLineInfos[4];
            tranCondInfo.comment = this.DeleteEscapeCharacter(oneLineInfos[8]);
            tranCondInfoList.Add(tranCondInfo);

            return true;
        }

        /// <summary>
        /// 遷移条件追加
        /// </summary>
        /// <param name="transCondNo">遷移番号</param>
        /// <param name="transCondition">遷移条件</param>
        /// <param name="tranCondInfoList">遷移条件リスト</param>
        /// <returns></returns>
        private bool AddTransCondInfo(string transCondNo, string transCondition, ref List<TransitionConditionInfo> tranCondInfoList)
        {
            // Nothing happens when either the number or the collected text is empty, so an empty
            // block leaves the transition without a condition.
            if (!string.IsNullOrEmpty(transCondNo) && !string.IsNullOrEmpty(transCondition))
            {
                // Only the first record with this number receives the condition. Later records
                // with the same number keep none, and a number with no record drops the condition
                // without a log entry.
                for (int i = 0; i < tranCondInfoList.Count; i++)
                {
                    if (transCondNo.Equals(tranCondInfoList[i].trNo))
                    {
                        // The condition is stored trimmed, but the operand parsing below works on
                        // the untrimmed text, and DeleteSpaceTab cleans the operands afterwards.
                        tranCondInfoList[i].condition = transCondition.Trim();

                        // A bare '/' is stored as the condition with no operands.
                        // MakeTranCondTableRecords then writes it as a single row with empty
                        // operand fields.
                        if ("/".Equals(tranCondInfoList[i].condition))
                        {
                            break;
                        }

                        string leftOperand = string.Empty;
                        string rightOperand = string.Empty;

                        // Each operand gets its kind from GetOperandType. For example, '$SEG.PV >=
                        // 10' gives the left operand '$SEG.PV' of generic type and the right
                        // operand '10' of constant type.
                        if (this.GetLeftRightOperand(transCondition, ref leftOperand, ref rightOperand))
                        {
                            tranCondInfoList[i].leftOperand = leftOperand;
                            tranCondInfoList[i].leftOperandType = this.GetOperandType(leftOperand);
                            tranCondInfoList[i].rightOperand = rightOperand;
                            tranCondInfoList[i].rightOperandType = this.GetOperandType(rightOperand);
                        }
                        else
                        {
                            // An unparsable condition is still kept as text on the record, so the
                            // transition table shows it. Both operands stay unset, and
                            // CheckTransition skips the transition.
                            string message = "The transition condition(" + transCondition + ") is not correct in procedure :" + this.procedureFilePath + ", X:" + tranCondInfoList[i].x + ", Y:" + tranCondInfoList[i].y + ".";
                            Logger.SetLog(LogType.FileError, 0, this.GetType().Name, message);
                        }

                        break;

                    }
                }
            }

            return true;
        }

        /// <summary>
        /// 遷移条件の左右オペランドを取得
        /// </summary>
        /// <param name="condition">遷移条件文字列</param>
        /// <param name="leftOperand">左オペランド</param>
        /// <param name="rightOperand">右オペランド</param>
        /// <returns></returns>
        private bool GetLeftRightOperand(string condition, ref string leftOperand, ref string rightOperand)
        {
            // Splits the condition around the comparison operator that GetOperatorFromCondition
            // finds. The left operand is the text before the first operator character, and the
            // right operand is the text after the last one. Without a valid operator, both outputs
            // keep their passed-in values and false is returned.
            bool isSuccess = true;

            string firstDimensionOperatorChar = string.Empty;
            string secondDimensionOperatorChar = string.Empty;
            if (this.GetOperatorFromCondition(condition, ref firstDimensionOperatorChar, ref secondDimensionOperatorChar))
            {
                // The operator position is searched in the original text, spaces included, because
                // the operator itself was found in a stripped copy.
                int indexFirstDimension = condition.IndexOf(firstDimensionOperatorChar);

                leftOperand = condition.Substring(0, indexFirstDimension);

                // Single-character operator: for 'A<5' the index is 1, the left operand is 'A' and
                // the right operand is '5'. If the operator is the last character, the right
                // operand stays as passed in.
                if (string.IsNullOrEmpty(secondDimensionOperatorChar))
                {
                    if (indexFirstDimension + 1 < condition.Length)
                    {
                        rightOperand = condition.Substring(indexFirstDimension + 1);
                    }
                }
                else
                {
                    // Two-character operator: the right operand starts after the second character.
                    // For 'A<=5' the '<' is at 1 and the '=' is at 2, so the right operand is '5'.
                    int indexSecondDimension = condition.IndexOf(secondDimensionOperatorChar);
                    // For '==', a plain IndexOf would find the first '=' again, so the search
                    // continues in the text after it. With 'A==B' the first index is 1 and the
                    // remainder '=B' has '=' at 0, giving 1+0+1 = 2, so the right operand is 'B'.
                    if (firstDimensionOperatorChar.Equals(secondDimensionOperatorChar))
                    {
                        indexSecondDimension = indexSecondDimension + condition.Substring(indexFirstDimension + 1).IndexOf(secondDimensionOperatorChar) + 1;
                    }

                    if (indexSecondDimension + 1 < condition.Length)
                    {
                        rightOperand = condition.Substring(indexSecondDimension + 1);
                    }
                }

                // Both operands are cleaned of spaces and tabs; an operand quoted at both ends
                // keeps its inner spaces.
                leftOperand = this.DeleteSpaceTab(leftOperand);
                rightOperand = this.DeleteSpaceTab(rightOperand);
            }
            else
            {
                isSuccess = false;
            }
            
            return isSuccess;
        }

        /// <summary>
        /// 空白、タブを削除する
        /// </summary>
        /// <param name="srcString">元文字列</param>
        /// <returns>変換文字列</returns>
        private string DeleteSpaceTab(string srcString)
        {
            // Null or empty input yields an empty string.
            string destinationString = string.Empty;
            if (!string.IsNullOrEmpty(srcString))
            {
                // The loop strips leading and trailing spaces and tabs until neither end has one.
                // Trim() also removes other whitespace at the ends.
                destinationString = srcString;

                // 前後は空白、タブなら削除（ダブルコーテション内の各文字列は空白、タブを削除しない）
                while (destinationString.StartsWith(" ") || destinationString.StartsWith("\t") || destinationString.EndsWith(" ") || destinationString.EndsWith("\t"))
                {
                    destinationString = destinationString.Trim();
                    destinationString = destinationString.Trim("\t".ToCharArray());
                }

                if (!string.IsNullOrEmpty(destinationString))
                {
                    // Unless the result both starts and ends with a double quote, every inner
                    // space and tab is removed as well. So ' $A . PV ' becomes '$A.PV', while a
                    // quoted "a b" is kept as it is.
                    if (!destinationString.StartsWith("\"") || !destinationString.EndsWith("\""))
                    {
                        destinationString = destinationString.Replace(" ", "");
                        destinationString = destinationString.Replace("\t", "");
                    }
                }           
            }

            return destinationString;
        }

        /// <summary>
        /// 遷移条件より、比較演算子を抽出
        /// </summary>
        /// <param name="condition">遷移条件</param>
        /// <param name="firstDimenOpeChar">演算子の1文字目</param>
        /// <param name="secondDimenOpeChar">演算子の2文字目</param>
        /// <returns></returns>
        private bool GetOperatorFromCondition(string condition, ref string firstDimenOpeChar, ref string secondDimenOpeChar)
        {
            // Finds the comparison operator in a condition and reports its first character and an
            // optional second one. Only <>, <=, <, >=, > and == are accepted. A single '=' or an
            // empty condition gives false.
            bool isSuccess = true;

            if (!string.IsNullOrEmpty(condition))
            {
                // Spaces and tabs are removed from a local copy, so '> =' is read as '>='. The
                // caller's string is not changed.
                condition = condition.Replace(" ", "");
                condition = condition.Replace("\t", "");

                string foundChar = string.Empty;

                firstDimenOpeChar = string.Empty;
                secondDimenOpeChar = string.Empty;

                // The scan stops at the first double quote, so operator characters inside a quoted
                // constant are never read.
                for (int i = 0; i < condition.Length; i++)
                {
                    foundChar = condition.Substring(i, 1);
                    if ("\"".Equals(foundChar))
                    {
                        break;
                    }
                    else
                    {
                        // Characters before the first '<', '>' or '=' are skipped. After that,
                        // each following '>' or '=' overwrites the second character, and any other
                        // character ends the scan. For 'A>=10' the result is '>' and '='; for
                        // 'A<>B' it is '<' and '>'.
                        if (string.IsNullOrEmpty(firstDimenOpeChar))
                        {
                            if ("<".Equals(foundChar))
                            {
                                firstDimenOpeChar = "<";
                            }
                            else if (">".Equals(foundChar))
                            {
                                firstDimenOpeChar = ">";
                            }
                            else if ("=".Equals(foundChar))
                            {
                                firstDimenOpeChar = "=";
                            }
                        }
                        else
                        {
                            if (">".Equals(foundChar))
                            {
                                secondDimenOpeChar = ">";
                            }
                            else if ("=".Equals(foundChar))
                            {
                                secondDimenOpeChar = "=";
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                }

                // The two characters are joined and checked against the six accepted operators, so
                // forms such as '=' alone, '=>' or '><' are rejected.
                string comparisonOpe = firstDimenOpeChar + secondDimenOpeChar;
                if (!"<>".Equals(comparisonOpe))
                {
                    if (!"<=".Equals(comparisonOpe))
                    {
                        if (!"<".Equals(comparisonOpe))
                        {
                            if (!">=".Equals(comparisonOpe))
                            {
                                if (!">".Equals(comparisonOpe))
                                {
                                    if (!"==".Equals(comparisonOpe))
                                    {
                                        isSuccess = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                isSuccess = false;
            }

            return isSuccess;
        }

        /// <summary>
        /// オペランドの種類(Gen、Tag、Cmb)を取得する
        /// </summary>
        /// <param name="operandName"></param>
        /// <returns></returns>
        private string GetOperandType(string operandName)
        {
            // Classifies an operand by its text. A '$' prefix means generic, a '#' prefix means
            // common block, and double-quoted text is a constant. Text with a dot is a tag item
            // unless it parses as a number, and anything else is a constant. An empty name returns
            // an empty type, which CheckTransition treats as nothing to check.
            string operandType = string.Empty;

            if (!string.IsNullOrEmpty(operandName))
            {
                if (operandName.StartsWith("$")) 
                {
                    operandType = Misc.OPERAND_TYPE_GEN;
                }
                else if (operandName.StartsWith("#")) 
                {
                    operandType = Misc.OPERAND_TYPE_CMB;
                }
                else if (operandName.StartsWith("\"") && operandName.EndsWith("\"")) 
                {
                    operandType = Misc.OPERAND_TYPE_CONS;
                }
                else if (operandName.Contains(".")) 
                {
                    try
                    {
                        Convert.ToDouble(operandName.Trim());
                        operandType = Misc.OPERAND_TYPE_CONS;
                    }
                    catch (FormatException) {
                        operandType = Misc.OPERAND_TYPE_TAG;
                    }
                    catch (OverflowException) {
                        // double の範囲を超える数値の場合
                        operandType = Misc.OPERAND_TYPE_CONS;
                    }
                }
                else
                {
                    // Text without a dot, such as '10' or a bare name, is treated as a constant
                    // and is never looked up.
                    operandType = Misc.OPERAND_TYPE_CONS;
                }
            }

            return operandType;
        }

        #endregion

        #region 生成中状態チェック

        /// <summary>
        /// 全てのオペレーションに関連するジェネリック名と操作タグ名を取得する
        /// </summary>
        /// <param name="unitTag"></param>
        /// <returns></returns>
        public List<TagGenericName> GetAllOperationTagGenericNameList(UnitInstTag unitTag)
        {
            // Builds one entry per step that has no recipe operation file name, in step order and
            // with duplicates kept. Generic operations are resolved to a tag name through unitTag.
            // Tag operations use their name directly and leave the generic name empty. The result
            // feeds the no-duplicate lists and the operation checks.
            List<TagGenericName> tagNameList = new List<TagGenericName>();
            if (this.stepInfoList != null)
            {
                foreach (StepInfo stepInfo in this.stepInfoList)
                {
                    // Steps that name a recipe operation file are skipped entirely.
                    if (string.IsNullOrEmpty(stepInfo.recipeOperationFileName))
                    {
                        TagGenericName tagGenName = new TagGenericName();
                        tagGenName.stepNo = stepInfo.stepNo;
                        // A generic entry whose lookup gives an empty tag name keeps its generic
                        // name, and CheckOpeGenName reports it.
                        if (stepInfo.operationType == OperationType.Type_Gen)
                        {
                            // ジェネリック名から操作タグ名を取得
                            tagGenName.operationTagName = unitTag.GetOperationTagNameByGenericName(stepInfo.operationName);
                            tagGenName.operationGenericName = stepInfo.operationName;
                        }
                        else if (stepInfo.operationType == OperationType.Type_Tag)
                        {
                            // 操作タグ名
                            tagGenName.operationTagName = stepInfo.operationName;
                            tagGenName.operationGenericName = string.Empty;
                        }
                        tagNameList.Add(tagGenName);
                    }
                }
            }

            return tagNameList;
        }

        /// <summary>
        /// （重複無し）全てのオペレーションに関連する操作タグ名称を取得する
        /// </summary>
        /// <param name="unitTag"></param>
        /// <returns></returns>
        public List<string> GetAllOperationTagNameListNoDuplicate(UnitInstTag unitTag)
        {
            // Keeps the first occurrence of each non-empty tag name, in step order. The comparison
            // is case-sensitive, so names that differ only in case stay separate. The Contains
            // lookup is linear, giving quadratic time in the number of steps.
            List<string> tagNameList = new List<string>();
            
            List<TagGenericName> allOperationTagGenericName = this.GetAllOperationTagGenericNameList(unitTag);
            foreach (TagGenericName tagGenName in allOperationTagGenericName)
            {
                if (!string.IsNullOrEmpty(tagGenName.operationTagName)
                    && !tagNameList.Contains(tagGenName.operationTagName))
                {
                    tagNameList.Add(tagGenName.operationTagName);
                }
            }

            return tagNameList;
        }

        /// <summary>
        /// （重複無し）全てのオペレーションに関連するジェネリック名称を取得する
        /// </summary>
        /// <param name="unitTag"></param>
        /// <returns></returns>
        public List<string> GetAllOperationGenericNameListNoDuplicate(UnitInstTag unitTag)
        {
            // Works the same way as the tag-name list but over generic names. Tag-type steps
            // contribute nothing, because their generic name is empty.
            List<string> genericNameList = new List<string>();

            List<TagGenericName> allOperationTagGenericName = this.GetAllOperationTagGenericNameList(unitTag);
            foreach (TagGenericName tagGenName in allOperationTagGenericName)
            {
                if (!string.IsNullOrEmpty(tagGenName.operationGenericName)
                    && !genericNameList.Contains(tagGenName.operationGenericName))
                {
                    genericNameList.Add(tagGenName.operationGenericName);
                }
            }

            return genericNameList;
        }

        /// <summary>
        /// オペレーション FBを割り当てていないジェネリック名のチェック
        /// </summary>
        /// <param name="unitTag"></param>
        /// <param name="allOperationTagGenericNameList"></param>
        /// <param name="checkResultTable"></param>
        /// <returns></returns>
        protected bool CheckOpeGenName(UnitInstTag unitTag, List<TagGenericName> allOperationTagGenericNameList, ref OutcomeTable checkResultTable)
        {
            // Adds error 0xC0030003 for each step whose generic name did not resolve to a tag
            // name. Rows carry a freshly created transition record, so their coordinates do not
            // come from any real transition. isSuccess is never cleared, so the method always
            // returns true.
            bool isSuccess = true;
            if (allOperationTagGenericNameList != null)
            {
                string unitFullName = string.Empty;
                // A null unitTag gives an empty unit name in the message, and the row then has no
                // unit fields.
                if (unitTag != null)
                {
                    unitFullName = unitTag.TagName;
                }

                string message = string.Empty;
                foreach (TagGenericName oneTagGenName in allOperationTagGenericNameList)
                {
                    if (!string.IsNullOrEmpty(oneTagGenName.operationGenericName)
                        && string.IsNullOrEmpty(oneTagGenName.operationTagName))
                    {
                        message = string.Format(LocalizableResource.xC0030003, oneTagGenName.operationGenericName, unitFullName);
                        this.AddOneProcedureCheckResultTableRecord(unitTag, oneTagGenName, new TransitionConditionInfo(), "0xC0030003", Misc.ERR_TYPE_ERROR, message, ref checkResultTable);
                    }
                }
            }

            return isSuccess;
        }

        /// <summary>
        /// 案件検査結果テーブルに一行を追加する
        /// </summary>
        /// <param name="unitTag"></param>
        /// <param name="tagGenNameInfo"></param>
        /// <param name="tranCondInfo"></param>
        /// <param name="errCode"></param>
        /// <param name="errType"></param>
        /// <param name="errMessage"></param>
        /// <param name="checkResultTable"></param>
        /// <returns></returns>
        private bool AddOneProcedureCheckResultTableRecord(UnitInstTag unitTag, TagGenericName tagGenNameInfo, TransitionConditionInfo tranCondInfo, string errCode, string errType, string errMessage, ref OutcomeTable checkResultTable)
        {
            // Builds one CheckResult from the unit, the step entry and the transition record, and
            // appends it to the table passed by ref. Unit fields are filled only when unitTag is
            // non-null. Step and coordinate fields are always copied, so callers pass a blank
            // value for whichever of the two does not apply.
            CheckResult checkResult = new CheckResult();

            if (unitTag != null)
            {
                checkResult.unitInstrumentTagName = unitTag.TagName;
                checkResult.unitProcedureName = unitTag.UnitProcedureName;
                checkResult.stationName = unitTag.StationName;
                checkResult.drawingName = unitTag.DrawingName;
            }
            checkResult.unitStepNo = tagGenNameInfo.stepNo;
            checkResult.operationTagName = tagGenNameInfo.operationTagName;
            checkResult.operationGenericName = tagGenNameInfo.operationGenericName;
            checkResult.transitionConditionXCoordinate = tranCondInfo.x;
            checkResult.transitionConditionYCoordinate = tranCondInfo.y;
            checkResult.errorType = errType;
            checkResult.errorCode = errCode;
            checkResult.message = errMessage;
            checkResultTable.Add(checkResult);

            return true;
        }

        /// <summary>
        /// 操作タグ
        /// ジェネリック名等の原因で、操作タグが存在しない場合には、操作タグが存在しない旨をメッセージに表示する（出力対象は、操作タグ名)
        /// 操作タグ種類が操作機能でない。（出力対象はジェネリック名）
        /// 操作タグが存在するのに位置していない場合には、操作タグ種類が操作機能でない旨をメッセージに表示する（出力対象は、操作タグ名)
        /// </summary>
        /// <param name="unitTag"></param>
        /// <param name="allOperationTagGenericNameList"></param>
        /// <param name="checkResultTable"></param>
        /// <param name="geneInsTypeCheckResultTab"></param>
        /// <param name="checkedOperationTag"> PGKey : FullTagName, 批判更新チェック結果テーブル</param>
        /// <returns></returns>
        protected bool CheckOpeTagName(
            UnitInstTag unitTag,
            List<TagGenericName> allOperationTagGenericNameList,
            ref OutcomeTable checkResultTable,
            ref OutcomeTable geneInsTypeCheckResultTab,
            ref Dictionary<string, OutcomeTable> checkedOperationTag)
        {
            // Validates each step's operation tag against the tag table. A tag that is missing or
            // on another station gives 0xC0030001, or 0xC0030004 when it came from a generic name.
            // A tag whose category is not an operation gives 0xC0030002 or 0xC0030005. A valid tag
            // runs its own SFC block check once per full tag path, and the results are copied into
            // this unit's table.
            bool isSuccess = true;
            if (allOperationTagGenericNameList != null)
            {
                string unitTagName = string.Empty;
                string unitStationName = string.Empty;
                if (unitTag != null)
                {
                    unitTagName = unitTag.TagName;
                    unitStationName = unitTag.StationName;
                }

                string message = string.Empty;
                foreach (TagGenericName oneTagGenName in allOperationTagGenericNameList)
                {
                    // Entries with no tag name are skipped here; CheckOpeGenName reports the
                    // unresolved generic ones.
                    if (!string.IsNullOrEmpty(oneTagGenName.operationTagName)) 
                    {
                        TagBaseInfo tagBaseInfo = EdaWrapperDBIF.GetTagBaseInfoByTagTblSearch(null, oneTagGenName.operationTagName);
                        // The tag must exist and belong to the unit's station. A tag of the same
                        // name on another station is reported as missing.
                        if (string.IsNullOrEmpty(tagBaseInfo.stationName) || !unitStationName.Equals(tagBaseInfo.stationName))
                        {
                            // 存在しないタグは、生成中状態を取られた
                            if (string.IsNullOrEmpty(oneTagGenName.operationGenericName))
                            {
                                message = string.Format(LocalizableResource.xC0030001, oneTagGenName.operationTagName, unitTagName);
                                this.AddOneProcedureCheckResultTableRecord(unitTag, oneTagGenName, new TransitionConditionInfo(), "0xC0030001", Misc.ERR_TYPE_ERROR, message, ref checkResultTable);
                            }
                            else
                            {
                                message = string.Format(LocalizableResource.xC0030004, oneTagGenName.operationTagName, oneTagGenName.operationGenericName, unitTagName);
                                this.AddOneProcedureCheckResultTableRecord(unitTag, oneTagGenName, new TransitionConditionInfo(), "0xC0030004", Misc.ERR_TYPE_ERROR, message, ref checkResultTable);
                            }
                        }
                        else if (Misc.INST_OPERATION != tagBaseInfo.instCategory)
                        {
                            // タグ種別が操作機能ではない
                            if (string.IsNullOrEmpty(oneTagGenName.operationGenericName))
                            {
                                message = string.Format(LocalizableResource.xC0030002, oneTagGenName.operationTagName);
                                this.AddOneProcedureCheckResultTableRecord(unitTag, oneTagGenName, new TransitionConditionInfo(), "0xC0030002", Misc.ERR_TYPE_ERROR, message, ref checkResultTable);
                            }
                            else
                            {
                                message = string.Format(LocalizableResource.xC0030005, oneTagGenName.operationTagName, oneTagGenName.operationGenericName);
                                this.AddOneProcedureCheckResultTableRecord(unitTag, oneTagGenName, new TransitionConditionInfo(), "0xC0030005", Misc.ERR_TYPE_ERROR, message, ref checkResultTable);
                            }
                        }
                        else
                        {
                            // ********************************************************************** //
                            // 操作タグから、批判更新チェック
                            // ********************************************************************** //
                            string fullTagName = Misc.MakeTagFullPathByFCSName(tagBaseInfo.stationName, tagBaseInfo.drawingName, oneTagGenName.operationTagName);
                            // checkedOperationTag works as a cache keyed by full tag path, so a
                            // caller that passes the same dictionary for several units runs each
                            // tag's check once. A cached result table is replayed with this unit's
                            // and this step's fields instead of running the check again.
                            if (checkedOperationTag.ContainsKey(fullTagName))
                            {
                                // チェック済み
                                this.AddOneOpeTagCheckResultsIntoCheckResultTable(checkedOperationTag[fullTagName], unitTag, oneTagGenName, ref checkResultTable);
                            }
                            else
                            {
                                // If the analyser manager returns no object for the path, nothing
                                // is reported and nothing is cached, so the same tag is tried
                                // again when it appears later.
                                SFCBlockOperationTag sfcBlockOperationTag = (SFCBlockOperationTag)AnalyserManager.GetInstatnce().GetObject(AnalyserType.SFCBlockOperationTag, fullTagName, string.Empty, null);
                                if (sfcBlockOperationTag != null)
                                {
                                    // 批判更新チェック
                                    OutcomeTable operationTagCheckResultTab = new OutcomeTable(typeof(CheckResult));
                                    // Each check writes into a fresh table, so each cached table
                                    // belongs to one tag only. geneInsTypeCheckResultTab is shared
                                    // by all tags and receives its rows directly.
                                    isSuccess = sfcBlockOperationTag.Check(unitTag, ref operationTagCheckResultTab, ref geneInsTypeCheckResultTab);
                                    // A failing check ends the loop at once and the method returns
                                    // false. Tags later in the list are not checked, and the
                                    // failed tag is not cached. On success the table is cached
                                    // before its rows are copied.
                                    if (!isSuccess)
                                    {
                                        // 一つのタグの批判更新チェックは失敗した。もう操作タグの批判更新チェック行わない。ユニットの生成中状態検査操作を停止する。
                                        break;
                                    }
                                    else
                                    {
                                        // チェック結果を登録する
                                        checkedOperationTag.Add(fullTagName, operationTagCheckResultTab);

                                        // 操作タグの吸い上げたチェック結果を案件テーブルに登録する
                                        this.AddOneOpeTagCheckResultsIntoCheckResultTable(operationTagCheckResultTab, unitTag, oneTagGenName, ref checkResultTable);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return isSuccess;
        }

        /// <summary>
        /// 操作タグの批判更新チェック結果を案件テーブルに登録する
        /// </summary>
        /// <param name="oneOpeTagCheckResultTable"></param>
        /// <param name="unitTag"></param>
        /// <returns></returns>
        private bool AddOneOpeTagCheckResultsIntoCheckResultTable(OutcomeTable oneOpeTagCheckResultTable, UnitInstTag unitTag, TagGenericName tagGenNameInfo, ref OutcomeTable checkResultTable)
        {
            // Copies every row of a tag's check table into new CheckResult rows. Recipe, SFC,
            // error and function fields are kept, and unit and step fields are replaced with this
            // unit's values. The source rows are not changed, so a cached table can be replayed
            // for other units. A null table adds nothing, and the result is always true.
            bool isSuccess = true;
            if (oneOpeTagCheckResultTable != null)
            {
                for (int i = 0; i < oneOpeTagCheckResultTable.Count; i++)
                {
                    // Each row is cast to CheckResult, so the source table must hold only that
                    // type, as the tables created in CheckOpeTagName do.
                    CheckResult checkResult = new CheckResult();

                    // client用レシピ実行チェック結果テーブルに登録する項目
                    checkResult.recipeGroup = ((CheckResult)(oneOpeTagCheckResultTable[i])).recipeGroup;
                    checkResult.recipeNo = ((CheckResult)(oneOpeTagCheckResultTable[i])).recipeNo;
                    checkResult.recipeName = ((CheckResult)(oneOpeTagCheckResultTable[i])).recipeName;
                    checkResult.unitRecipeNo = ((CheckResult)(oneOpeTagCheckResultTable[i])).unitRecipeNo;
                    checkResult.recipeOperationName = ((CheckResult)(oneOpeTagCheckResultTable[i])).recipeOperationName;
                    checkResult.operationStepNo = ((CheckResult)(oneOpeTagCheckResultTable[i])).operationStepNo;
                    checkResult.transitionConditionXCoordinate = ((CheckResult)(oneOpeTagCheckResultTable[i])).transitionConditionXCoordinate;
                    checkResult.transitionConditionYCoordinate = ((CheckResult)(oneOpeTagCheckResultTable[i])).transitionConditionYCoordinate;

                    //  運転制御検査結果テーブルに登録する項目
                    checkResult.SFCBlockTagName = ((CheckResult)(oneOpeTagCheckResultTable[i])).SFCBlockTagName;
                    checkResult.SFCSequenceName = ((CheckResult)(oneOpeTagCheckResultTable[i])).SFCSequenceName;
                    checkResult.SFCStepNo = ((CheckResult)(oneOpeTagCheckResultTable[i])).SFCStepNo;

                    // 共有項目
                    checkResult.errorType = ((CheckResult)(oneOpeTagCheckResultTable[i])).errorType;
                    checkResult.errorCode = ((CheckResult)(oneOpeTagCheckResultTable[i])).errorCode;
                    checkResult.message = ((CheckResult)(oneOpeTagCheckResultTable[i])).message;
                    checkResult.sebolUserFunctionName = ((CheckResult)(oneOpeTagCheckResultTable[i])).sebolUserFunctionName;


                    // ユニット情報
                    if (unitTag != null)
                    {
                        // Without a unitTag the copied rows carry no unit fields.
                        checkResult.unitInstrumentTagName = unitTag.TagName;
                        checkResult.unitProcedureName = unitTag.UnitProcedureName;
                        checkResult.stationName = unitTag.StationName;
                        checkResult.drawingName = unitTag.DrawingName;
                    }
                    
                    // ステップ操作情報
                    checkResult.unitStepNo = tagGenNameInfo.stepNo;
                    checkResult.operationTagName = tagGenNameInfo.operationTagName;
                    checkResult.operationGenericName = tagGenNameInfo.operationGenericName;

                    // 案件検査結果テーブル追加
                    checkResultTable.Add(checkResult);
                }
            }

            return isSuccess;
        }
        #endregion

        #region 条件記述チェック
        protected bool CheckTransition(UnitInstTag unitTag, RecipeHeader rcpHeader, ref OutcomeTable checkResultTable)
        {
            // Checks both operands of every transition against the unit's tags or the recipe
            // header. Operands with an empty text or type are skipped, which covers '/' conditions
            // and conditions that failed to parse. Errors go into checkResultTable through
            // CheckOperand, and the method always returns true.
            bool isSuccess = true;

            foreach (TransitionConditionInfo oneTranCondInfo in this.tranCondInfoList)
            {
                if (!string.IsNullOrEmpty(oneTranCondInfo.leftOperand) && !string.IsNullOrEmpty(oneTranCondInfo.leftOperandType))
                {
                    this.CheckOperand(oneTranCondInfo.leftOperand, oneTranCondInfo.leftOperandType, oneTranCondInfo, unitTag, rcpHeader, ref checkResultTable);
                }
                if (!string.IsNullOrEmpty(oneTranCondInfo.rightOperand) && !string.IsNullOrEmpty(oneTranCondInfo.rightOperandType))
                {
                    this.CheckOperand(oneTranCondInfo.rightOperand, oneTranCondInfo.rightOperandType, oneTranCondInfo, unitTag, rcpHeader, ref checkResultTable);
                }
            }

            return isSuccess;
        }

        /// <summary>
        /// 遷移条件テーブルを作成する
        /// </summary>
        /// <param name="allTagNameListNoDuplicate"></param>
        /// <param name="unitTag"></param>
        /// <param name="tranCondCheckResultTab"></param>
        /// <returns></returns>
        public bool MakeTranCondTableRecords(List<string> allTagNameListNoDuplicate, UnitInstTag unitTag, ref OutcomeTable tranCondCheckResultTab)
        {
            // Writes rows describing each transition into tranCondCheckResultTab. Transitions with
            // neither condition nor comment are skipped. A '/' or operand-less condition gives one
            // row with empty operand fields, and otherwise each non-empty operand gives its own
            // rows. A generic operand lists every operation tag from allTagNameListNoDuplicate
            // whose SFC block uses that generic name; other operands give one row.
            bool isSuccess = true;

            string leftOperandGenericName = string.Empty;
            string rightOperandGenericName = string.Empty;
            List<OperationTagSFCSequenceNamePair> tagNameListLeft = null;
            List<OperationTagSFCSequenceNamePair> tagNameListRight = null;
            foreach (TransitionConditionInfo oneTranCondInfo in this.tranCondInfoList)
            {
                if (!string.IsNullOrEmpty(oneTranCondInfo.condition) || !string.IsNullOrEmpty(oneTranCondInfo.comment))
                {     
                    if ("/".Equals(oneTranCondInfo.condition) || (string.IsNullOrEmpty(oneTranCondInfo.leftOperand) && string.IsNullOrEmpty(oneTranCondInfo.rightOperand)))
                    {
                        // '/'、条件が記述されていない。
                        this.MakeTranCondResultTabRecordsForOneOperand(oneTranCondInfo, unitTag, string.Empty, string.Empty, null, ref tranCondCheckResultTab);
                    }
                    else
                    {
                        // The tag lists are reset for each transition, so neither operand reuses
                        // the tags found for an earlier transition.
                        tagNameListLeft = null;
                        tagNameListRight = null;

                        if (!string.IsNullOrEmpty(oneTranCondInfo.leftOperand))
                        {
                            // Only generic operands produce a name here. Tag, common-block and
                            // constant operands get an empty name and therefore a single row
                            // without tag columns.
                            leftOperandGenericName = this.GetOperandGenericName(oneTranCondInfo.leftOperand, oneTranCondInfo.leftOperandType);
                            if (!string.IsNullOrEmpty(leftOperandGenericName))
                            {
                                tagNameListLeft = this.GetOperationTagUsedGenName(leftOperandGenericName, allTagNameListNoDuplicate);
                            }
                            this.MakeTranCondResultTabRecordsForOneOperand(oneTranCondInfo, unitTag, oneTranCondInfo.leftOperandType, oneTranCondInfo.leftOperand, tagNameListLeft, ref tranCondCheckResultTab);
                        }

                        if (!string.IsNullOrEmpty(oneTranCondInfo.rightOperand))
                        {
                            rightOperandGenericName = this.GetOperandGenericName(oneTranCondInfo.rightOperand, oneTranCondInfo.rightOperandType);
                            if (!string.IsNullOrEmpty(rightOperandGenericName))
                            {
                                tagNameListRight = this.GetOperationTagUsedGenName(rightOperandGenericName, allTagNameListNoDuplicate);
                            }
                            this.MakeTranCondResultTabRecordsForOneOperand(oneTranCondInfo, unitTag, oneTranCondInfo.rightOperandType, oneTranCondInfo.rightOperand, tagNameListRight, ref tranCondCheckResultTab);
                        }
                    }
                }
            }

            return isSuccess;
        }

        /// <summary>
        /// オペランドのジェネリック名を取得
        /// </summary>
        /// <param name="operand">オペランド名称</param>
        /// <param name="operandType">オペランドの種類</param>
        /// <returns></returns>
        private string GetOperandGenericName( string operand, string operandType)
        {
            // Returns the generic name of a generic operand, with its index when one is present.
            // '$SEG.PV' gives 'SEG', and '$SEG[2].PV' gives 'SEG[2]' when the one-index pattern
            // matches. Other types, or operands that fail to parse, give an empty string.
            string operandGenericName = string.Empty;

            if (Misc.OPERAND_TYPE_GEN.Equals(operandType))
            {
                OperandInfo checkOperandInfo = new OperandInfo();
                bool isSuccess = this.GetOperandInfo(operand, operandType, ref checkOperandInfo);

                if (isSuccess)
                {
                    if (checkOperandInfo.nameArray == -1)
                    {
                        operandGenericName = checkOperandInfo.name;
                    }
                    else
                    {
                        operandGenericName = checkOperandInfo.name + "[" + checkOperandInfo.nameArray + "]";
                    }
                }
            }

            return operandGenericName;
        }

        /// <summary>
        /// オペランドをチェックする
        /// </summary>
        /// <param name="operand"></param>
        /// <param name="operandType"></param>
        /// <param name="oneTranCondInfo"></param>
        /// <param name="unitTag"></param>
        /// <param name="rcpHeader"></param>
        /// <param name="checkResultTable"></param>
        /// <returns></returns>
        private bool CheckOperand(string operand, string operandType, TransitionConditionInfo oneTranCondInfo, UnitInstTag unitTag, RecipeHeader rcpHeader, ref OutcomeTable checkResultTable)
        {
            // Parses the operand and dispatches on its type. Generic names are resolved through
            // the unit, tag names through the tag table, and common-block names through the recipe
            // header. Common blocks are checked only when a recipe header is given, and constants
            // are parsed but not checked. A parse failure adds no row and returns false, which
            // CheckTransition ignores.
            bool isSuccess = true;

            OperandInfo checkOperandInfo = new OperandInfo();
            isSuccess = this.GetOperandInfo(operand, operandType, ref checkOperandInfo);
            if (isSuccess)
            {
                if (Misc.OPERAND_TYPE_GEN.Equals(operandType))
                {
                    this.CheckOperandGenericName(checkOperandInfo, oneTranCondInfo, unitTag, ref checkResultTable);
                }
                else if (Misc.OPERAND_TYPE_TAG.Equals(operandType))
                {
                    this.CheckOperandTagName(checkOperandInfo, oneTranCondInfo, unitTag, ref checkResultTable);
                }
                else if (Misc.OPERAND_TYPE_CMB.Equals(operandType) && rcpHeader != null)
                {
                    this.CheckOperandCommonBlockName(checkOperandInfo, oneTranCondInfo, unitTag, rcpHeader, ref checkResultTable);
                }
            }

            return isSuccess;
        }

        /// <summary>
        /// op入力欄から、操作名、操作名アレイ、操作項目、項目アレイ１、項目アレイ２を取出す
        /// </summary>
        /// <param name="operand"></param>
        /// <param name="operandType"></param>
        /// <param name="operandInfo"></param>
        /// <returns></returns>
        private bool GetOperandInfo(string operand, string operandType, ref OperandInfo operandInfo)
        {
            // Splits a generic, tag or common-block operand into a name, a name index, a data item
            // and up to two item indices, with -1 for an absent index. For example,
            // '$SEG[2].PV[3,2]' gives name 'SEG', nameArray 2, dataItem 'PV', itemArray1 3 and
            // itemArray2 2, provided the index patterns match. Any other type only copies the
            // whole text into name.
            if (Misc.OPERAND_TYPE_GEN.Equals(operandType) || Misc.OPERAND_TYPE_TAG.Equals(operandType) || Misc.OPERAND_TYPE_CMB.Equals(operandType))
            {
                // Every '$' and '#' is removed before splitting, not only the prefix.
                operand = operand.Replace("$", "");
                operand = operand.Replace("#", "");

                string[] operandLocal = operand.Split(new string[] { "." }, StringSplitOptions.None);

                string name = string.Empty;
                string dataItem = string.Empty;

                // The operand must contain exactly one dot. 'A', 'A.B.C' or a dot inside an index
                // makes the operand invalid, and false is returned without a log entry.
                if (operandLocal == null || operandLocal.Length != 2)
                {
                    return false;
                }

                name = operandLocal[0];
                dataItem = operandLocal[1];

                // ***** 名称、生成中状態ジェネリック名 ***** //
                if (Regex.IsMatch(name, Misc.PATTERN_OF_NAME_ONEARRAY, RegexOptions.IgnoreCase))
                {
                    // 例：SEG_1DIM_ARRAY_1DIM_ITEM_ARRAY2[3]
                    operandInfo.name = name.Substring(0, name.IndexOf("["));
                    // The index text from the first '[' onward, such as '[3]', is parsed by
                    // GetArrayNo, and a bad index returns false.
                    string arrayString = name.Substring(name.IndexOf("["));

                    int arrNum = 0;
                    if (this.GetArrayNo(arrayString, ref arrNum))
                    {
                        operandInfo.nameArray = arrNum;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    // 例：SEG_1DIM_ARRAY_1DIM_ITEM
                    operandInfo.name = name;
                    // -1 marks a name without an index; GetOperandGenericName and
                    // CheckOperandCommonBlockName test for that value.
                    operandInfo.nameArray = -1;
                }

                // ***** データアイテム ***** //
                if (Regex.IsMatch(dataItem, Misc.PATTERN_OF_NAME_TWOARRAY, RegexOptions.IgnoreCase)
                    || Regex.IsMatch(dataItem, Misc.PATTERN_OF_NAME_ONEARRAY, RegexOptions.IgnoreCase))
                {
                    // 例：SEG_1DIM_ARRAY_1DIM_ITEM_ARRAY2[3,2]
                    operandInfo.dataItem = dataItem.Substring(0, dataItem.IndexOf("["));
                    // The data item name is the text before '['. The index text is tested against
                    // the two-index pattern before the one-index one.
                    string itemArrayString = dataItem.Substring(dataItem.IndexOf("["));
                    if (Regex.IsMatch(dataItem, Misc.PATTERN_OF_NAME_TWOARRAY, RegexOptions.IgnoreCase))
                    {
                        // Two indices are split at the comma and each part is given its own
                        // brackets, so '[3,2]' becomes '[3]' and '[2]', giving 3 and 2.
                        string ITEMArrayString1 = itemArrayString.Substring(0, itemArrayString.IndexOf(",")) + "]";
                        string ITEMArrayString2 = "[" + itemArrayString.Substring(itemArrayString.IndexOf(",") + 1);

                        int itemArray1 = 0;
                        int itemArray2 = 0;
                        if (this.GetArrayNo(ITEMArrayString1, ref itemArray1)
                            && this.GetArrayNo(ITEMArrayString2, ref itemArray2))
                        {
                            operandInfo.itemArray1 = itemArray1;
                            operandInfo.itemArray2 = itemArray2;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else if (Regex.IsMatch(dataItem, Misc.PATTERN_OF_NAME_ONEARRAY, RegexOptions.IgnoreCase))
                    {
                        // A single index leaves itemArray2 at -1, so 'PV[4]' gives 4 and -1.
                        int itemArray1 = 0;
                        if (this.GetArrayNo(itemArrayString, ref itemArray1))
                        {
                            operandInfo.itemArray1 = itemArray1;
                            operandInfo.itemArray2 = -1;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    // 例：SEG_1DIM_ARRAY_1DIM_ITEM
                    operandInfo.dataItem = dataItem;
                    // A plain data item has both indices at -1, which CheckOperandTagItem reads as
                    // having no index.
                    operandInfo.itemArray1 = -1;
                    operandInfo.itemArray2 = -1;
                }
            }
            else
            {
                // For a constant or empty type only the name is set, and the other fields are left
                // untouched.
                operandInfo.name = operand;
            }

            return true;
        }

        /// <summary>
        /// [n][m]より、数字を抽出する
        /// </summary>
        /// <param name="array">アレイ表示</param>
        /// <param name="arrNum">切分けられた数字</param>
        /// <returns></returns>
        private bool GetArrayNo(string array, ref int arrNum)
        {
            // Parses a bracketed index such as '[12]' into 12. The text must start with '[' and
            // end with ']'; all brackets are then removed and the rest is parsed with int.Parse.
            // Any failure is logged once with the procedure path and returns false, leaving arrNum
            // unchanged.
            bool isSuccess = true;
            String errMessage = String.Empty;

            if (array.StartsWith("[") && array.EndsWith("]"))
            {
                array = array.Replace("[", "");
                array = array.Replace("]", "");

                // 数字に変換できないようにチェック
                try
                {
                    // Values beyond the int range raise OverflowException and are handled the same
                    // way as malformed text.
                    arrNum = int.Parse(array);
                }
                catch (FormatException ex)
                {
                    isSuccess = false;
                    errMessage = "The array(" + array + ") is not correct: " + ex.Message.ToString() + ", in the procedure:" + this.procedureFilePath + ".";
                }
                catch (OverflowException ex)
                {
                    isSuccess = false;
                    errMessage = "The array(" + array + ") is not correct: " + ex.Message.ToString() + ", in the procedure:" + this.procedureFilePath + ".";
                }
            }
            else
            {
                isSuccess = false;
                errMessage = "The array(" + array + ") is not correct, in the procedure:" + this.procedureFilePath + ".";
            }

            // One log entry covers all three failure cases, each with its own message.
            if (!isSuccess)
            {
                Logger.SetLog(LogType.FileError, 0, this.GetType().Name, errMessage);
            }

            return isSuccess;
        }

        /// <summary>
        /// 遷移条件（オペランド）にある操作タグ名を存在チェックする
        /// 操作タグ名 -> 又は
        /// $(操作タグ名) -> TagGenericNameで処理された。
        /// </summary>
        /// <param name="operandInfo"></param>
        /// <param name="oneTranCondInfo"></param>
        /// <param name="unitTag"></param>
        /// <param name="checkResultTable"></param>
        /// <returns></returns>
        private bool CheckOperandTagName(OperandInfo operandInfo, TransitionConditionInfo oneTranCondInfo, UnitInstTag unitTag, ref OutcomeTable checkResultTable)
        {
            // 判定操作項目の名称が%SB0.PV[n]の様に％で始まる場合はシ－ケンス状態を参照する可能性があるのでCheckしない
            // ％１つ：ユニット％のシ－ケンス状態、％２個：他ユニットを除く自ユニット用シ－ケンス状態
            if (operandInfo.name != null && operandInfo.name.StartsWith("%") && !operandInfo.name.StartsWith("%%"))
            {
                // Names starting with a single '%' are skipped without a row. Exactly '%%' is
                // checked against the unit's own tag, and other names starting with '%%' are
                // looked up like ordinary tag names.
                return true;
            }

            string unitOpeFunctTagName = string.Empty;
            string unitOpeFunctStationName = string.Empty;
            string unitOpeFunctInstType = string.Empty;
            if (unitTag != null)
            {
                unitOpeFunctTagName = unitTag.TagName;
                unitOpeFunctStationName = unitTag.StationName;
                unitOpeFunctInstType = unitTag.InstName;
            }

            string message = string.Empty;
            // -1 means no item check ran. Only 0 (no such item) and 1 (index mismatch) produce
            // rows, and 2 means the item matched.
            int existInEDA = -1;
            string operandName = string.Empty;
            if (!"%%".Equals(operandInfo.name))
            {
                TagBaseInfo tagBaseInfo = EdaWrapperDBIF.GetTagBaseInfoByTagTblSearch(null, operandInfo.name);
                // A tag that is missing or on another station is reported as 0xC0050001, and its
                // item is not checked.
                if (string.IsNullOrEmpty(tagBaseInfo.stationName) || !unitOpeFunctStationName.Equals(tagBaseInfo.stationName))
                {
                    // 存在できないタグの場合
                    message = string.Format(LocalizableResource.xC0050001, operandInfo.name, unitOpeFunctTagName);
                    this.AddOneProcedureCheckResultTableRecord(unitTag, default(TagGenericName), oneTranCondInfo, "0xC0050001", Misc.ERR_TYPE_ERROR, message, ref checkResultTable);
                }
                else
                {
                    operandName = operandInfo.name;
                    existInEDA = this.CheckOperandTagItem(operandName, tagBaseInfo.stationName, tagBaseInfo.instName, operandInfo);
                }
            }
            else
            {
                //%%の場合、ユニットの操作機能タグでチェックする
                operandName = unitOpeFunctTagName;
                // For '%%', the unit's tag name, station and instrument type replace the operand's
                // name.
                existInEDA = this.CheckOperandTagItem(operandName, unitOpeFunctStationName, unitOpeFunctInstType, operandInfo);
            }

            if (existInEDA == 0)
            {
                // 操作アイテムがない
                message = string.Format(LocalizableResource.xC0050002, operandInfo.dataItem, operandName);
                this.AddOneProcedureCheckResultTableRecord(unitTag, default(TagGenericName), oneTranCondInfo, "0xC0050002", Misc.ERR_TYPE_ERROR, message, ref checkResultTable);
            }

            if (existInEDA == 1)
            {
                // 操作アイテムはアレイ要素数が不整合
                message = string.Format(LocalizableResource.xC0050003, operandInfo.dataItem, operandName);
                this.AddOneProcedureCheckResultTableRecord(unitTag, default(TagGenericName), oneTranCondInfo, "0xC0050003", Misc.ERR_TYPE_ERROR, message, ref checkResultTable);
            }

            return true;
        }

        /// <summary>
        /// EDAキャッシュフィアルに操作アイテムが存在しているのかどうか
        /// </summary>
        /// <param name="tagName"></param>
        /// <param name="stationNm"></param>
        /// <param name="tagInstName"></param>
        /// <param name="operandInfo"></param>
        /// <returns></returns>
        private int CheckOperandTagItem(string tagName, string stationNm, string tagInstName, OperandInfo operandInfo)
        {
            // Looks up the data items of an instrument type on a station. It returns 0 when the
            // item is not found, 1 when it is found but the indices do not fit its array size, and
            // 2 when it fits. A missing wrapper or a failed list call is logged and gives 0; an
            // empty instrument type gives 0 without a log entry.
            int existInEDA = 0;
            
            Wrapper.CBKECSEdaInstWrapper edaInstWrapper = EdaWrapperDBIF.GetEdaInstWrapperObj(this.projectName, stationNm);
            if (edaInstWrapper != null)
            {
                if (!string.IsNullOrEmpty(tagInstName))
                {
                    List<Wrapper.OdtItemDataInfo> dataItemList = null;
                    // The item list comes back through ref and is read only when the call returns
                    // SUCCEED.
                    uint ret = edaInstWrapper.DataItemList(tagInstName, ref dataItemList);
                    if (ret == Misc.SUCCEED)
                    {
                        for (int i = 0; i < dataItemList.Count; i++)
                        {
                            // Item names are compared with the operand's data item upper-cased, so
                            // 'pv' in a condition matches an item listed as 'PV'.
                            if (operandInfo.dataItem != null && dataItemList[i].DataItemName.Equals(operandInfo.dataItem.ToUpper()))
                            {
                                existInEDA = 1;
                            }

                            // Once an item matches, the index rules below decide the result on
                            // that same item and end the loop. An item defined as [5][0] fits
                            // 'PV[3]' (5 >= 3, second size 0) and gives 2, while 'PV[6]' or plain
                            // 'PV' leaves 1.
                            if (existInEDA == 1)
                            {
                                // 入力欄で定義それと考えて、分析レコードを比較する
                                // 例えばDataItemListレコードは[1][2]で、条件分析して["3"]["1"]はエラーと判定する。
                                // レコードは[1][2]で、条件分析して["0"]は先対象外となる。
                                if (operandInfo.itemArray1 == 0 || operandInfo.itemArray2 == 0
                                    || (operandInfo.itemArray1 == -1 && operandInfo.itemArray2 > 0))
                                {
                                    // An index of 0, or a second index without a first, leaves 1,
                                    // so the operand is reported as an index mismatch.
                                    break;
                                }

                                // An operand without an index fits only an item with no array
                                // dimensions.
                                if (operandInfo.itemArray1 == -1 && operandInfo.itemArray2 == -1)
                                {
                                    if (dataItemList[i].Array1 == 0 && dataItemList[i].Array2 == 0)
                                    {
                                        existInEDA = 2;
                                    }
                                    break;
                                }

                                // A single index n fits a one-dimension item whose size is at
                                // least n.
                                if (operandInfo.itemArray1 > 0 && operandInfo.itemArray2 == -1)
                                {
                                    if (dataItemList[i].Array1 >= operandInfo.itemArray1 && dataItemList[i].Array2 == 0)
                                    {
                                        existInEDA = 2;
                                    }
                                    break;
                                }

                                // Two indices fit when each one is within its dimension; [3,2]
                                // fits an item of [5][2] but not one of [5][1].
                                if (operandInfo.itemArray1 > 0 && operandInfo.itemArray2 > 0)
                                {
                                    if (dataItemList[i].Array1 >= operandInfo.itemArray1
                                        && dataItemList[i].Array2 >= operandInfo.itemArray2)
                                    {
                                        existInEDA = 2;
                                    }
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // if process is fail record message in the log.
                        string message = "Can not do CBKECSEdaInstWrapper.DataItemList() correctly : type=" + tagInstName + ", in the procedure:" + this.procedureFilePath + ".";
                        Logger.SetLog(LogType.FileError, 0, this.GetType().Name, message);
                    }
                }
            }
            else
            {
                // A missing wrapper for the project and station is logged here, and the method
                // returns 0, so the caller reports the item as missing.
                string message = "Can not get CBKECSEdaInstWrapper correctly : projectName=" + projectName + ", stationName=" + stationNm + ", in the procedure:" + this.procedureFilePath + ".";
                Logger.SetLog(LogType.FileError, 0, this.GetType().Name, message);
            }

            return existInEDA;
        }

        /// <summary>
        /// 遷移条件（オペランド）にある生成中状態ジェネリック名を存在チェックする
        /// variable
        /// </summary>
        /// <param name="operandInfo"></param>
        /// <param name="oneTranCondInfo"></param>
        /// <param name="unitTag"></param>
        /// <param name="checkResultTable"></param>
        /// <returns></returns>
        private bool CheckOperandGenericName( OperandInfo operandInfo, TransitionConditionInfo oneTranCondInfo, UnitInstTag unitTag, ref OutcomeTable checkResultTable)
        {
            // 正当性チェック
            // 存在しないジェネリック名を検出


            string unitOpeFunctTagName = string.Empty;
            // Resolves a generic operand through the unit to an operation tag, then checks that
            // tag's data item. The unit's lookup result picks the case: 2 gives 0xC0050004 (no
            // such generic name), 1 gives 0xC0050005 (not an operation tag), and 0 continues with
            // the tag name. Any other value adds nothing, and the method always returns true.
            string unitOpeFunctStationName = string.Empty;
            if (unitTag != null)
            {
                unitOpeFunctTagName = unitTag.TagName;
                unitOpeFunctStationName = unitTag.StationName;
            }

            string message = string.Empty;
            string tagName = string.Empty;
            string oneTranCondOperandGenName = string.Empty;
            // 検査対象のジェネリック名を作成する
            if (operandInfo.nameArray != -1)
            {
                // The name checked includes the index, so name 'SEG' with nameArray 2 is looked up
                // as 'SEG[2]', upper-cased.
                oneTranCondOperandGenName = operandInfo.name + "[" + operandInfo.nameArray + "]";
            }
            else
            {
                oneTranCondOperandGenName = operandInfo.name;
            }

            uint operandTagNameFindRet = unitTag.GetTagNameByTagGenericName(oneTranCondOperandGenName.ToUpper(), ref tagName);

            if (operandTagNameFindRet == 2u)
            {
                // ジェネリック名が存在しない
                message = string.Format(LocalizableResource.xC0050004, oneTranCondOperandGenName, unitOpeFunctTagName);
                this.AddOneProcedureCheckResultTableRecord(unitTag, default(TagGenericName), oneTranCondInfo, "0xC0050004", Misc.ERR_TYPE_ERROR, message, ref checkResultTable);
            }
            else if (operandTagNameFindRet == 1u)
            {
                // ジェネリック名のタグが操作機能でない
                message = string.Format(LocalizableResource.xC0050005, oneTranCondOperandGenName, unitOpeFunctTagName);
                this.AddOneProcedureCheckResultTableRecord(unitTag, default(TagGenericName), oneTranCondInfo, "0xC0050005", Misc.ERR_TYPE_ERROR, message, ref checkResultTable);
            }
            else if (operandTagNameFindRet == 0u)
            {
                // A resolved tag name starting with '%' is accepted without further checks.
                if (tagName != null && tagName.StartsWith("%"))
                {
                    return true;
                }

                TagBaseInfo oneOperationTagBaseInfo = EdaWrapperDBIF.GetTagBaseInfoByTagTblSearch(null, tagName);
                // The resolved tag must exist on the unit's station; otherwise 0xC005000B is
                // reported and its items are not checked.
                if (string.IsNullOrEmpty(oneOperationTagBaseInfo.stationName) || !unitOpeFunctStationName.Equals(oneOperationTagBaseInfo.stationName))
                {
                    // 存在しない操作タグ
                    message = string.Format(LocalizableResource.xC005000B, tagName, oneTranCondOperandGenName, unitOpeFunctTagName);
                    this.AddOneProcedureCheckResultTableRecord(unitTag, default(TagGenericName), oneTranCondInfo, "0xC005000B", Misc.ERR_TYPE_ERROR, message, ref checkResultTable);
                }
                else
                {
                    // 操作タグのEDA存在と項目をCheckする
                    int existInEDA = -1;
                    // Item results map to 0xC0050006 for a missing item and 0xC0050007 for an
                    // index mismatch; a result of 2 adds nothing.
                    existInEDA = this.CheckOperandTagItem(tagName, oneOperationTagBaseInfo.stationName, oneOperationTagBaseInfo.instName, operandInfo);
                    if (existInEDA == 0)
                    {
                        // 操作アイテムがない
                        message = string.Format(LocalizableResource.xC0050006, operandInfo.dataItem, tagName, oneTranCondOperandGenName);
                        this.AddOneProcedureCheckResultTableRecord(unitTag, default(TagGenericName), oneTranCondInfo, "0xC0050006", Misc.ERR_TYPE_ERROR, message, ref checkResultTable);
                    }

                    if (existInEDA == 1)
                    {
                        // 操作アイテムはアレイ要素数が不整合
                        message = string.Format(LocalizableResource.xC0050007, operandInfo.dataItem, tagName, oneTranCondOperandGenName);
                        this.AddOneProcedureCheckResultTableRecord(unitTag, default(TagGenericName), oneTranCondInfo, "0xC0050007", Misc.ERR_TYPE_ERROR, message, ref checkResultTable);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// 遷移条件（オペランド）にあるレシピ共用ブレック名を存在チェックする
        /// variable
        /// </summary>
        /// <param name="operandInfo"></param>
        /// <param name="oneTranCondInfo"></param>
        /// <param name="unitTag"></param>
        /// <param name="checkResultTable"></param>
        /// <returns></returns>
        private bool CheckOperandCommonBlockName(OperandInfo operandInfo, TransitionConditionInfo oneTranCondInfo, UnitInstTag unitTag, RecipeHeader rcpHeader, ref OutcomeTable checkResultTable)
        {
            // 正当性チェック
            // ***** レシピ共用ブレックを存在しない ***** //
            string message = string.Empty;
            // Checks a '#' operand against the recipe header's common blocks. An indexed block
            // name is always an error (0xC0050008) and is not looked up. Otherwise the operand is
            // rebuilt without its '#' and passed to FindCommonBlockFromFormula. Its codes 1, 2 and
            // 3 give 0xC0050008, 0xC0050009 and 0xC005000A, and any other code adds nothing.
            if (operandInfo.nameArray != -1)
            {
                //  アレイでは、レシピ共用ブレック使用できない。
                message = string.Format(LocalizableResource.xC0050008, operandInfo.name + "[" + operandInfo.nameArray + "]");
                this.AddOneProcedureCheckResultTableRecord(unitTag, default(TagGenericName), oneTranCondInfo, "0xC0050008", Misc.ERR_TYPE_ERROR, message, ref checkResultTable);
            }
            else
            {
                int retCode = -1;
                string operandWithDataItem = string.Empty;

                // The rebuilt text follows the parsed indices: name CB, item V and indices 2 and
                // -1 give 'CB.V[2]', and indices 3 and 1 give 'CB.V[3,1]'.
                if (operandInfo.itemArray1 == -1 && operandInfo.itemArray2 == -1)
                {
                    operandWithDataItem = operandInfo.name + "." + operandInfo.dataItem;
                }
                else if (operandInfo.itemArray2 == -1)
                {
                    operandWithDataItem = operandInfo.name + "." + operandInfo.dataItem + "[" + operandInfo.itemArray1 + "]";
                }
                else
                {
                    operandWithDataItem = operandInfo.name + "." + operandInfo.dataItem + "[" + operandInfo.itemArray1 + "," + operandInfo.itemArray2 + "]";
                }

                retCode = rcpHeader.FindCommonBlockFromFormula(operandWithDataItem);
                // ***** レシピ共用ブレックが存在しない ***** //
                if (retCode == 1)
                {
                    message = string.Format(LocalizableResource.xC0050008, operandInfo.name);
                    this.AddOneProcedureCheckResultTableRecord(unitTag, default(TagGenericName), oneTranCondInfo, "0xC0050008", Misc.ERR_TYPE_ERROR, message, ref checkResultTable);
                }
                // ***** レシピ共用ブレックに操作アイテムなし ***** //
                else if (retCode == 2)
                {

                    message = string.Format(LocalizableResource.xC0050009, operandInfo.dataItem, operandInfo.name);
                    this.AddOneProcedureCheckResultTableRecord(unitTag, default(TagGenericName), oneTranCondInfo, "0xC0050009", Misc.ERR_TYPE_ERROR, message, ref checkResultTable);
                }
                // ***** レシピ共用ブレックのアレイ要素数不一致 ***** //
                else if (retCode == 3)
                {
                    message = string.Format(LocalizableResource.xC005000A, operandInfo.dataItem, operandInfo.name);
                    this.AddOneProcedureCheckResultTableRecord(unitTag, default(TagGenericName), oneTranCondInfo, "0xC005000A", Misc.ERR_TYPE_ERROR, message, ref checkResultTable);
                }
            }

            return true;
        }

        #endregion

        /// <summary>
        /// ジェネリック名を割り当てた操作機能を取得する
        /// </summary>
        /// <param name="genericName"></param>
        /// <param name="tagNameList"></param>
        /// <returns></returns>
        private List<OperationTagSFCSequenceNamePair> GetOperationTagUsedGenName(string genericName, List<string> tagNameList)
        {
            // Returns the operation tags from tagNameList whose SFC block object uses the given
            // generic name, each paired with that block's tag and sequence names. Empty names and
            // tags without an analyser object are skipped, and a null list yields an empty result.
            // The order follows tagNameList.
            List<OperationTagSFCSequenceNamePair> opeTagNameList = new List<OperationTagSFCSequenceNamePair>();
            if (tagNameList != null)
            {
                string fullTagName = string.Empty;
                SFCBlockOperationTag sfcBlockOperationTag = null;
            foreach (string tagName in tagNameList)
            {
                if(!string.IsNullOrEmpty(tagName))
                {
                    // The full path here is built from the tag name alone, unlike CheckOpeTagName,
                    // which builds it from station and drawing.
                    fullTagName = Misc.MakeTagFullPathByTagName(tagName);

                    sfcBlockOperationTag = (SFCBlockOperationTag)AnalyserManager.GetInstatnce().GetObject(AnalyserType.SFCBlockOperationTag, fullTagName, string.Empty, null);
                    
                    if (sfcBlockOperationTag != null)
                    {
                        // The pair takes its names from the block object, not from the list entry.
                        bool IsUsedForTagGeneric = sfcBlockOperationTag.IsUsedForTagGeneric(genericName);
                        if (IsUsedForTagGeneric)
                        {
                            OperationTagSFCSequenceNamePair pair = new OperationTagSFCSequenceNamePair();
                            pair.operationTagName = sfcBlockOperationTag.TagName;
                            pair.sfcSequenceName = sfcBlockOperationTag.SequenceName;
                            opeTagNameList.Add(pair);
                        }
                    }
                }
            }
            }

            return opeTagNameList;
        }

        /// <summary>
        /// 遷移条件検査結果テーブルのレコードを作成し登録する
        /// </summary>
        /// <param name="oneTranCondInfo">遷移条件情報</param>
        /// <param name="unitTag">ユニットタグ情報</param>
        /// <param name="operandType">オペランドの種類</param>
        /// <param name="operand">オペランド</param>
        /// <param name="opeTagNameList">ジェネリック名を割り当てた操作機能リスト</param>
        /// <param name="tranCondCheckResultTab">遷移条件検査結果テーブル</param>
        /// <returns></returns>
        private bool MakeTranCondResultTabRecordsForOneOperand(
            TransitionConditionInfo oneTranCondInfo, 
            UnitInstTag unitTag, 
            string operandType, 
            string operand, 
            List<OperationTagSFCSequenceNamePair> opeTagNameList,
            ref OutcomeTable tranCondCheckResultTab)
        {
            // Adds one row per operation tag that uses the operand's generic name, each with the
            // tag and SFC sequence columns set. When the list is null or empty, a single row
            // without those columns is added instead. All rows share the base fields from
            // SetTranCondCheckResultBaseInfo, and the result is always true.
            if (opeTagNameList != null && opeTagNameList.Count > 0)
            {
                for (int i = 0; i < opeTagNameList.Count; i++)
                {
                    UnitProcedureTransitionConditionCheckResult unitTranCondResult = new UnitProcedureTransitionConditionCheckResult();
                    SetTranCondCheckResultBaseInfo(oneTranCondInfo, unitTag, operandType, operand, ref unitTranCondResult);

                    unitTranCondResult.operationTagNamewithGenericName = opeTagNameList[i].operationTagName;
                    unitTranCondResult.SFCSequenceNamewithGenericName = opeTagNameList[i].sfcSequenceName;
               
                    tranCondCheckResultTab.Add(unitTranCondResult);
                }
            }
            else
            {
                UnitProcedureTransitionConditionCheckResult unitTranCondResult = new UnitProcedureTransitionConditionCheckResult();
                SetTranCondCheckResultBaseInfo(oneTranCondInfo, unitTag, operandType, operand, ref unitTranCondResult);

                tranCondCheckResultTab.Add(unitTranCondResult);
            }

            return true;
        }

        /// <summary>
        /// 遷移条件検査テーブルに、基礎情報を設定する
        /// </summary>
        /// <param name="oneTranCondInfo"></param>
        /// <param name="unitTag"></param>
        /// <param name="operandType"></param>
        /// <param name="operand"></param>
        /// <param name="oneTranCondResult"></param>
        /// <returns></returns>
        private bool SetTranCondCheckResultBaseInfo(
            TransitionConditionInfo oneTranCondInfo,
            UnitInstTag unitTag, 
            string operandType, 
            string operand, 
            ref UnitProcedureTransitionConditionCheckResult oneTranCondResult)
        {
            // ***** ユニット情報 ***** //
            if (unitTag != null)
            {
                // Fills the fields shared by every row of one transition operand. Unit columns are
                // set only when a unitTag is given, and the recipe operation name is always blank
                // for these rows.
                oneTranCondResult.unitInstrumentTagName = unitTag.TagName;
                oneTranCondResult.unitProcedureName = unitTag.UnitProcedureName;
            }

            oneTranCondResult.recipeOperationName = "";

            // 条件情報
            oneTranCondResult.XCoordinate = oneTranCondInfo.x;
            oneTranCondResult.YCoordinate = oneTranCondInfo.y;
            oneTranCondResult.transitionConditionComment = oneTranCondInfo.comment;
            oneTranCondResult.transitionCondition = oneTranCondInfo.condition;

            // An empty type and operand mark the single row written for a '/' or operand-less
            // condition.
            oneTranCondResult.operandType = operandType;
            oneTranCondResult.operand = operand;

            return true;
        }

        #region その他

        /// <summary>
        /// '\'削除
        /// </summary>
        /// <param name="sourceString"></param>
        /// <returns></returns>
        private string DeleteEscapeCharacter(string sourceString)
        {
            // Removes each backslash and keeps the character after it as is, so 'a\:b' becomes
            // 'a:b' and a double backslash becomes one. A trailing lone backslash is dropped. Null
            // or empty input gives an empty string.
            string destinationString = string.Empty;
            string oneCharacter = string.Empty;
            bool isBeginEscape = false;
            if ( !string.IsNullOrEmpty( sourceString ) )
            {
                // Text without a backslash is returned unchanged, which skips the
                // character-by-character copy.
                if (!sourceString.Contains("\\"))
                {
                    destinationString = sourceString;
                }
                else
                {
                    for (int i = 0; i < sourceString.Length; i++)
                    {
                        oneCharacter = sourceString.Substring(i, 1);
                        if (isBeginEscape)
                        {
                            destinationString = destinationString + oneCharacter;
                            isBeginEscape = false;
                        }
                        else if ("\\".Equals(oneCharacter))
                        {
                            isBeginEscape = true;
                        }
                        else
                        {
                            destinationString = destinationString + oneCharacter;
                        }
                    }
                }
            }

            return destinationString;
        }

        /// <summary>
        /// 指定文字列をスペレータで分割する
        /// </summary>
        /// <param name="sourceString">源文字列</param>
        /// <param name="separator">分割スペレータ</param>
        /// <returns></returns>
        private List<string> SplitStringBySpecifiedSeparator(string sourceString, string separator )
        {
            // Splits on a one-character separator while a backslash protects the next character.
            // The backslash stays in the field for DeleteEscapeCharacter to remove later. Leading,
            // repeated and trailing separators give empty fields. With ':', the text 'a:b\:c::'
            // gives 'a', 'b\:c', '' and ''.
            List<string> lstReturn = new List<string>();

            // Null or empty text or separator gives null instead of an empty list; AnalyzeHISR and
            // MakeOneStepInfo test for null.
            if(string.IsNullOrEmpty(sourceString) || string.IsNullOrEmpty(separator))
            {
                return null;
            }

            int indexStart = 0;
            string resultString = string.Empty;

            // isEscape is set by a backslash and makes the very next character, separator or not,
            // part of the current field.
            bool isEscape = false;
            string currentChar = string.Empty;
            for(int i = 0; i < sourceString.Length; i++)
            {
                currentChar = sourceString.Substring(i, 1);

                if(isEscape )
                {
                    isEscape = false;
                }
                else
                {
                    // The separator is compared with one character at a time, so a separator
                    // longer than one character never splits anything.
                    if("\\".Equals(currentChar) )
                    {
                        isEscape = true;
                    }
                    else if( separator.Equals(currentChar) )
                    {
                        // スペレータが存在する
                        if (indexStart == i)
                        {
                            // 先頭文字は、スペレータ  ":****:****:*..."
                            lstReturn.Add("");
                        }
                        else if( indexStart < i )
                        {
                            // A field runs from indexStart up to but not including the separator,
                            // and indexStart then moves past it.
                            resultString = sourceString.Substring(indexStart, i-indexStart);
                            lstReturn.Add(resultString);
                        }
                        // 次の開始位置は、スペレータの位置に1を加算する
                        indexStart = i       + 1;
                    }
                }

                // 最後の文字か？
                if(i == sourceString.Length-1)
                {
                    // At the last character, a separator adds the final empty field; otherwise the
                    // remaining text from indexStart becomes the last field. A one-character
                    // string with no separator gives that character as the only field.
                    if (separator.Equals(currentChar))
                    {
                        lstReturn.Add("");
                    }
                    else
                    {
                        resultString = sourceString.Substring(indexStart);
                        lstReturn.Add(resultString);
                    }
                }
            }

            return lstReturn;
        }
        #endregion
    }
}
