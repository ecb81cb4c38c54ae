/*
 * Feeds XAML strings with image references to ImageDeepCopier.UpdateImageSource and inspects the
 * returned XAML with XPath in the WPF presentation namespace. Local image files are written to a
 * per-test temporary folder and referenced by file URIs. The copier is given a root folder,
 * creates a folder of its own inside it and puts the copies there.
 */
using System;
using System.IO;
using System.Xml;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileWriter;
using Xunit;

namespace Welbetor.Tests.Persistency
{
    /// <summary>
    /// Image re-pointing: the images a graphic's XAML refers to are copied into a folder of the
    /// copier's own and the XAML is pointed at the copies.
    /// </summary>
    public class ImageDeepCopierTests : IDisposable
    {
        private const string Presentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";

        private readonly string folder = Path.Combine(Path.GetTempPath(), "GraphicImages_" + Guid.NewGuid().ToString("N"));

        public ImageDeepCopierTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Writes the content into a file of that name and returns its absolute file URI, the form
        /// a Source attribute holds.
        /// </summary>
        private string Image(string name, string content)
        {
            string path = Path.Combine(folder, name);
            File.WriteAllText(path, content);
            return new Uri(path).AbsoluteUri;
        }

        [Fact]
        public void ReferencedImagesAreCopiedOnceAndTheXamlPointsAtTheCopies()
        {
            string pump = Image("pump.png", "pump");
            string texture = Image("Texture_steel.png", "steel");
            string xaml = "<Canvas xmlns=\"" + Presentation + "\">" +
                "<Image Source=\"" + pump + "\" /><Image Source=\"" + pump + "\" /><Image Source=\"" + texture + "\" />" +
                "<Rectangle><Rectangle.Fill><ImageBrush ImageSource=\"" + pump + "\" /></Rectangle.Fill></Rectangle>" +
                "</Canvas>";
            string root = Path.Combine(folder, "copies");
            Directory.CreateDirectory(root);

            XmlDocument result = new XmlDocument();
            result.LoadXml(new ImageDeepCopier(root).UpdateImageSource(xaml));

            XmlNamespaceManager ns = new XmlNamespaceManager(result.NameTable);
            ns.AddNamespace("p", Presentation);
            XmlNodeList sources = result.SelectNodes("//p:BitmapImage/@UriSource", ns);
            // Three Image elements and one ImageBrush give four BitmapImage UriSource attributes.
            // No Image keeps a Source attribute afterwards.
            Assert.Equal(4, sources.Count);
            string copy = sources[0].Value;
            // The first copy sits in the single folder the copier made under root. It is named
            // 1.png rather than keeping the name pump.png.
            Assert.Equal(Path.Combine(Directory.GetDirectories(root)[0], "1.png"), copy);
            Assert.Equal("pump", File.ReadAllText(copy));
            // pump.png is referenced three times but copied once: the second Image and the
            // ImageBrush point at the same copy.
            Assert.Equal(copy, sources[1].Value);
            // A file named Texture_steel.png keeps its name in the copy, unlike pump.png.
            Assert.Equal("Texture_steel.png", Path.GetFileName(sources[2].Value));
            Assert.Equal("steel", File.ReadAllText(sources[2].Value));
            Assert.Equal(copy, sources[3].Value);
            Assert.Empty(result.SelectNodes("//p:Image[@Source]", ns));
        }

        [Fact]
        public void ImagesWithoutALocalFileAreLeftAsTheyAre()
        {
            string xaml = "<Canvas xmlns=\"" + Presentation + "\">" +
                "<Image /><Image><Image.Source><BitmapImage UriSource=\"http://example.com/pump.png\" /></Image.Source></Image>" +
                "<Rectangle><Rectangle.Fill><ImageBrush /></Rectangle.Fill></Rectangle>" +
                "</Canvas>";
            string root = Path.Combine(folder, "copies");
            Directory.CreateDirectory(root);

            XmlDocument result = new XmlDocument();
            result.LoadXml(new ImageDeepCopier(root).UpdateImageSource(xaml));

            XmlNamespaceManager ns = new XmlNamespaceManager(result.NameTable);
            ns.AddNamespace("p", Presentation);
            Assert.Equal("http://example.com/pump.png", result.SelectSingleNode("//p:BitmapImage/@UriSource", ns).Value);
            Assert.Empty(result.SelectNodes("//p:Image[@Source]", ns));
            // The copier still creates its folder, but with no local file to copy it stays empty.
            // The remote UriSource is kept as written.
            Assert.Empty(Directory.GetFiles(Directory.GetDirectories(root)[0]));
        }
    }
}
