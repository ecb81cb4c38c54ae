using System;
using System.IO;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.Exception;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileWriter;
using Xunit;

namespace Welbetor.Tests.Persistency
{
    /// <summary>
    /// The BAML build refuses what it cannot build before any WPF type is touched (the build itself
    /// needs PresentationFramework, which Mono does not have).
    /// </summary>
    public class BamlBuildEngineTests
    {
        [Fact]
        public void SaveRefusesAMissingXamlFile()
        {
            string missing = Path.Combine(Path.GetTempPath(), "GraphicXaml_" + Guid.NewGuid().ToString("N") + ".xaml");

            Assert.Throws<FileAccessorFileNotFoundException>(() =>
                BAMLBuildEngine.Instance(BuildEngineType.LIGHTWEIGHT).Save(missing, new MemoryStream()));
        }

        [Fact]
        public void SaveRefusesAReadOnlyStream()
        {
            string xaml = Path.Combine(Path.GetTempPath(), "GraphicXaml_" + Guid.NewGuid().ToString("N") + ".xaml");
            File.WriteAllText(xaml, "<Canvas />");
            try
            {
                Assert.Throws<FileAccessorException>(() =>
                    BAMLBuildEngine.Instance(BuildEngineType.LIGHTWEIGHT).Save(xaml, new MemoryStream(new byte[0], false)));
            }
            finally
            {
                File.Delete(xaml);
            }
        }
    }
}
