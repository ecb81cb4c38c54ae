using System.Windows.Controls;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.CustomFormat.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.CustomFormat.Interfaces;
using Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.Services
{
    /// <summary>
    /// Innermost action of the load chain: builds the canvas from the persistent tree the reader
    /// put into the context, resolving relative references against the context's BaseUri.
    /// </summary>
    public class ObjectBuilder : Action<IReadContext>
    {
        public override object Execute(IReadContext param)
        {
            CustomBinary.ObjectBuilder builder = new CustomBinary.ObjectBuilder();
            builder.BaseUri = param.BaseUri;
            param.Root = (Canvas)builder.CreateObject((PersistentObject)param.Persistent);
            return param.Root;
        }
    }
}
