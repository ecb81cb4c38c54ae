using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows;
using System.Diagnostics.CodeAnalysis;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.Exception;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileLoader
{
    public abstract class FileLoader
    {
        /// <summary>
        /// Check for file type supportness
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static bool IsFileSupported(string filename)
        {
            string fileExt = System.IO.Path.GetExtension(filename).ToLower();
            switch (fileExt)
            {
                case ".baml":
                case ".edf":
                case ".sva":
                case ".xaml":
                case ".bmp":
                case ".gif":
                case ".ico":
                case ".jpg":
                case ".png":
                case ".wdp":
                case ".tiff":
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Check for file name invalid characters.
        /// Note: the '\' and ':' are valid in file path, so remove it from comparison
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static bool IsFilenameInvalid(string filename)
        {
            // Built from invalid file-name characters, so the separator and drive colon allowed in
            // paths are skipped below.
            List<Char> charErrorDetectionList = new List<Char>(Path.GetInvalidFileNameChars());

            if (string.IsNullOrEmpty(filename))
            {
                // Null or empty counts as invalid, so callers need no separate null check.
                return true;
            }

            foreach (Char c in filename)
            {
                if (charErrorDetectionList.Contains(c)
                    && (c != '\\')
                    && (c != ':'))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Throw exception "IllegalFileFormatException" if the file-to-be-loaded is invalid
        /// Throw exception "ArgumentException" if filename is invalid
        /// </summary>
        /// <param name="filename"></param>
        private static void PreconditionCheck(string filename)
        {
            if (IsFilenameInvalid(filename))
            {
                string message = Resources.ILLEGALCHARS_IN_PATH;
                throw new ArgumentException(message);
            }

            if (!IsFileSupported(filename))
            {
                throw new FileNotSupportedException(filename);
            }
        }

        /// <summary>
        /// Reads the whole BAML file into memory first, so the file handle is released before
        /// parsing starts.
        /// </summary>
        protected static object LoadBAMLFile(string filename)
        {
            object xamlDoc = null;
            PreconditionCheck(filename);

            System.IO.MemoryStream bamlFile = null;
            // Only ".baml" is accepted here, even though PreconditionCheck allows other supported
            // extensions.
            if (string.Compare(Path.GetExtension(filename).ToLower(), ".baml") == 0)
            {
                bamlFile = new System.IO.MemoryStream(System.IO.File.ReadAllBytes(filename));
            }
            else
            {
                string message = 
                    string.Format(Resources.INVALID_FILE_SPECIFIED, filename);

                throw new System.ArgumentException(message,
                    "FileLoader.LoadFile:filename");
            }

            try
            {
                ParserContext pc = new ParserContext();
                string folder = System.IO.Path.GetDirectoryName(filename);

                // The trailing backslash makes the Uri a folder, so relative references resolve
                // inside it rather than against its parent.
                if (!folder.EndsWith("\\")) folder += "\\";
                pc.BaseUri = new Uri(folder);
                xamlDoc = BamlReaderNet4.Load(bamlFile, pc.BaseUri);
            }
            finally
            {
                if (bamlFile != null)
                {
                    bamlFile.Close();
                    bamlFile.Dispose();
                    bamlFile = null;
                }
            }

            return xamlDoc;
        }

        /// <summary>
        /// Throw "ArgumentException" Exception normally in the following scenarios to indicate the 
        /// loaded file is a invalid file or the file itself is invalid
        /// the extension name is invalid or the filename parameter itself is invalid
        /// 
        /// Usually associate with single-file loading architecture
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentException"/>
        [SuppressMessage("Microsoft.Design",
            "CA1031:DoNotCatchGeneralExceptionTypes")]
        public Object LoadFile(string filename)
        {
            object output = null;

            PreconditionCheck(filename);

            FileStream fs;
            // Only ".xaml" is loaded by name; FileShare.ReadWrite lets the file stay open for
            // writing elsewhere while it is parsed.
            if (string.Compare(Path.GetExtension(filename).ToLower(), ".xaml") == 0)
            {
                fs = new System.IO.FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
            }
            else
            {
                string message = string.Format(Resources.INVALID_FILE_SPECIFIED, filename);
                throw new System.ArgumentException(message,
                    "FileLoader.LoadFile:filename");
            }

            try
            {
                output = MyXamlReader.Validate(fs);
            }
            finally
            {
                fs.Close();
                fs.Dispose();
                fs = null;
            }

            return output;
        }

        public virtual Object LoadFile(FileStream fileStream)
        {
            return MyXamlReader.Validate(fileStream);
        }

        /// <summary>
        /// Exactly one of Page, Window or Canvas is expected; anything else throws, and the content
        /// is detached from its host.
        /// </summary>
        protected static object RetrieveCanvas(Object xamlObj)
        {
            //Must be atomic/exclusive
            Page xamlPage = xamlObj as Page;
            Window xamlWindow = xamlObj as Window;
            Canvas xamlCanvas = xamlObj as Canvas;
            object returnObj = null;

            if ((xamlPage == null) && (xamlWindow == null) && (xamlCanvas == null))
            {
                string message = Resources.INVALID_XAMLOBJ;
                throw new ArgumentException(message, "FileLoader.RetrieveCanvas.xamlObj");
            }
            else if ((xamlPage == null) && (xamlWindow == null) && (xamlCanvas != null))
            {
                returnObj = xamlCanvas;
            }            
            else if ((xamlPage == null) && (xamlWindow != null) && (xamlCanvas == null))
            {
                returnObj = xamlWindow.Content;
                // The content is cleared from the window before closing it so it can be parented
                // elsewhere.
                xamlWindow.Content = null;
                xamlWindow.Close();
            }
            else if ((xamlPage != null) && (xamlWindow == null) && (xamlCanvas == null))
            {
                returnObj = xamlPage.Content;
                xamlPage.Content = null;
            }

            return returnObj;
        }
        /**
         * \brief	Loads a file. 
         * 
         * The memory stream is read from its beginning.
         *
         * \param	memoryStream	The memory stream.
         * \param	str				The string.
         *
         * \return	Null if the stream is null or the string is empty, else an object.
         */
        protected static object LoadFile(MemoryStream memoryStream, string str)
        {
            object output = null;

            //move to begin of the inner memory stream, .ie beginning, or overwritting effect
            if ((memoryStream != null) && (!string.IsNullOrEmpty(str)))
            {
                // Rewinds first, so content already written to the stream is read from the start.
                memoryStream.Seek(0, SeekOrigin.Begin);
                output = MyXamlReader.Validate(memoryStream, str);
            }

            return output;
        }

    }
}
