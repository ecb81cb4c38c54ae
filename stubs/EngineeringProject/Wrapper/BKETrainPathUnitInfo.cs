// Stand-in for the native engineering database libraries: one train path of a recipe group.

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper
{
    /// <summary>
    /// A train path of a recipe group and the unit instruments along it.
    /// </summary>
    public class BKETrainPathUnitInfo
    {
        public string strTrain;
        public string strPath;
        public string[] aryUnit;
    }
}
