using System;
using System.IO;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.GrFileRevUpEngine
{
    /// <summary>
    /// Copies a graphic file (its header file and its "name~ext" content folder) into a folder of
    /// its own under a root folder, so that the copy can be read and removed without touching the
    /// original.
    /// </summary>
    public class GraphicFileCopier
    {
        private readonly string rootFolder;

        public GraphicFileCopier(string rootFolder)
        {
            this.rootFolder = rootFolder;
        }

        /// <summary>
        /// Copies the graphic file and gives the path of the copy.
        /// </summary>
        public string Copy(string srcFilePath)
        {
            string copyFolder = Path.Combine(rootFolder, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(copyFolder);

            string copiedFilePath = Path.Combine(copyFolder, Path.GetFileName(srcFilePath));
            File.Copy(srcFilePath, copiedFilePath, true);
            File.SetAttributes(copiedFilePath, FileAttributes.Normal);

            string extension = Path.GetExtension(srcFilePath);
            string contentFolderName = Path.GetFileNameWithoutExtension(srcFilePath) + extension.Replace(".", "~");
            string srcContentFolder = Path.Combine(Path.GetDirectoryName(srcFilePath), contentFolderName);
            if (Directory.Exists(srcContentFolder))
            {
                CopyFolder(srcContentFolder, Path.Combine(copyFolder, contentFolderName));
            }

            return copiedFilePath;
        }

        private static void CopyFolder(string srcFolder, string destFolder)
        {
            Directory.CreateDirectory(destFolder);
            foreach (string file in Directory.GetFiles(srcFolder))
            {
                string destFile = Path.Combine(destFolder, Path.GetFileName(file));
                File.Copy(file, destFile, true);
                File.SetAttributes(destFile, FileAttributes.Normal);
            }
            foreach (string folder in Directory.GetDirectories(srcFolder))
            {
                CopyFolder(folder, Path.Combine(destFolder, Path.GetFileName(folder)));
            }
        }
    }
}
