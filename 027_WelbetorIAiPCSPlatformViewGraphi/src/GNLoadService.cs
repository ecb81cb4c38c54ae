using System.IO;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.CustomFormat.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.CustomFormat.Interfaces;
using Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.Services
{
    /// <summary>
    /// Load service of the generic-name stream (GenericName.bin): puts the generic-name table
    /// saved there into the context's GenericName; an empty stream gives null.
    /// </summary>
    public class GNLoadService : LoadService<IReadContext>
    {
        public override object Execute(IReadContext param)
        {
            Stream stream = param.GenericNameStream;
            param.GenericName = null;
            if (stream.Length > 0)
            {
                stream.Seek(0, SeekOrigin.Begin);
                param.GenericName = CustomBinaryHelper.Load(stream, param.BaseUri);
            }
            return param.GenericName;
        }
    }
}
