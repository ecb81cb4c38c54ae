// Stand-in for the native audit-trail and change-history log objects (CBKEFDAHistLog,
// CBKECHGHistLog): the record SetData fills and PutLogAndFile writes.
using System;

namespace EngineeringDatabase
{
    internal class HistRecord
    {
        public bool IsSet { get; private set; }

        public uint OperationID { get; private set; }

        public ushort ProgramID { get; private set; }

        public string ProgramName { get; private set; }

        public string Operand { get; private set; }

        public string Result { get; private set; }

        public string Comment { get; private set; }

        public string UserName { get; private set; }

        public DateTime Time { get; private set; }

        public uint Set(uint operationID, ushort programID, string programName, string operand, string result, string comment, bool setUserName)
        {
            if (programName == null)
            {
                return EdaStatus.InvalidArgument;
            }
            OperationID = operationID;
            ProgramID = programID;
            ProgramName = programName;
            Operand = operand ?? string.Empty;
            Result = result ?? string.Empty;
            Comment = comment ?? string.Empty;
            UserName = setUserName ? Environment.UserName : string.Empty;
            Time = DateTime.Now;
            IsSet = true;
            return EdaStatus.OK;
        }
    }
}
