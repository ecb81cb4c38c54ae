using System.IO;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.Exception;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileSystem;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileOpener
{
    /// <summary>
    /// This static helper class enables opening and creating FileStream
    /// </summary>
    internal static class FileOpenerHelper
    {
        /// <summary>
        /// This method opens up FileStreams and then set the same on arguments
        /// </summary>
        /// <param name="path">string which gives filepath of the graphic file</param>
        /// <param name="fileMode">FileMode type as specified in the System.IO.FileMode enum </param>
        /// <param name="fileAccess">Access mode</param>
        /// <param name="fileShare">Sharing mode</param>
        /// <param name="hdrFileStream">hdrfile stream to be opened.</param>
        /// <param name="xamlFileStream">xamlfile stream to be opened.</param>
        internal static void OpenFile(string path, System.IO.FileMode fileMode, System.IO.FileAccess fileAccess, System.IO.FileShare fileShare, ref FileStream hdrFileStream, ref FileStream xamlFileStream)
        {
            // A .xaml path opens only the XAML stream, and hdrFileStream is left as passed in.
            if (FileSystemHelper.IsThisXamlFile(path))
            {
                xamlFileStream = OpenFile(path, fileMode, fileAccess, fileShare);
            }
            else // WKF/EDF too!
            {
                // Other types keep their XAML in a subfolder, e.g. D:\p\Unit.edf uses
                // D:\p\Unit~edf\Main.xaml. The XAML stream is opened first, so if opening the
                // header throws, xamlFileStream already holds an open stream.
                string xamlPath = FileSystemHelper.GetXamlFilePath(path);
                xamlFileStream = OpenFile(xamlPath, fileMode, fileAccess, fileShare);
                hdrFileStream = OpenFile(path, fileMode, fileAccess, fileShare);
            }
        }

        /// <summary>
        /// Opens only the header file, with the same exception mapping as OpenFile.
        /// </summary>
        internal static void OpenHeader(string path, System.IO.FileMode fileMode, System.IO.FileAccess fileAccess, System.IO.FileShare fileShare, ref FileStream hdrFileStream)
        {
            hdrFileStream = OpenFile(path, fileMode, fileAccess, fileShare);
        }

        /// <summary>
        /// Private method which helps to open the file stream. This is the actual place where file opening happens
        /// </summary>
        /// <param name="path">string which gives filepath of the graphic file</param>
        /// <param name="fileMode">FileMode type as specified in the System.IO.FileMode enum </param>
        /// <param name="fileAccess">Access mode</param>
        /// <param name="fileShare">Sharing mode</param>
        /// <returns>File stream if succeeded, null otherwise.</returns>
        private static FileStream OpenFile(string path, FileMode fileMode, FileAccess fileAccess, FileShare fileShare)
        {
            FileStream fs = null;

            // FileNotFoundException and DirectoryNotFoundException derive from IOException, so
            // they must be caught first or they would surface as IllegalFileAccessException.
            // UnauthorizedAccessException is not an IOException and passes through unmapped.
            try
            {
                System.IO.FileAttributes fileAttributes = FileAttributes.Normal;
                string directoryPath = System.IO.Path.GetDirectoryName(path);
                // Only Create mode builds a missing folder and clears ReadOnly. In other modes a
                // missing folder raises DirectoryNotFoundException, which is reported as
                // FileAccessorFileNotFoundException.
                if (fileMode == System.IO.FileMode.Create)
                {
                    if (!System.IO.Directory.Exists(directoryPath))
                    {
                        System.IO.Directory.CreateDirectory(directoryPath);
                    }
                    //For opening of any Read only file
                    fileAttributes = FileSystemHelper.SetFileAttributesNormal(path);
                }
                // fileAttributes stays Normal outside Create mode, so the restore below then
                // changes nothing.
                fs = new System.IO.FileStream(path, fileMode, fileAccess, fileShare);
                //   Restoring original attributes if it includes ReadOnly.
                FileSystemHelper.RestoreFileAttributes(path, fileAttributes);
            }
            catch (System.IO.FileNotFoundException e)
            {
                throw new FileAccessorFileNotFoundException(e.Message, e);
            }
            catch (System.IO.DirectoryNotFoundException e)
            {
                throw new FileAccessorFileNotFoundException(e.Message, e);
            }
            catch (System.IO.IOException e)
            {
                throw new IllegalFileAccessException(e.Message, e);
            }
            return fs;
        }
    }
}
