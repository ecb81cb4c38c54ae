// Stand-in for the station side of the operator station's operation database, which can't be
// had here: it loads the trend tag definitions that the native OdTrTagDef query answers from
// (OdbhTrendDefinitions.cs), as the station does from its engineering data.
using System;
using System.Runtime.InteropServices;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH;

namespace StationRuntime
{
    public static class OperationDatabase
    {
        /// <summary>Loads one trend tag definition into the station's table.</summary>
        public static unsafe void AddTrendTagDefinition(OdtTrTagDef definition)
        {
            // OdtTrTagDef is laid out as the native record.
            _OdtTrTagDef d;
            Marshal.StructureToPtr(definition, (IntPtr)(&d), false);
            Module1.AddTrTagDef(d);
        }
    }
}
