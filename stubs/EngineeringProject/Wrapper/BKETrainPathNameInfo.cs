// Stand-in for the native engineering database libraries: one train/path pair named by a recipe.

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper
{
    /// <summary>
    /// A train and path named by a recipe header.
    /// </summary>
    public class BKETrainPathNameInfo
    {
        public string TrainName;
        public string PathName;
    }
}
