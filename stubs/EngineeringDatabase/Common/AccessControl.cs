// Stand-in for the native user certification of the engineering tools: <PJT>/ACCESS.tsv rows
// (user, program ID, operation ID; '*' matches any) grant operations; a project without that file
// restricts nothing. <PJT>/LOGON.tsv lists the users logged on to the system view.
using System;
using System.Collections.Generic;
using EngineeringProject;

namespace EngineeringDatabase
{
    internal static class AccessControl
    {
        public static uint CheckAccessPermission(uint programID, uint operationID, string project)
        {
            EngProject pjt = EngProject.Find(project);
            if (pjt == null)
            {
                return EdaStatus.NotFound;
            }
            List<string[]> rows = ProjectFolder.ReadRows(pjt.PathOf("ACCESS.tsv"));
            if (rows.Count == 0)
            {
                return EdaStatus.OK;
            }
            foreach (string[] row in rows)
            {
                if (row.Length >= 3 && Matches(row[0], Environment.UserName) && Matches(row[1], programID.ToString()) && Matches(row[2], operationID.ToString()))
                {
                    return EdaStatus.OK;
                }
            }
            return EdaStatus.AccessDenied;
        }

        public static bool IsLogonSystemView()
        {
            EngProject pjt = EngProject.Current;
            if (pjt == null)
            {
                return false;
            }
            foreach (string[] row in ProjectFolder.ReadRows(pjt.PathOf("LOGON.tsv")))
            {
                if (row[0] == Environment.UserName)
                {
                    return true;
                }
            }
            return false;
        }

        private static bool Matches(string pattern, string value)
        {
            return pattern == "*" || pattern == value;
        }
    }
}
