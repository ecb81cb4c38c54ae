/*
 * Public run states, listed as Preparing, Start, Stopping and End.
 */
namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    public enum RunStatus
    {
        Preparing,
        Start,
        Stopping,
        End
    }
}
