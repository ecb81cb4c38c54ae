using System;
using System.IO;
using System.Text;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary
{
    /// <summary>
    /// SerializerManager provides save and load operations
    /// </summary>
    public class SerializerManager
    {
        /// <summary>
        /// Saves the specified persistent object.
        /// </summary>
        /// <param name="persistentObject">The persistent object.</param>
        /// <param name="stream">The stream.</param>
        public static void Save(PersistentObject persistentObject, Stream stream)
        {
            // The writer is neither disposed nor closed, so the stream stays open and belongs to
            // the caller.
            BinaryWriter writer = new BinaryWriter(stream,Encoding.UTF8);
            persistentObject.Write(writer);
            writer.Flush();
        }

        /// <summary>
        /// Loads an object instance from serialized file
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <returns></returns>
        public static Object LoadInstance(Stream stream)
        {
            return LoadInstance(stream, null);
        }

        /// <summary>
        /// Loads an object instance from serialized file by specified a base Uri
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="baseUri">The base Uri.</param>
        /// <returns></returns>
        public static object LoadInstance(Stream stream, Uri baseUri)
        {
            // Loading first decodes the full persistent object and only then builds the live
            // objects, with baseUri used by the builder.
            PersistentObject persistentObject = LoadPersistentObject(stream);
            var builder = new ObjectBuilder() { BaseUri = baseUri };
            return builder.CreateObject(persistentObject);
        }

        /// <summary>
        /// Loads the persistent object.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <returns></returns>
        public static PersistentObject LoadPersistentObject(Stream stream)
        {
            // The stream is read from its current position, which has to be the start of the
            // header.
            var reader = new BinaryReader(stream, Encoding.UTF8);
            var pm = new PersistentObject();
            pm.Read(reader);
            return pm;
        }
    }
}
