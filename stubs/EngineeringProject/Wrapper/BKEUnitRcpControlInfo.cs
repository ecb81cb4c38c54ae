// Stand-in for the native engineering database libraries: one unit recipe entry of a recipe header.

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper
{
    /// <summary>
    /// The comment of one unit recipe.
    /// </summary>
    public class BKEUnitRcpControlInfo
    {
        public string UnitRecipeComment;
    }
}
