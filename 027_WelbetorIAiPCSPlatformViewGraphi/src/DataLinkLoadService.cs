using System.IO;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.CustomFormat.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.CustomFormat.Interfaces;
using Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.Services
{
    /// <summary>
    /// Load service of the data-link stream (DataLink.bin): puts the data-link file data saved
    /// there (the collection the run-time data accessor reads) into the context's DataLink; an
    /// empty stream gives null.
    /// </summary>
    public class DataLinkLoadService : LoadService<IReadContext>
    {
        public override object Execute(IReadContext param)
        {
            Stream stream = param.DataLinkStream;
            param.DataLink = null;
            if (stream.Length > 0)
            {
                stream.Seek(0, SeekOrigin.Begin);
                param.DataLink = CustomBinaryHelper.Load(stream, param.BaseUri);
            }
            return param.DataLink;
        }
    }
}
