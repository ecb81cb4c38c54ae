namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileSystem
{
    using System.Windows.Markup;
    using System.Xml;

    /// <summary>
    /// Turns objects into XAML text and back, as the graphic files hold them.
    /// </summary>
    public static class XamlParser
    {
        /// <summary>
        /// The XAML of the object, with the brush extension markup kept as markup.
        /// </summary>
        public static string Save(object obj)
        {
            return FileSystemHelper.UpdateBrushExtensionNameSpace(XamlWriter.Save(obj));
        }

        /// <summary>
        /// The object the XAML read by the reader describes.
        /// </summary>
        public static object Load(XmlReader reader)
        {
            return XamlReader.Load(reader);
        }
    }
}
