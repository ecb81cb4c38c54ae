using System;
using System.IO;
using Welbetor.IA.iPCS.Platform.Infra.Common;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    /// <summary>
    /// Common tag data: the tag name comes from the file name, and the station and category data
    /// come either from the caller or from an ENG DB lookup.
    /// </summary>
    class TagBase
    {
        /// <summary>
        /// TagName
        /// </summary>
        public string TagName
        {
            get { return tagName; }
        }

        /// <summary>
        /// StationName
        /// </summary>
        public string StationName
        {
            get { return stationName; }
        }

        /// <summary>
        /// Comment
        /// </summary>
        public string Comment
        {
            get { return comment; }
        }

        /// <summary>
        /// UpdatedDate
        /// </summary>
        public string UpdatedDate
        {
            get { return updatedDate; }
        }

        /// <summary>
        /// InstrumentType
        /// </summary>
        public string InstrumentType
        {
            get { return instrumentType; }
        }

        /// <summary>
        /// DrawingName
        /// </summary>
        public string DrawingName
        {
            get { return drawingName; }
        }

        protected uint instCategory = 0;
        /// <summary>
        /// InstCategory
        /// </summary>
        public uint InstCategory
        {
            get { return instCategory; }
        }

        /// <summary>
        /// InstName
        /// </summary>
        public string InstName
        {
            get { return instName; }
        }
	

        protected string tagName = string.Empty;
        protected string stationName = string.Empty;
        protected string comment = string.Empty;
        protected string updatedDate = string.Empty;
        protected string instrumentType = string.Empty;
        protected string drawingName = string.Empty;
        protected string instName = string.Empty;

        /// <summary>
        /// TagBase
        /// </summary>
        /// <param name="path"></param>
        public TagBase(string path, BKETagTblInfo tagTblInfo)
        {
            FileInfo fileInfo = null;
            try
            {
                fileInfo = new FileInfo(path);
            }
            // any of the below three exceptions may be occurred.
            catch (ArgumentException ex)
            {
                Logger.SetExceptionLog(LogType.Warn, 0, "TagBase", ex);
                throw ex;
            }
            catch (UnauthorizedAccessException ex)
            {
                Logger.SetExceptionLog(LogType.Warn, 0, "TagBase", ex);
                throw ex;
            }
            catch (System.Security.SecurityException ex)
            {
                Logger.SetExceptionLog(LogType.Warn, 0, "TagBase", ex);
                throw ex;
            }

            // Takes the text before the first dot; for example FIC100.edf gives FIC100. A name
            // with no dot makes IndexOf return -1 and Substring throw.
            tagName = fileInfo.Name.Substring(0, fileInfo.Name.IndexOf('.'));


            // Because in the most situations, the infos( station name, comment,
            // tag type and instrument name) are already gotten from ENG DB in client 
            // as parameter. This aims to enhance the checking speed. However, if this 
            // TagBase object is constructed in other place which not only as a parent 
            // class, the infos need to be gotten from ENG DB here. When the param (tagTblInfo)
            // is not null, it is no need to searsh in ENGDB again.
            if (tagTblInfo != null)
            {
                stationName = tagTblInfo.strStatinName;
                comment = tagTblInfo.strTagComment;
                drawingName = tagTblInfo.strFileName;
                instCategory = tagTblInfo.nInstCategory;
                instName = tagTblInfo.strInstName;
            }
            else
            {
                // This lookup runs once per tag, which is why callers that already hold the table
                // row pass it in instead.
                TagBaseInfo tagBaseInfo = EdaWrapperDBIF.GetTagBaseInfoByTagTblSearch(null, tagName);
                stationName = tagBaseInfo.stationName;
                comment = tagBaseInfo.comment;
                drawingName = tagBaseInfo.drawingName;
                instCategory = tagBaseInfo.instCategory;
                instName = tagBaseInfo.instName;
            }

            try
            {
                // The updated date and instrument name always come from the tag file, even when
                // the table row was supplied.
                TagBaseFileContents tagBaseFile = new TagBaseFileContents(path);
                updatedDate = tagBaseFile.GetUpdatedDate();
                instrumentType = tagBaseFile.GetInstrumentName();
            }
            catch (IOException ex)
            {
                string msg = string.Format("Call BaseFileContents() err: " + ex.Message.ToString() + ".");
                Logger.SetLog(LogType.Warn, 0, GetType().Name, msg);
                throw;
            }
        }
    }
}
