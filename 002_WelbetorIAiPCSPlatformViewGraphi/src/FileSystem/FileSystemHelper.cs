using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Xml;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileLoader;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileSystem
{
    /// <summary>
    /// A class defines interface to work with the File System. The static public methods allows
    /// for copying files/streams, creates sub-folder and a file (if needed), deletes any files inside
    /// the folder, writes stream to a specified destination path
    /// </summary>
    public static class FileSystemHelper
    {
        /// <summary>
        /// Copy all attirubute files in the same folder to the down link
        /// </summary>
        /// <param name="srcDir">the source folder</param>
        /// <param name="destDir">the destination folder</param>
        public static void CopyAllAuxilliaryFiles(string srcDir, string destDir)
        {
            // Copies only the top level of srcDir. A file is copied when
            // FileLoader.IsFileSupported accepts it and its extension is not exactly ".xaml".
            // Overwrite is false, so an existing file of the same name in destDir makes File.Copy
            // throw IOException.
            string msg;

            if (string.IsNullOrEmpty(srcDir) || string.IsNullOrEmpty(destDir))
            {
                msg = Resources.NULL_EMPTY_PARAMETER;
                throw new ArgumentException(msg);
            }

            // srcDir is listed first, so a missing source throws before destDir is created.
            string[] nfiles = Directory.GetFiles(srcDir, "*.*", SearchOption.TopDirectoryOnly);

            if (!Directory.Exists(destDir))
            {
                Directory.CreateDirectory(destDir);
            }

            foreach (string x in nfiles)
            {
                if (FileLoader.FileLoader.IsFileSupported(x) && !Path.GetExtension(x).Equals(".xaml"))
                {
                    // TrimEnd avoids a doubled separator: D:\out\ and a.sva give D:\out\a.sva.
                    string newfile = destDir.TrimEnd('\\') + "\\" + Path.GetFileName(x);
                    FileCopy(x, newfile, false);
                }
            }
        }

        /// <summary>
        /// To copy data from source stream to destination stream
        /// </summary>
        /// <param name="src">source stream</param>
        /// <param name="dest">destination stream</param>
        public static void CopyStream(Stream src, Stream dest)
        {
            if (src == null || dest == null)
            {
                throw new System.ArgumentNullException();
            }

            // Both streams must be seekable, and the source no longer than int.MaxValue bytes
            // since its length is cast to int. dest is written from offset 0 but not truncated.
            // WriteStreamToFile passes a stream opened with FileMode.Create, which starts empty.
            src.Seek(0, SeekOrigin.Begin);
            dest.Seek(0, SeekOrigin.Begin);

            byte[] buffer = new byte[src.Length];
            src.Read(buffer, 0, (int)src.Length);
            dest.Write(buffer, 0, (int)src.Length);
            dest.Flush();
        }

        /// <summary>
        /// Creates the working folder with the given path. Generally used to create
        /// sub folders
        /// </summary>
        /// <param name="folderName">Sub Folder Name withe complete path </param>
        public static void CreateSubFolder(string folderName)
        {
            // Empty input raises ArgumentNullException, not ArgumentException. CreateDirectory
            // builds every missing level of the path.
            string msg;
            if (string.IsNullOrEmpty(folderName))
            {
                msg = Resources.NULL_EMPTY_PARAMETER;
                throw new System.ArgumentNullException(msg);
            }

            string subFolder;

            if (!folderName.EndsWith("\\"))
            {
                subFolder = folderName + "\\";
            }
            else
            {
                subFolder = folderName;
            }

            if (!Directory.Exists(subFolder))
            {
                Directory.CreateDirectory(subFolder);
            }
        }

        /// <summary>
        /// Creates the sub folder associated with a file
        /// </summary>
        /// <param name="fileName">filename with complete path</param>
        public static void CreateSubFolderFromFilename(string fileName)
        {
            // Creates only the folder part of fileName. The file itself is not created.
            string msg;
            if (string.IsNullOrEmpty(fileName))
            {
                msg = Resources.NULL_EMPTY_PARAMETER;
                throw new System.ArgumentNullException(msg);
            }

            string directory = Path.GetDirectoryName(fileName);

            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }
        }

        /// <summary>
        /// Smart delete method which helps to delete all the files in a directory
        /// </summary>
        /// <param name="folder">path to the folder</param>
        public static void DeleteAllFilesInFolder(string folder)
        {
            // Deletes top-level files only, so subfolders and their contents remain. A missing
            // folder is a no-op.
            if (string.IsNullOrEmpty(folder))
            {
                string msg = Resources.NULL_EMPTY_PARAMETER;
                throw new System.ArgumentNullException(msg);
            }

            if (Directory.Exists(folder))
            {
                string[] files = Directory.GetFiles(folder);
                foreach (string file in files)
                {
                    FileDelete(file);
                }
            }
        }

        /// <summary>
        /// To test whether destination can be written to
        /// </summary>
        /// <param name="path">complete path to the destination file</param>
        /// <returns>true if destination write-able</returns>
        public static bool IsDestinationWritable(string path)
        {
            // Checks the nearest existing folder and, as a side effect, creates missing folders
            // along the way.
            bool bGenericWrite = true;

            string msg;

            if (string.IsNullOrEmpty(path))
            {
                msg = Resources.NULL_EMPTY_PATH;
                throw new ArgumentNullException(msg);
            }

            string folder;

            // A path with any extension is treated as a file and its folder is checked, so a
            // folder named like data.v2 is also treated as a file.
            if (Path.HasExtension(path))
            {
                folder = System.IO.Path.GetDirectoryName(path);
            }
            else
            {
                folder = path;
            }

            System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(folder);
            // For a missing folder the check walks up to an existing ancestor, and each level is
            // created once its parent passes. Example: for D:\a\b\x.grb with D:\a missing, D:\ is
            // checked, then D:\a and D:\a\b are created and true is returned. A top level with no
            // parent returns false.
            if (!di.Exists)
            {
                string previousLevelFolderPath = Path.GetDirectoryName(folder);
                if (string.IsNullOrEmpty(previousLevelFolderPath))
                {
                    return false;
                }
                else
                {
                    if (IsDestinationWritable(previousLevelFolderPath))
                    {
                        Directory.CreateDirectory(folder);
                        return true;
                    }

                    return false;
                }
            }

            WindowsIdentity identity = WindowsIdentity.GetCurrent();
            WindowsPrincipal principal = new WindowsPrincipal(identity);
            DirectorySecurity dSecurity = null;
            try
            {
                // Any failure reading the ACL counts as not writable.
                dSecurity = di.GetAccessControl();
            }
            catch
            {
                return false;
            }

            AuthorizationRuleCollection acl = dSecurity.GetAccessRules(true, true, typeof(NTAccount));

            // WriteAttributesOnly IS FileSystemRights.WriteData
            // CreateFiles IS FileSystemRights.AddFile
            // FileSystemRights.ChangePermissions and FileSystemRights.TakeOwnership cannot be achieved thru file operations
            // here we hardcode the read-write set.
            FileSystemRights writeRights = FileSystemRights.WriteData | FileSystemRights.AppendData | FileSystemRights.DeleteSubdirectoriesAndFiles | FileSystemRights.Delete;
            foreach (FileSystemAccessRule rule in acl)
            {
                // Only a Deny rule for one of the user's roles that covers all four write rights
                // at once gives false. Allow rules are not checked, so a folder with no Allow
                // entry still returns true.
                if (principal.IsInRole(rule.IdentityReference.Value) && (rule.FileSystemRights & writeRights) == writeRights && rule.AccessControlType == AccessControlType.Deny)
                {
                    bGenericWrite = false;
                    break;
                }
            }
            return bGenericWrite;
        }

        /// <summary>
        /// To test whether destination can be written to
        /// </summary>
        /// <param name="outStream">Stream to be examined</param>
        /// <returns>true if destination write-able</returns>
        public static bool IsDestinationWritable(Stream outStream)
        {
            // Only CanWrite is checked. A null stream throws NullReferenceException.
            return outStream.CanWrite;
        }

        /// <summary>
        /// To test whether destination folder exists
        /// </summary>
        /// <param name="path">complete path to the destination file</param>
        /// <returns>true if destination exists</returns>
        public static bool IsRasterFolderFound(string path)
        {
            // Checks only that the parent folder exists. The file itself may be missing.
            return Directory.Exists(System.IO.Path.GetDirectoryName(path));
        }

        /// <summary>
        /// Writes a Stream to its destination path. Overwrites destination if it already exits
        /// </summary>
        /// <param name="xamlStream">source stream</param>
        /// <param name="destPath">destination path, where stream data is written</param>
        public static void WriteStreamToFile(Stream xamlStream, string destPath)
        {
            // FileMode.Create fails on a ReadOnly file, so attributes are cleared first and put
            // back after writing.
            System.IO.FileAttributes fileAttributes = FileSystemHelper.SetFileAttributesNormal(destPath);
            FileStream destFileStream = new FileStream(destPath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
            FileSystemHelper.CopyStream(xamlStream, destFileStream);
            destFileStream.Close();
            destFileStream = null;
            //   Restoring original attributes if it includes ReadOnly.
            RestoreFileAttributes(destPath, fileAttributes);
        }

        /// <summary>
        /// Returns the XAML path given a graphic file path
        /// </summary>
        /// <param name="path">Graphic file path</param>
        /// <returns>XAML path</returns>
        public static string GetXamlFilePath(string path)
        {
            string filename = String.Empty;

            // The extension is lowercased, so the subfolder name is lowercase too: D:\p\Unit.GRB
            // gives D:\p\Unit~grb\Main.xaml. Unknown extensions return String.Empty.
            string extn = Path.GetExtension(path).ToLower();

            switch (extn)
            {
                case ".edf":
                case ".sva":
                case ".wkf":
                case ".lpx":
                case ".grb":
                    filename = Path.GetDirectoryName(path) + "\\" + Path.GetFileNameWithoutExtension(path) + "~" + extn.Substring(1) + "\\Main.xaml";
                    break;
                case ".xaml":
                    filename = path;
                    break;
            }

            return filename;
        }

        /// <summary>
        /// Is a File type associated with views
        /// </summary>
        /// <param name="path">filepath</param>
        /// <returns>true if files type is supported</returns>
        public static bool IsFileSupported(string path)
        {
            // Case-insensitive. A path without an extension returns false.
            string extn = Path.GetExtension(path).ToLower();

            switch (extn)
            {
                case ".grb":
                case ".edf":
                case ".sva":
                case ".wkf":
                case ".lpx":
                case ".xaml":
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Is this the ".xaml" file type?
        /// </summary>
        /// <param name="xamlFilePath">filepath</param>
        /// <returns>true if type is ".xaml"</returns>
        public static bool IsThisXamlFile(string xamlFilePath)
        {
            string extn = Path.GetExtension(xamlFilePath).ToLower();

            switch (extn)
            {
                case ".xaml":
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Is this the ".lpx" file type?
        /// </summary>
        /// <param name="path">filepath</param>
        /// <returns>true if type is ".lpx"</returns>
        public static bool IsThisLPXFile(string path)
        {
            string extn = Path.GetExtension(path).ToLower();

            switch (extn)
            {
                case ".lpx":
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Copies directories recursively
        /// </summary>
        /// <param name="srcdir">source directory</param>
        /// <param name="destdir">destination directory</param>
        /// <param name="recursive">true for recursive</param>
        public static void DirCopy(string srcdir, string destdir, bool recursive)
        {
            // if the destination directory doesn't exist, create it
            if (!Directory.Exists(destdir))
            {
                // The destination is created before the source is checked, so a missing source
                // still leaves an empty destination folder behind. Existing files are overwritten.
                Directory.CreateDirectory(destdir);
            }

            DirectoryInfo dir = new DirectoryInfo(srcdir);
            if (!dir.Exists)
            {
                throw new System.ArgumentException("source dir doesn't exist -> " + srcdir);
            }

            string path;
            FileInfo[] files = dir.GetFiles();
            foreach (FileInfo file in files)
            {
                path = System.IO.Path.Combine(destdir, file.Name);
                FileCopy(file.FullName, path, true);
            }
            files = null;

            // if need to copy subdirectories...
            if (!recursive)
            {
                return;
            }

            DirectoryInfo[] subdirs = dir.GetDirectories();
            foreach (DirectoryInfo subdir in subdirs)
            {
                path = System.IO.Path.Combine(destdir, subdir.Name);
                DirCopy(subdir.FullName, path, recursive);
            }
            subdirs = null;
            dir = null;
        }

        /// <summary>
        /// Returns Standard XmlSettings which should be used for
        /// all supported XAML file write io. 
        /// </summary>
        /// <returns>XmlWriterSettings</returns>
        public static XmlWriterSettings GetXmlWriterSettings()
        {
            // One shared instance. Its four properties are reset on every call, so a change a
            // caller makes to the returned object lasts only until the next call.
            if (xmlWriterSettings == null)
            {
                xmlWriterSettings = new XmlWriterSettings();
            }

            xmlWriterSettings.Indent = true;
            xmlWriterSettings.IndentChars = new string(' ', 4);
            xmlWriterSettings.NewLineOnAttributes = true;
            xmlWriterSettings.OmitXmlDeclaration = true;

            return xmlWriterSettings;
        }

        /// <summary>
        /// Returns the default Canvas that is the blank for all graphic files. 
        /// </summary>
        /// <returns>canvas component</returns>
        public static string GetDefaultCanvas()
        {
            // Every prefix used in this markup must be declared by an xmlns attribute in this same
            // string, or parsing fails.
            string canvas = "<Canvas " +
                " Background=\"#FFA9A9A9\" HorizontalAlignment=\"Center\" VerticalAlignment=\"Center\" Width=\"800\" Height=\"600\" " +
                "yiapcspvgbdc:ComponentProperties.Name=\"Canvas0\" " +
                "yiapcspvgbd:GridOptions.GridIsActive=\"True\" " +
                "yiapcspvgbd:GridOptions.GridSize=\"10\" " +
                "yiapcspvgbd:GridOptions.GridType=\"True\" " +
                "yiapcspvgbd:GridOptions.GridVisibility=\"Visible\" " +
                "xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" " +
                "xmlns:rcsr=\"clr-namespace:Welbetor.IA.iPCS.Platform.View.Graphic.Common.BrushExtension;assembly=Welbetor.IA.iPCS.Platform.View.Graphic.Common.iPCSBrushExtension\" " +
                "xmlns:yiapcspvggn=\"clr-namespace:Welbetor.IA.iPCS.Platform.View.Graphic.GenericName;assembly=Welbetor.IA.iPCS.Platform.View.Graphic.GenericName\" " +
                "xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\" " +
                "xmlns:yiapcspvgbdc=\"clr-namespace:Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;assembly=Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer\" " +
                "xmlns:yiapcspvgdl=\"clr-namespace:Welbetor.IA.iPCS.Platform.View.Graphic.DataLink;assembly=Welbetor.IA.iPCS.Platform.View.Graphic.DataLink\" " +
                "xmlns:yiapcspvgflc=\"clr-namespace:Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control;assembly=Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control\" " +
                "xmlns:yiapcspvgbml=\"clr-namespace:Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Module.Layer;assembly=Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Module.Core\" " +
                "xmlns:yiapcspvgbd=\"clr-namespace:Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;assembly=Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer\">";

            // ActiveLayerID must equal the ID of a layer in NormalDrawingLayers. The Tracing
            // layer's ExtendedInformation is XAML escaped into an attribute value.
            canvas += "\r\n" +
              "<yiapcspvgbml:CanvasLayerProperty.Layers> \r\n" +
              "    <yiapcspvgbml:CanvasLayers\r\n" +
              "        ActiveLayerID=\"Normal Drawing Layer 1\"> \r\n" +
              "        <yiapcspvgbml:CanvasLayers.NonVisualLayer> \r\n" +
              "            <yiapcspvgbml:Layer\r\n" +
              "                ID=\"Non-Visual Layer\"\r\n" +
              "                Name=\"Non-Visual Layer\"\r\n" +
              "                ExtendedInformation=\"{x:Null}\"\r\n" +
              "                LayerType=\"NonVisualLayer\" /> \r\n" +
              "        </yiapcspvgbml:CanvasLayers.NonVisualLayer> \r\n " +
              "        <yiapcspvgbml:CanvasLayers.NormalDrawingLayers> \r\n" +
              "            <yiapcspvgbml:LayerCollection\r\n" +
              "                Capacity=\"4\"> \r\n" +
              "                <yiapcspvgbml:Layer\r\n" +
              "                    ID=\"Normal Drawing Layer 1\"\r\n" +
              "                    Name=\"Layer 1\"\r\n" +
              "                    ExtendedInformation=\"{x:Null}\"\r\n" +
              "                    LayerType=\"NormalDrawingLayer\" /> \r\n" +
              "            </yiapcspvgbml:LayerCollection> \r\n" +
              "        </yiapcspvgbml:CanvasLayers.NormalDrawingLayers> \r\n" +
              "        <yiapcspvgbml:CanvasLayers.TracingLayer> \r\n" +
              "            <yiapcspvgbml:Layer\r\n" +
              "                ID=\"Tracing Layer\"\r\n" +
              "                Name=\"Tracing Layer\"\r\n" +
              "                ExtendedInformation=\"&lt;ArrayList Capacity=&quot;0&quot; xmlns=&quot;clr-namespace:System.Collections;assembly=mscorlib&quot; /&gt;\"\r\n" +
              "                LayerType=\"TracingLayer\" /> \r\n" +
              "        </yiapcspvgbml:CanvasLayers.TracingLayer> \r\n" +
              "    </yiapcspvgbml:CanvasLayers> \r\n" +
              "</yiapcspvgbml:CanvasLayerProperty.Layers>" +
              "\r\n <yiapcspvggn:GenericNameComponent\r\n" +
              "        Name=\"{x:Null}\"\r\n" +
              "        yiapcspvgbdc:ComponentProperties.Name=\"GenericNameComponent0\">\r\n" +
              "        <yiapcspvggn:GenericNameComponent.GenericName>\r\n" +
              "            <yiapcspvggn:GenericName />\r\n" +
              "        </yiapcspvggn:GenericNameComponent.GenericName>\r\n" +
              "    </yiapcspvggn:GenericNameComponent>\r\n" +
              "    <yiapcspvgdl:DataLinkComponent\r\n" +
              "       Name=\"DataLink1\"\r\n" +
              "        yiapcspvgbdc:ComponentProperties.LayerID=\"Non-Visual Layer\"\r\n" +
              "        yiapcspvgbdc:ComponentProperties.Name=\"DataLinkComponent0\" />\r\n" +
              "    <yiapcspvgflc:FunctionLinkControl\r\n" +
              "        yiapcspvgbdc:ComponentProperties.Name=\"Function Link Component0\" />\r\n" +
              "</Canvas>";
            return canvas;
        }

        /// <summary>
        /// Updates the header information. Needs to be stamped on all supported graphic files
        /// </summary>
        /// <param name="hdrStream">Graphic header file containing header data</param>
        public static void UpdateHdrInfo(FileStream hdrStream)
        {
            // Seconds since the Unix epoch, truncated to uint: a difference of 90061.9 seconds
            // stores 90061.
            System.TimeSpan diff = System.DateTime.UtcNow - new System.DateTime(1970, 1, 1, 0, 0, 0);
            uint timestamp = (uint)diff.TotalSeconds;
            uint modifieddate = timestamp;

            byte[] buffer = null;
            // A new header gets a full Constants.HDRLENGTH buffer carrying build and version
            // numbers. HDRLENGTH must be at least 0x13D (317) bytes for the version at 0x13B to
            // fit. An existing header keeps its created date, read from offset 48 (0x30). Its
            // first 256 bytes are still rewritten as zeros, apart from the three fields below.
            if (hdrStream.Length == 0)
            {
                buffer = new byte[Constants.HDRLENGTH];

                short buildNumber = 1;
                short iPCSVersionNumber = 8;
                System.BitConverter.GetBytes(buildNumber).CopyTo(buffer, 0x139);
                System.BitConverter.GetBytes(iPCSVersionNumber).CopyTo(buffer, 0x13b);
            }
            else
            {
                buffer = new byte[256];

                // Disposing the reader or writer would close hdrStream, which the caller still
                // holds, so neither is disposed.
                System.IO.BinaryReader reader = new System.IO.BinaryReader(hdrStream);
                reader.BaseStream.Seek(48, SeekOrigin.Begin);
                timestamp = reader.ReadUInt32();
            }

            // BitConverter writes in machine byte order, little-endian on x86 and x64, matching
            // BinaryReader.ReadUInt32 above.
            System.BitConverter.GetBytes((uint)0x00003000).CopyTo(buffer, 0x0c); // Header OBJECT_ID
            System.BitConverter.GetBytes(timestamp).CopyTo(buffer, 0x30); // created date
            System.BitConverter.GetBytes(modifieddate).CopyTo(buffer, 0x34); // modified date

            BinaryWriter writer = new BinaryWriter(hdrStream);
            writer.Seek(0, SeekOrigin.Begin);
            writer.Write(buffer);
            hdrStream.Flush();

            buffer = null;
            writer = null;
        }

        /// <summary>
        /// Writes an imported buffer into the header file.
        /// </summary>
        /// <param name="buffer">buffer containing header information</param>
        /// <param name="hdrStream">stream type on which the information is written</param>
        public static void WriteImportedBuffer(byte[] buffer, FileStream hdrStream)
        {
            // Writes from offset 0 without truncating. Bytes past buffer.Length keep their old
            // values.
            BinaryWriter writer = new BinaryWriter(hdrStream);
            writer.Seek(0, SeekOrigin.Begin);
            writer.Write(buffer);
            hdrStream.Flush();
            writer = null;
        }

        /// <summary>
        /// Updates the default canvas component at the designated xamlstream.
        /// </summary>
        /// <param name="xamlStream">stream on which the object is to be written</param>
        /// <param name="canvas">object depicting the canvs to be written</param>
        public static void UpdateDefaultCanvas(FileStream xamlStream, string canvas)
        {
            // Loading it into the XmlDocument
            // Writing it back as XML with the specified Settings
            XmlWriterSettings settings = FileSystemHelper.GetXmlWriterSettings();
            using (XmlWriter xmlWriter = XmlWriter.Create(xamlStream, settings))
            {
                XmlDocument xmlDocument = new XmlDocument();
                // With a null resolver, LoadXml fetches no external DTDs or entities.
                xmlDocument.XmlResolver = null;
                xmlDocument.LoadXml(canvas);
                // Round-tripping through XmlDocument applies the shared settings: four-space
                // indent, one attribute per line, no XML declaration. Output goes to the stream's
                // current position. The settings leave CloseOutput false, so xamlStream stays open
                // when the writer closes.
                xmlDocument.WriteTo(xmlWriter);
                xmlWriter.Flush();
                xmlWriter.Close();
            }
        }

        /// <summary>
        /// Patches the STRING data to be compliant with required command assignment
        /// </summary>
        /// <param name="textString">string data to be patched</param>
        /// <returns>patched string data</returns>
        public static string UpdateBrushExtensionNameSpace(string textString)
        {
            // Each occurrence of the quoted presentation namespace gets the rcsr declaration
            // appended after it.
            textString = textString.Replace("\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\"", "\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" xmlns:rcsr=\"clr-namespace:Welbetor.IA.iPCS.Platform.View.Graphic.Common.BrushExtension;assembly=Welbetor.IA.iPCS.Platform.View.Graphic.Common.iPCSBrushExtension\"");
            // In XAML a leading {} marks a value as literal text. Removing it lets the brush value
            // parse as a markup extension.
            string strBefore = "{}{rcsr:iPCSBrushExtension";
            string strAfter = "{rcsr:iPCSBrushExtension";
            textString = textString.Replace(strBefore, strAfter);

            return textString;
        }

        /// <summary>
        /// Copies an incompatible graphic file to another append new extension
        /// </summary>
        public static void FileCopy(string sourceFileName, string destFileName, bool overwrite)
        {
            // File.Copy with overwrite fails on a ReadOnly destination, so the destination's
            // attributes are cleared first. Afterwards the destination gets back its own earlier
            // attributes, not the source's. A new destination keeps whatever File.Copy gave it.
            System.IO.FileAttributes fileAttributes = FileSystemHelper.SetFileAttributesNormal(destFileName);
            System.IO.File.Copy(sourceFileName, destFileName, overwrite);
            //   Restoring original attributes if it´s required.
            RestoreFileAttributes(destFileName, fileAttributes);
        }

        /// <summary>
        /// Deletes an existing unwanted graphic file
        /// </summary>
        /// <param name="path"></param>
        public static void FileDelete(string path)
        {
            // A missing file is a no-op. ReadOnly is cleared because File.Delete refuses read-only
            // files.
            if (System.IO.File.Exists(path))
            {
                System.IO.File.SetAttributes(path, FileAttributes.Normal);
                System.IO.File.Delete(path);
            }
        }

        /// <summary>
        /// Sets the file attributes to normal before we try to update/create any.
        /// It would have else caused access deny issues at the system level. 
        /// Also caches the original attributes which can later be restored.
        /// </summary>
        /// <param name="path"></param>
        /// <returns>original source attributes</returns>
        public static FileAttributes SetFileAttributesNormal(string path)
        {
            // A missing file returns Normal, which RestoreFileAttributes treats as nothing to
            // restore.
            FileAttributes attr = FileAttributes.Normal;
            if (System.IO.File.Exists(path))
            {
                attr = System.IO.File.GetAttributes(path);
                System.IO.File.SetAttributes(path, FileAttributes.Normal);
            }
            return attr;
        }

        /// <summary>
        /// Restore the original source attributes
        /// </summary>
        /// <param name="path">file path</param>
        /// <param name="originalAttrib">file attributes to restore</param>
        public static void RestoreFileAttributes(string path, FileAttributes originalAttrib)
        {
            // Normal marks nothing to restore, so a file that was only Normal keeps its current
            // attributes.
            if (originalAttrib != FileAttributes.Normal)
            {
                System.IO.File.SetAttributes(path, originalAttrib);
            }
        }

        /// <summary>
        /// GetGraphicFileSubDir
        /// </summary>
        /// <param name="graphicFilename"></param>
        /// <returns></returns>
        public static string GetGraphicFileSubDir(string graphicFilename)
        {
            string dirPath = Path.GetDirectoryName(graphicFilename);
            string fileName = Path.GetFileNameWithoutExtension(graphicFilename);
            string extn = Path.GetExtension(graphicFilename);

            // The extension's dot becomes ~, with its case kept: D:\p\Unit.grb gives
            // D:\p\Unit~grb.
            string subDirName = fileName + extn.Replace(".", "~");
            return Path.Combine(dirPath, subDirName);
        }

        /// <summary>
        /// Public and shared by every caller of GetXmlWriterSettings. Replacing it affects all
        /// later XAML writes.
        /// </summary>
        public static XmlWriterSettings xmlWriterSettings = null;
    }
}
