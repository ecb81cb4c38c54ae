namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper.libbkeeda
{
    public partial class ChxBKEEdaPlantClass
    {
        /// <summary>
        /// Runs the native destructor and frees the block, if one is held; clearing the field
        /// makes a second call do nothing.
        /// </summary>
        private unsafe void Deinitialize()
        {
            CBKEEdaPlantClass* ptr = this.edaPlantClass;
            if (ptr != null)
            {
                Module1.CBKEEdaPlantClass_Destructor(ptr);
                Module1.OperatorDelete(ptr);
                this.edaPlantClass = null;
            }
        }
    }
}
