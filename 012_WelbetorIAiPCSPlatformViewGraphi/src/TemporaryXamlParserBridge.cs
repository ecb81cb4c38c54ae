// TEMPORARY (issue 5): lets part 012 compile until part 002 (which holds XamlParser) builds;
// removed as soon as 012 references 002.
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileSystem
{
    internal static class XamlParser
    {
        public static string Save(object obj)
        {
            return System.Windows.Markup.XamlWriter.Save(obj);
        }

        public static object Load(System.Xml.XmlReader reader)
        {
            return System.Windows.Markup.XamlReader.Load(reader);
        }
    }
}
