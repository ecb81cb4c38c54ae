using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.Exception;
using System.Windows.Controls;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileLoader;
using System.IO;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileSystem;
using System.Windows.Markup;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileAccessor
{
    /// <summary>
    /// Provides properties and methods for manipulating BAML files
    /// </summary>
    public class FileAccessorBaml : IFileAccessor
    {
        /// <summary>
        /// Class constructor common for all platforms.
        /// </summary>
        public FileAccessorBaml()
        {
            //Method intentionally left empty.
        }

        /// <summary>
        /// Closes the file for iFileObject and performs clean-up operations.
        /// </summary>
        /// <param name="iFileObject">A IFileObject object.</param>
        public void Close(IFileObject iFileObject)
        {
            if (null == iFileObject)
            {
                // The parameter name is appended straight to the resource text.
                string message = Resources.NULL_IFILEOBJECT + "iFileObject";

                throw new FileAccessorArgumentException(message);
            }
            (iFileObject as StreamEntry).Dispose(false);
        }

        /// <summary>
        /// Initializes a new instance of the IFileObject object
        /// and links it to a file.
        /// </summary>
        /// <param name="path">The file path to the BAML file</param>
        /// <param name="fileAccess">Access type to file</param>
        /// <param name="fileShare">Share access to file</param>
        /// <returns>
        /// The new instance of IFileObject.
        /// </returns>
        public IFileObject Open(string path, FileAccess fileAccess,
            FileShare fileShare)
        {
            // The file is always opened existing, with the given access and share.
            return Open(path, FileMode.Open, fileAccess, fileShare);
        }

        /// <summary>
        /// Initializes a new instance of the IFileObject object
        /// and links it to a file.
        /// </summary>
        /// <param name="path">The file path to the BAML file</param>
        /// <returns>The new instance of IFileObject</returns>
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
        /// <param name="iFileObject">A IFileObject type object to Read.</param>
        public void Read(ref IFileObject iFileObject)
        {
            if (null == iFileObject)
            {
                string message = Resources.NULL_IFILEOBJECT + "iFileObject";

                throw new FileAccessorArgumentException(message);
            }

            //Generate BAML File Path
            string bamlFilePath = Path.ChangeExtension(FileSystemHelper.GetXamlFilePath(iFileObject.FullPath),
                ".baml");

            //Check if BAML File Path point to an existing BAML File
            if (!File.Exists(bamlFilePath))
            {
                // A missing BAML file is reported as an argument error, not as file-not-found.
                throw new FileAccessorArgumentException(string.Format("{0} {1}", Resources.CANNOT_FIND_FILE, bamlFilePath));
            }

            // Reading the whole file into memory releases it at once, so parsing holds no lock on
            // disk.
            MemoryStream memoryStream = new MemoryStream(File.ReadAllBytes(bamlFilePath));

            //Create Parser Context
            ParserContext parserContext = new ParserContext();

            //Get Directory Information from source Path
            string directory = Path.GetDirectoryName(bamlFilePath);

            //Ensure path ends with folder delimeter
            if (!directory.EndsWith("\\"))
            {
                // The trailing delimiter keeps relative resource references inside the BAML
                // folder.
                directory += "\\";
            }

            parserContext.BaseUri = new System.Uri(directory);

            // A root that is not a Canvas yields null instead of an exception.
            iFileObject.MainCanvas = BamlReaderNet4.Load(memoryStream, parserContext.BaseUri) as Canvas;
        }

        /// <summary>
        /// Removes the file from iFilebject.
        /// </summary>
        /// <param name="iFilebject">A IFileObject type object to remove</param>
        public void Remove(IFileObject iFilebject)
        {
            // BAML files are read-only here, so removal is not supported.
            throw new System.NotImplementedException(Resources.FUNCTION_NOTSUPPORT_BAML);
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

            using (PersistencyAttachedPropertiesModeUpdater updater = new PersistencyAttachedPropertiesModeUpdater())
            {
                // Writing from a BAML entry produces the binary data files beside it, with no
                // image references and no image copying.
                CustomFormat.CustomIOController.Write(iFileObject.FullPath, iFileObject.MainCanvas, null);
            }

        }
        /// <summary>
        /// This method will rename a file and directory 
        /// </summary>
        /// <param name="iFileObj"></param>
        public void Rename(IFileObject iFileObj, string newName)
        {
            // Renaming is not supported for BAML files.
            throw new System.NotImplementedException(Resources.FUNCTION_NOTSUPPORT_BAML);
        }

        //<summary>
        // Saving a xaml file in withBackUp mode will save the
        // content in a temp directory and then replace the contents
        // of the container folder.This method is deprecated for both
        // binary and Baml file types
        //</summary>
        //<param name="iFileObject">A IFileObject type object to write.</param>
        public void Write(IFileObject iFileObject, bool withBackUp)
        {
            // Saving with backup is not supported.
            throw new System.NotImplementedException(Resources.FUNCTION_NOTSUPPORT_BAML);
        }
        //<summary>Copies content based on the iFileObject.
        //</summary>
        //<param name="iFileObject">A IFileObject to return.</param>
        public void Copy(IFileObject iFileObject, string dstHdrFilePath)
        {
            // Copying is not supported for BAML files.
            throw new System.NotImplementedException(Resources.FUNCTION_NOTSUPPORT_BAML);
        }

        /// <summary>
        ///Loads the DC format file specified in the xamPath variable.
        /// </summary>
        /// <param name="path">The DC file diretory path.</param>
        /// <param name="iFileObject">A IFileObject type object to export to.</param>
        public void Import(string path, IFileObject iFileObject)
        {
            // Importing is not supported for BAML files.
            throw new System.NotImplementedException(Resources.FUNCTION_NOTSUPPORT_BAML);
        }
    }
}
