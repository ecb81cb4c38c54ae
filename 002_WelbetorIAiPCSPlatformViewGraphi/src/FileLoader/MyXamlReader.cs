using System;
using System.IO;
using System.Windows.Markup;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileLoader
{
    /// <summary>
    /// XAML Reader, has specialized functions to read file XAML file stream
    /// </summary>
    public class MyXamlReader : System.Windows.Markup.XamlReader
    {
        private const int BOF = 0;

        /// <summary>
        /// Validates XAML file stream opened in specific ways as Stream
        /// </summary>
        /// <param name="fileStream">file path to be used for opening a stream</param>
        /// <returns>validated object</returns>
        public static Object Validate(Stream fileStream)
        {
            System.IO.FileStream fStream = fileStream as System.IO.FileStream;

            // An unreadable stream is replaced by a new ReadWrite stream opened on the same file
            // name, which requires the argument to be a FileStream. The caller's stream itself is
            // not touched.
            if (!fileStream.CanRead)
            {
                string filePath = fStream.Name;
                fStream = new System.IO.FileStream(filePath, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
            }

            // Parsing always starts at offset 0, whatever the caller's position.
            fStream.Seek(BOF, SeekOrigin.Begin);
            if (fStream != null)
            {
                System.Windows.Markup.ParserContext parserContext = new System.Windows.Markup.ParserContext();
                string dirPath = Path.GetDirectoryName(fStream.Name);
                //to resolve "c:asda.xaml" style URI
                if (!dirPath.EndsWith("\\"))
                {
                    dirPath += "\\";
                }
                // The trailing backslash makes the URI a folder. Without it, relative references
                // resolve against the parent: with base C:\g\Unit~grb, img.png resolves to
                // C:\g\img.png instead of C:\g\Unit~grb\img.png.
                parserContext.BaseUri = new Uri(dirPath);
                return System.Windows.Markup.XamlReader.Load(fStream, parserContext);
            }

            return System.Windows.Markup.XamlReader.Load(fStream);
        }

        /// <summary>
        /// Validates XAML file stream opened in specific ways as Stream
        /// </summary>
        /// <param name="stream">file path to be used for opening a stream</param>
        /// <param name="filePath">file path to be set parser context</param>
        /// <returns>validated object</returns>
        public static Object Validate(Stream stream, string filePath)
        {
            // Here filePath is taken as the base folder, not as the file itself. A null stream or
            // an empty path returns null instead of throwing.
            if (stream == null || string.IsNullOrEmpty(filePath))
            {
                return null;
            }
            // The stream must be seekable. Parsing starts at offset 0.
            stream.Seek(BOF, SeekOrigin.Begin);
            System.Windows.Markup.ParserContext parserContext = new System.Windows.Markup.ParserContext();

            //to resolve "c:asda.xaml" style URI
            if (!filePath.EndsWith("\\"))
            {
                filePath += "\\";
            }
            parserContext.BaseUri = new Uri(filePath);
            return System.Windows.Markup.XamlReader.Load(stream, parserContext);
        }
    }
}
