namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileRename
{
    using System;
    using System.IO;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileSystem;

    /// <summary>
    /// Renames a graphic file: its header file and its "name~ext" content folder.
    /// </summary>
    public static class FileRenameHelper
    {
        /// <summary>
        /// Renames the graphic file at <paramref name="path"/>. A new name without a folder stays
        /// in the file's folder; a new name without an extension keeps the file's extension.
        /// </summary>
        public static void Rename(string path, string newName)
        {
            if (string.IsNullOrEmpty(path) || string.IsNullOrEmpty(newName))
            {
                throw new ArgumentException(Resources.NULL_EMPTY_ARGUMENTS);
            }

            string newPath = Path.IsPathRooted(newName) ? newName : Path.Combine(Path.GetDirectoryName(path), newName);
            if (!Path.HasExtension(newPath))
            {
                newPath += Path.GetExtension(path);
            }

            if (FileSystemHelper.IsThisXamlFile(path))
            {
                File.Move(path, newPath);
                return;
            }

            string contentFolder = FileSystemHelper.GetGraphicFileSubDir(path);
            string newContentFolder = FileSystemHelper.GetGraphicFileSubDir(newPath);
            File.Move(path, newPath);
            if (Directory.Exists(contentFolder))
            {
                Directory.Move(contentFolder, newContentFolder);
            }
        }
    }
}
