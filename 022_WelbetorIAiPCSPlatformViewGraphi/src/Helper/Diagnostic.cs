/*
 * Writes a human-readable UTF-8 text report of a PersistentObject for troubleshooting. The report
 * has four parts in order: the header fields, the numbered string table, the custom type names
 * resolved through that table, and the object tree. The tree is printed recursively, with each
 * object's type name followed by its property names. Nothing is read back from the report.
 */
using System.IO;
using Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary;


namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.Helper
{
    public sealed class Diagnostic
    {
        /// <summary>
        /// Builds a string of count spaces; zero or a negative count gives an empty string.
        /// </summary>
        private static string Space(int count)
        {
            string value = string.Empty;
            while (count-- > 0)
            {
                value += " ";
            }
            return value;
        }

        public static void Dump(PersistentObject persistent, Stream outStream)
        {

            // The writer is flushed but never disposed, so outStream stays open for the caller.
            StreamWriter writer = new StreamWriter(outStream, System.Text.Encoding.UTF8);

            writer.WriteLine("Persistent Object Dumpfile");
            writer.WriteLine();
            writer.WriteLine("Header value");
            writer.WriteLine("-----------------------------------------");
            writer.WriteLine("Version : {0}", persistent.Header.Version);
            writer.WriteLine("Property Field Size: {0}", persistent.Header.PropertyMappingFieldSize);
            writer.WriteLine("Object Field Size: {0}", persistent.Header.ObjectMappingFieldSize);
            writer.WriteLine("Root Offset: {0}", persistent.Header.RootObjectOffset);
            writer.WriteLine("Stringtable Offset: {0}", persistent.Header.StringTableOffset);
            writer.WriteLine("Custom Type Offset: {0}", persistent.Header.TypeMappingOffset);
            writer.WriteLine("Culture ID: {0}", persistent.Header.CultureId);
            writer.WriteLine("File Content Type: {0}", persistent.Header.FileContentType);
            writer.WriteLine("Header Size: {0}", persistent.Header.HeaderSize);
            writer.WriteLine();
            writer.WriteLine("Stringtable entries");
            writer.WriteLine("-----------------------------------------");
            StringTableValue[] stringTable = persistent.Strings.InternalGetStrings();
            // Numbering starts at 1 and counts only non-null entries, so the printed numbers need
            // not match table positions.
            int count = 1;
            foreach (StringTableValue value in stringTable)
            {
                if (value != null)
                {
                    writer.WriteLine("{0} - {1}", count++, value.Value);
                }
            }
            writer.WriteLine();
            writer.WriteLine("Custom Types");
            writer.WriteLine("-----------------------------------------");
            writer.WriteLine();
            // Each raw custom type entry is a string-table index, so the loop prints type names
            // rather than ids.
            int[] cachedTypes = persistent.CustomTypes.GetRawCustomTypes();

            int cachecount = cachedTypes.Length;
            for (int index = 0; index < cachecount; index++)
            {
                writer.WriteLine("{0}", persistent.Strings.GetString(cachedTypes[index]));
            }
            writer.WriteLine();
            writer.WriteLine("Object Tree");
            writer.WriteLine("-----------------------------------------");
            int indent = 0;
            DisplayObjectTree(writer, indent, persistent.Root);
            writer.Flush();
           
        }

        /// <summary>
        /// Prints one object line at the current indent, then its property names three spaces
        /// deeper, and then descends into each property's child objects.
        /// </summary>
        private static void DisplayObjectTree(StreamWriter writer, int indent, ObjectMapping objmapping)
        {
            string spacing = Space(indent);

            // Ids below short.MaxValue are printed as KnownType names; larger ids, such as custom
            // ids from 32768 up, print the stored custom type name.
            if ( objmapping.ObjectTypeId < short.MaxValue)
            {
                KnownType type = (KnownType)objmapping.ObjectTypeId;
                writer.WriteLine("{0}{1}", spacing, type.ToString());
            }
            else
            {
                writer.WriteLine("{0}{1}", spacing, objmapping.CustomTypeName);
            }

            indent += 3;
            spacing = Space(indent);

            foreach (PropertyMapping mapping in objmapping.Properties)
            {
                writer.WriteLine("{0}{1}",spacing,mapping.PropertyName);
                
                if(mapping.Children.Count > 0)
                {
                    indent += 3;
                    foreach (ObjectMapping child in mapping.Children)
                    {
                        DisplayObjectTree(writer, indent, child);
                    }
                }
            }
        }
    }
}
