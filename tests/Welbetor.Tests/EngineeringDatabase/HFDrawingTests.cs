/*
 * Renders the header of a print template with VPBKEEdaHFDrawing into a small bitmap and judges the
 * result by sampling pixel brightness. Each test writes PRINT/HFINFO.edf, whose FIELDS section
 * sets header height and border and whose HEADER section lists tab-separated items. DrawHeader
 * then loads that file and draws into a fixed area, and Dark and Row probe where ink fell. The
 * drawing object comes from GetInstance and is shared, so a sheet name set on it carries over to
 * later draws.
 */
using System.Drawing;
using Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper.libbkeeda;
using Xunit;

namespace Welbetor.Tests.EngineeringDatabase
{
    [Collection("EngineeringDatabase")]
    public class HFDrawingTests
    {
        /// <summary>
        /// Draws the header of a template into (15, 15, 120, 30) pt with the page unit in points, on a
        /// 72-dpi bitmap, i.e. pixels 15..135 x 15..45 (libgdiplus lays texts out without the page
        /// unit, so only there do they land where the lines do).
        /// </summary>
        private static bool DrawHeader(Bitmap bitmap, string hfinfo, EngineeringProject project)
        {
            project.Write("PRINT/HFINFO.edf", hfinfo);
            VPBKEEdaHFDrawing hf = VPBKEEdaHFDrawing.GetInstance();
            Assert.True(hf.LoadHFInfo(project.Folder));
            bitmap.SetResolution(72f, 72f);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            using (Font font = new Font(FontFamily.GenericSansSerif, 8f, GraphicsUnit.Point))
            {
                graphics.PageUnit = GraphicsUnit.Point;
                // The clear matters because one test draws twice on the same bitmap, and ink from
                // the first draw must not count for the second.
                graphics.Clear(Color.White);
                return hf.DrawGraphicsHeaderArea(graphics, font, 15, 15, 120, 30, false);
            }
        }

        private static bool Dark(Bitmap bitmap, int x, int y)
        {
            // GetBrightness runs from 0 for black to 1 for white, so a value below 0.5 counts as
            // ink.
            return bitmap.GetPixel(x, y).GetBrightness() < 0.5f;
        }

        [Fact]
        public void HeaderTemplateDrawsItsItemsAndBorderIntoTheArea()
        {
            using (EngineeringProject project = new EngineeringProject())
            using (Bitmap bitmap = new Bitmap(200, 100))
            {
                Assert.True(DrawHeader(bitmap, "[FIELDS]\nHEADER_HEIGHT=20\nHEADER_BORDER=1\n[HEADER]\nLINE\t0\t0.5\t1\t0\tL\t1\t\nTEXT\t0\t0\t1\t0.5\tL\t1\t$(PROJECT)\n", project));
                // The LINE item at relative y 0.5 crosses the area at 15 + 0.5 × 30 = 30, so (75,
                // 30) lies on it. At y 38, x 15 and x 135 are the left and right edges of the
                // area, where the border falls. (145, 30) lies outside the area to the right.
                Assert.True(Dark(bitmap, 75, 30));
                Assert.True(Dark(bitmap, 15, 38));
                Assert.True(Dark(bitmap, 135, 38));
                Assert.False(Dark(bitmap, 75, 40));
                Assert.False(Dark(bitmap, 145, 30));
            }
        }

        [Fact]
        public void HeaderOfHeightZeroDrawsNothing()
        {
            using (EngineeringProject project = new EngineeringProject())
            using (Bitmap bitmap = new Bitmap(200, 100))
            {
                Assert.True(DrawHeader(bitmap, "[FIELDS]\nHEADER_HEIGHT=0\nHEADER_BORDER=1\n[HEADER]\nLINE\t0\t0.5\t1\t0\tL\t1\t\n", project));
                // With HEADER_HEIGHT 0, neither the line nor the border edge is drawn, yet the
                // call still returns true.
                Assert.False(Dark(bitmap, 75, 30));
                Assert.False(Dark(bitmap, 15, 38));
            }
        }

        [Fact]
        public void AFailingItemMakesTheHeaderFailButTheOthersAreDrawn()
        {
            using (EngineeringProject project = new EngineeringProject())
            using (Bitmap bitmap = new Bitmap(200, 100))
            {
                // CIRCLE is the item that fails and makes the result false, while the LINE after
                // it is still drawn at y 30.
                Assert.False(DrawHeader(bitmap, "[FIELDS]\nHEADER_HEIGHT=20\n[HEADER]\nCIRCLE\t0\t0\t1\t1\tL\t1\t\nLINE\t0\t0.5\t1\t0\tL\t1\t\n", project));
                Assert.True(Dark(bitmap, 75, 30));
            }
        }

        [Fact]
        public void ItemTextsShowTheValuesSetForTheirMacros()
        {
            using (EngineeringProject project = new EngineeringProject())
            using (Bitmap bitmap = new Bitmap(200, 100))
            {
                string hfinfo = "[FIELDS]\nHEADER_HEIGHT=20\n[HEADER]\nTEXT\t0\t0\t1\t1\tL\t2\t$(SHEET)\n";
                // With an empty sheet name, row 30 stays blank. After SetSheetName("HHHH") some
                // pixel of that row is dark, so $(SHEET) shows the name set on the shared
                // instance.
                VPBKEEdaHFDrawing.GetInstance().SetSheetName("");
                Assert.True(DrawHeader(bitmap, hfinfo, project));
                Assert.DoesNotContain(true, Row(bitmap, 30));
                VPBKEEdaHFDrawing.GetInstance().SetSheetName("HHHH");
                Assert.True(DrawHeader(bitmap, hfinfo, project));
                Assert.Contains(true, Row(bitmap, 30));
            }
        }

        private static bool[] Row(Bitmap bitmap, int y)
        {
            // Holds one flag per bitmap column, true where that column's pixel in row y is dark.
            bool[] row = new bool[bitmap.Width];
            for (int x = 0; x < bitmap.Width; x++)
            {
                row[x] = Dark(bitmap, x, y);
            }
            return row;
        }
    }
}
