/*
 * Writes graphic files in the GB layout. The revision Write checks for a local file URI and builds
 * the header. For a non-xaml output it copies every Image source into a temporary folder, empties
 * the folder named after the output, copies the images back there under numbered names, then
 * writes the header stream and an indented Main.xaml. The stream Write override records header
 * info, runs any content updater on the canvas, delegates to the base writer and then stamps the
 * window type into the header. The two image stacks are rebuilt for each copy pass and shared by
 * ExtractImgList.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileWriter
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using System.Windows.Media.Imaging;
    using System.Xml;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.Exception;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileAccessor;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileSystem;
    using System.Windows;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.GraphicContentUpdate;

    /// <summary>
    /// This class is used to write a GrFile in GB format
    /// </summary>
    internal class FileWriterGB : FileWriter
    {
        #region Constraints
        /// <summary>
        /// Image container
        /// </summary>
        private Stack<string> imgLists;

        /// <summary>
        /// Image container's enumeration
        /// </summary>
        private Stack<string> enumImgLists;

        #endregion Constraints


        /// <summary>
        /// Exception to be thrown if Unknown File Format
        /// </summary>
        /// <param name="tagetPath"></param>
        protected override void DoUnknownOutputFormat(System.IO.FileStream file, string tagetPath)
        {
            // An unknown format is not an error here; only a null stream or empty path throws.
            if (file == null || string.IsNullOrEmpty(tagetPath))
            {
                string message = Resources.INVALID_ARGUMENTS;
                throw new ArgumentException(message);
            }
        }

        /// <summary>
        /// Exception to be thrown if Unknown File Format
        /// </summary>
        /// <param name="tagetPath"></param>
        protected override void DoUnsupportedFile(System.IO.FileStream file, string tagetPath)
        {
            // Unsupported files are accepted; only a null stream or empty path throws.
            if (file == null || string.IsNullOrEmpty(tagetPath))
            {
                string message = Resources.INVALID_ARGUMENTS;
                throw new ArgumentException(message);
            }
        }

        /// <summary>
        /// This method checks whether the file format is supported for writing
        /// </summary>
        /// <param name="filename">File name with supported extensions, if not this function return false</param>
        /// <returns>true, if it is of supported file formats</returns>
        public static bool IsFileSupported(string filename)
        {
            // Every file name is treated as supported.
            return true;
        }

        private static bool CheckURI(Uri outputPath)
        {
            bool ret = true;

            // A null URI, a non-file URI or a non-loopback one such as a UNC share throws;
            // otherwise the result is always true.
            if ((outputPath == null) ||
                (outputPath.IsFile == false) ||
                (outputPath.IsLoopback == false))
            {
                throw new System.ArgumentException("FileWriterGB.CheckURI Failed!");
            }

            return ret;
        }

        #region Revision
        /// <summary>
        /// Write the Graphic file along with the revision number to the local file path based on the 
        /// mode of operation.
        /// </summary>
        /// <param name="headerInfo">The revision information</param>
        /// <param name="canvas">The UI data to be persisted</param>
        /// <param name="path">The local file system path where the file needs to be persisted.</param>
        public void Write(HeaderInfo headerInfo, Canvas canvas, System.Uri path)
        {
            string folderPath = string.Empty;
            string tempFolder = null;
            FileStream hdrStream = null;

            OutputPath = path.LocalPath;
            CheckURI(path);

            CreateHeader(headerInfo);

            // The comparison ignores case. "C:\out\Plant.grb" gives folder "C:\out\Plant"; a .xaml
            // output writes into its own directory with no image staging or clearing.
            if (String.Compare(System.IO.Path.GetExtension(OutputPath), ".xaml", true) != 0)
            {
                folderPath = Path.GetDirectoryName(OutputPath) + "\\" +
                    Path.GetFileNameWithoutExtension(OutputPath);
                // Images may point into the folder being emptied, so they are kept in a temporary
                // folder first.
                tempFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                Directory.CreateDirectory(tempFolder);
                this.imgLists = new Stack<string>();
                this.enumImgLists = new Stack<string>();
                // The first pass copies each image into the temp folder as "1.png", "2.png"… and
                // repoints the Image, so emptying the target folder cannot delete a source that
                // lived there.
                this.ExtractImgList(canvas, "file:///" + tempFolder + "\\");
                FileSystemHelper.DeleteAllFilesInFolder(folderPath);
            }
            else
            {
                folderPath = Path.GetDirectoryName(OutputPath);
            }

            FileSystemHelper.CreateSubFolder(folderPath);

            // prepare to save data
            CleanupImgList();
            // The second pass copies from the temp copies into the target folder with the same
            // numbering, e.g. "C:\out\Plant\1.png".
            this.imgLists = new Stack<string>();
            this.enumImgLists = new Stack<string>();
            this.ExtractImgList(canvas, "file:///" + folderPath + "\\");
            if (tempFolder != null)
            {
                Directory.Delete(tempFolder, true);
            }

            if (String.Compare(System.IO.Path.GetExtension(OutputPath), ".xaml", true) != 0)
            {
                // The header is written only for non-xaml outputs; FileMode.Create overwrites the
                // old file, and its attributes are cleared to normal for the write, then restored.
                FileAttributes attribute = FileSystemHelper.SetFileAttributesNormal(OutputPath);
                hdrStream = new FileStream(OutputPath, FileMode.Create);
                FileSystemHelper.CopyStream(base.hdr, hdrStream);
                hdrStream.Flush();
                hdrStream.Close();
                hdrStream.Dispose();
                FileSystemHelper.RestoreFileAttributes(OutputPath, attribute);
            }

            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.IndentChars = new string(' ', 4);
            settings.NewLineOnAttributes = true;
            settings.OmitXmlDeclaration = true;
            // The xaml is always named Main.xaml in the chosen folder, whatever the output file is
            // called.
            using (XmlWriter writer =
                XmlWriter.Create(folderPath + @"\Main.xaml", settings))
            {
                System.Windows.Markup.XamlWriter.Save(canvas, writer);
                writer.Flush();
                writer.Close();
            }
        }

        public override void Write(System.IO.FileStream hdrStream, System.IO.FileStream xamlStream, Canvas myCanvas, bool writeRevision)
        {
            // The order matters: the updater changes the canvas before the base writer saves it,
            // and the window type is written into the header after the base write.
            WriteHdrInfo(hdrStream);
            //Execute the Content Updater Manager for the Graphic file content.
            UpdateGraphicContent(myCanvas);
            base.Write(hdrStream, xamlStream, myCanvas, writeRevision);
            UpadateGraphicFileType(hdrStream, myCanvas);
        }

        /// <summary>
        /// Clean up image list
        /// </summary>
        private void CleanupImgList()
        {
            // Clears both stacks and drops them so the next pass starts from empty ones.
            if (this.imgLists != null)
            {
                this.imgLists.Clear();
                this.imgLists = null;
            }
            if (enumImgLists != null)
            {
                enumImgLists.Clear();
                enumImgLists = null;
            }
        }

        /// <summary>
        /// Extract image list from designer canvas
        /// </summary>
        /// <param name="can">the designer canvas</param>
        /// <param name="bitmapFolder">bitmap folder path</param>
        private void ExtractImgList(Canvas can, string bitmapFolder)
        {
            string filename = string.Empty;
            string fullname = string.Empty;

            Image someImg = null;
            // Only Image elements that are direct children of the canvas are handled; nested
            // elements are not visited.
            foreach (UIElement ui in can.Children)
            {
                if ((someImg = ui as Image) != null)
                {
                    filename = someImg.Source.ToString();
                    if (filename.Length > 0)
                    {
                        imgLists.Push(filename);
                        // Count after the push gives a 1-based index, so the third image with
                        // source "a.png" becomes "<folder>3.png".
                        fullname = bitmapFolder + imgLists.Count.ToString() + Path.GetExtension(filename);
                        if (string.Compare(Path.GetFullPath(filename.Substring(8)), Path.GetFullPath(fullname.Substring(8)), true) != 0)
                        {
                            File.Copy(filename.Substring(8), fullname.Substring(8), true);
                        }

                        BitmapImage bmpImg = new BitmapImage();
                        // OnLoad reads the whole image at load and IgnoreImageCache bypasses
                        // cached copies, so the new file is shown and not kept open.
                        bmpImg.CacheOption = BitmapCacheOption.OnLoad;
                        bmpImg.UriSource = new Uri(fullname);
                        bmpImg.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
                        someImg.Source = bmpImg;

                        enumImgLists.Push(fullname);
                    }
                }
            }
        }

        internal static void CreateBAML(string xamlFileName)
        {
            //create the main.baml file 
            string bamlPath = Path.ChangeExtension(xamlFileName, Constants.bamlExt);

            FileStream bamlStream = null;
            //save the file attributes and restore after complete build
            FileAttributes attribute = FileAttributes.Normal;
            // An IOException is rethrown as FileAccessorException naming the xaml file; the stream
            // is closed and the xaml's attributes restored whether or not the build succeeds.
            try
            {
                attribute = FileSystemHelper.SetFileAttributesNormal(xamlFileName);
                bamlStream = new FileStream(bamlPath, FileMode.Create, FileAccess.ReadWrite);
                BAMLBuildEngine buildEngine = BAMLBuildEngine.Instance(BuildEngineType.LIGHTWEIGHT);
                buildEngine.Save(xamlFileName, bamlStream);
            }
            catch (IOException ex)
            {
                string message = string.Format(Resources.BAML_FAILURE, xamlFileName + Environment.NewLine + ex.Message);
                throw new FileAccessorException(message);
            }
            finally
            {
                if (bamlStream != null)
                {
                    bamlStream.Flush();
                    bamlStream.Close();
                    bamlStream.Dispose();
                }
                //restore old attribute back
                FileSystemHelper.RestoreFileAttributes(xamlFileName, attribute);
            }
        }

        internal static void UpadateGraphicFileType(System.IO.FileStream hdrStream, Canvas myCanvas)
        {
            var graphicType = GraphicFileProperties.GetGraphicFileType(myCanvas);
            FileHeaderAccessor.WindowType type = FileHeaderAccessor.WindowType.Other;
            // Only the exact strings "Graphic", "Control" and "Overview" map to their types; any
            // other value leaves WindowType.Other.
            switch (graphicType)
            {
                case "Graphic":
                    type = FileHeaderAccessor.WindowType.Graphic;
                    break;
                case "Control":
                    type = FileHeaderAccessor.WindowType.Control;
                    break;
                case "Overview":
                    type = FileHeaderAccessor.WindowType.Overview;
                    break;
            }
            FileHeaderAccessor.SetWindowType(hdrStream, type);
        }
        #endregion Revision

        /// <summary>
        /// Invokes the Graphic Content Updater Service implementation.
        /// </summary>
        /// <param name="myCanvas">The graphic content.</param>
        private void UpdateGraphicContent(Canvas myCanvas)
        {
            // A missing updater is skipped; a GraphicContentUpdateException is only logged at Info
            // level, and other exceptions propagate.
            try
            {
                IGraphicContentUpdater<IGraphicContentUpdaterInfo> graphicContentUpdater =
                    GraphicContentUpdaterFactory<IGraphicContentUpdaterInfo>.GetGraphicContentUpdater("GraphicContentUpdater");
                if (null != graphicContentUpdater)
                {
                    GraphicContentUpdaterInfo graphicContentUpdaterInfo = new GraphicContentUpdaterInfo();
                    graphicContentUpdaterInfo.SetValue<Canvas>("Canvas", myCanvas);
                    graphicContentUpdater.Execute(graphicContentUpdaterInfo);
                }

            }
            catch (GraphicContentUpdateException ex)
            {
                Logger.Instance.Info("There is no GraphicContentUpdater found or error in creating GraphicContentUpdater.", ex);
            }
        }
    }
}
