namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileWriter
{
    using System;
    using System.Collections;
    using System.IO;
    using System.Windows.Controls;
    using System.Xml;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileSystem;

    /// <summary>
    /// Base of the graphic file writers: writes the canvas as XAML with its images copied beside
    /// it, stamps the header, and copies the files of a published graphic to the output.
    /// </summary>
    public abstract class FileWriter
    {
        /// <summary>
        /// Output formats told by the extension of the output path.
        /// </summary>
        public enum OutputFormat
        {
            UNKNOWN,
            NORMAL
        }

        /// <summary>
        /// Header made by <see cref="CreateHeader"/>.
        /// </summary>
        protected Stream hdr;

        /// <summary>
        /// Path of the output file.
        /// </summary>
        public string OutputPath { get; set; }

        /// <summary>
        /// Folder the files to publish are taken from.
        /// </summary>
        public string SourcePath { get; set; }

        /// <summary>
        /// Images outside the graphic folder that the last Write copied into it: source path to
        /// file name in the graphic folder.
        /// </summary>
        public Hashtable ExternalFileReference { get; set; }

        /// <summary>
        /// Handles a file when the output path has no known format.
        /// </summary>
        protected abstract void DoUnknownOutputFormat(FileStream file, string targetPath);

        /// <summary>
        /// Handles a file whose type is not one the loader reads.
        /// </summary>
        protected abstract void DoUnsupportedFile(FileStream file, string targetPath);

        /// <summary>
        /// Writes the canvas as XAML into the XAML stream, with its images copied into the
        /// XAML folder, and stamps the revision into the header when asked.
        /// </summary>
        public virtual void Write(FileStream hdrStream, FileStream xamlStream, Canvas myCanvas, bool writeRevision)
        {
            if (myCanvas == null)
            {
                throw new ArgumentNullException("myCanvas", Resources.CANVAS_CANNOT_BE_NULL);
            }

            ImageCopier imageCopier = new ImageCopier();
            XmlDocument xmlDocument = imageCopier.GetUpdatedElement(myCanvas, Path.GetDirectoryName(xamlStream.Name));

            xamlStream.SetLength(0);
            xamlStream.Seek(0, SeekOrigin.Begin);
            using (XmlWriter xmlWriter = XmlWriter.Create(xamlStream, FileSystemHelper.GetXmlWriterSettings()))
            {
                xmlDocument.WriteTo(xmlWriter);
                xmlWriter.Flush();
            }
            xamlStream.Flush();

            ExternalFileReference = imageCopier.extReferencedImageColl;

            if (writeRevision && hdrStream != null)
            {
                WriteRevision(hdrStream);
            }
        }

        /// <summary>
        /// Stamps the created and modified dates into the header.
        /// </summary>
        protected void WriteHdrInfo(FileStream hdrStream)
        {
            if (hdrStream != null)
            {
                FileSystemHelper.UpdateHdrInfo(hdrStream);
            }
        }

        /// <summary>
        /// Makes a new header in <see cref="hdr"/>, laid out as the header of a new graphic file.
        /// </summary>
        protected void CreateHeader(HeaderInfo headerInfo)
        {
            byte[] buffer = new byte[Constants.HDRLENGTH];
            uint timestamp = (uint)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0)).TotalSeconds;
            BitConverter.GetBytes((uint)0x00003000).CopyTo(buffer, 0x0c);
            BitConverter.GetBytes(timestamp).CopyTo(buffer, 0x30);
            BitConverter.GetBytes(timestamp).CopyTo(buffer, 0x34);
            hdr = new MemoryStream();
            hdr.Write(buffer, 0, buffer.Length);
            WriteRevision(hdr);
        }

        /// <summary>
        /// Writes the build and version numbers of this revision into the header.
        /// </summary>
        private static void WriteRevision(Stream headerStream)
        {
            short buildNumber = 1;
            short iPCSVersionNumber = 8;
            BinaryWriter writer = new BinaryWriter(headerStream);
            writer.Seek(0x139, SeekOrigin.Begin);
            writer.Write(buildNumber);
            writer.Write(iPCSVersionNumber);
            writer.Flush();
        }

        /// <summary>
        /// Tells the output format from the extension of <see cref="OutputPath"/>.
        /// </summary>
        protected OutputFormat GetOuputFormatBasedOnOutPath()
        {
            if (!string.IsNullOrEmpty(OutputPath) && FileSystemHelper.IsFileSupported(OutputPath))
            {
                return OutputFormat.NORMAL;
            }

            return OutputFormat.UNKNOWN;
        }

        /// <summary>
        /// Adds a file to the output, under a name relative to the folder of the output path.
        /// </summary>
        protected void AddFile(FileStream file, string targetName)
        {
            string targetPath = Path.Combine(Path.GetDirectoryName(OutputPath), targetName);

            if (GetOuputFormatBasedOnOutPath() == OutputFormat.UNKNOWN)
            {
                DoUnknownOutputFormat(file, targetPath);
            }
            else if (!FileLoader.FileLoader.IsFileSupported(file.Name))
            {
                DoUnsupportedFile(file, targetPath);
            }
            else
            {
                CopyFile(file, targetPath);
            }
        }

        /// <summary>
        /// Writes the content of the file to the target path, making its folder when needed.
        /// </summary>
        protected static void CopyFile(FileStream file, string targetPath)
        {
            FileSystemHelper.CreateSubFolderFromFilename(targetPath);
            FileSystemHelper.WriteStreamToFile(file, targetPath);
        }
    }
}
