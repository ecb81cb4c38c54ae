// Stand-in for the native engineering database libraries: the equipment requirement of one unit recipe.
using System.Collections.Generic;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper
{
    /// <summary>
    /// The unit instruments a unit recipe may run on.
    /// </summary>
    public class BKEInstrumentRequirementUnit
    {
        public int UnitRecipeNo;
        public List<string> UnitInstNameList;
    }
}
