// Stand-in for the native header/footer macro part CBKEEdaHFMacro (part 010) of the print engine
// object: the Set* values and the expansion of $(NAME) macros in template texts
// (EngineeringDatabase.HFDrawingState).
using System;
using EngineeringDatabase;

namespace Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper
{
    internal unsafe struct CBKEEdaHFMacro
    {
        public static void SetComment(CBKEEdaHFMacro* self, sbyte* value)
        {
            Set(self, "COMMENT", value);
        }

        public static void SetSheetName(CBKEEdaHFMacro* self, sbyte* value)
        {
            Set(self, "SHEET", value);
        }

        public static void SetStationName(CBKEEdaHFMacro* self, sbyte* value)
        {
            Set(self, "STATION", value);
        }

        public static void SetProjectComment(CBKEEdaHFMacro* self, sbyte* value)
        {
            Set(self, "PROJECTCOMMENT", value);
        }

        public static void SetFileName(CBKEEdaHFMacro* self, sbyte* value)
        {
            Set(self, "FILE", value);
        }

        public static void SetFileLastSave(CBKEEdaHFMacro* self, sbyte* value)
        {
            Set(self, "LASTSAVE", value);
        }

        /// <summary>Seconds since 1970-01-01, shown as yyyy/MM/dd HH:mm.</summary>
        public static void SetPrintDate(CBKEEdaHFMacro* self, uint seconds)
        {
            NativeObjects.State<HFDrawingState>(self).SetMacro("PRINTDATE", new DateTime(1970, 1, 1).AddSeconds(seconds).ToString("yyyy/MM/dd HH:mm"));
        }

        public static void SetFrontingPageNo(CBKEEdaHFMacro* self, sbyte* value)
        {
            Set(self, "FRONTPAGE", value);
        }

        public static void SetPageNo(CBKEEdaHFMacro* self, int value)
        {
            NativeObjects.State<HFDrawingState>(self).SetMacro("PAGE", value.ToString());
        }

        public static void SetProjectName(CBKEEdaHFMacro* self, sbyte* value)
        {
            Set(self, "PROJECT", value);
        }

        public static void SetSectionTitle(CBKEEdaHFMacro* self, sbyte* value)
        {
            Set(self, "SECTION", value);
        }

        /// <summary>Writes the text with its macros replaced into buffer (size bytes).</summary>
        public static void ExpandMacro(CBKEEdaHFMacro* self, sbyte* text, sbyte* buffer, int size)
        {
            AnsiText.Write(NativeObjects.State<HFDrawingState>(self).Expand(AnsiText.Read(text) ?? string.Empty), buffer, size);
        }

        private static void Set(CBKEEdaHFMacro* self, string name, sbyte* value)
        {
            NativeObjects.State<HFDrawingState>(self).SetMacro(name, AnsiText.Read(value));
        }
    }
}
