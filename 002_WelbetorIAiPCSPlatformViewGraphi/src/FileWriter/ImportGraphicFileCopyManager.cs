using System;
using System.Collections.Generic;
using System.IO;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.GrFileRevUpEngine;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileWriter
{
    /// <summary>
    /// Class manages (creates and deletes) import graphics file copies.
    /// </summary>
    internal class ImportGraphicFileCopyManager
    {
        #region Fields
        private static ImportGraphicFileCopyManager instance;

        /// <summary>
        /// Maps each target file path to the folder holding its copy. There is one entry per
        /// target, and this dictionary is also the lock object.
        /// </summary>
        private IDictionary<string, string> importFileCopyFolders = new Dictionary<string, string>();
        /// <summary>
        /// All copies are placed under the current user's temp folder.
        /// </summary>
        private readonly string importGraphicCopiesRootFolder = Path.Combine(Path.GetTempPath(), "ImportGraphicFileCopies");
        #endregion

        #region Ctr
        private ImportGraphicFileCopyManager()
        {
        }
        #endregion

        #region properties
        /// <summary>
        /// Singleton instance of this class.
        /// </summary>
        public static ImportGraphicFileCopyManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ImportGraphicFileCopyManager();
                }
                return instance;
            }
        }
        #endregion

        #region public methods
        /// <summary>
        /// Creates copy of src file in particular path, which will be deleted when graphics file is deleted.
        /// </summary>
        /// <param name="srcfilePath">File which is to be copied.</param>
        /// <param name="destFilePath">File at destination folder, where copy should be deleted later.</param>        
        /// <returns>Copied file path.</returns>
        public string CreateCopyOfImportGraphicFile(string srcfilePath, string destFilePath)
        {
            // The copy is made before taking the lock, so the file copy never holds it.
            var copier = new GraphicFileCopier(importGraphicCopiesRootFolder);
            string copiedGraphicFilePath = copier.Copy(srcfilePath);

            lock (importFileCopyFolders)
            {
                // Any earlier copy for the same target is removed first; otherwise Add would throw
                // on the duplicate key.
                InternalDeleteExistingImportGraphicFileCopy(destFilePath);
                // The folder is stored rather than the file, because deletion removes that whole
                // folder with everything in it.
                importFileCopyFolders.Add(destFilePath, Path.GetDirectoryName(copiedGraphicFilePath));
            }
            return copiedGraphicFilePath;
        }

        /// <summary>
        /// Callers must hold the lock on importFileCopyFolders. A target with no entry is left
        /// untouched.
        /// </summary>
        private void InternalDeleteExistingImportGraphicFileCopy(string destFilePath)
        {
            var copydirectory = string.Empty;
            if (importFileCopyFolders.TryGetValue(destFilePath, out copydirectory))
            {
                try
                {
                    if (Directory.Exists(copydirectory))
                    {
                        Directory.Delete(copydirectory, true);
                    }
                }
                catch (System.Exception e)
                {
                    // Delete failures are only logged, not rethrown, so the folder may stay on
                    // disk.
                    Logger.Instance.Info(string.Format("ImportGraphicFileCopyManager: Error occured when removing copies. {0}",
                                                        e.Message + e.StackTrace));
                }
                finally
                {
                    // The entry is dropped even when deletion fails, so a later import of the same
                    // target can still add it.
                    importFileCopyFolders.Remove(destFilePath);
                }
            }
        }

        /// <summary>
        /// Deletes copy of imported graphics file in particular path.
        /// </summary>
        /// <param name="destFilePath">File at destination folder, where copy is deleted.</param>        
        public void DeleteExistingImportGraphicFileCopy(string destFilePath)
        {
            lock (importFileCopyFolders)
            {
                InternalDeleteExistingImportGraphicFileCopy(destFilePath);
            }
        }
        #endregion
    }
}
