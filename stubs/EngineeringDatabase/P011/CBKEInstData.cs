// Stand-in for the native INST data record of one drawing instruction (part 011), as the schema
// reader hands it out (EngineeringDatabase.DrawSchema): default flag, the INST option values and
// the input columns.
namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper
{
    internal unsafe struct CBKEInstData
    {
        public int defaultInf;

        public int instCount;

        public sbyte** insts;

        public int colCount;

        public CBKEColData* cols;
    }
}
