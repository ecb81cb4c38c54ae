using System;
using System.IO;
using System.Windows.Baml2006;
using System.Xaml;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.Exception;
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileLoader
{
    /// <summary>
    /// Baml load class
    /// Compatible with Framework 4
    /// </summary>
    public static class BamlReaderNet4
    {
        /// <summary>       
        /// Load graphic file(.baml format)
        /// </summary>
        /// <param name="stream">File stream</param>
        /// <param name="baseUri">Base URI</param>
        /// <returns>XAML content</returns>
        /// <exception cref="FileAccessorArgumentException">Thrown when input value is empty</exception>
        /// <exception cref="FileAccessorException">Thrown when there is lack of consistency</exception>
        public static object Load(Stream stream, Uri baseUri)
        {
            if (stream == null || baseUri == null)
            {
                throw new FileAccessorArgumentException(Resources.BAML_NULL);
            }
            try
            {
                // BaseUri is what relative references inside the BAML resolve against.
                Baml2006Reader reader = new Baml2006Reader(stream, new XamlReaderSettings { BaseUri = baseUri });

                // The writer must share the reader's schema context so that types resolved while
                // reading are the same ones the writer instantiates.
                XamlObjectWriter xamlWriter = new XamlObjectWriter(reader.SchemaContext);

                // Copy every node in order; Result is only complete once the root object has been
                // closed.
                while (reader.Read())
                {
                    xamlWriter.WriteNode(reader);
                }

                // Return deserialized content
                return xamlWriter.Result;
            }
            catch (System.Exception e)
            {
                // Any failure becomes FileAccessorException carrying only the stack trace after
                // ";", not the original message or type.
                throw new FileAccessorException(Resources.BAML_LOAD_FAIL + ";" + e.StackTrace);
            }
        }
    }
}
