/*
 * Contract for objects that read and write themselves through binary streams.
 */
using System.IO;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary
{
    public interface IPersistent
    {
        void Read(BinaryReader reader);
        void Write(BinaryWriter writer);
    }
}
