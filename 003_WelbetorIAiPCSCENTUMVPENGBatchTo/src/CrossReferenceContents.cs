namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper;
    using Welbetor.IA.iPCS.Platform.Infra.Common;

    /// <summary>
    /// This class is base class for operation of EDA file contents.
    /// </summary>
    internal class BaseFileContents
    {
        /// <summary>
        /// Grobal variable for file path name.
        /// </summary>
        protected string fileFullPathName;

        /// <summary>
        /// Handle for EDA file map wrapper.
        /// </summary>
        protected CBKEEdaFileMapWrapper fileMap;

        /// <summary>
        /// Pointer that points the edaFileMap.
        /// </summary>
        protected IntPtr header;

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseFileContents" /> class.
        /// </summary>
        /// <param name="path">name of the specified file.</param>
        public BaseFileContents(string path)
        {
            // Open CEDAFileMap.
            this.header = IntPtr.Zero;
            this.fileFullPathName = path;
            // A null or empty path leaves fileMap unset and header zero, so the object can be
            // created but every accessor returns empty or false.
            if (!string.IsNullOrEmpty(path))
            {
                this.fileMap = new CBKEEdaFileMapWrapper();
                uint result = fileMap.Open(path, 1u, ref this.header, 0);
                // Both the return code and a nonzero header are required; either failure zeroes
                // the header so that the finalizer does not call Close on a map that was never
                // opened.
                if (result != Misc.SUCCEED || this.header == IntPtr.Zero)
                {
                    this.header = IntPtr.Zero;
                    string message = "Can not do CBKEEdaFileMapWrapper.Open() correctly : path =" + this.fileFullPathName + ".";
                    Logger.SetLog(LogType.ExtendedInformation, 0UL, this.GetType().Name, message);
                    // The IOException carries no message; the path is recorded only in the log
                    // entry written just above.
                    throw new IOException();
                }
            }
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="BaseFileContents" /> class.
        /// </summary>
        ~BaseFileContents()
        {
            // Free resource
            if (this.header != IntPtr.Zero)
            {
                // The native map is released only from the finalizer, so it stays open until
                // garbage collection runs.
                this.fileMap.Close();
                this.header = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Operate file and acquire updated date.
        /// </summary>
        /// <returns>Updated date.</returns>
        public string GetUpdatedDate()
        {
            string result = string.Empty;
            if (this.header != IntPtr.Zero)
            {
                // If the wrapper reports failure, any partial output is discarded and an empty
                // string is returned.
                bool acquired = this.fileMap.GetModifyTime(this.header, ref result);
                if (!acquired)
                {
                    result = string.Empty;
                    string message = "Can not do CBKEEdaFileMapWrapper.GetModifyTime() correctly : path =" + this.fileFullPathName + ".";
                    Logger.SetLog(LogType.ExtendedInformation, 0UL, this.GetType().Name, message);
                }
            }

            return result;
        }

        /// <summary>
        /// Operate file and acquire updated history.
        /// </summary>
        /// <returns>Updated history.</returns>
        public string GetHISR()
        {
            string result = string.Empty;
            if (this.header != IntPtr.Zero)
            {
                bool acquired = this.fileMap.GetHISR(this.header, ref result);
                if (!acquired)
                {
                    result = string.Empty;
                    string message = "Can not do CBKEEdaFileMapWrapper.GetHISR() correctly : path =" + this.fileFullPathName + ".";
                    Logger.SetLog(LogType.ExtendedInformation, 0UL, this.GetType().Name, message);
                }
            }

            return result;
        }
    }

    /// <summary>
    /// This class represents CommonBlock EDA file.
    /// </summary>
    internal class CommonBlockContents : BaseFileContents
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CommonBlockContents" /> class.
        /// </summary>
        /// <param name="path">name of CommonBlock EDA file.</param>
        public CommonBlockContents(string path)
            : base(path)
        {
        }

        /// <summary>
        /// Operate CommonBlock file.
        /// </summary>
        /// <param name="commonBlockDataItemList">Data item in CommonBlock.</param>
        /// <returns>Processing result.</returns>
        public bool GetCommonBlockDataItemList(ref List<CommonBlockDataItemDef> commonBlockDataItemList)
        {
            bool result = false;
            if (this.header != IntPtr.Zero)
            {
                // The list is filled by reference through the wrapper; when the header is zero it
                // is left untouched and false is returned.
                result = this.fileMap.GetCommonBlockDataItemList(this.header, ref commonBlockDataItemList);
                if (!result)
                {
                    string message = string.Format("Can not excute GetCommonBlockDataItemList() correctly: path = {0}.", this.fileFullPathName);
                    Logger.SetLog(LogType.ExtendedInformation, 0UL, this.GetType().Name, message);
                }
            }

            return result;
        }
    }

    /// <summary>
    /// This class represents Matrix EDA file.
    /// </summary>
    internal class MatrixFileContents : BaseFileContents
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MatrixFileContents" /> class.
        /// </summary>
        /// <param name="path">name of Matrix EDA file.</param>
        public MatrixFileContents(string path)
            : base(path)
        {
        }

        /// <summary>
        /// Operate Matrix file and acquire comment of the Matrix.
        /// </summary>
        /// <returns>Comment of the Matrix.</returns>
        public string GetComment()
        {
            string comment = string.Empty;
            if (this.header != IntPtr.Zero)
            {
                // The wrapper's result is ignored here, so a failed read and an empty comment both
                // return an empty string.
                this.fileMap.GetMatrixComment(this.header, ref comment);
            }

            return comment;
        }
    }

    /// <summary>
    /// This class represents RecipeHeader EDA file.
    /// </summary>
    internal class RecipeHeaderFileContents : BaseFileContents
    {
        /// <summary>
        /// Recipe name of RecipeHeader.
        /// </summary>
        private string recipeName = string.Empty;

        /// <summary>
        /// Recipe comment of RecipeHeader.
        /// </summary>
        private string recipeComment = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="RecipeHeaderFileContents" /> class.
        /// </summary>
        /// <param name="path">name of RecipeHeader EDA file.</param>
        public RecipeHeaderFileContents(string path)
            : base(path)
        {
            // Name and comment are read once during construction; when that read fails the object
            // is still created and both values stay empty.
            this.GetContentsMRCBValue();
        }

        /// <summary>
        /// Acquire recipe name of RcipeHeader.
        /// </summary>
        /// <returns>Recipe name of RcipeHeader.</returns>
        public string GetRecipeName()
        {
            return this.recipeName;
        }

        /// <summary>
        /// Acquire recipe comment of RcipeHeader.
        /// </summary>
        /// <returns>Recipe comment of RcipeHeader.</returns>
        public string GetRecipeComment()
        {
            return this.recipeComment;
        }

        /// <summary>
        /// Operate RecipeHeader file.
        /// </summary>
        /// <returns>Processing result.</returns>
        private bool GetContentsMRCBValue()
        {
            bool result = false;
            if (this.header != IntPtr.Zero)
            {
                RecipeBaseInfo contentMRCB = new RecipeBaseInfo();
                result = this.fileMap.GetRecipeNameAndComment(this.header, ref contentMRCB);
                if (result)
                {
                    this.recipeName = contentMRCB.RecipeName;
                    this.recipeComment = contentMRCB.RecipeComment;
                }
                else
                {
                    string message = string.Format("Can not excute GetContentsMRCBValue() correctly. path = {0}.", this.fileFullPathName);
                    Logger.SetLog(LogType.ExtendedInformation, 0UL, this.GetType().Name, message);
                }
            }

            return result;
        }

        /// <summary>
        /// Operate file and acquire train path names.
        /// </summary>
        /// <param name="trainPathNameList">List of train path names.</param>
        /// <returns>Processing result.</returns>
        public bool GetTrainPathNameList(ref List<BKETrainPathNameInfo> trainPathNameList)
        {
            bool result = false;
            if (this.header != IntPtr.Zero)
            {
                // The wrapper method is spelled GetTranPathNameList although this method is
                // GetTrainPathNameList.
                result = this.fileMap.GetTranPathNameList(this.header, ref trainPathNameList);
                if (!result)
                {
                    string message = string.Format("Can not excute GetTrainPathNameList() correctly. path = {0}.", this.fileFullPathName);
                    Logger.SetLog(LogType.ExtendedInformation, 0UL, this.GetType().Name, message);
                }
            }

            return result;
        }

        /// <summary>
        /// Operate Recipe Formula program.
        /// </summary>
        /// <param name="formulaList">List of Formula.</param>
        /// <returns>Processing result.</returns>
        public bool GetFormulaList(ref List<BKERcpFormulaInfo> formulaList)
        {
            bool result = false;
            if (this.header != IntPtr.Zero)
            {
                result = this.fileMap.GetFormulaList(this.header, ref formulaList);
                if (!result)
                {
                    string message = string.Format("Can not excute GetFormulaList() correctly. path = {0}.", this.fileFullPathName);
                    Logger.SetLog(LogType.ExtendedInformation, 0UL, this.GetType().Name, message);
                }
            }

            return result;
        }

        /// <summary>
        /// Operate file and acquire InstrumentRequirementUnit.
        /// </summary>
        /// <param name="instrumentRequirementUnitArray">List of InstrumentRequirementUnit.</param>
        /// <returns>Processing result.</returns>
        public bool GetInstrumentRequirementUnitList(ref BKEInstrumentRequirementUnit[] instrumentRequirementUnitArray)
        {
            bool result = false;
            if (this.header != IntPtr.Zero)
            {
                result = this.fileMap.GetInstrumentRequirementUnitList(this.header, ref instrumentRequirementUnitArray);
                if (!result)
                {
                    string message = string.Format("Can not excute GetInstrumentRequirementUnitList() correctly. path = {0}.", this.fileFullPathName);
                    Logger.SetLog(LogType.ExtendedInformation, 0UL, this.GetType().Name, message);
                }
            }

            return result;
        }

        /// <summary>
        /// Operate file and acquire UnitRecipeCommentInfo.
        /// </summary>
        /// <param name="unitRecipeCommentArray">List of UnitRecipeCommentInfo.</param>
        /// <returns>Processing result.</returns>
        public bool GetUnitRecipeCommentList(ref BKEUnitRcpControlInfo[] unitRecipeCommentArray)
        {
            bool result = false;
            if (this.header != IntPtr.Zero)
            {
                result = this.fileMap.GetUnitRecipeCommentList(this.header, ref unitRecipeCommentArray);
                if (!result)
                {
                    string message = string.Format("Can not excute GetUnitRecipeCommentList() correctly. path = {0}.", this.fileFullPathName);
                    Logger.SetLog(LogType.ExtendedInformation, 0UL, this.GetType().Name, message);
                }
            }

            return result;
        }
    }

    /// <summary>
    /// This class represents RecipeOperation EDA file.
    /// </summary>
    internal class RecipeOperationContents : BaseFileContents
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RecipeOperationContents" /> class.
        /// </summary>
        /// <param name="path">name of RecipeOperation EDA file.</param>
        public RecipeOperationContents(string path)
            : base(path)
        {
        }

        /// <summary>
        /// Operate file and acquire comment of the RecipeOperation.
        /// </summary>
        /// <returns>Comment of the RecipeOperation.</returns>
        public string GetRecipeOperationComment()
        {
            string comment = string.Empty;
            if (this.header != IntPtr.Zero)
            {
                this.fileMap.GetRecipeOperationComment(this.header, ref comment);
            }

            return comment;
        }
    }

    /// <summary>
    /// This class is base class for sequence library EDA files.
    /// </summary>
    internal class SeqLibBaseFileContents : BaseFileContents
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SeqLibBaseFileContents" /> class.
        /// </summary>
        /// <param name="path">name of sequence library EDA file.</param>
        public SeqLibBaseFileContents(string path)
            : base(path)
        {
        }

        /// <summary>
        /// Operate file and acquire Comment of the sequence library.
        /// </summary>
        /// <returns>Comment of the sequence library.</returns>
        public string GetComment()
        {
            string comment = string.Empty;
            if (this.header != IntPtr.Zero)
            {
                this.fileMap.GetCommentOfSeqLib(this.header, ref comment);
            }

            return comment;
        }
    }

    /// <summary>
    /// This class represents SEBOLUserFunction EDA file.
    /// </summary>
    internal class SebolUserFunctionFileContents : SeqLibBaseFileContents
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SebolUserFunctionFileContents" /> class.
        /// </summary>
        /// <param name="path">name of SEBOLUserFunction EDA file.</param>
        public SebolUserFunctionFileContents(string path)
            : base(path)
        {
        }
    }

    /// <summary>
    /// This class represents TagBase EDA file.
    /// </summary>
    internal class TagBaseFileContents : BaseFileContents
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TagBaseFileContents" /> class.
        /// </summary>
        /// <param name="path">Name of TagBase EDA file.</param>
        public TagBaseFileContents(string path)
            : base(path)
        {
        }

        /// <summary>
        /// Operate file and acquire instrument name.
        /// </summary>
        /// <returns>Instrument name.</returns>
        public string GetInstrumentName()
        {
            string comment = string.Empty;
            if (this.header != IntPtr.Zero)
            {
                this.fileMap.GetInstrumentName(this.header, ref comment);
            }

            return comment;
        }
    }

    /// <summary>
    /// This class represents SFCBlockOperationTag EDA file.
    /// </summary>
    internal class SFCBlockOperationTagFileContents : TagBaseFileContents
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SFCBlockOperationTagFileContents" /> class.
        /// </summary>
        /// <param name="path">Name of SFCBlockOperationTag EDA file.</param>
        public SFCBlockOperationTagFileContents(string path)
            : base(path)
        {
        }

        /// <summary>
        /// Operate file and acquire SFC sequence name.
        /// </summary>
        /// <returns>SFC sequence name.</returns>
        public string GetSFCSequenceName()
        {
            string comment = string.Empty;
            if (this.header != IntPtr.Zero)
            {
                this.fileMap.GetSfcSeqNameOfOperationTag(this.header, ref comment);
            }

            return comment;
        }
    }

    /// <summary>
    /// This class represents SFCSequence EDA file.
    /// </summary>
    internal class SFCSequenceFileContents : SeqLibBaseFileContents
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SFCSequenceFileContents" /> class.
        /// </summary>
        /// <param name="path">name of SFCSequence EDA file.</param>
        public SFCSequenceFileContents(string path)
            : base(path)
        {
        }
    }

    /// <summary>
    /// This class represents UnitInstrument EDA file.
    /// </summary>
    internal class UnitInstrumentFileContents : TagBaseFileContents
    {
        /// <summary>
        /// Contents of UnitInstrumentFileContents.
        /// </summary>
        private BLIFFcBIUnitClistInfo contentsBLIF = new BLIFFcBIUnitClistInfo();

        /// <summary>
        /// Initializes a new instance of the <see cref="UnitInstrumentFileContents" /> class.
        /// </summary>
        /// <param name="path">name of UnitInstrument EDA file.</param>
        public UnitInstrumentFileContents(string path)
            : base(path)
        {
            // Unlike the other content classes, a failed read here throws, so a UnitInstrument
            // object always holds the loaded unit information.
            bool result = this.GetContentsBLIFValue();
            if (!result)
            {
                string message = string.Format("Can not excute GetContentsBLIFValue() correctly: path = {0}.", this.fileFullPathName);
                Logger.SetLog(LogType.ExtendedInformation, 0UL, this.GetType().Name, message);
                // This message includes the path, unlike the IOException thrown by the base
                // constructor.
                throw new IOException(path + " : Read file error!");
            }
        }

        /// <summary>
        /// Operate UnitInstrument file.
        /// </summary>
        /// <returns>Processing result.</returns>
        private bool GetContentsBLIFValue()
        {
            bool retVal = false;
            if (this.header != IntPtr.Zero)
            {
                retVal = this.fileMap.GetBLIFFcBIUnitClistInfo(this.header, ref this.contentsBLIF);
            }

            return retVal;
        }

        /// <summary>
        /// Acquire name of InitOperation.
        /// </summary>
        /// <returns>Name of InitOperation.</returns>
        public string GetInitializeOperation()
        {
            string retVal = string.Empty;
            // Each getter maps a null field from the wrapper to an empty string, so callers never
            // receive null.
            if (this.contentsBLIF.InitOperation != null)
            {
                retVal = this.contentsBLIF.InitOperation;
            }

            return retVal;
        }

        /// <summary>
        /// Acquire name of MonitoringOperation1.
        /// </summary>
        /// <returns>Name of MonitoringOperation1.</returns>
        public string GetMonitoringOperation1()
        {
            string retVal = string.Empty;
            if (this.contentsBLIF.MonOperation1 != null)
            {
                retVal = this.contentsBLIF.MonOperation1;
            }

            return retVal;
        }

        /// <summary>
        /// Acquire name of MonitoringOperation2.
        /// </summary>
        /// <returns>Name of MonitoringOperation2.</returns>
        public string GetMonitoringOperation2()
        {
            string retVal = string.Empty;
            if (this.contentsBLIF.MonOperation2 != null)
            {
                retVal = this.contentsBLIF.MonOperation2;
            }

            return retVal;
        }

        /// <summary>
        /// Acquire name of UnitProcedure.
        /// </summary>
        /// <returns>Name of UnitProcedure.</returns>
        public string GetUnitProcedure()
        {
            string retVal = string.Empty;
            if (this.contentsBLIF.SfcProgName != null)
            {
                retVal = this.contentsBLIF.SfcProgName;
            }

            return retVal;
        }

        /// <summary>
        /// Operate UnitInstrument file and acquire matrix name of TagGenericItem and OperationGenericItem.
        /// </summary>
        /// <param name="tagGenericItemList">List of TagGenericItem.</param>
        /// <param name="operationGenericItemList">List of OperationGenericItem.</param>
        /// <returns>Processing result.</returns>
        public bool GetGenericNameTable(ref List<TagGenericItem> tagGenericItemList, ref List<OperationGenericItem> operationGenericItemList)
        {
            bool result = false;
            // Both lists are replaced by new empty lists before reading, so the caller's previous
            // contents are always discarded, even when false is returned.
            tagGenericItemList = new List<TagGenericItem>();
            operationGenericItemList = new List<OperationGenericItem>();

            /* Acquire tagGenericItemList and operationGenericItemList from the EDA file. */
            if (this.header != IntPtr.Zero)
            {
                result = this.fileMap.GetTagGenericNameList(this.header, ref tagGenericItemList);
                if (result)
                {
                    // Operation generic names are read only after tag generic names succeed; if
                    // the first read fails, the operation list stays empty.
                    result = this.fileMap.GetOperationGenericNameList(this.header, ref operationGenericItemList);
                }
            }

            return result;
        }

        /// <summary>
        /// Acquire name of referenced matrix.
        /// </summary>
        /// <returns>Name of referenced matrix.</returns>
        public string GetMatrixName()
        {
            string matrixName = string.Empty;
            if (this.header != IntPtr.Zero)
            {
                // The wrapper's result is ignored, so a failed lookup returns an empty matrix
                // name.
                this.fileMap.GetMatrxNameReferencedByUnitInst(this.header, ref matrixName);
            }

            return matrixName;
        }
    }

    /// <summary>
    /// This class represents UnitProcedure EDA file.
    /// </summary>
    internal class UnitProcedureFileContents : SeqLibBaseFileContents
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UnitProcedureFileContents" /> class.
        /// </summary>
        /// <param name="path">name of UnitProcedure EDA file.</param>
        public UnitProcedureFileContents(string path)
            : base(path)
        {
        }
    }
}
