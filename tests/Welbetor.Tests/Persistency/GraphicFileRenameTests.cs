/*
 * Builds a graphic file Pump.edf with its Pump~edf content folder in a temporary folder.
 * FileRenameHelper.Rename, given only a new base name, must move both to Valve.edf and Valve~edf
 * with their contents. No file or folder under the old names may remain.
 */
using System;
using System.IO;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileRename;
using Xunit;

namespace Welbetor.Tests.Persistency
{
    /// <summary>
    /// Renaming a graphic file renames its header file and its "name~ext" content folder.
    /// </summary>
    public class GraphicFileRenameTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "RenamedGraphicFiles_" + Guid.NewGuid().ToString("N"));

        public GraphicFileRenameTests()
        {
            Directory.CreateDirectory(Path.Combine(folder, "Pump~edf"));
            File.WriteAllText(Path.Combine(folder, "Pump.edf"), "header");
            File.WriteAllText(Path.Combine(Path.Combine(folder, "Pump~edf"), "Main.xaml"), "<Canvas />");
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        [Fact]
        public void RenameMovesHeaderAndContentFolderKeepingTheExtension()
        {
            // The new name has no extension. The .edf of the old path is kept, and the content
            // folder follows as Valve~edf.
            FileRenameHelper.Rename(Path.Combine(folder, "Pump.edf"), "Valve");

            Assert.False(File.Exists(Path.Combine(folder, "Pump.edf")));
            Assert.False(Directory.Exists(Path.Combine(folder, "Pump~edf")));
            Assert.Equal("header", File.ReadAllText(Path.Combine(folder, "Valve.edf")));
            Assert.Equal("<Canvas />", File.ReadAllText(Path.Combine(Path.Combine(folder, "Valve~edf"), "Main.xaml")));
        }
    }
}
