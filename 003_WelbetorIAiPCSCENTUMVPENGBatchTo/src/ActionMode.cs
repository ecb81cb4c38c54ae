/*
 * Public enum of three action modes: Checker, Searcher and All.
 */
namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    public enum ActionMode
    {
        Checker,
        Searcher,
        All
    }
}
