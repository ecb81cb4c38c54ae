// Stand-in for the native engineering database libraries: which matrices a matrix list holds.
namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper
{
    /// <summary>
    /// Which matrices a matrix list holds: all, or only signal matrices (field MODE=SIGNAL).
    /// </summary>
    public enum MatrixMode
    {
        All,
        Signal
    }
}
