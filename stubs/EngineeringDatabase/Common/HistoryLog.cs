// Stand-in for the native audit-trail and change-history database (history server): records are
// appended to <PJT>/LOG/FDAHIST.log and <PJT>/LOG/CHGHIST.log (TAB rows); the change history also
// keeps a copy of the changed file under <PJT>/HISTORY/<station or COMMON>/. The message-output
// flag is accepted and not used (no message window here); no connection is kept between writes.
using System;
using System.IO;

namespace EngineeringDatabase
{
    internal static class HistoryLog
    {
        public static uint PutAudit(uint functionType, string project, string station, HistRecord record, string path)
        {
            EngProject pjt;
            uint status = Target(project, station, record, out pjt);
            if (status != EdaStatus.OK)
            {
                return status;
            }
            TsvFile.Append(pjt.PathOf("LOG", "FDAHIST.log"), record.Time.ToString("yyyy/MM/dd HH:mm:ss"), functionType.ToString(), station ?? string.Empty, record.UserName, record.OperationID.ToString(), record.ProgramID.ToString(), record.ProgramName, record.Operand, record.Result, record.Comment, path ?? string.Empty);
            return EdaStatus.OK;
        }

        public static uint PutChange(uint functionType, string project, string station, string path, HistRecord record)
        {
            EngProject pjt;
            uint status = Target(project, station, record, out pjt);
            if (status != EdaStatus.OK)
            {
                return status;
            }
            string copy = string.Empty;
            if (path != null)
            {
                if (!File.Exists(path))
                {
                    return EdaStatus.NotFound;
                }
                string folder = pjt.PathOf("HISTORY", station ?? "COMMON");
                Directory.CreateDirectory(folder);
                copy = Path.Combine(folder, Path.GetFileName(path) + "." + DateTime.Now.ToString("yyyyMMddHHmmssfff"));
                File.Copy(path, copy);
            }
            TsvFile.Append(pjt.PathOf("LOG", "CHGHIST.log"), record.Time.ToString("yyyy/MM/dd HH:mm:ss"), functionType.ToString(), station ?? string.Empty, record.OperationID.ToString(), record.ProgramID.ToString(), record.ProgramName, record.Operand, copy);
            return EdaStatus.OK;
        }

        private static uint Target(string project, string station, HistRecord record, out EngProject pjt)
        {
            pjt = EngProject.Find(project);
            if (pjt == null)
            {
                return EdaStatus.NotFound;
            }
            if (station != null && !pjt.HasStation(station))
            {
                return EdaStatus.NotFound;
            }
            if (record == null || !record.IsSet)
            {
                return EdaStatus.NoInfo;
            }
            return EdaStatus.OK;
        }
    }
}
