// Stand-in for the native engineering database libraries: the name and comment of a recipe header.

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper
{
    /// <summary>
    /// Recipe name and comment.
    /// </summary>
    public class RecipeBaseInfo
    {
        public string RecipeName;
        public string RecipeComment;
    }
}
