/*
 * Exercises the header of a new graphic file and the accessors of its fields by writing real files
 * into a per-test temporary folder. CreateGraphicFile stamps a fresh header through
 * FileSystemHelper.UpdateHdrInfo, and ReadBytes reads raw fields back at fixed offsets. Each test
 * either pokes bytes into the header and reads them through FileHeaderAccessor, or sets fields
 * through the accessor and checks the bytes.
 */
using System;
using System.IO;
using System.Xml;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.Exception;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileAccessor;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileSystem;
using Xunit;

namespace Welbetor.Tests.Persistency
{
    /// <summary>
    /// The header and default content of a new graphic file and the header fields, through the
    /// parts of part 002 that need no WPF at run time.
    /// </summary>
    public class GraphicFileHeaderTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "GraphicFileHeaders_" + Guid.NewGuid().ToString("N"));

        public GraphicFileHeaderTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Writes a complete header into a new or truncated file. The stream is closed before the
        /// path is returned, so later opens do not clash with it.
        /// </summary>
        private string CreateGraphicFile(string name)
        {
            string path = Path.Combine(folder, name);
            using (FileStream header = new FileStream(path, FileMode.Create, FileAccess.ReadWrite))
            {
                FileSystemHelper.UpdateHdrInfo(header);
            }
            return path;
        }

        /// <summary>
        /// Reads count bytes starting at offset. Callers decode them with BitConverter in the
        /// machine's byte order.
        /// </summary>
        private static byte[] ReadBytes(string path, int offset, int count)
        {
            byte[] bytes = new byte[count];
            using (FileStream stream = File.OpenRead(path))
            {
                stream.Seek(offset, SeekOrigin.Begin);
                stream.Read(bytes, 0, count);
            }
            return bytes;
        }

        [Fact]
        public void NewGraphicFileHasTheVersionedHeaderAndTheDefaultCanvas()
        {
            string path = CreateGraphicFile("Pump.edf");

            // The header alone makes the file 768 bytes long, and re-stamping must keep that
            // length.
            Assert.Equal(768, new FileInfo(path).Length);
            // The object id 0x3000 is what the GE accessor's version check accepts.
            Assert.Equal(new byte[] { 0x30, 0x00 }, FileHeaderAccessor.GetVersionNumber(path));

            string xamlPath = FileSystemHelper.GetXamlFilePath(path);
            // The content folder is the file name with its dot replaced by a tilde, so Pump.edf
            // maps to Pump~edf\Main.xaml.
            Assert.Equal(folder + "\\Pump~edf\\Main.xaml", xamlPath);
            // The canvas goes to a separate Main.xaml in the test folder rather than to the path
            // asserted above, so no content folder has to be created.
            string canvasPath = Path.Combine(folder, "Main.xaml");
            using (FileStream xaml = new FileStream(canvasPath, FileMode.Create, FileAccess.ReadWrite))
            {
                FileSystemHelper.UpdateDefaultCanvas(xaml, FileSystemHelper.GetDefaultCanvas());
            }
            XmlDocument canvas = new XmlDocument();
            canvas.Load(canvasPath);
            Assert.Equal("Canvas", canvas.DocumentElement.LocalName);
            Assert.Equal("Canvas0", canvas.DocumentElement.GetAttribute("ComponentProperties.Name",
                "clr-namespace:Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;assembly=Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer"));
        }

        [Fact]
        public void StampingAnExistingHeaderKeepsItsCreatedDate()
        {
            string path = CreateGraphicFile("Pump.edf");
            using (FileStream header = new FileStream(path, FileMode.Open, FileAccess.ReadWrite))
            {
                // A created date is planted at 0x30 before re-stamping. Afterwards it must
                // survive, while the field at 0x34 is rewritten with a different value.
                header.Seek(0x30, SeekOrigin.Begin);
                header.Write(BitConverter.GetBytes((uint)12345), 0, 4);
                FileSystemHelper.UpdateHdrInfo(header);
            }

            Assert.Equal(12345u, BitConverter.ToUInt32(ReadBytes(path, 0x30, 4), 0));
            Assert.NotEqual(12345u, BitConverter.ToUInt32(ReadBytes(path, 0x34, 4), 0));
            Assert.Equal(768, new FileInfo(path).Length);
        }

        [Fact]
        public void WindowCommentIsStoredInTwentyFourBytes()
        {
            string path = CreateGraphicFile("Pump.edf");
            FileHeaderAccessor accessor = FileHeaderAccessor.GetInstance();

            accessor.SetWindowComment(path, "Pump area");
            Assert.Equal("Pump area", accessor.RetrieveWindowComment(path));

            accessor.SetWindowComment(path, "Feed pump area of the east unit");
            // The comment field holds 24 bytes, so a 31-character comment comes back as its first
            // 24 characters: "Feed pump area of the ea".
            Assert.Equal("Feed pump area of the ea", accessor.RetrieveWindowComment(path));
        }

        [Fact]
        public void ShorterWindowCommentReplacesTheWholeField()
        {
            string path = CreateGraphicFile("Pump.edf");
            FileHeaderAccessor accessor = FileHeaderAccessor.GetInstance();

            accessor.SetWindowComment(path, "Feed pump area of the east unit");
            // If the whole field were not cleared, the tail of the earlier, longer comment would
            // remain after "Pump area".
            accessor.SetWindowComment(path, "Pump area");
            Assert.Equal("Pump area", accessor.RetrieveWindowComment(path));
        }

        [Fact]
        public void WindowTypeAndRefreshRateAreStoredInTheirHeaderCodes()
        {
            string path = CreateGraphicFile("Pump.edf");
            using (FileStream header = new FileStream(path, FileMode.Open, FileAccess.ReadWrite))
            {
                FileHeaderAccessor.SetWindowType(header, FileHeaderAccessor.WindowType.Overview);
                // Overview is stored as code 1 in the two bytes at 0x148. A rate given as 5 is
                // stored as 5000, a factor of 1000, in the four bytes at 0x33c.
                FileHeaderAccessor.SetRefreshRate(header, 5);
            }
            Assert.Equal((ushort)1, BitConverter.ToUInt16(ReadBytes(path, 0x148, 2), 0));
            Assert.Equal(5000u, BitConverter.ToUInt32(ReadBytes(path, 0x33c, 4), 0));

            using (FileStream header = new FileStream(path, FileMode.Open, FileAccess.ReadWrite))
            {
                FileHeaderAccessor.SetWindowType(header, FileHeaderAccessor.WindowType.Graphic);
                // Only the value left by the last call is read back: setting Other after Graphic
                // leaves 0 in the field.
                FileHeaderAccessor.SetWindowType(header, FileHeaderAccessor.WindowType.Other);
            }
            Assert.Equal((ushort)0, BitConverter.ToUInt16(ReadBytes(path, 0x148, 2), 0));
        }

        [Fact]
        public void HelpNumberAndLinkPartCommentAreReadFromTheHeader()
        {
            string path = CreateGraphicFile("Part.lpx");
            using (FileStream header = new FileStream(path, FileMode.Open, FileAccess.ReadWrite))
            {
                // Offset 318 holds the two-byte help number, and 0x248 starts the ASCII link part
                // comment. The rest of the header stays as stamped.
                header.Seek(318, SeekOrigin.Begin);
                header.Write(BitConverter.GetBytes((ushort)42), 0, 2);
                header.Seek(0x248, SeekOrigin.Begin);
                byte[] comment = System.Text.Encoding.ASCII.GetBytes("Valve part");
                header.Write(comment, 0, comment.Length);
            }

            Assert.Equal((ushort)42, FileHeaderAccessor.GetInstance().RetrieveHelpNum(path));
            Assert.Equal("Valve part", FileHeaderAccessor.GetLinkPartComment(path));
            // A missing file yields an empty comment rather than an exception, unlike
            // RetrieveWindowComment in the last test.
            Assert.Equal(string.Empty, FileHeaderAccessor.GetLinkPartComment(Path.Combine(folder, "None.lpx")));
        }

        [Fact]
        public void LinkPartCommentOfAFileEndingBeforeTheCommentIsEmpty()
        {
            string path = Path.Combine(folder, "Short.lpx");
            // A 0x100-byte file ends before the comment offset 0x248, and that case must also read
            // as empty.
            File.WriteAllBytes(path, new byte[0x100]);

            Assert.Equal(string.Empty, FileHeaderAccessor.GetLinkPartComment(path));
        }

        [Fact]
        public void HeaderFieldsOfAMissingFileAreRefused()
        {
            Assert.Throws<FileAccessorArgumentException>(
                () => FileHeaderAccessor.GetInstance().RetrieveWindowComment(Path.Combine(folder, "None.edf")));
        }
    }
}
