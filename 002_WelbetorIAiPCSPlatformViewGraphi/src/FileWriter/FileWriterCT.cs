/*
 * Writes graphic files in the CT layout and then reads the written header back as a live panel.
 * The first Write overload adds the main file under the output's file name, then every top-level
 * file of the source folder under a relative auxiliary folder. The second adds the header file,
 * the folder's resource files into a subfolder named from the output and header extension, and the
 * xaml, then compiles Main.baml beside it. It finally reloads the header through FileLoaderCT,
 * keeping the panel and png Uri that GetPanelAndUri returns and Dispose walks. NoFormat must be
 * set before a write for copy-through to apply.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileSystem;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileWriter
{
    /// <summary>
    /// This class is used to write a GrFile in CT format
    /// </summary>
    public class FileWriterCT : FileWriter
    {
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public FileWriterCT()
        {
        }
		#endregion

        #region Private methods

		/// <summary>
		/// Exception to be thrown if Unknown File Format
		/// </summary>
		/// <param name="targetPath"></param>
        protected override void DoUnknownOutputFormat(FileStream file, string targetPath)
		{
            // Unknown output formats get exactly the same handling as unsupported files.
            DoUnsupportedFile(file, targetPath);
		}

		/// <summary>
		/// Exception to be thrown if Unknown File Format
		/// </summary>
		/// <param name="targetPath"></param>
        protected override void DoUnsupportedFile(FileStream file, string targetPath)
		{
            // With NoFormat set to true, the file is copied unchanged and no extension checks run.
            if (isFormatNone)
            {
                CopyFile(file, targetPath);
                return;
            }

            // A file whose extension IsFileSupported rejects is skipped silently, without copying
            // or throwing.
            if (!IsFileSupported(file.Name))
            {
                return;
            }
            // This calls the class's own extension-based variant, so .lpx, .edf, .svg and .sva
            // outputs resolve to NORMAL even when the base result would not.
            FileWriter.OutputFormat format = GetOuputFormatBasedOnOutPath();

            if (format == FileWriter.OutputFormat.NORMAL)
            {
                CopyFile(file, targetPath);
            }
            else
            {
                // Reached when the output path gives a format other than NORMAL; the message names
                // OutputPath.
                string message = string.Format(Resources.UNKNOWN_OUT_FILE_FORMAT, OutputPath);
                throw new ArgumentException(message);
            }
        }

        #endregion

        #region Public methods
        /// <summary>
        /// Starts from the base result and overrides it only for the listed extensions. The
        /// extension is lower-cased, so "Plant.EDF" yields ".edf" and becomes NORMAL; any other
        /// extension keeps the base value.
        /// </summary>
        private  FileWriter.OutputFormat GetOuputFormatBasedOnOutPath()
        {
            FileWriter.OutputFormat ouputFormat = base.GetOuputFormatBasedOnOutPath();
            switch (System.IO.Path.GetExtension(OutputPath).ToLower())
            {
                case Constants.lptExt:
                case Constants.edfExt:
                case ".svg":
                case Constants.svaExt:
                    ouputFormat = FileWriter.OutputFormat.NORMAL;
                    break;
                default:
                    break;
            }

            return ouputFormat;
	    }
	

        /// <summary>
        /// This method checks whether the file format is supported for writing
        /// </summary>
        /// <param name="filename">File name with supported extensions, if not this function return false</param>
        /// <returns>true, if it is of supported file formats</returns>
        public bool IsFileSupported(string filename)
        {
            // The comparison is case-sensitive: "a.edf" returns true, "A.EDF" returns false, and a
            // name with no extension gives an empty string and returns false.
            string extension = Path.GetExtension(filename);

            switch (extension)
            {
                case Constants.edfExt:
                case Constants.svaExt:
                case Constants.lptExt:
                case Constants.wkfExt:
                case Constants.grbExt:
                case ".svg":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Writes a main Graphic file along with the auxilary files
        /// </summary>
        /// <param name="mainFile">Main file stream</param>
        /// <param name="sourcePath">Main file source path</param>
        /// <param name="outputName">Main file output name</param>
        /// <param name="auxDestination">Destination path of the auxilary files to be written - relative path notation</param>
        /// <param name="mainExtension">Extension of Main file</param>
        public void Write(FileStream mainFile, string sourcePath, string outputName, string auxDestination, string mainExtension)
        {
            // sourcePath and auxDestination may be null or empty; the main stream, output name and
            // extension may not.
            if (mainFile == null || string.IsNullOrEmpty(outputName) || string.IsNullOrEmpty(mainExtension))
            {
                string message = Resources.NULL_EMPTY_ARGUMENTS;
                throw new ArgumentNullException(message);
            }
            // Auxiliary entries are named by combining this folder with each file name, so a
            // rooted path is rejected.
            if (!String.IsNullOrEmpty(auxDestination) && Path.IsPathRooted(auxDestination))
            {
                string message = Resources.AUXDEST_NOT_RELATIVE;
                throw new ArgumentException(message);
            }

            OutputPath = outputName;
            SourcePath = sourcePath;
            // The main file goes under the bare output file name, e.g. "C:\out\Plant.grb" is added
            // as "Plant.grb".
            AddFile(mainFile, Path.GetFileName(outputName));

            // Auxiliary files are copied only when both a source folder and a destination are
            // given; Directory.GetFiles lists only the folder's top level.
            if (!String.IsNullOrEmpty(sourcePath) && !String.IsNullOrEmpty(auxDestination))
            {
                var auxSource = Directory.GetFiles(sourcePath);//getting all the aux file names

                foreach (string file in auxSource)
                {
                    if (Path.GetExtension(file).ToLower() == "none")
                    {
                        continue;
                    }
                    // Each file is opened read-only with shared read and closed after AddFile,
                    // e.g. "logo.png" is added as "aux\logo.png" for auxDestination "aux".
                    using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        AddFile(fs, Path.Combine(auxDestination, Path.GetFileName(file)));
                    }
                }
            }
        }

        /// <summary>
        /// Writes a xaml file along with the CT header file with its binary extension name in the output directory.
        /// </summary>
        /// <param name="headerFile">Stream of the hdr/sva/wkf/lpx file which is used to write its name in the output directory.</param>
        /// <param name="xamlFile">FileStream for the Xaml file</param>
        /// <param name="sourcePath">directory for the files to be written</param>
        /// <param name="outputName">Output file name</param>
        public void Write(FileStream headerFile, FileStream xamlFile, string sourcePath, string outputName)
        {
            // The header stream may be null; without it no header is added and no reload path is
            // set.
            if (xamlFile == null || string.IsNullOrEmpty(sourcePath) || string.IsNullOrEmpty(outputName))
            {
                string message = Resources.HDR_CAN_BE_NULL_EMPTY;
                throw new ArgumentNullException(message);
            }
            // The check is case-sensitive, so "Main.XAML" is rejected.
            if (Path.GetExtension(xamlFile.Name) != Constants.xamlExt)
            {
                string message = Resources.XAML_HAS_NO_XAMLFILE;
                throw new ArgumentException(message);
            }

            OutputPath = outputName;
            SourcePath = sourcePath;

            string subFolderPath = string.Empty;
            string hdrAbsolutePath = string.Empty;

            if (headerFile != null)
            {
                string extension = System.IO.Path.GetExtension(headerFile.Name);
                if (String.Equals(extension, ".edf", StringComparison.OrdinalIgnoreCase))
                {
                    // Upper-casing only ".edf" makes the subfolder suffix "~EDF"; other header
                    // extensions keep their case.
                    extension = extension.ToUpper();
                }

                // For output "C:\out\Plant.grb" and header "x.edf" this gives "Plant~EDF"; for
                // "x.sva" it gives "Plant~sva".
                subFolderPath = Path.GetFileNameWithoutExtension(OutputPath) + (extension).Replace('.', '~');
                
                // The header takes the output name with the header's own extension, e.g.
                // "Plant.edf".
                string fileName = Path.ChangeExtension(Path.GetFileName(OutputPath), Path.GetExtension(headerFile.Name));

                AddFile(headerFile, fileName);

                string rootPath = Path.GetDirectoryName(outputName);
                // With output "C:\out\Plant.grb" this is "C:\out\Plant.edf", the file reloaded at
                // the end.
                hdrAbsolutePath = Path.Combine(rootPath, fileName);
            }
            else
            {
                // Without a header the subfolder is just "Plant", and the reload path stays empty.
                subFolderPath = Path.GetFileNameWithoutExtension(OutputPath);
            }

            string outputfile = Path.Combine(subFolderPath, Constants.XAMLFILENAME);

            // Sibling files are copied into the subfolder only when the extension-based format is
            // not UNKNOWN.
            if (GetOuputFormatBasedOnOutPath() != OutputFormat.UNKNOWN)
            {
                var source = Directory.GetFiles(SourcePath);
                foreach (string file in source)
                {
                    string subDirectory = Path.Combine(subFolderPath, Path.GetFileName(file));
                    string extension = Path.GetExtension(file);
                    // Graphic, header and xaml files are excluded, so only other resources such as
                    // images go into the subfolder; the comparison is case-sensitive.
                    if (extension == Constants.edfExt
                     || extension == Constants.svaExt
                     || extension == Constants.xamlExt
                     || extension == Constants.lptExt
                     || extension == Constants.wkfExt
                     || extension == Constants.grbExt
                     || extension == ".svg")
                    {
                        continue;
                    }
                    using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        AddFile(fs, subDirectory);
                    }
                }
            }

            // The xaml is added after the resources, as "Plant~EDF\Main.xaml" in the example
            // above.
            AddFile(xamlFile, outputfile);

            //Building BAML
            string outputMainBamlPath = Path.GetDirectoryName(Path.GetDirectoryName(OutputPath) + "\\" + outputfile) + "\\" + Constants.BAMLFILENAME;
            // For output "C:\out\Plant.grb" the BAML goes to "C:\out\Plant~EDF\Main.baml"; when
            // that folder is missing on disk, no BAML is built.
            string partent = Path.GetDirectoryName(outputMainBamlPath);
            if (Directory.Exists(partent))
            {
                //save the file attributes and restore after complete build
                FileAttributes attribute = FileSystemHelper.SetFileAttributesNormal(outputMainBamlPath);
                // FileMode.Create truncates an existing Main.baml; the build reads the xaml from
                // its path xamlFile.Name, not from the stream.
                FileStream bamlStream = new FileStream(outputMainBamlPath, FileMode.Create, FileAccess.ReadWrite);
                BAMLBuildEngine buildEngine = BAMLBuildEngine.Instance(BuildEngineType.LIGHTWEIGHT);
                buildEngine.Save(xamlFile.Name, bamlStream);
                bamlStream.Flush();
                bamlStream.Close();
                bamlStream.Dispose();
                //restore old attribute back
                FileSystemHelper.RestoreFileAttributes(outputMainBamlPath, attribute);
            }

            // The reload result is what GetPanelAndUri later returns.
            LoadBAMLFile(hdrAbsolutePath);
        }
        #endregion
        /// <summary>
        /// Can only be set, and only affects writes made after it is set.
        /// </summary>
        private bool isFormatNone;
        public bool NoFormat
        {
          set { isFormatNone = value;  }
        }

        /// <summary>
        /// Results of the last reload; both stay null after a failed load.
        /// </summary>
        private object canvas;
        private Uri uriSrc;

        private void LoadBAMLFile(string hdrAbsolutePath)
        {
            Common.Persistency.FileLoader.FileLoaderCT loader = null; ;
            try
            {
                // Makes design mode the default for every Control so the reloaded content builds
                // as in a designer; OverrideMetadata throws ArgumentException when the type
                // already has overridden metadata, so repeat calls are absorbed.
                System.ComponentModel.DesignerProperties.IsInDesignModeProperty.OverrideMetadata(
                    typeof(System.Windows.Controls.Control),
                    new System.Windows.FrameworkPropertyMetadata(true));
            }
            catch (ArgumentException)//ArgumentException will be thrown up if the property is already registered.
            {
            }
            try
            {
                loader = new Persistency.FileLoader.FileLoaderCT();
                canvas = loader.LoadFile(hdrAbsolutePath);
                // The preview image path swaps the header extension for .png, e.g.
                // "C:\out\Plant.edf" becomes "C:\out\Plant.png".
                string fileSource = Path.ChangeExtension(hdrAbsolutePath, Constants.pngExt);
                uriSrc = new System.Uri(fileSource);
            }
            catch (System.Exception)
            {
                // Any load failure is absorbed here, so the write still completes and the caller
                // gets a null panel and Uri.
                canvas = null;
                uriSrc = null;
            }
            finally
            {
                loader = null;
            }
        }
        public void GetPanelAndUri(out Panel panel, out System.Uri uriSrc)
        {
            // The panel is null when the loaded object is not a Panel or loading failed.
            panel = canvas as Panel;
            uriSrc = this.uriSrc;
        }

        public void Dispose()
        {
            Panel panelBlock = canvas as Panel;
            // Disposal walks the reloaded panel tree; nothing happens when no panel was loaded.
            Dispose(panelBlock);
        }

        private void Dispose(Panel panel)
        {
            // Nested panels are searched recursively but not disposed themselves; other children
            // are disposed when they implement IDisposable, and their exceptions are ignored so
            // one failure does not stop the walk.
            if (panel != null)
            {
                UIElementCollection uiElement = panel.Children;
                foreach (UIElement element in uiElement)
                {
                    Panel childPanel = element as Panel;
                    if (childPanel != null)
                    {
                        Dispose(childPanel);
                    }
                    else
                    {
                        try
                        {
                            IDisposable disposalObject = element as IDisposable;
                            if (disposalObject != null)
                            {
                                disposalObject.Dispose();
                            }
                        }
                        catch (System.Exception)
                        {
                        }
                    }
                }
            }
        }
    }
}
