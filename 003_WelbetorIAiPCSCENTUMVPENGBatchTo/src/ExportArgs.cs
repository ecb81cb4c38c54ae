/*
 * Bundles export settings: target folder, a date-time folder flag and that folder's name format.
 */
namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    struct ExportArgs
    {
        public string ExportFolder;
        public bool CreateDateTimeFolder;
        public string DateTimeFolderNameFormat;
    }
}
