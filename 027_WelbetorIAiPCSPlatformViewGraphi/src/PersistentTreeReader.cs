using System.IO;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.CustomFormat.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.CustomFormat.Interfaces;
using Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.Services
{
    /// <summary>
    /// Reads the persistent tree of the main stream (Main.bin) into the context's Persistent,
    /// for the object builder after it.
    /// </summary>
    public class PersistentTreeReader : Service<IReadContext>
    {
        public override object Execute(IReadContext param)
        {
            param.Main.Seek(0, SeekOrigin.Begin);
            param.Persistent = SerializerManager.LoadPersistentObject(param.Main);
            return ExecuteNext(param);
        }
    }
}
