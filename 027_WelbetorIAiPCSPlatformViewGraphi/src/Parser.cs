using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.CustomFormat.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.CustomFormat.Interfaces;
using Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.Services
{
    /// <summary>
    /// Turns the canvas into its persistent tree, put into the context's Persistent for the
    /// services after it and the tree writer.
    /// </summary>
    public class Parser : Service<IWriteContext>
    {
        public override object Execute(IWriteContext param)
        {
            param.Persistent = CustomBinaryHelper.Parse(param.Root);
            return ExecuteNext(param);
        }
    }
}
