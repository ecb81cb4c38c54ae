// Stand-in for the native engineering database libraries: the detail of a recipe group.

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper
{
    /// <summary>
    /// Recipe group detail.
    /// </summary>
    public class BKERcpGroupDetail
    {
        public string Comment;
    }
}
