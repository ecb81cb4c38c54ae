// Stand-in for the native input column record of a drawing instruction's INST data (part 011).
namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper
{
    internal unsafe struct CBKEColData
    {
        public int type;

        public int dataID;

        public int dataIndex;

        public int maxLen;

        public double max;

        public double min;

        public int cmbDataFnc;

        public int checkFnc;

        public sbyte* checkFncParm;

        public sbyte* title;

        public int titleIDCount;

        public int* titleIDs;

        public int comboCount;

        public sbyte** comboItems;
    }
}
