/*
 * Exporter contract of three bool-returning calls: Open with ExportArgs, Export a BaseActionKey,
 * Close.
 */
namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    interface ICrossReferenceExporter
    {
        bool Open(ExportArgs args);

        bool Export(BaseActionKey key);

        bool Close();
    }
}
