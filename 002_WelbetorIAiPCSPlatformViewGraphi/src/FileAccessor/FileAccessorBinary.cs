using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.CustomFormat;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.Exception;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileLoader;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileSystem;
using System.IO;
using System;
using System.Collections;
using System.Windows.Controls;
using System.IO.Compression;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileAccessor
{
    /// <summary>
    /// Provides properties and methods for manipulating BIN files
    /// </summary>
    public class FileAccessorBinary : IFileAccessor
    {
        /// <summary>
        /// Class constructor common for all platforms.
        /// </summary>
        public FileAccessorBinary()
        {
        }

        /// <summary>
        /// Closes the file for iFileObject and performs clean-up
        /// operations.
        /// </summary>
        /// <param name="iFileObject">A IFileObject object.</param>
        public void Close(IFileObject iFileObject)
        {
            // The parameter name is appended straight to the resource text.
            if (null == iFileObject)
            {
                string message = Resources.NULL_IFILEOBJECT + "iFileObject";

                throw new FileAccessorArgumentException(message);
            }
            (iFileObject as StreamEntry).Dispose(false);
        }

        /// <summary>
        /// Initializes a new instance of the IFileObject object
        /// and links it to a file.
        /// </summary>
        /// <param name="path">The file path to the HMI file.</param>
        /// <param name="fileAccess">Access type to file</param>
        /// <param name="fileShare">Share access to file</param>
        /// <returns>The new instance of IFileObject.</returns>
        public IFileObject Open(string path, FileAccess fileAccess,
            FileShare fileShare)
        {
            // As in the BAML accessor, the file is opened existing, with the given access and
            // share.
            return this.Open(path, FileMode.Open, fileAccess, fileShare);

        }

        /// <summary>
        /// Initializes a new instance of the IFileObject object
        /// and links it to a file.
        /// </summary>
        /// <param name="path">The file path to the HMI file.</param>
        /// <returns>The new instance of IFileObject.</returns>
        public IFileObject Open(string path, FileMode fileMode, FileAccess access, FileShare fileShare)
        {
            // The stream is handed to the entry, which owns and closes it from then on.
            FileStream fStream = new FileStream(path, fileMode, access, fileShare);
            IFileObject fileObj = new StreamEntry(path, null, access, fileShare, fStream, null);
            return fileObj;
        }

        /// <summary>
        /// Read an iFileObject. This also loads all graphics(canvas)
        /// accessible by the given iFileObject
        /// </summary>
        /// <param name="iFileObject">A IFileObject type object to
        /// Read.</param>
        public void Read(ref IFileObject iFileObject)
        {
            // Binary drawings are loaded through CustomIOController.Read with locked streams, not
            // through this method.
            throw new System.NotImplementedException(Resources.FUNCTION_NOTSUPPORT_BINARY);
        }

        /// <summary>
        /// Removes the file from iFilebject.
        /// </summary>
        /// <param name="iFilebject">A IFileObject type object to
        /// remove</param>
        public void Remove(IFileObject iFilebject)
        {
            // Dispose(true) deletes the files as well as closing them; access errors are rethrown
            // as illegal access.
            try
            {
                (iFilebject as StreamEntry).Dispose(true);
            }
            catch (UnauthorizedAccessException uae)
            {
                // Other exception types pass through unchanged.
                throw new IllegalFileAccessException(uae.Message, uae);
            }
        }

        /// <summary>
        /// Writes the file for the iFileObject type object.
        /// </summary>
        /// <param name="iFileObject">A IFileObject type object to write.</param>
        public void Write(IFileObject iFileObject)
        {
            if (null == iFileObject)
            {
                string message = Resources.NULL_IFILEOBJECT + "iFileObject";

                throw new FileAccessorArgumentException(message);
            }

            if (null == iFileObject.MainCanvas)
            {
                throw new FileAccessorArgumentException(Resources.CANVAS_CANNOT_BE_NULL);
            }

            //Force Updating the Hdr XML Before Write Data
            StreamEntry entry = iFileObject as StreamEntry;

            // The header is updated before the data files, so it changes even if the later save
            // fails.
            FileSystemHelper.UpdateHdrInfo(entry.HeaderStream);

            string graphicSubDir = FileSystemHelper.GetGraphicFileSubDir(iFileObject.FullPath);

            // A new drawing has no subfolder yet; it must exist before cleanup and before the
            // streams are created.
            if ( !Directory.Exists(graphicSubDir))
            {
                Directory.CreateDirectory(graphicSubDir);
            }

            // Old data and image files are removed first, so files no longer referenced do not
            // stay behind; if the save then fails the old data is already gone.
            CleanUpFolder(graphicSubDir);

            Hashtable hashtable = new Hashtable();

            try
            {

                using (PersistencyAttachedPropertiesModeUpdater updater = new PersistencyAttachedPropertiesModeUpdater())
                {
                    // Images are copied into the freshly cleaned folder and recorded in the table
                    // during the save.
                    CustomIOController.Write(iFileObject.FullPath, iFileObject.MainCanvas, hashtable, true);

                }

            }
            finally
            {
                // The table only lives for one save and is emptied even when the save fails.
                hashtable.Clear();
                hashtable = null;
            }
            
        }

        /// <summary>
        /// This method will delete all content within the given
        /// directory except 'xaml' and 'baml' files
        /// </summary>
        /// <param name="directory">The target directory</param>
        private static void CleanUpFolder(string directory)
        {
            // An empty path means there is nothing to clean.
            if (string.IsNullOrEmpty(directory))
            {
                return;
            }

            string[] files = Directory.GetFiles(directory);

            foreach (string file in files)
            {
                try
                {
                    string extension = Path.GetExtension(file);

                    // The extension test is case-sensitive, so a file ending in ".XAML" would be
                    // deleted.
                    if (!extension.Equals(".xaml") &&
                        !extension.Equals(".baml"))
                    {
                        // A file that cannot be deleted with an IO error is skipped so cleanup
                        // goes on; other errors stop it.
                        FileSystemHelper.FileDelete(file);
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        /// <summary>
        /// This method will rename a file and directory 
        /// </summary>
        /// <param name="iFileObj"></param>
        public void Rename(IFileObject iFileObj, string newName)
        {
            // Renaming is not supported for binary files.
            throw new System.NotImplementedException(Resources.FUNCTION_NOTSUPPORT_BINARY);
        }

        /// <summary>
        /// Method deprecated in both Binary and BAML
        /// </summary>
        /// <param name="iFileObject">A IFileObject type object to
        /// write.</param>
        public void Write(IFileObject iFileObject, bool withBackUp)
        {
            // Saving with backup is not supported.
            throw new System.NotImplementedException(Resources.FUNCTION_NOTSUPPORT_BINARY);
        }

        /// <summary>
        /// Copies content based on the iFileObject
        /// </summary>
        /// <param name="iFileObject"></param>
        public void Copy(IFileObject iFileObject, string dstHdrFilePath)
        {
            // Copying is not supported for binary files.
            throw new System.NotImplementedException(Resources.FUNCTION_NOTSUPPORT_BINARY);
        }

        /// <summary>
        /// Import a XAML file into an IFileObject
        /// </summary>
        /// <param name="path"></param>
        /// <param name="iFileObject"></param>
        public void Import(string path, IFileObject iFileObject)
        {
            // Importing is not supported for binary files.
            throw new System.NotImplementedException(Resources.FUNCTION_NOTSUPPORT_BINARY);
        }
    }
}
