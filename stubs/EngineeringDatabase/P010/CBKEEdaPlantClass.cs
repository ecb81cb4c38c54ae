// Stand-in for the native plant hierarchy object CBKEEdaPlantClass (part 010); state in
// EngineeringDatabase.PlantHierarchy.
using EngineeringDatabase;

namespace Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper
{
    internal unsafe struct CBKEEdaPlantClass
    {
        public static uint Open(CBKEEdaPlantClass* self, sbyte* project, uint nMode)
        {
            return NativeObjects.State<PlantHierarchy>(self).Open(AnsiText.Read(project));
        }

        public static uint Close(CBKEEdaPlantClass* self)
        {
            return NativeObjects.State<PlantHierarchy>(self).Close();
        }
    }
}
