using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.CustomFormat.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.CustomFormat.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.CustomFormat.Interfaces;
using System.IO;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileAccessor;
using System.Windows.Controls;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.Exception;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileSystem;
using System;
using System.Collections;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.CustomFormat
{
    /// <summary>
    /// Provides service to save and load the graphic binary file
    /// </summary>
    internal static class CustomIOController
    {
        //Load action Service
        static Common.Action<IReadContext> loadService;
        //Save action Service
        static Common.Action<IWriteContext> saveService;

        /// <summary>
        /// Lock the mainHeader binary file and retrieve the stream.
        /// </summary>
        /// <param name="path">path of the parents folder of the graphic binary files</param>
        /// <returns>LockBinaryStreams</returns>
        internal static LockBinaryStreams Open(string path, FileMode fileMode, FileAccess fileAccess, FileShare fileShare)
        {
            // The three stream files live in the per-drawing subfolder derived from path, not in
            // the folder itself.
            string graphicSubDir = FileSystemHelper.GetGraphicFileSubDir(path);

            //Construct stream file path
            string mainStreamPath = Path.Combine(graphicSubDir, "Main.bin");
            string datalinkStreamPath = Path.Combine(graphicSubDir, "DataLink.bin");
            string genericNameStreamPath = Path.Combine(graphicSubDir, "GenericName.bin");

            // Only plain Open checks existence up front, so a missing file is reported as a
            // file-not-found error naming that path; other modes let FileStream create or fail on
            // its own.
            if (fileMode == FileMode.Open)
            {
                //Check if File Path point to an existing File
                ValidateFileExistence(mainStreamPath);
                ValidateFileExistence(datalinkStreamPath);
                ValidateFileExistence(genericNameStreamPath);
            }

            //Create Lock Object
            LockBinaryStreams lockObj = new LockBinaryStreams();

            //Construct stream 
            lockObj.MainStream = new FileStream(mainStreamPath, fileMode, fileAccess, fileShare);

            // If this or the next constructor throws, the streams already opened are not closed
            // here and stay locked until collected.
            lockObj.DataLinkStream = new FileStream(datalinkStreamPath, fileMode, fileAccess, fileShare);

            lockObj.GenericNameStream = new FileStream(genericNameStreamPath, fileMode, fileAccess, fileShare);

            // The caller owns the returned streams and must close them; the lock lasts as long as
            // they stay open.
            return lockObj;
        }

        /// <summary>
        /// Read the binary contents into canvas object.
        /// </summary>
        /// <param name="streamEntry">File Entry Contains all necessary object/information</param>
        internal static void Read(StreamEntry streamEntry)
        {
            // Read Context
            if (loadService == null)
            {
                // The action chain is built once on first use and cached for every later read.
                loadService = ActionBuilder.CreateLoadActions();
            }

            CustomIOReadContext readContext = new CustomIOReadContext();

            // Only the folder is taken from FullPath; the streams themselves come from the already
            // locked entry.
            string graphicsSubDir = FileSystemHelper.GetGraphicFileSubDir(streamEntry.FullPath);

            readContext.Main = streamEntry.LockBinStreams.MainStream;
            readContext.DataLinkStream = streamEntry.LockBinStreams.DataLinkStream;
            readContext.GenericNameStream = streamEntry.LockBinStreams.GenericNameStream;
            //Ensure path ends with folder delimeter
            if (!graphicsSubDir.EndsWith("\\"))
            {
                // Without the trailing delimiter the Uri would treat the last folder as a file
                // name, so relative references would resolve one level too high.
                graphicsSubDir += "\\";
            }
            readContext.BaseUri = new Uri(graphicsSubDir);

            try
            {
                //Invoke Delegate
                loadService.Execute(readContext);
            }
            catch (System.Exception e)
            {
                // Any failure in the chain is wrapped with the drawing name, the file name without
                // its extension, so callers see one exception type.
                throw new FileAccessorException(string.Format(Resources.BINARY_LOAD_FAIL, Path.GetFileNameWithoutExtension(streamEntry.FullPath)), e); ;
            }

            //Update File entry
            streamEntry.MainCanvas = readContext.Root;
            // The entry is updated only after a successful load; on failure it keeps its earlier
            // values.
            streamEntry.DataLink = readContext.DataLink;
            streamEntry.GenericName = readContext.GenericName;
        }


        /// <summary>
        /// Write the canvas object into the binary streams.
        /// </summary>
        /// <param name="streamEntry">File Entry Contains all necessary object/information</param>
        internal static void Write(StreamEntry streamEntry)
        {
            // Write Context
            if (saveService == null)
            {
                // Shares the cached save chain with the other Write overload.
                saveService = ActionBuilder.CreateSaveActions();
            }

            //Create Context
            CustomIOWriteContext writeContext = new CustomIOWriteContext();

            //Set Root
            writeContext.Root = streamEntry.MainCanvas;

            //Set Streams
            writeContext.Main = streamEntry.LockBinStreams.MainStream;

            writeContext.DatalinkStream = streamEntry.LockBinStreams.DataLinkStream;

            writeContext.GenericNameStream = streamEntry.LockBinStreams.GenericNameStream;

            // The persistency mode is changed only while the chain runs and is restored on
            // dispose, even when the wrapped exception is thrown.
            using (PersistencyModeUpdater updater = new PersistencyModeUpdater())
            {
                try
                {
                    //Invoke Delegate
                    saveService.Execute(writeContext);
                }
                catch (System.Exception e)
                {
                    throw new FileAccessorException(string.Format(Resources.BINARY_FAILURE, streamEntry.FullPath), e);
                }
            }
        }

        /// <summary>
        /// Write the binary contents into files.
        /// </summary>
        /// <param name="path">file path to be write<param>
        /// <param name="canvas">canvas object<param>  
        /// <param name="externalFileReference">external images<param> 
        /// <param name="copyImage">Boolean To check wheather to copy Images or Not<param>
        internal static void Write(string path, Canvas canvas, Hashtable externalFileReference, bool copyImage)
        {
            // Write Context
            if (saveService == null)
            {
                saveService = ActionBuilder.CreateSaveActions();
            }

            // Unlike Read, no trailing delimiter is added here, so relative Uris resolve against
            // the parent folder unless the path already ends in one.
            string graphicSubDir = FileSystemHelper.GetGraphicFileSubDir(path);

            //Create Context
            CustomIOWriteContext writeContext = new CustomIOWriteContext();

            //Set Root
            writeContext.Root = canvas;

            //Set ExternalFileReference
            writeContext.ExternalFileReference = externalFileReference;

            writeContext.CopyImage = copyImage;

            // BaseUri lets the save actions write image references relative to the drawing folder.
            writeContext.BaseUri = new Uri(graphicSubDir);

            try
            {
                //Create Stream
                CreateBinaryStream(writeContext, graphicSubDir);

                using (PersistencyModeUpdater updater = new PersistencyModeUpdater())
                {
                    try
                    {
                        //Invoke Delegate
                        saveService.Execute(writeContext);
                    }
                    catch (IOException e)
                    {
                        // On IO failure the streams are closed at once, before the exception
                        // leaves, so the files are unlocked; the finally below closes them again.
                        PersistencyHelper.CloseStream(writeContext.Main);

                        PersistencyHelper.CloseStream(writeContext.DatalinkStream);

                        PersistencyHelper.CloseStream(writeContext.GenericNameStream);

                        // IO errors keep their own message; all other errors get the generic
                        // binary failure text with the path.
                        throw new FileAccessorException(e.Message, e);
                    }
                    catch (System.Exception e)
                    {
                        throw new FileAccessorException(string.Format(Resources.BINARY_FAILURE, path), e);
                    }
                }
                
            }
            finally
            {
                // Runs even when stream creation fails part way, so any stream already created is
                // closed; null streams are skipped.
                CloseBinaryStream(writeContext.Main, writeContext.DatalinkStream, writeContext.GenericNameStream);
            }
        }

        /// <summary>
        /// Write the binary contents into files.
        /// </summary>
        /// <param name="path">file path to be write<param>
        /// <param name="canvas">canvas object<param>  
        /// <param name="externalFileReference">external images<param> 
        internal static void Write(string path, Canvas canvas, Hashtable externalFileReference)
        {
            // Without the flag, images are not copied into the drawing folder.
            CustomIOController.Write(path, canvas, externalFileReference, false);
        }

        /// <summary>
        /// a method to create streams.
        /// </summary>
        /// <param name="context">SaveContext class<param>
        /// <param name="directoryName">directory path<param>  
        private static void CreateBinaryStream(IWriteContext context, string directoryName)
        {
            string mainStreamPath = Path.Combine(directoryName, "Main.bin");
            string datalinkStreamPath = Path.Combine(directoryName, "DataLink.bin");
            string genericNameStreamPath = Path.Combine(directoryName, "GenericName.bin");

            // FileMode.Create truncates an existing file, so the previous content is lost as soon
            // as the streams open, before any data is written.
            context.Main = new FileStream(mainStreamPath, FileMode.Create);
            context.DatalinkStream = new FileStream(datalinkStreamPath, FileMode.Create);
            context.GenericNameStream = new FileStream(genericNameStreamPath, FileMode.Create);


        }

        /// <summary>
        /// a method to close streams.
        /// </summary>
        /// <param name="main">draw area data<param>
        /// <param name="dataLinkStream">datalink data<param>  
        /// <param name="genericNameStream">generic name data<param>
        private static void CloseBinaryStream(Stream main, Stream dataLinkStream, Stream genericNameStream)
        {
            // Setting the parameters to null only affects local copies; the caller's references
            // still point to the closed streams.
            if (main != null)
            {
                main.Close();
                main.Dispose();
                main = null;
            }

            if (dataLinkStream != null)
            {
                dataLinkStream.Close();
                dataLinkStream.Dispose();
                dataLinkStream = null;
            }

            if (genericNameStream != null)
            {
                genericNameStream.Close();
                genericNameStream.Dispose();
                genericNameStream = null;
            }
        }

        /// <summary>
        /// Validate the existence of given path
        /// </summary>
        /// <param name="path">path to check</param>
        private static void ValidateFileExistence(string path)
        {
            if (!File.Exists(path))
            {
                // The path is appended straight to the message text with no separator.
                string message = Resources.CANNOT_FIND_FILE + path;

                throw new FileAccessorFileNotFoundException(message);
            }
        }
    }
}
