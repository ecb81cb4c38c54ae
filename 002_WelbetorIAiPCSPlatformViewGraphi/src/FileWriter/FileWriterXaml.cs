namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileWriter
{
    using System;
    using System.IO;

    /// <summary>
    /// Writes a plain XAML graphic file: the canvas only, with no header and no BAML.
    /// </summary>
    internal class FileWriterXaml : FileWriter
    {
        protected override void DoUnknownOutputFormat(FileStream file, string targetPath)
        {
            if (file == null || string.IsNullOrEmpty(targetPath))
            {
                throw new ArgumentException(Resources.INVALID_ARGUMENTS);
            }
        }

        protected override void DoUnsupportedFile(FileStream file, string targetPath)
        {
            if (file == null || string.IsNullOrEmpty(targetPath))
            {
                throw new ArgumentException(Resources.INVALID_ARGUMENTS);
            }
        }
    }
}
