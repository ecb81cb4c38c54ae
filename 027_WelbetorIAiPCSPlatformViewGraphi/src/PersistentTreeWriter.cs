using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.CustomFormat.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.CustomFormat.Interfaces;
using Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.Services
{
    /// <summary>
    /// Last action of the save chain: writes the persistent tree into the main stream
    /// (Main.bin).
    /// </summary>
    public class PersistentTreeWriter : Action<IWriteContext>
    {
        public override object Execute(IWriteContext param)
        {
            // The stream may hold an earlier save, or have been read to its end: it is rewritten
            // from the start.
            param.Main.SetLength(0);
            CustomBinaryHelper.Save((PersistentObject)param.Persistent, param.Main);
            param.Main.Flush();
            return param.Persistent;
        }
    }
}
