using System;
using System.IO;
using System.Windows.Controls;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.GrFileRevUpEngine.DataModel;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.CustomFormat;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileSystem;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileAccessor
{
    /// <summary>
    /// StreamEntry - stores information on accessed file stream
    /// </summary>
    internal class StreamEntry : IFileObject
    {
        /// <summary>
        /// Constructor, this is how you build an instance of StreamEntry
        /// </summary>
        /// <param name="fullPath">Full path to the file that accompanies the stream</param>
        /// <param name="fileAccess">File Access type with which the stream was opened</param>
        /// <param name="fileShare">Indicates the type of shared access with which the file </param>
        /// <param name="canvas">temporary Main canvas for use</param>
        /// <param name="hdrStream">Header stream</param>
        /// <param name="xamlStream">XAML stream</param>
        public StreamEntry(string fullPath, Canvas canvas, FileAccess fileAccess, FileShare fileShare, FileStream hdrStream, FileStream xamlStream)
        {
            this.fullPath = fullPath;
            this.myCanvas = canvas;
            this.fileAccess = fileAccess;
            this.fileShare = fileShare;
            this.hdrStream = hdrStream;
            this.xamlStream = xamlStream;
            // GetBackupFile reads fullPath, so it must run after fullPath is assigned. It creates
            // and deletes a temp file, so every construction through this overload touches the
            // temp folder.
            this.bkupFilenameHdr = this.GetBackupFile();
        }

        /// <summary>
        /// Chains to the first constructor, so a backup name is always computed here.
        /// </summary>
        public StreamEntry(string fullPath, Canvas canvas, FileAccess fileAccess, FileShare fileShare, FileStream hdrStream, FileStream xamlStream, LockBinaryStreams binStreams)
            : this(fullPath, canvas, fileAccess, fileShare, hdrStream, xamlStream)
        {
            this.binStreams = binStreams;
        }

        /// <summary>
        /// Does not chain to the first constructor. With getBackupFile false, BackupFileName stays
        /// the empty string.
        /// </summary>
        public StreamEntry(string fullPath, Canvas canvas, FileAccess fileAccess, FileShare fileShare, FileStream hdrStream, FileStream xamlStream, bool getBackupFile)
        {
            this.fullPath = fullPath;
            this.myCanvas = canvas;
            this.fileAccess = fileAccess;
            this.fileShare = fileShare;
            this.hdrStream = hdrStream;
            this.xamlStream = xamlStream;
            if (getBackupFile)
            {
                this.bkupFilenameHdr = this.GetBackupFile();
            }
        }

        public StreamEntry(string fullPath, Canvas canvas, FileAccess fileAccess, FileShare fileShare, FileStream hdrStream, FileStream xamlStream, LockBinaryStreams binStreams, bool getBackupFile)
            : this(fullPath, canvas, fileAccess, fileShare, hdrStream, xamlStream, getBackupFile)
        {
            this.binStreams = binStreams;
        }

        /// <summary>
        /// Releases the XAML stream, the header stream and the binary streams. With IsRemove true,
        /// the files behind both streams are deleted, and so is the graphic subfolder derived from
        /// the header path. Each stream's Name is captured before closing because the field is
        /// nulled afterwards. The two FileStreams are null-checked, so a second call skips them.
        /// </summary>
        public void Dispose(bool IsRemove)
        {
            string hdrPath = string.Empty;
            string xamlPath = string.Empty;

            if (this.xamlStream != null)
            {
                xamlPath = this.xamlStream.Name;
                // The stream is closed before FileDelete so the file is no longer held open when
                // it is deleted.
                this.xamlStream.Close();
                this.xamlStream.Dispose();
                xamlStream = null;
                if (IsRemove)
                {
                    FileSystemHelper.FileDelete(xamlPath);
                }
            }

            if (this.hdrStream != null)
            {
                hdrPath = this.hdrStream.Name;
                this.hdrStream.Close();
                this.hdrStream.Dispose();
                this.hdrStream = null;
                if (IsRemove)
                {
                    FileSystemHelper.FileDelete(hdrPath);

                    // The subfolder comes from the header path, so an entry without a header
                    // stream never removes a folder. Example: D:\p\Unit.grb gives D:\p\Unit~grb.
                    string xamlDir = FileSystemHelper.GetGraphicFileSubDir(hdrPath);

                    // Starting at 1 allows two delete attempts. After the second IOException,
                    // noOfHits reaches 3 and the next call returns. Each failure waits one second,
                    // and a folder that stays locked is left behind without an exception.
                    noOfHits = 1;
	                if (Directory.Exists(xamlDir))
                    {
                       DeleteFolder(xamlDir);
	                }
                }
            }

            this.hdrBuffer = null;
            if (this.binStreams != null)
            {
                this.binStreams.Dispose();
            }
        }

        private void DeleteFolder(string xamlFolder)
        {
            if (noOfHits > 2)
                return;

            try
            {
                // Read-only files make Directory.Delete fail, so every file in the tree is set to
                // Normal first.
                string[] files = Directory.GetFiles(xamlFolder, "*", SearchOption.AllDirectories);
                foreach (string file in files)
                    File.SetAttributes(file, FileAttributes.Normal);
                Directory.Delete(xamlFolder, true);
            }
            catch (IOException)
            {
                noOfHits++;
                System.Threading.Thread.Sleep(1000);
                DeleteFolder(xamlFolder); // recurse
            }
        }

        internal LockBinaryStreams LockBinStreams
        {
            get
            {
                return this.binStreams;
            }
            set
            {
                // Null is ignored, so binStreams cannot be cleared through this property.
                if (value != null)
                {
                    this.binStreams = value;
                }
            }
        }

        /// <summary>
        /// Gets the Header Stream
        /// </summary>
        public FileStream HeaderStream
        {
            get
            {
                return this.hdrStream;
            }
            set
            {
                // As with LockBinStreams, assigning null leaves the current header stream in
                // place.
                if (value != null)
                {
                    this.hdrStream = value;
                }
            }
        }

        /// <summary>
        /// Gets the Content Stream
        /// </summary>
        public System.IO.FileStream XAMLStream
        {
            get
            {
                return this.xamlStream;
            }
        }

        /// <summary>
        /// Returns the File Access specification with the stream was opened
        /// </summary>
        public System.IO.FileAccess FileAccess
        {
            get
            {
                return this.fileAccess;
            }
        }

        /// <summary>
        /// Returns the sharing mode with the stream was opened
        /// </summary>
        public System.IO.FileShare FileShare
        {
            get
            {
                return this.fileShare;
            }
        }

        /// <summary>
        /// Returns the Full Path to the Graphic file associated with the stream
        /// </summary>
        public string FullPath
        {
            get
            {
                return this.fullPath;
            }
        }

        /// <summary>
        /// Gets/Sets the instance of Main Canvas associated with this stream
        /// </summary>
        public System.Windows.Controls.Canvas MainCanvas
        {
            get
            {
                return this.myCanvas;
            }
            set
            {
                this.myCanvas = value;
            }
        }

        /// <summary>
        /// Gets/Sets the instance of DataLink associated with this stream
        /// </summary>
        public Object DataLink
        {
            get
            {
                return this.dataLink;
            }
            set
            {
                this.dataLink = value;
            }
        }

        public Object GenericName
        {
            get
            {
                return this.genericName;
            }
            set
            {
                this.genericName = value;
            }
        }

        /// <summary>
        /// Gets/Sets the filestream header associated with this stream
        /// </summary>
        public byte[] HeaderBuffer
        {
            get
            {
                return this.hdrBuffer;
            }
            set
            {
                this.hdrBuffer = value;
            }
        }

        /// <summary>
        /// Gets the Back up File
        /// </summary>
        public string BackupFileName
        {
            get
            {
                return this.bkupFilenameHdr;
            }
        }

        /// <summary>
        /// Returns the File Update Result
        /// </summary>
        public GrUpdateResult FileUpdateResult
        {
            get
            {
                return this.fileUpdateResult;
            }
            set
            {
                this.fileUpdateResult = value;
            }
        }

        /// <summary>
        /// Gets the Back up File
        /// </summary>
        /// <returns>name of the back up file</returns>
        private string GetBackupFile()
        {
            string bupFile = string.Empty;
            string extf = Path.GetExtension(fullPath);
            // GetTempFileName creates a zero-byte file to obtain a unique name. Only that file is
            // deleted, so nothing exists at the returned path. Example: tmp1A.tmp with a .sva
            // graphic gives tmp1A.sva in the same temp folder.
            string fn = Path.GetTempFileName();
            bupFile = Path.ChangeExtension(fn, extf);
            FileSystemHelper.FileDelete(fn);
            return bupFile;
        }

        private FileAccess fileAccess = FileAccess.Read; /// FileAccess mode
        private FileShare fileShare = FileShare.Read; /// FileShare Access mode
        private FileStream hdrStream = null; /// FileStream as Header
        private FileStream xamlStream = null; /// FileStream as Content XAML
        private LockBinaryStreams binStreams = null; /// FileStream as BIN Content
        private byte[] hdrBuffer = null; /// File content header
        private string fullPath = null; /// Full Path to the File
        private Canvas myCanvas = null; /// Main canvas
        private Object dataLink = null; /// Cache for DataLink
        private Object genericName = null; /// Cache for GenericName
        /// <summary>
        /// Stays empty when the constructor was told not to compute a backup name.
        /// </summary>
        private string bkupFilenameHdr = string.Empty;
        private GrUpdateResult fileUpdateResult = null;  /// file update result
        /// <summary>
        /// Retry counter for DeleteFolder. Dispose resets it before each folder removal.
        /// </summary>
        private Int32 noOfHits = 0;
    }
}
