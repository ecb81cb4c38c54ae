// Stand-in for the native print header/footer engine (CBKEEdaHFDrawing with its macro part
// CBKEEdaHFMacro and templates CBKEEdaHFTemplate): LoadHFInfo reads <PJT>/PRINT/HFINFO.edf
// ([FIELDS] HEADER_HEIGHT, FOOTER_HEIGHT, HEADER_HEIGHT_LANDSCAPE, FOOTER_HEIGHT_LANDSCAPE (mm,
// landscape defaults to the portrait value), HEADER_BORDER, FOOTER_BORDER, DATA_AREA_BORDER,
// COMPATIBLE (1/0); sections [HEADER], [FOOTER], optional [HEADER_LANDSCAPE], [FOOTER_LANDSCAPE]
// with rows kind (TEXT|LINE|BOX), left, top, width, height (fractions of the area), align
// (L|C|R), font scale, text with macros $(NAME)) and builds each template as a native list:
// template +8 border flag (int), +20 first node, +28 item count; node +0 next node, +8 item
// (CBKEEdaHFTemplateItem). The Set* macro values replace $(PROJECT), $(PROJECTCOMMENT),
// $(STATION), $(SHEET), $(SECTION), $(COMMENT), $(FILE), $(LASTSAVE), $(PRINTDATE), $(PAGE),
// $(FRONTPAGE) in item texts.
using System;
using System.Collections.Generic;
using System.Globalization;
using EngineeringProject;
using Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper;

namespace EngineeringDatabase
{
    internal sealed unsafe class HFDrawingState : IDisposable
    {
        private readonly Dictionary<string, string> macros = new Dictionary<string, string>();

        private readonly List<IntPtr> blocks = new List<IntPtr>();

        private readonly CBKEEdaHFTemplate*[] templates = new CBKEEdaHFTemplate*[4];

        private readonly double[] heights = new double[4];

        public bool Compatible { get; private set; }

        public bool DataAreaBorder { get; private set; }

        public uint Load(string project)
        {
            EngProject pjt = EngProject.Open(project);
            EdfFile edf = pjt == null ? null : EdfFile.Read(pjt.PathOf("PRINT", "HFINFO.edf"));
            if (edf == null)
            {
                return 0u;
            }
            Dispose();
            macros["PROJECT"] = pjt.Name;
            Compatible = edf.Number("COMPATIBLE", 0) == 1;
            DataAreaBorder = edf.Number("DATA_AREA_BORDER", 0) == 1;
            string[] names = { "HEADER", "FOOTER" };
            for (int i = 0; i < 4; i++)
            {
                string name = names[i % 2];
                bool landscape = i >= 2;
                heights[i] = landscape ? edf.Number(name + "_HEIGHT_LANDSCAPE", edf.Number(name + "_HEIGHT", 0)) : edf.Number(name + "_HEIGHT", 0);
                List<string[]> rows = edf.Rows(landscape && edf.Rows(name + "_LANDSCAPE").Count > 0 ? name + "_LANDSCAPE" : name);
                templates[i] = Build(rows, edf.Number(name + "_BORDER", 0) == 1);
            }
            return 1u;
        }

        /// <summary>Index of a template: header/footer, portrait/landscape.</summary>
        public CBKEEdaHFTemplate* Template(bool footer, bool landscape)
        {
            return templates[(footer ? 1 : 0) + (landscape ? 2 : 0)];
        }

        public double Height(bool footer, bool landscape)
        {
            return heights[(footer ? 1 : 0) + (landscape ? 2 : 0)];
        }

        public void SetMacro(string name, string value)
        {
            macros[name] = value ?? string.Empty;
        }

        /// <summary>The text with every known $(NAME) replaced by its value.</summary>
        public string Expand(string text)
        {
            foreach (KeyValuePair<string, string> macro in macros)
            {
                text = text.Replace("$(" + macro.Key + ")", macro.Value);
            }
            return text;
        }

        public void Dispose()
        {
            foreach (IntPtr block in blocks)
            {
                NativeObjects.Free((void*)block);
            }
            blocks.Clear();
            for (int i = 0; i < 4; i++)
            {
                templates[i] = null;
            }
        }

        private CBKEEdaHFTemplate* Build(List<string[]> rows, bool border)
        {
            CBKEEdaHFTemplate* template = (CBKEEdaHFTemplate*)Keep(sizeof(CBKEEdaHFTemplate));
            *(int*)((byte*)template + 8) = border ? 1 : 0;
            void** link = (void**)((byte*)template + 20);
            int count = 0;
            foreach (string[] row in rows)
            {
                if (row.Length < 8)
                {
                    continue;
                }
                byte* node = (byte*)Keep(8 + sizeof(CBKEEdaHFTemplateItem));
                CBKEEdaHFTemplateItem* item = (CBKEEdaHFTemplateItem*)(node + 8);
                item->kind = row[0] == "TEXT" ? 0 : row[0] == "LINE" ? 1 : row[0] == "BOX" ? 2 : -1;
                item->left = Float(row[1]);
                item->top = Float(row[2]);
                item->width = Float(row[3]);
                item->height = Float(row[4]);
                item->align = row[5] == "C" ? 1 : row[5] == "R" ? 2 : 0;
                item->fontScale = Float(row[6]);
                AnsiText.Write(row[7], item->text, CBKEEdaHFTemplateItem.TextSize);
                *link = node;
                link = (void**)node;
                count++;
            }
            *(int*)((byte*)template + 28) = count;
            return template;
        }

        private void* Keep(int size)
        {
            void* block = NativeObjects.Allocate((ulong)size);
            blocks.Add((IntPtr)block);
            return block;
        }

        private static float Float(string text)
        {
            float value;
            return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0f;
        }
    }
}
