/*
 * Public enum of thirteen node display states: None, five Search states ending in Complete or
 * Exception, and seven Check states ending in Success, Warning, Error or Exception.
 */
namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    public enum NodeDisplayStatusType
    {
        None,
        SearchComplete,
        SearchReserve,
        SearchException,
        SearchWaiting,
        SearchRunning,
        CheckSuccess,
        CheckReserve,
        CheckWarning,
        CheckError,
        CheckException,
        CheckWaiting,
        CheckRunning
    }
}
