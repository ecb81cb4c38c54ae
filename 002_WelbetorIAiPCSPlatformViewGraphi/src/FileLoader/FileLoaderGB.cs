/*
 * Turns a graphic file into a Canvas. The path overload maps .edf and .wkf files to the Main.xaml
 * in their "name~ext" subfolder, loads that through the base FileLoader, and passes the result
 * through RetrieveCanvas. The static stream overload first runs the SVG revision engine over the
 * file, then parses the upgraded copy and stores the canvas and the update result on a
 * StreamEntry.
 */
using System;
using System.IO;
using System.Windows.Controls;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.GrFileRevUpEngine;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.GrFileRevUpEngine.DataModel;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileAccessor;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileLoader
{
    /// <summary>
    /// This class helps to load SVA | GRB file Type
    /// </summary>
    public class FileLoaderGB : FileLoader
    {
        #region - Private members

        /// <summary>
        /// Holds the path that the last LoadFile(string) call actually loaded, which differs from
        /// the argument for .edf and .wkf files.
        /// </summary>
        private string xamlFilename = string.Empty;

        #endregion

        #region Public Members

        /// <summary>
        /// Called by DrawingPlate, returns Canvas control
        /// </summary>
        /// <param name="filename">filename with full path</param>
        /// <returns>Canvas control</returns>
        public Object LoadFile(string filename)
        {
            Object xamlCanvas = null;

            xamlFilename = filename;
            if (string.IsNullOrEmpty(filename))
            {
                string msg = Resources.FILENAME_CANNOT_NULL;
                throw new ArgumentException(msg);
            }

            // The extension is lowercased first, so ".EDF" matches as well.
            if (Path.GetExtension(filename).ToLower().CompareTo(".edf") == 0 || Path.GetExtension(filename).ToLower().CompareTo(".wkf") == 0 )
            {
                // For example, C:\g\plant.edf becomes C:\g\plant~edf\Main.xaml; Substring(1) drops
                // the dot from the extension.
                xamlFilename = Path.GetDirectoryName(filename) + "\\" + Path.GetFileNameWithoutExtension(filename) + "~" + Path.GetExtension(filename).Substring(1) + "\\Main.xaml";
            }

            xamlCanvas = base.LoadFile(xamlFilename);

            return RetrieveCanvas(xamlCanvas);
        }

        /// <summary>
        /// Called by DrawingPlate, returns Canvas control
        /// </summary>
        /// <param name="fileStream">filestream object</param>
        /// <returns>Canvas control</returns>
        public override Object LoadFile(FileStream fileStream)
        {
            return RetrieveCanvas(base.LoadFile(fileStream));
        }

        internal static void LoadFile(FileStream fs, ref IFileObject fileObj)
        {
            Object content = null;
            MemoryStream memoryStream = null;
            // calling file revision code 
            EngineCreatorFactory engineFactory = new EngineCreatorFactory();
            IEngine engine = engineFactory.GetEngine(EngineType.SVGEngine);
            // The original stream is left as it is; the upgraded content comes back in
            // memoryStream.
            GrUpdateResult grUpdateResult = engine.RevisionUp(fs, out memoryStream);
            // When the engine returns no stream, nothing is loaded and fileObj keeps its earlier
            // values.
            if (memoryStream != null)
            {
                try
                {
                    content = LoadFile(memoryStream, Path.GetDirectoryName(fs.Name));
                }
                finally
                {
                    // Runs in finally, so the memory stream is closed even when parsing throws.
                    memoryStream.Close();
                }
                content = RetrieveCanvas(content);
                // Only a StreamEntry receives the results; for any other IFileObject the loaded
                // canvas is discarded.
                StreamEntry se = fileObj as StreamEntry;
                if (se != null)
                {
                    se.FileUpdateResult = grUpdateResult;
                    // The cast throws if RetrieveCanvas returned something other than a Canvas or
                    // null.
                    se.MainCanvas = (Canvas)content;
                }
            }//end if
        }
        #endregion
    }
}
