// Stand-in for the native matrix table reader (CBKEFcsMatrixEpa): the block-status and
// status-change table numbers of a matrix are the fields BLKSTS_TABLE and STSCHG_TABLE of its
// matrix file: <PJT>/Common/MATRIX/<MX>.edf for the project file type, or, for the FCS file type,
// <PJT>/<FCS>/MATRIX/<MX>.edf of the current station (FcsDatabase), where the matrix must be
// listed in <FCS>/MATRIX.txt.
using EngineeringProject;

namespace EngineeringDatabase
{
    internal static class MatrixTables
    {
        public static uint GetTableNumber(bool fromFcs, string matrix, out ushort blkSts, out ushort stsChg)
        {
            blkSts = 0;
            stsChg = 0;
            if (string.IsNullOrEmpty(matrix))
            {
                return EdaStatus.InvalidArgument;
            }
            EngProject pjt = EngProject.Current;
            if (pjt == null)
            {
                return EdaStatus.NoProject;
            }
            string path;
            if (fromFcs)
            {
                string station = FcsDatabase.CurrentStation;
                if (station == null)
                {
                    return EdaStatus.NotOpen;
                }
                bool assigned = false;
                foreach (string[] row in ProjectFolder.ReadRows(pjt.PathOf(station, "MATRIX.txt")))
                {
                    assigned |= row[0] == matrix;
                }
                if (!assigned)
                {
                    return EdaStatus.NotFound;
                }
                path = pjt.PathOf(station, "MATRIX", matrix + ".edf");
            }
            else
            {
                path = pjt.PathOf("Common", "MATRIX", matrix + ".edf");
            }
            EdfFile edf = EdfFile.Read(path);
            if (edf == null)
            {
                return EdaStatus.NotFound;
            }
            ushort blk, chg;
            if (!ushort.TryParse(edf.Field("BLKSTS_TABLE", null), out blk) || !ushort.TryParse(edf.Field("STSCHG_TABLE", null), out chg))
            {
                return EdaStatus.NoInfo;
            }
            blkSts = blk;
            stsChg = chg;
            return EdaStatus.OK;
        }
    }
}
