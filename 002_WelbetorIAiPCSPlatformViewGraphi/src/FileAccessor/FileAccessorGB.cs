/*
 * Opens, reads, writes, copies, imports, renames, backs up and closes graphic files, where each
 * file may have a header stream and a XAML stream, both held together in a StreamEntry. Open
 * builds the StreamEntry that every other public method expects. Each of those methods first
 * checks that the object is non-null and that at least one of its streams is still open. Import
 * leaves a header buffer on the destination entry, and the next Write applies that buffer before
 * writing the canvas. Write also creates BAML, on a pool thread for non-.lpx files, while external
 * files are written. Library exceptions are wrapped into FileAccessorException,
 * FileAccessorArgumentException or IllegalFileAccessException.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileAccessor
{
    #region Used Namespace
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Security;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Markup;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Exception;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Common.GrFileRevUpEngine;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Common.GraphicContentUpdate;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.CustomFormat;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.Exception;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileLoader;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileOpener;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileWriter;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileSystem;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileRename;
    using System.Windows.Media.Effects;
    #endregion

    /// <summary>
    /// FileAccessorGB class
    /// </summary>
    public class FileAccessorGB : IFileAccessor
    {
        /// <summary>
        /// FileAccessorGB constructor
        /// </summary>
        public FileAccessorGB()
        {

        }

        #region IFileAccessor Members
        /// <summary>
        /// Open file
        /// </summary>
        /// <param name="path">file path</param>
        /// <param name="fileAccess">file access</param>
        /// <param name="fileShare">file share</param>
        /// <returns>IFileObject interface object</returns>
        public IFileObject Open(string path, FileAccess fileAccess, FileShare fileShare)
        {
            // @Arg: FileMode.Open is set to 'Read' and 'Write' file access. Multiple processes are allowed to 'Read' the file.
            return this.Open(path, FileMode.Open, fileAccess, fileShare);
        }

        /// <summary>
        /// Open file
        /// </summary>
        /// <param name="path">file path</param>
        /// <param name="fileMode">file mode</param>
        /// <param name="fileAccess">file access</param>
        /// <param name="fileShare">file share</param>
        /// <returns>IFileObject interface object</returns>
        public IFileObject Open(string path, FileMode fileMode, FileAccess fileAccess, FileShare fileShare)
        {
            // The streams are declared outside the try so the IOException handler can close
            // whatever FileOpenerHelper managed to open before it failed.
            FileStream hdrStream = null, xamlStream = null;
            IFileObject iFileObject = null;

            try
            {
                ValidatePath(path);
                // Only FileMode.Open and FileMode.Create get past this check; the other four
                // standard modes are rejected before any file is touched.
                ValidateFileMode(fileMode);

                // FileOpenerHelper fills both streams through ref; either may stay null, and the
                // later null checks in UpdateDefaultInfo and Exists depend on that.
                FileOpenerHelper.OpenFile(path, fileMode, fileAccess, fileShare, ref hdrStream, ref xamlStream);

                // A newly created file starts empty, so default header info and a default canvas
                // are written into it before the caller sees it.
                if (fileMode == FileMode.Create)
                {
                    UpdateDefaultInfo(hdrStream, xamlStream);

                    // For LPX files the header stream also gets a zero-filled tail appended after
                    // the default info (see AppendData).
                    if (FileSystemHelper.IsThisLPXFile(path))
                        AppendData(hdrStream);
                }

                // The StreamEntry takes ownership of both open streams; the caller releases them
                // through Close or Remove.
                iFileObject = new StreamEntry(path, null, fileAccess, fileShare, hdrStream, xamlStream);

                return iFileObject;
            }
            catch (ArgumentException argEx)
            {
                throw new FileAccessorArgumentException(argEx.Message, argEx);
            }
            catch (IOException ioEx)
            {
                // Streams opened before an IOException are closed here so that no file handle is
                // left locked once the wrapped exception is thrown.
                PersistencyHelper.CloseStream(hdrStream);
                PersistencyHelper.CloseStream(xamlStream);

                throw new FileAccessorException(ioEx.Message, ioEx);
            }
            catch (SecurityException secEx)
            {
                throw new FileAccessorException(secEx.Message, secEx);
            }
            catch (UnauthorizedAccessException uaEx)
            {
                // Access-denied errors map to IllegalFileAccessException rather than the general
                // FileAccessorException, so callers can tell a permission problem from other I/O
                // failures.
                throw new IllegalFileAccessException(uaEx.Message, uaEx);
            }
            catch (FileNotSupportedException fnsEx)
            {
                throw new FileAccessorException(fnsEx.Message, fnsEx);
            }
        }

        /// <summary>
        /// Read file
        /// </summary>
        /// <param name="iFileObject">IFileObject interface object</param>
        public void Read(ref IFileObject iFileObject)
        {
            ValidateObject(iFileObject);
            // Exists throws if both streams are null, which is the state Close leaves an entry in.
            Exists(iFileObject);

            // Any access except write-only allows reading, so Read and ReadWrite entries both
            // load.
            if (iFileObject.FileAccess != FileAccess.Write)
            {
                try
                {
                    // The as-cast gives null for a non-StreamEntry object; the
                    // NullReferenceException that follows is turned into an argument error below.
                    StreamEntry fileEntry = iFileObject as StreamEntry;

                    // The canvas is loaded only from the XAML stream, and the object is passed by
                    // ref so the loader can set its content on it.
                    FileLoaderGB.LoadFile(fileEntry.XAMLStream, ref iFileObject);
                }
                catch (NullReferenceException nullRefEx)
                {
                    throw new FileAccessorArgumentException(nullRefEx.Message, nullRefEx);
                }
                catch (IOException ioEx)
                {
                    throw new FileAccessorException(ioEx.Message, ioEx);
                }
                catch (SecurityException secEx)
                {
                    throw new FileAccessorException(secEx.Message, secEx);
                }
                catch (UnauthorizedAccessException uaEx)
                {
                    throw new IllegalFileAccessException(uaEx.Message, uaEx);
                }
                catch (XamlParseException xpEx)
                {
                    // The message is built from the resource text, the file path, a line break and
                    // the parser's own message, so the user can see which file failed to parse.
                    string errMsg = Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.Resources.INVALIDFILE + iFileObject.FullPath + Environment.NewLine + xpEx.Message;
                    throw new IllegalFileFormatException(errMsg, xpEx);
                }
            }
            else
            {
                string errMsg = Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.Resources.STREAM_DONT_SUPPT_READING;
                throw new IllegalFileAccessException(errMsg);
            }
        }

        /// <summary>
        /// Write file
        /// </summary>
        /// <param name="iFileObject">IFileObject interface object</param>
        public void Write(IFileObject iFileObject)
        {
            ValidateObject(iFileObject);
            Exists(iFileObject);

            // Any access except read-only allows writing.
            if (iFileObject.FileAccess != FileAccess.Read)
            {
                try
                {
                    StreamEntry fileEntry = iFileObject as StreamEntry;

                    // The on-disk read-only attribute is checked separately because a stream
                    // opened for writing does not show it; writing stops before any stream is
                    // changed.
                    FileAttributes attr = File.GetAttributes(fileEntry.FullPath);
                    if ((attr & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        string errMsg = string.Format(Resources.FILE_READ_ONLY, fileEntry.FullPath);
                        throw new IllegalFileAccessException(errMsg);
                    }

                    Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileWriter.FileWriter writer = null;

                    // The extension picks the writer: XAML files get FileWriterXaml, and every
                    // other supported file gets FileWriterGB, which alone triggers BAML creation
                    // below.
                    if (FileSystemHelper.IsThisXamlFile(fileEntry.FullPath))
                        writer = new FileWriterXaml();
                    else
                        writer = new FileWriterGB();

                    // A header buffer left by Import is written to the header stream once, then
                    // cleared so that a later Write does not apply it again.
                    if (fileEntry.HeaderBuffer != null)
                    {
                        FileSystemHelper.WriteImportedBuffer(fileEntry.HeaderBuffer, fileEntry.HeaderStream);
                        fileEntry.HeaderBuffer = null;
                    }

                    // The writes run inside this updater's using scope, so its Dispose runs once
                    // both the canvas and the BAML writing are over, even when they throw.
                    using (PersistencyAttachedPropertiesModeUpdater update = new PersistencyAttachedPropertiesModeUpdater())
                    {
                        writer.Write(fileEntry.HeaderStream, fileEntry.XAMLStream, iFileObject.MainCanvas, true); // save xaml file

                        if (writer is FileWriterGB)
                        {
                            // The extension comparison ignores case, so ".LPX" takes the
                            // synchronous branch as well.
                            if (string.Compare(System.IO.Path.GetExtension(fileEntry.FullPath), ".lpx", true) != 0)
                            {
                                BAMLSaving bamlSaving = new BAMLSaving(writer, fileEntry.XAMLStream.Name);

                                // BAML creation runs on a pool thread while CustomIOController
                                // writes the external files on this thread, so the two steps
                                // overlap.
                                ThreadPool.QueueUserWorkItem(new WaitCallback(bamlSaving.Save));

                                Exception exc = null;

                                // The external-write exception is caught and held instead of
                                // thrown at once, so the code still waits for the BAML worker
                                // before leaving.
                                try
                                {
                                    CustomIOController.Write(fileEntry.FullPath, fileEntry.MainCanvas, writer.ExternalFileReference);
                                }
                                catch (Exception e)
                                {
                                    exc = e;
                                }
                                finally
                                {
                                    // The external file reference list is cleared whether the
                                    // custom write succeeded or not.
                                    writer.ExternalFileReference.Clear();
                                    writer.ExternalFileReference = null;
                                }

                                // Wait blocks until the worker has signalled, so the worker's
                                // exception field is settled before it is checked.
                                bamlSaving.Wait();

                                // If both steps fail, the custom write error is the one thrown and
                                // the BAML error is not reported.
                                if (exc != null)
                                    throw exc;

                                if (bamlSaving.Exception != null)
                                    throw bamlSaving.Exception;
                            }
                            else
                            {
                                // For .lpx files BAML is created synchronously, and there is no
                                // external write step.
                                FileWriterGB.CreateBAML(fileEntry.XAMLStream.Name);
                                if (writer.ExternalFileReference != null)
                                {
                                    writer.ExternalFileReference.Clear();
                                    writer.ExternalFileReference = null;
                                }
                            }
                        }
                    }

                    if (fileEntry.HeaderStream != null)
                    {
                        fileEntry.HeaderStream.Close();
                        fileEntry.HeaderStream.Dispose();
                        // The header stream is reopened with the entry's own access and share
                        // values, so the entry stays usable after the save; for example, Copy
                        // closes it right after Write.
                        fileEntry.HeaderStream = new FileStream(fileEntry.FullPath, FileMode.Open, fileEntry.FileAccess, fileEntry.FileShare);
                    }
                }
                catch (ArgumentException argEx)
                {
                    throw new FileAccessorArgumentException(argEx.Message, argEx);
                }
                catch (IOException ioEx)
                {
                    throw new FileAccessorException(ioEx.Message, ioEx);
                }
                catch (SecurityException secEx)
                {
                    throw new FileAccessorException(secEx.Message, secEx);
                }
                catch (UnauthorizedAccessException uaEx)
                {
                    throw new IllegalFileAccessException(uaEx.Message, uaEx);
                }
            }
            else
            {
                string errMsg = Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.Resources.STREAM_DONT_SUPPT_WRITING;
                throw new IllegalFileAccessException(errMsg);
            }
        }

        /// <summary>
        /// Write file
        /// </summary>
        /// <param name="iFileObject">IFileObject interface object</param>
        /// <param name="withBackUp">true for create backup file, otherwise false</param>
        public void Write(IFileObject iFileObject, bool withBackUp)
        {
            if(withBackUp)
            {
                // The backup is taken before writing, so it holds the file as it was on disk
                // before this save.
                CreateBackupFiles(iFileObject);
            }

            Write(iFileObject);
        }

        /// <summary>
        /// Close file
        /// </summary>
        /// <param name="iFileObject">IFileObject interface object</param>
        public void Close(IFileObject iFileObject)
        {
            ValidateObject(iFileObject);

            StreamEntry fileEntry = iFileObject as StreamEntry;

            // Dispose(false) releases the streams, which leaves the entry in the state that Exists
            // rejects.
            fileEntry.Dispose(false);

            // Any import copy registered for this path is deleted on close; Import makes such
            // copies with ImportGraphicFileCopyManager.
            ImportGraphicFileCopyManager.Instance.DeleteExistingImportGraphicFileCopy(iFileObject.FullPath);

        }

        /// <summary>
        /// Remove file
        /// </summary>
        /// <param name="iFileObject">IFileObject interface object</param>
        public void Remove(IFileObject iFileObject)
        {
            try
            {
                ValidateObject(iFileObject);

                StreamEntry fileEntry = iFileObject as StreamEntry;
                // Remove differs from Close in passing true to Dispose and in not deleting import
                // copies.
                fileEntry.Dispose(true);
            }
            catch (UnauthorizedAccessException uaEx)
            {
                throw new IllegalFileAccessException(uaEx.Message, uaEx);
            }
        }

        /// <summary>
        /// Rename file
        /// </summary>
        /// <param name="iFileObject">IFileObject interface object</param>
        /// <param name="newName">new name</param>
        public void Rename(IFileObject iFileObject, string newName)
        {
            // The new name is checked before the object, so an empty name is reported even when
            // the object is also null.
            if (string.IsNullOrEmpty(newName))
            {
                string errMsg = Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.Resources.NULL_EMPTY_ARGUMENTS;
                throw new FileAccessorArgumentException(errMsg);
            }

            ValidateObject(iFileObject);
            Exists(iFileObject);

            // The path is read before Close because the entry is disposed there; after a rename
            // the caller must open the file again under its new name.
            string path = iFileObject.FullPath;

            try
            {
                Close(iFileObject);

                FileRenameHelper.Rename(path, newName);
            }
            catch (ArgumentException argEx)
            {
                throw new FileAccessorArgumentException(argEx.Message, argEx);
            }
            catch (PathTooLongException pathEx)
            {
                throw new FileAccessorException(pathEx.Message);
            }
            catch (SecurityException secEx)
            {
                throw new FileAccessorException(secEx.Message, secEx);
            }
            catch (UnauthorizedAccessException uaEx)
            {
                throw new IllegalFileAccessException(uaEx.Message, uaEx);
            }
            catch (NotSupportedException notSuptEx)
            {
                throw new FileAccessorException(notSuptEx.Message, notSuptEx);
            }
        }

        /// <summary>
        /// Copy file
        /// </summary>
        /// <param name="iFileObject">IFileObject interface object</param>
        /// <param name="dstHdrFilePath">destination file path for copy</param>
        public void Copy(IFileObject iFileObject, string dstHdrFilePath)
        {
            // The flag becomes false only after every step succeeds; the finally block then knows
            // whether to discard the destination.
            bool fileCopyFailed = true;
            IFileObject dstIFileObject = null;

            try
            {
                ValidateObject(iFileObject);
                Exists(iFileObject);
                ValidatePath(dstHdrFilePath);

                StreamEntry srcFileEntry = iFileObject as StreamEntry;
                string srcHdrFilePath = srcFileEntry.FullPath;

                // The check uses the lowercased source and destination extensions joined together;
                // for example, "a.EDF" to "b.sva" gives ".edf.sva", which is allowed, while
                // ".sva.wkf" is not.
                if (!IsValidCombination(srcHdrFilePath, dstHdrFilePath))
                {
                    string errMsg = Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.Resources.INVALID_COPYCOMBINATION;
                    throw new FileAccessorArgumentException(errMsg);
                }

                // Opening with FileMode.Create writes default header and canvas content into the
                // destination before the source file is copied over it.
                dstIFileObject = Open(dstHdrFilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);

                FileSystemHelper.FileCopy(srcHdrFilePath, dstHdrFilePath, true);

                // The destination takes the in-memory canvas of the source, so Write saves the
                // source's current canvas, including changes not yet saved.
                dstIFileObject.MainCanvas = srcFileEntry.MainCanvas;

                // Write also creates BAML and external files for the destination, which a plain
                // file copy would not produce.
                Write(dstIFileObject);

                Close(dstIFileObject);

                fileCopyFailed = false;
            }
            catch (NullReferenceException nullRefEx)
            {
                throw new FileAccessorArgumentException(nullRefEx.Message, nullRefEx);
            }
            catch (IOException ioEx)
            {
                throw new FileAccessorException(ioEx.Message, ioEx);
            }
            catch (UnauthorizedAccessException uaEx)
            {
                throw new IllegalFileAccessException(uaEx.Message, uaEx);
            }
            finally
            {
                // On any failure after the destination was opened, it is passed to Remove; the
                // exception already in flight still reaches the caller.
                if (fileCopyFailed && dstIFileObject != null)
                    this.Remove(dstIFileObject);

                dstIFileObject = null;
            }
        }

        /// <summary>
        /// Import file
        /// </summary>
        /// <param name="srcPath">file path by import</param>
        /// <param name="dstIFileObject">destination IFileObject interface object</param>
        public void Import(string srcPath, IFileObject dstIFileObject)
        {
            FileImportHdr fileimpHdr = null;
            IFileObject srcIFileObject = null;

            try
            {
                ValidateObject(dstIFileObject);
                Exists(dstIFileObject);
                
                StreamEntry dstFileEntry = dstIFileObject as StreamEntry;

                // The source path is replaced by the path of a copy tied to the destination file,
                // and all later steps use that copy.
                srcPath = ImportGraphicFileCopyManager.Instance.CreateCopyOfImportGraphicFile(srcPath, dstIFileObject.FullPath);

                string dstPath = dstFileEntry.FullPath;

                // Checked like Copy, with a different list of allowed extension pairs; XAML and
                // .wkf files may be imported but not chosen as copy targets.
                if (!IsValidImportCombination(srcPath, dstPath))
                {
                    string errMsg = Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.Resources.INVALID_IMPORTCOMBINATION;
                    throw new FileAccessorArgumentException(errMsg);
                }

                // The source is opened read-only with FileMode.Open, so importing never creates or
                // changes it.
                srcIFileObject = Open(srcPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

                // Only non-XAML sources have a header; their chosen header ranges are merged into
                // a buffer that the next Write on the destination applies.
                if (!FileSystemHelper.IsThisXamlFile(srcPath))
                {
                    StreamEntry srcFileEntry = srcIFileObject as StreamEntry;

                    fileimpHdr = new FileImportHdr();
                    dstFileEntry.HeaderBuffer = fileimpHdr.Import(srcFileEntry.HeaderStream, dstFileEntry.HeaderStream);
                }

                // The canvas is loaded only after the header buffer is built, then moved to the
                // destination together with the source's update result.
                Read(ref srcIFileObject);

                dstIFileObject.MainCanvas = srcIFileObject.MainCanvas;

                dstFileEntry.FileUpdateResult = srcIFileObject.FileUpdateResult;

                // Closing the source releases its streams; the destination stays open and still
                // needs a Write to persist the import.
                Close(srcIFileObject);
            }
            catch (ArgumentException argEx)
            {
                throw new FileAccessorArgumentException(argEx.Message, argEx);
            }
            catch (NullReferenceException nullRefEx)
            {
                throw new FileAccessorArgumentException(nullRefEx.Message, nullRefEx);
            }
            finally
            {
                fileimpHdr = null;
                srcIFileObject = null;
            }
        }
        #endregion

        #region Local Method
        /// <summary>
        /// Create backup file in backup directory
        /// </summary>
        /// <param name="iFileObject">IFileObject interface object</param>
        private static void CreateBackupFiles(IFileObject iFileObject)
        {
            ValidateObject(iFileObject);

            // Both the file path and the backup name must be set, or no backup is attempted.
            if (string.IsNullOrEmpty(iFileObject.FullPath) || string.IsNullOrEmpty(iFileObject.BackupFileName))
            {
                string errMsg = Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.Resources.NULL_EMPTY_ARGUMENTS;
                throw new FileAccessorArgumentException(errMsg);
            }

            Exists(iFileObject);

            try
            {
                StreamEntry fileEntry = iFileObject as StreamEntry;

                // If the file is not on disk yet, there is nothing to back up and the method
                // returns without error.
                if (File.Exists(fileEntry.FullPath))
                {
                    // The backup directory comes from the backup file name and is created when
                    // missing, so the copy below does not fail on a missing folder.
                    string defaultBackupDirectory = Path.GetDirectoryName(fileEntry.BackupFileName);
                    if (!Directory.Exists(defaultBackupDirectory))
                        Directory.CreateDirectory(defaultBackupDirectory);

                    FileSystemHelper.FileCopy(fileEntry.FullPath, fileEntry.BackupFileName, true);

                    /// to support updated v3.7
                    string srcXamlDirectoryPath = Path.GetDirectoryName(FileSystemHelper.GetXamlFilePath(fileEntry.FullPath));
                    // Besides the main file, the whole folder that holds its XAML file is copied
                    // to the folder that holds the backup's XAML path.
                    string dstXamlDirectoryPath = Path.GetDirectoryName(FileSystemHelper.GetXamlFilePath(fileEntry.BackupFileName));

                    FileSystemHelper.DirCopy(srcXamlDirectoryPath, dstXamlDirectoryPath, true);
                }
            }
            catch (ArgumentException argEx)
            {
                throw new FileAccessorArgumentException(argEx.Message, argEx); 
            }
            catch (SecurityException secEx)
            {
                throw new FileAccessorException(secEx.Message, secEx);
            }
            catch (UnauthorizedAccessException uaEx)
            {
                throw new IllegalFileAccessException(uaEx.Message, uaEx);
            }
            catch (NotSupportedException notSuptEx)
            {
                throw new FileAccessorException(notSuptEx.Message, notSuptEx);
            }
            catch (DirectoryNotFoundException dirNotFEx)
            {
                throw new FileAccessorException(dirNotFEx.Message, dirNotFEx);
            }
            catch (FileNotFoundException fileNotFEx)
            {
                throw new FileAccessorException(fileNotFEx.Message, fileNotFEx);
            }
            catch (PathTooLongException pathTooLEx)
            {
                throw new FileAccessorException(pathTooLEx.Message, pathTooLEx);
            }
        }

        /// <summary>
        /// Validate path
        /// </summary>
        /// <param name="path">The path to be evaluated</param>
        private static void ValidatePath(string path)
        {
            // Checks run in order: empty, illegal characters, unsupported type, then length, so an
            // empty path is reported as empty and not as unsupported.
            if (string.IsNullOrEmpty(path))
            {
                string errMsg = Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.Resources.NULL_EMPTY_PATH;
                throw new FileAccessorArgumentException(errMsg);
            }

            if (Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileLoader.FileLoader.IsFilenameInvalid(path))
            {
                string errMsg = Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.Resources.ILLEGALCHARS_IN_PATH;
                throw new FileAccessorArgumentException(errMsg);
            }

            // An unsupported file type throws FileNotSupportedException, which Open wraps in
            // FileAccessorException; the other checks throw argument exceptions directly.
            if (!FileSystemHelper.IsFileSupported(path))
            {
                throw new FileNotSupportedException(path);
            }

            if (IsPathTooLong(path))
            {
                // The message is formatted with the length limit itself so the user can see the
                // allowed maximum.
                string errMsg = string.Format(Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.Resources.PATH_TOO_LONG, Constants.QualifiedPathLength);
                throw new FileAccessorArgumentException(errMsg);
            }
        }

        /// <summary>
        /// Check path length
        /// </summary>
        /// <param name="path">The path to be evaluated</param>
        /// <returns>true if the path without extension is too long, otherwise false</returns>
        private static bool IsPathTooLong(string path)
        {
            try
            {
                // The length counted is folder plus file name without the extension; for
                // "C:\g\plant.edf" that is "C:\g\plant", 10 characters, compared with
                // Constants.QualifiedPathLength.
                string directoryName = Path.GetDirectoryName(path);
                string fileName = Path.GetFileNameWithoutExtension(path);
                string pathWithoutExtension = Path.Combine(directoryName, fileName);

                // File names starting with "~" are exempt from the limit; "C:\g\~tmp.edf" returns
                // false whatever its length.
                if (fileName.Substring(0, "~".Length).Equals("~"))
                    return false;

                return pathWithoutExtension.Length > Constants.QualifiedPathLength;
            }
            catch (PathTooLongException)
            {
                return true;
            }
        }

        /// <summary>
        /// Validate object
        /// </summary>
        /// <param name="iFileObject">The IFileObject interface object to be evaluated</param>
        private static void ValidateObject(IFileObject iFileObject)
        {
            // The resource text is followed by the parameter name so the message names the missing
            // argument.
            if (iFileObject == null)
            {
                string errMsg = Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.Resources.NULL_IFILEOBJECT + "iFileObject";
                throw new FileAccessorArgumentException(errMsg);
            }
        }

        /// <summary>
        /// Check object exists
        /// </summary>
        /// <param name="iFileObject">The IFileObject interface object to be evaluated</param>
        private static void Exists(IFileObject iFileObject)
        {
            StreamEntry fileEntry = iFileObject as StreamEntry;

            // One open stream is enough; only an entry with both streams null counts as closed.
            if (fileEntry.HeaderStream == null && fileEntry.XAMLStream == null)
            {
                string errMsg = string.Format(Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.Resources.ALREADY_CLOSED, "iFileObject");
                throw new FileAccessorArgumentException(errMsg);
            }
        }

        /// <summary>
        /// Validate filemode
        /// </summary>
        /// <param name="fileMode">The FileMode to be evaluated</param>
        private static void ValidateFileMode(FileMode fileMode)
        {
            switch (fileMode)
            {
                case FileMode.CreateNew:
                case FileMode.OpenOrCreate:
                case FileMode.Truncate:
                case FileMode.Append:
                    {
                        string errMsg = Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.Resources.INVALID_FILEMODE;
                        throw new FileAccessorArgumentException(errMsg);
                    }
                // Open, Create and any value outside the named cases pass this check.
                default:
                    break;
            }
        }

        /// <summary>
        /// Check common combination
        /// </summary>
        /// <param name="srcPath">source directory path for copy</param>
        /// <param name="dstPath">destination directory path for copy</param>
        /// <returns>true for ok, otherwise false</returns>
        private static bool IsValidCombination(string srcPath, string dstPath)
        {
            // Extensions are lowercased before being joined, so the switch matches them whatever
            // their case.
            string srcExt = Path.GetExtension(srcPath).ToLower();
            string dstExt = Path.GetExtension(dstPath).ToLower();
            string srcdstExt = srcExt + dstExt;

            switch (srcdstExt)
            {
                case ".sva.edf":
                case ".edf.edf":
                case ".edf.sva":
                case ".edf.wkf":
                case ".sva.sva":
                case ".lpx.lpx":
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Check import combination
        /// </summary>
        /// <param name="srcPath">source directory path for import</param>
        /// <param name="dstPath">destination directory path for import</param>
        /// <returns>true for ok, otherwise false</returns>
        private static bool IsValidImportCombination(string srcPath, string dstPath)
        {
            string srcExt = Path.GetExtension(srcPath).ToLower();
            string dstExt = Path.GetExtension(dstPath).ToLower();
            string srcdstExt = srcExt + dstExt;

            // For example, "s.xaml" into "d.edf" gives ".xaml.edf" and is accepted; an .lpx
            // destination matches no case and is rejected.
            switch (srcdstExt)
            {
                case ".xaml.edf": 
                case ".xaml.sva": 
                case ".edf.edf":
                case ".edf.sva":
                case ".sva.edf":
                case ".sva.sva":
                case ".wkf.edf":
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Update default info
        /// </summary>
        /// <param name="hdrStream">edf file stream</param>
        /// <param name="xamlStream">xaml file stream</param>
        private static void UpdateDefaultInfo(FileStream hdrStream, FileStream xamlStream)
        {
            // Each stream is set up on its own, so a file with only a header or only a XAML part
            // still gets its defaults.
            if (hdrStream != null)
            {
                FileSystemHelper.UpdateHdrInfo(hdrStream);
            }

            if (xamlStream != null)
            {
                string defaultCanvas = FileSystemHelper.GetDefaultCanvas();
                FileSystemHelper.UpdateDefaultCanvas(xamlStream, defaultCanvas);
            }
        }

        /// <summary>
        /// Appends a fixed block of zero bytes to the end of a newly created header stream and
        /// flushes it to disk.
        /// </summary>
        private static void AppendData(FileStream hdrStream)
        {
            const int length = 256;
            Byte[] dataToAppend = new Byte[length];

            // The writer is left undisposed because disposing a BinaryWriter closes its stream,
            // which the StreamEntry still needs.
            BinaryWriter writer = new BinaryWriter(hdrStream);
            writer.Seek(0, SeekOrigin.End);
            writer.Write(dataToAppend);

            // Flushing puts the appended block on disk before the stream is handed to the
            // StreamEntry.
            hdrStream.Flush();
        }

        /// <summary>
        /// File import HDR class
        /// </summary>
        private class FileImportHdr : IDisposable
        {
            /// <summary>
            /// Maps a header offset to the number of bytes copied from the source header at that
            /// offset.
            /// </summary>
            private Dictionary<ushort, ushort> importAddrList;

            /// <summary>
            /// FileImportHDR constructor
            /// </summary>
            public FileImportHdr()
            {
                importAddrList = new Dictionary<ushort, ushort>();

                // The two ranges, 56 to 255 and 328 to 767, do not overlap, so the dictionary's
                // enumeration order does not change the result.
                importAddrList.Add(56, 200);
                importAddrList.Add(328, 440);
            }

            /// <summary>
            /// Import
            /// </summary>
            /// <param name="srcHdrStream">source edf file stream</param>
            /// <param name="dstHdrStream">destination edf file stream</param>
            /// <returns>header buffer</returns>
            public Byte[] Import(FileStream srcHdrStream, FileStream dstHdrStream)
            {
                Byte[] buffer = null;
                BinaryReader reader = null;

                try
                {
                    // This first allocation is replaced by ReadBytes, so the buffer length is
                    // however many bytes the destination header could supply, up to HDRLENGTH.
                    buffer = new Byte[Constants.HDRLENGTH];

                    reader = new BinaryReader(dstHdrStream);
                    reader.BaseStream.Seek(0, SeekOrigin.Begin);
                    // The buffer starts as a copy of the destination header, so every byte outside
                    // the import ranges keeps the destination's value.
                    buffer = reader.ReadBytes(Constants.HDRLENGTH);

                    reader = new BinaryReader(srcHdrStream);
                    // For each pair, source bytes are read from the offset and copied to the same
                    // offset in the buffer; for the pair (56, 200), source bytes 56 to 255 replace
                    // buffer bytes 56 to 255.
                    foreach (KeyValuePair<ushort, ushort> POSITION in this.importAddrList)
                    {
                        ushort offset = POSITION.Key;
                        ushort length = POSITION.Value;

                        /// read source header info
                        reader.BaseStream.Seek((long)offset, SeekOrigin.Begin);
                        Byte[] importHdrInfo = reader.ReadBytes((int)length);

                        /// copy import header info to buffer
                        importHdrInfo.CopyTo(buffer, offset);
                    }
                }
                catch (IOException ioEx)
                {
                    // On failure no partial buffer is returned; the exception is wrapped as an
                    // access error.
                    buffer = null;
                    throw new IllegalFileAccessException(ioEx.Message, ioEx);
                }
                catch (NotSupportedException notSuptEx)
                {
                    buffer = null;
                    throw new IllegalFileAccessException(notSuptEx.Message, notSuptEx);
                }

                finally
                {
                    // The readers are dropped without disposing, which would close the streams
                    // still owned by both entries.
                    reader = null;
                }

                return buffer;
            }

            #region IDisposable Members
            /// <summary>
            /// Dispose object
            /// </summary>
            void IDisposable.Dispose()
            {
                // After Dispose the list is null, so Import cannot be called on this instance
                // again.
                this.importAddrList.Clear();
                this.importAddrList = null;
            }
            #endregion
        }

        /// <summary>
        /// Creates the BAML file on a worker thread
        /// </summary>
        private class BAMLSaving
        {
            private Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileWriter.FileWriter writer;
            private string xamlFileName;

            /// <summary>
            /// Holds any exception from the worker; it is meaningful only after Wait has returned.
            /// </summary>
            public Exception Exception => exception;

            private Exception exception;
            /// <summary>
            /// Created unsignaled, so Wait blocks even when it is called before the pool thread has
            /// started Save.
            /// </summary>
            private ManualResetEvent doneEvent = new ManualResetEvent(false);

            public BAMLSaving(Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileWriter.FileWriter writer, string xamlFileName)
            {
                this.writer = writer;
                this.xamlFileName = xamlFileName;
            }

            /// <summary>
            /// Matches the WaitCallback signature; the state argument is not used.
            /// </summary>
            public void Save(object state)
            {
                try
                {
                    doneEvent.Reset();

                    // BAML is created only for a FileWriterGB; with any other writer, Save just
                    // signals completion.
                    if (writer is FileWriterGB)
                    {
                        FileWriterGB.CreateBAML(xamlFileName);
                    }
                }
                catch (Exception e)
                {
                    // Exceptions are stored rather than allowed to escape, because an unhandled
                    // exception on a pool thread would end the process.
                    exception = e;
                }
                finally
                {
                    // Setting the event in finally makes sure Wait returns whether BAML creation
                    // succeeds or throws.
                    doneEvent.Set();
                }
            }

            /// <summary>
            /// Blocks the calling thread with no timeout until Save has finished.
            /// </summary>
            public void Wait()
            {
                doneEvent.WaitOne();
            }
        }
        #endregion
    }
}
