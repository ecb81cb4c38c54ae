/*
 * Loads the compiled form of a graphic whose header file has the ".lpx" extension. The header path
 * is mapped to its XAML file path, that path's extension is changed to ".baml", and the base class
 * reads and parses that file.
 */
using System;
using System.Windows.Markup;
using System.Windows.Controls;
using System.IO;
using System.Diagnostics.CodeAnalysis;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileSystem;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileLoader
{
    public class FileLoaderCT : FileLoader
    {
        [SuppressMessage("Microsoft.Design",
            "CA1031:DoNotCatchGeneralExceptionTypes")]
        public Object LoadFile(string headerAbsolutePath)
        {
            object output = null;

            string ext = Path.GetExtension(headerAbsolutePath);

            // The comparison ignores case; any other extension returns null instead of throwing.
            if (ext.ToLower().Equals(".lpx"))
            {
                string filePath = FileSystemHelper.GetXamlFilePath(headerAbsolutePath);
                // For example, a XAML path C:\g\plant.xaml becomes C:\g\plant.baml.
                string fileWithEx = Path.ChangeExtension(filePath, ".baml");

                output = LoadBAMLFile(fileWithEx);
            }

            return output;
        }
    }
}
