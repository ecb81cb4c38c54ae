using System;
using System.IO;

namespace Welbetor.Tests.EngineeringDatabase
{
    /// <summary>
    /// A small engineering project folder (layout: stubs/EngineeringProject/LAYOUT.md and
    /// stubs/EngineeringDatabase/LAYOUT.md) made in a temporary folder for one test.
    /// </summary>
    internal sealed class EngineeringProject : IDisposable
    {
        public EngineeringProject()
        {
            Root = Path.Combine(Path.GetTempPath(), "EngDbTests", Guid.NewGuid().ToString("N"));
            Folder = Path.Combine(Root, "PJT0001");
            Station = Path.Combine(Folder, "FCS0101");
            Directory.CreateDirectory(Path.Combine(Station, "FUNCTION_BLOCK", "DR0001"));
            Write("STATIONS.txt", "FCS0101\n");
        }

        public string Root { get; private set; }

        public string Folder { get; private set; }

        public string Station { get; private set; }

        /// <summary>Writes a file of the project (path relative to the project folder).</summary>
        public string Write(string relativePath, string text)
        {
            string path = Path.Combine(Folder, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        public string Read(string relativePath)
        {
            return File.ReadAllText(Path.Combine(Folder, relativePath));
        }

        public void Dispose()
        {
            Directory.Delete(Root, true);
        }
    }
}
