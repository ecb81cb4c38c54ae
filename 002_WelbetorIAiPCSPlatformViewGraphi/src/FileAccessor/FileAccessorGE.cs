/*
 * Opens, reads and writes graphic files that pair a header stream with locked binary streams, held
 * together in a StreamEntry that later calls take as an IFileObject. A caller opens first, then
 * reads or writes that object, and finally closes it. Read and Write reject an object whose header
 * and XAML streams are both null. Open validates the path, mode and share, checks a version stamp
 * in an existing file, then opens the header through FileOpenerHelper and the other streams
 * through CustomIOController. Argument, IO and security failures from these steps are rethrown as
 * this library's own exception types.
 */
using System;
using System.Windows.Controls;
using System.IO;
using System.Windows.Markup;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.Exception;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileLoader;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.CustomFormat;
using System.Security;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileWriter;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileSystem;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileOpener;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileAccessor
{
    public class FileAccessorGE : IFileAccessor
    {
        /// <summary>
        /// Opens an existing file; passing FileMode.Open to the inner Open also makes it run the
        /// version check.
        /// </summary>
        public IFileObject Open(string path, FileAccess fileAccess, FileShare fileShare)
        {
            return (this.Open(path, FileMode.Open, fileAccess, fileShare));
        }

        /// <summary>
        /// Reads the bytes at offsets 12 and 13 and throws FileAccessorVersionException unless they
        /// are 0 and 48. The file is opened read-only with the caller's share mode.
        /// </summary>
        static private void CheckVersion(string path, FileShare fileShare)
        {
            FileStream stream = null;

            try
            {
                stream = File.Open(path, FileMode.Open, FileAccess.Read, fileShare);
                stream.Seek(12, SeekOrigin.Begin);
                // ReadByte returns -1 past the end of the stream, so a file shorter than 14 bytes
                // fails the check.
                int high = stream.ReadByte();
                int low = stream.ReadByte();

                if (high != 0 || low != 48)
                {
                    // The message shows the low byte before the high byte, with no zero padding:
                    // high=1 and low=2 give the text "0x21".
                    FileAccessorVersionException ex = new FileAccessorVersionException(
                        String.Format(Resources.VERSION_PROBLEM, string.Format("0x{0:X}{1:X}", low, high)));

                    // Data["ACTUAL"] holds the raw pair in low, high order.
                    ex.Data.Add("ACTUAL", new byte[] { (byte)low, (byte)high });

                    throw ex;
                }
            }
            finally
            {
                // Closing here releases this handle before Open opens the same file again, so the
                // check's handle cannot clash with that later open.
                if (stream != null)
                {
                    stream.Close();
                    stream.Dispose();
                }
                stream = null;
            }
        }

        /// <summary>
        /// Validation runs first, so a bad path, mode or share fails before any file is touched.
        /// The version check is skipped for FileMode.Create because that mode may be making a file
        /// that has no stamp yet.
        /// </summary>
        public IFileObject Open(string path, FileMode fileMode, FileAccess fileAccess,
            FileShare fileShare)
        {
            FileStream fileStreamSingleFile = null;
            IFileObject fileObject = null;
            try
            {
                ValidatePath(path);
                ValidateFileMode(fileMode);
                ValidateFileShare(fileShare);
                if (fileMode != FileMode.Create)
                {
                    CheckVersion(path, fileShare);
                }
                // OpenHeader fills fileStreamSingleFile through ref, so if CustomIOController.Open
                // throws afterwards, the finally block can still close the header stream.
                FileOpenerHelper.OpenHeader(path, fileMode, fileAccess, fileShare, ref fileStreamSingleFile);
                LockBinaryStreams lockBinaryStreams = CustomIOController.Open(path, fileMode, fileAccess, fileShare);

                fileObject = new StreamEntry(path, null, fileAccess, fileShare, fileStreamSingleFile, null, lockBinaryStreams, false);
                return fileObject;
            }
            catch (ArgumentException argException)
            {
                throw new FileAccessorArgumentException(argException.Message, argException);
            }
            catch (IOException iOException)
            {
                // The message carries only the bare file name in angle brackets; for example,
                // C:\a\plant.xyz is reported as "<plant>".
                string msg = @"<" + Path.GetFileNameWithoutExtension(path) + @">" +
                    " failed to open. It may be currently in use by another application.";
                throw new FileAccessorException(msg, iOException);
            }
            catch (SecurityException securityException)
            {
                string msg = @"<" + Path.GetFileNameWithoutExtension(path) + @">" + " failed to open.";
                throw new FileAccessorException(msg, securityException);
            }
            catch (UnauthorizedAccessException unauthAccessException)
            {
                throw new IllegalFileAccessException(unauthAccessException.Message, unauthAccessException);
            }
            catch (FileNotSupportedException fileNotSupportedException)
            {
                // FileNotSupportedException comes from ValidatePath when the extension is not
                // accepted.
                throw new FileAccessorException(fileNotSupportedException.Message, fileNotSupportedException);
            }
            finally
            {
                // fileObject is set only after every open has succeeded, so the header stream is
                // closed here only when Open is failing.
                if (fileObject == null && fileStreamSingleFile != null)
                {
                    fileStreamSingleFile.Close();
                }
            }
        }

        /// <summary>
        /// Fails unless the object is non-null, still has an open header or XAML stream, and was
        /// opened with Read or ReadWrite access. The ref parameter is not reassigned here.
        /// </summary>
        public void Read(ref IFileObject iFileObject)
        {
            ValidateObject(iFileObject);
            Exists(iFileObject);

            if (iFileObject.FileAccess != FileAccess.Write)
            {
                try
                {
                    // If the object is not a StreamEntry, the cast passes null, and a
                    // NullReferenceException from the read is reported as an argument error.
                    CustomIOController.Read(iFileObject as StreamEntry);
                }
                catch (NullReferenceException nullRefException)
                {
                    throw new FileAccessorArgumentException(nullRefException.Message,
                        nullRefException);
                }
                catch (IOException iOException)
                {
                    throw new FileAccessorException(iOException.Message, iOException);
                }
                catch (SecurityException securityException)
                {
                    throw new FileAccessorException(securityException.Message, securityException);
                }
                catch (UnauthorizedAccessException unauthException)
                {
                    throw new IllegalFileAccessException(unauthException.Message, unauthException);
                }
                catch (XamlParseException xamlParseException)
                {
                    // Malformed content becomes IllegalFileFormatException, whose message joins
                    // the resource text, the file's full path, a newline and the parser message.
                    string message = Resources.INVALIDFILE + iFileObject.FullPath + Environment.NewLine + xamlParseException.Message;
                    throw new IllegalFileFormatException(message, xamlParseException);
                }
            }
            else
            {
                string message = Resources.STREAM_DONT_SUPPT_READING;
                throw new IllegalFileAccessException(message);
            }
        }

        /// <summary>
        /// Requires a non-null MainCanvas and Write or ReadWrite access, checked in that order
        /// after the object checks.
        /// </summary>
        public void Write(IFileObject iFileObject)
        {
            ValidateObject(iFileObject);
            Exists(iFileObject);

            if (iFileObject.MainCanvas == null)
            {
                throw new FileAccessorArgumentException(Resources.CANVAS_CANNOT_BE_NULL);
            }

            if (iFileObject.FileAccess != FileAccess.Read)
            {
                try
                {
                    StreamEntry streamEntry = iFileObject as StreamEntry;

                    // Header metadata and the graphic file type taken from MainCanvas are written
                    // to the header stream before the main content.
                    FileSystemHelper.UpdateHdrInfo(streamEntry.HeaderStream);
                    FileWriterGB.UpadateGraphicFileType(streamEntry.HeaderStream,
                        iFileObject.MainCanvas);

                    // Closing flushes the header updates. Reopening with FileMode.Open gives a new
                    // stream at position 0 with the object's original access and share, and that
                    // stream is what CustomIOController.Write then sees.
                    if (streamEntry.HeaderStream != null)
                    {
                        streamEntry.HeaderStream.Close();
                        streamEntry.HeaderStream.Dispose();
                        streamEntry.HeaderStream = new FileStream(streamEntry.FullPath,
                            FileMode.Open,
                            streamEntry.FileAccess,
                            streamEntry.FileShare);
                    }
                    CustomIOController.Write(iFileObject as StreamEntry);
                }
                catch (ArgumentException argException)
                {
                    throw new FileAccessorArgumentException(argException.Message,
                        argException);
                }
                catch (IOException iOException)
                {
                    throw new FileAccessorException(iOException.Message, iOException);
                }
                catch (SecurityException securityException)
                {
                    throw new FileAccessorException(securityException.Message, securityException);
                }
                catch (UnauthorizedAccessException unauthException)
                {
                    throw new IllegalFileAccessException(unauthException.Message, unauthException);
                }
            }
            else
            {
                string message = Resources.STREAM_DONT_SUPPT_WRITING;
                throw new IllegalFileAccessException(message);
            }
        }

        /// <summary>
        /// Backup writes, like Remove, Rename, Copy and Import below, always throw a plain
        /// System.Exception rather than a library exception type.
        /// </summary>
        public void Write(IFileObject iFileObject, bool withBackUp)
        {
            string message = Resources.FEATURE_NOTSUPPORTED;
            throw new System.Exception(message);
        }

        /// <summary>
        /// Dispose(false) is called on the object cast to StreamEntry; an argument of any other
        /// type makes the cast null and the call throw NullReferenceException.
        /// </summary>
        public void Close(IFileObject iFileObject)
        {
            (iFileObject as StreamEntry).Dispose(false);
        }

        public void Remove(IFileObject iFilebject)
        {
            string message = Resources.FEATURE_NOTSUPPORTED;
            throw new System.Exception(message);
        }

        public void Rename(IFileObject iFileObj, string newName)
        {
            string message = Resources.FEATURE_NOTSUPPORTED;
            throw new System.Exception(message);
        }

        public void Copy(IFileObject iFileObject, string dstHdrFilePath)
        {
            string message = Resources.FEATURE_NOTSUPPORTED;
            throw new System.Exception(message);
        }

        public void Import(string path, IFileObject iFileObject)
        {
            string message = Resources.FEATURE_NOTSUPPORTED;
            throw new System.Exception(message);
        }

        /// <summary>
        /// Checks run in this order: null or empty, then illegal characters, then extension. A
        /// ".grb" extension in any letter case returns early and skips the support and length
        /// checks.
        /// </summary>
        private static void ValidatePath(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                string message = Resources.NULL_EMPTY_PATH;
                throw new FileAccessorArgumentException(message);
            }

            // IsFilenameInvalid lets '\' and ':' through, so full paths with drive letters pass.
            if (FileLoader.FileLoader.IsFilenameInvalid(path))
            {
                string message = Resources.ILLEGALCHARS_IN_PATH;
                throw new FileAccessorArgumentException(message);
            }

            if (Path.GetExtension(path).ToLower().Equals(".grb")) return;

            if (!FileSystemHelper.IsFileSupported(path))
            {
                throw new FileNotSupportedException(path);
            }

            if (IsPathTooLong(path))
            {
                string message = string.Format(Resources.PATH_TOO_LONG, Constants.QualifiedPathLength);
                throw new FileAccessorArgumentException(message);
            }
        }

        /// <summary>
        /// Measures the directory plus the file name without its extension, so the extension never
        /// counts toward Constants.QualifiedPathLength. For C:\dir\plant.abc the measured text is
        /// C:\dir\plant, which is 12 characters.
        /// </summary>
        private static bool IsPathTooLong(string path)
        {
            try
            {
                string directory = Path.GetDirectoryName(path);
                string fileName = Path.GetFileNameWithoutExtension(path);

                string temporaryPath = Path.Combine(directory, fileName);

                // A file name starting with "~" is never treated as too long, whatever its length.
                if (fileName.Substring(0, "~".Length).Equals("~")) return false;

                if (temporaryPath.Length > Constants.QualifiedPathLength)
                {
                    return true;
                }

                return false;
            }
            catch (PathTooLongException)
            {
                // A PathTooLongException raised by the Path helpers also counts as too long.
                return true;
            }
        }

        private static void ValidateObject(IFileObject iFileObject)
        {
            if (iFileObject == null)
            {
                string message = Resources.NULL_IFILEOBJECT + "iFileObject";
                throw new FileAccessorArgumentException(message);
            }
        }

        /// <summary>
        /// An object counts as closed only when both its header and XAML streams are null; one open
        /// stream is enough to pass.
        /// </summary>
        private static void Exists(IFileObject iFileObject)
        {
            StreamEntry streamEntry = iFileObject as StreamEntry;

            if ((streamEntry.HeaderStream == null) &&
                (streamEntry.XAMLStream == null))
            {
                string message = string.Format(Resources.ALREADY_CLOSED, "iFileObject");
                throw new FileAccessorArgumentException(message);
            }
        }


        /// <summary>
        /// Only Create and Open pass; CreateNew, OpenOrCreate, Truncate and Append are rejected.
        /// </summary>
        private static void ValidateFileMode(FileMode fileMode)
        {
            switch (fileMode)
            {
                case FileMode.CreateNew:
                case FileMode.OpenOrCreate:
                case FileMode.Truncate:
                case FileMode.Append:
                    string errmessage = Resources.INVALID_FILEMODE;
                    throw new FileAccessorArgumentException(errmessage);
                case FileMode.Create:
                case FileMode.Open:
                    break;
            }
        }

        private static void ValidateFileShare(FileShare fileShare)
        {
            // This tests equality, not the flag, so only exactly FileShare.Write is rejected and
            // ReadWrite passes.
            if (fileShare == FileShare.Write)
            {
                string message = Resources.INVALID_FILESHARE;
                throw new FileAccessorArgumentException(message);
            }
        }
    }
}
