/*
 * Builds a check object for one SFC block or operation tag file. The constructor reads the file's
 * SFC sequence name and resolves a Sequence analyser object for it. Names starting with "OP_" or
 * "SF_" are analysed from the tag file itself; other names are analysed from the station's SEQLIB
 * sequence path. Check first confirms, for non-prefixed names, that the sequence is listed for the
 * station. It then runs the sequence's own check and stamps tag, station, drawing and sequence
 * names onto every result before adding it to the caller's tables.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper;
using Welbetor.IA.iPCS.Platform.Infra.Common;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    /// <summary>
    /// The base constructor runs before this body, so tagName, stationName, drawingName and
    /// instCategory used below are already filled, either from tagTblInfo or from an ENG DB lookup.
    /// </summary>
    class SFCBlockOperationTag : TagBase
    {
        /// <summary>
        /// Resolved once by the constructor; it stays null when the SEQLIB path lookup fails, and
        /// then Check adds no sequence results and IsUsedForTagGeneric returns false.
        /// </summary>
        private Sequence sequence;

        /// <summary>
        /// SequenceName
        /// </summary>
        public string SequenceName
        {
            get { return sequenceName; }
        }
 		
        
        private string fullPath = string.Empty;
        /// <summary>
        /// The "OP_" or "SF_" prefix of this name decides where the Sequence is loaded from and
        /// whether the SEQLIB existence check runs.
        /// </summary>
        private string sequenceName = string.Empty;

        /// <summary>
        /// SFCBlockOperationTag
        /// </summary>
        /// <param name="path"></param>
        public SFCBlockOperationTag(string path, BKETagTblInfo tagTblInfo)
            : base(path, tagTblInfo)
        {
            string msg = string.Empty;

            // the param "path" is null
            if (string.IsNullOrEmpty(path))
            {
                msg = string.Format("The parameter of constructor of SFC Block/Operation tag is null or empty.");
                Logger.SetLog(LogType.Warn, 0, GetType().Name, msg);
                throw new ArgumentNullException();
            }

            // file is not exist
            if (!File.Exists(path))
            {
                msg = string.Format("The specific path of constructor of SFC Block/Operation tag is not existed.");
                Logger.SetLog(LogType.Warn, 0, GetType().Name, msg);
                throw new FileNotFoundException();
            }

            // Kept because sequences with an "OP_" or "SF_" prefix are analysed from this same tag
            // file rather than from SEQLIB.
            fullPath = path;
            SFCBlockOperationTagFileContents fileContents = null;
            try
            {
                // Only IOException is logged, with the path, and rethrown; other exceptions from
                // reading the file propagate without this log.
                fileContents = new SFCBlockOperationTagFileContents(path);
                sequenceName = fileContents.GetSFCSequenceName();
            }
            catch (IOException ex)
            {
                msg = string.Format("Can not made the object of SfcBlockOperationTagFileContents in constructor of SFCBlockOperationTag: {0}.", path);
                Logger.SetLog(LogType.Warn, 0, GetType().Name, msg);
                throw ex;
            }

            // The bool result is ignored; a failed lookup only leaves sequence null.
            GetSequenceObject(ref sequence);
        }

        /// <summary>
        /// Call CheckSfcSquence in object of Sequence.
        /// </summary>
        /// <param name="unitInstTag"></param>
        /// <param name="tagCheckResultTab"></param>
        /// <param name="geneInsTypeCheckResultTab"></param>
        /// <returns></returns>
        public bool Check(UnitInstTag unitInstTag, ref OutcomeTable tagCheckResultTab,
            ref OutcomeTable geneInsTypeCheckResultTab)
        {
            CheckResult checkResultTemp = new CheckResult();
            // *** check the Sequence existed in InstallDirectory/SEQLIB/Station/Sequence.lst.
            if (!sequenceName.StartsWith("OP_") && !sequenceName.StartsWith("SF_")
                && !CheckSFCSequenceExistInSameFCS(ref checkResultTemp))
            {
                tagCheckResultTab.Add(checkResultTemp);
                return true;
            }

            List<CheckResult> checkResultList = new List<CheckResult>();
            List<GenericNameInstrumentTypeCheckResult> genericNameInstrumentTypeCheckResultList = new List<GenericNameInstrumentTypeCheckResult>();
            if (sequence != null)
            {
                // On failure it returns false before copying anything, so partial results in both
                // lists are discarded.
                if (!sequence.CheckSfcSquence(unitInstTag, ref checkResultList, ref genericNameInstrumentTypeCheckResultList))
                {
                    return false;
                }
                // Set common information into the TagCheckResultRecords in tagCheckResultList.
                SetCommonInfoIntoTagCheckResultRecords(checkResultList, ref tagCheckResultTab);
                // Set common information into the GeneInsTypeCheckResultRecords in gennameInstTypeCheckResultList.
                SetCommonInfoIntoGeneInsTypeCheckResultRecords(genericNameInstrumentTypeCheckResultList, ref geneInsTypeCheckResultTab);
            }
            return true;
        }

        /// <summary>
        /// Call CheckSfcSquence in object of Sequence.
        /// </summary>
        /// <param name="tagCheckResultTab"></param>
        /// <param name="geneInsTypeCheckResultTab"></param>
        /// <returns></returns>
        public bool Check(ref OutcomeTable tagCheckResultTab,
            ref OutcomeTable geneInsTypeCheckResultTab)
        {
            // Passes a null unit instance tag through to the same sequence check.
            return Check(null, ref tagCheckResultTab, ref geneInsTypeCheckResultTab);
        }

        public bool IsUsedForTagGeneric(string genericName)
		{
			bool result = false;
			if (sequence != null)
			{
                result = sequence.IsUsedForTagGeneric(genericName);
			}
			return result;
		}
        /// <summary>
        /// Get the object of Sequence according to the file type.
        /// </summary>
        /// <param name="sequence"></param>
        /// <returns></returns>
        private bool GetSequenceObject(ref Sequence sequence)
        {
            bool result = true;

            // Non-prefixed names need the station's SEQLIB path; a failed lookup is logged and
            // leaves sequence unset.
            if (!sequenceName.StartsWith("OP_") && !sequenceName.StartsWith("SF_"))
            {
                string fcsSeqPath = string.Empty;
                // check the station that the tag belongs in exists. 
                if (EdaWrapperDBIF.FilePath.GetFCSSeqLibSfcSeqPath(stationName, sequenceName, ref fcsSeqPath) != Misc.SUCCEED)
                {
                    string msg = string.Format("Fail to get the path of sequecne {0} in station {1}.", sequenceName, stationName);
                    Logger.SetLog(LogType.Warn, 0, GetType().Name, msg);
                    return false;
                }

                sequence = (Sequence)AnalyserManager.GetInstatnce().GetObject(AnalyserType.Sequence, fcsSeqPath, "", null);
            }
            else
            {
                // "HISR" is passed only for prefixed names, whose sequence is read from fullPath.
                sequence = (Sequence)AnalyserManager.GetInstatnce().GetObject(AnalyserType.Sequence, fullPath, "HISR", null);
            }

            return result;
        }

        /// <summary>
        /// Check if the sequence exists in the SEQLIB directory of the same station that the tag belongs in.
        /// </summary>
        /// <param name="checkResult"></param>
        /// <returns></returns>
        private bool CheckSFCSequenceExistInSameFCS(ref CheckResult checkResult)
        {
            bool result = true;
            // read the list of sequence list from the Sequence.lst file.
            List<string> sequenceList = EdaWrapperDBIF.GetSeqLibFileList(SeqLibFileType.SFCSequence, stationName);
            // The name is upper-cased before lookup, so a match depends on the list holding
            // upper-case entries: "abc" matches only an entry "ABC".
            if (!sequenceList.Contains(sequenceName.ToUpper()))
            {
                checkResult.errorCode = "0xC00E0001";
                checkResult.errorType = Misc.ERR_TYPE_ERROR;
                checkResult.message = string.Format(LocalizableResource.xC00E0001, sequenceName);
                SetCommonInfosIntoOneTagCheckResultRecord(ref checkResult);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// SetCommonInfosIntoOneTagCheckResultRecord
        /// </summary>
        /// <param name="checkResult"></param>
        private void SetCommonInfosIntoOneTagCheckResultRecord(ref CheckResult checkResult)
        {
            // SFC block tags get station, drawing and block tag name; operation tags get only the
            // operation tag name; any other category gets only the sequence name.
            if (instCategory == Misc.INST_SFC_BLOCK)
            {
                checkResult.stationName = stationName;
                checkResult.drawingName = drawingName;
                checkResult.SFCBlockTagName = tagName;
            }
            else if (instCategory == Misc.INST_OPERATION)
            {
                checkResult.operationTagName = tagName;
            }
            checkResult.SFCSequenceName = sequenceName;
        }

        /// <summary>
        /// SetCommonInfoIntoTagCheckResultRecords
        /// </summary>
        /// <param name="checkResultList"></param>
        /// <param name="tagCheckResultTab"></param>
        private void SetCommonInfoIntoTagCheckResultRecords(List<CheckResult> checkResultList,
            ref OutcomeTable tagCheckResultTab)
        {
            // When either the table or the list is null, nothing is added and no error is
            // reported.
            if (tagCheckResultTab != null && checkResultList != null)
            {
                for (int i = 0; i < checkResultList.Count; i++)
                {
                    CheckResult checkResult = checkResultList[i];
                    SetCommonInfosIntoOneTagCheckResultRecord(ref checkResult);
                    tagCheckResultTab.Add(checkResult);
                }
            }
        }

        /// <summary>
        /// SetCommonInfoIntoGeneInsTypeCheckResultRecords
        /// </summary>
        /// <param name="gennameInstTypeCheckResultList"></param>
        /// <param name="geneInsTypeCheckResultTab"></param>
        private void SetCommonInfoIntoGeneInsTypeCheckResultRecords(List<GenericNameInstrumentTypeCheckResult> gennameInstTypeCheckResultList,
            ref OutcomeTable geneInsTypeCheckResultTab)
        {
            if (geneInsTypeCheckResultTab != null && gennameInstTypeCheckResultList != null)
            {
                for (int i = 0; i < gennameInstTypeCheckResultList.Count; i++)
                {
                    GenericNameInstrumentTypeCheckResult geneInsTypeCheckResult = gennameInstTypeCheckResultList[i];
                    SetCommonInfosIntoOneGeneInsTypeCheckResultRecord(ref geneInsTypeCheckResult);
                    geneInsTypeCheckResultTab.Add(geneInsTypeCheckResult);
                }
            }
        }

        /// <summary>
        /// SetCommonInfosIntoOneGeneInsTypeCheckResultRecord
        /// </summary>
        /// <param name="gennameInstTypeCheckResult"></param>
        private void SetCommonInfosIntoOneGeneInsTypeCheckResultRecord(ref GenericNameInstrumentTypeCheckResult gennameInstTypeCheckResult)
        {

            // Only operation tags receive a tag name here; the sequence name is set for every
            // category.
            if (instCategory == Misc.INST_OPERATION)
            {
                gennameInstTypeCheckResult.operationTagName = tagName;
            }
            gennameInstTypeCheckResult.SFCSequenceName = sequenceName;
        }
    }
}
