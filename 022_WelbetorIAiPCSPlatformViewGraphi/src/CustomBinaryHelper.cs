/*
 * Static entry points for the binary format. Saving runs an object through Parser to build the
 * intermediate PersistentObject and then hands that to SerializerManager to write. Loading goes
 * straight from the stream to a rebuilt object, optionally with a base uri. Parse exposes the
 * intermediate form without writing anything.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary
{
    using System;
    using System.IO;
    using Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.Exceptions;


    public sealed class CustomBinaryHelper
    {
        public static void Save(object instance, Stream outStream)
        {
            Parser parser = new Parser();
            PersistentObject persistObj = parser.ParseObject(instance);
            SerializerManager.Save(persistObj, outStream);
        }
    
        public static void Save(PersistentObject instance, Stream outStream)
        {
            SerializerManager.Save(instance, outStream);
        }

        /// <summary>
        /// Returns the intermediate tree without serializing it, so it can be inspected, passed to
        /// Diagnostic.Dump or saved later.
        /// </summary>
        public static PersistentObject Parse(object instance)
        {
            Parser parser = new Parser();
            return parser.ParseObject(instance);
        }

        public static object Load(Stream inStream)
        {
            return SerializerManager.LoadInstance(inStream);
        }

		
		/// <summary>
        /// Load the stream with base uri.
        /// </summary>
        /// <param name="inStream"></param>
        /// <param name="baseUri"></param>
        /// <returns></returns>
        public static object Load(Stream inStream, Uri baseUri)
        {
            return SerializerManager.LoadInstance(inStream, baseUri);
        }
    }
}
