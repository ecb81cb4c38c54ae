// Stand-in for the native header/footer template item (part 010), the data of a template list node
// (node + 8): kind (0 text, 1 line, 2 box), position and size as fractions of the drawn area,
// alignment (0 left, 1 center, 2 right), font scale and the text with its macros.
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper
{
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct CBKEEdaHFTemplateItem
    {
        public const int TextSize = 128;

        public int kind;

        public float left;

        public float top;

        public float width;

        public float height;

        public int align;

        public float fontScale;

        public fixed sbyte text[TextSize];
    }
}
