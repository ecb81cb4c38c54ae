/*
 * Internal key category of None, Checker or Searcher; None is the default value.
 */
namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    enum KeyCategory
    {
        None,
        Checker,
        Searcher
    }
}
