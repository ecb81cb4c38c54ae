// Stand-in for the native print header/footer engine object CBKEEdaHFDrawing (part 010), 824 bytes
// as the wrapper allocates; what it holds is kept in EngineeringDatabase.HFDrawingState.
using System.Runtime.InteropServices;
using EngineeringDatabase;

namespace Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper
{
    [StructLayout(LayoutKind.Sequential, Size = 824)]
    internal unsafe struct CBKEEdaHFDrawing
    {
        public static CBKEEdaHFDrawing* __ctor(CBKEEdaHFDrawing* self)
        {
            NativeObjects.State<HFDrawingState>(self);
            return self;
        }

        public static void __dtor(CBKEEdaHFDrawing* self)
        {
            NativeObjects.State<HFDrawingState>(self).Dispose();
        }

        /// <summary>1 when the project's header/footer settings were read, else 0.</summary>
        public static uint LoadHFInfo(CBKEEdaHFDrawing* self, sbyte* project)
        {
            return NativeObjects.State<HFDrawingState>(self).Load(AnsiText.Read(project));
        }

        public static int IsCompatibleMode(CBKEEdaHFDrawing* self)
        {
            return NativeObjects.State<HFDrawingState>(self).Compatible ? 1 : 0;
        }

        public static int IsDataAreaBorder(CBKEEdaHFDrawing* self)
        {
            return NativeObjects.State<HFDrawingState>(self).DataAreaBorder ? 1 : 0;
        }

        public static double GetHeaderHeight(CBKEEdaHFDrawing* self, int bLandScape)
        {
            return NativeObjects.State<HFDrawingState>(self).Height(false, bLandScape != 0);
        }

        public static double GetFooterHeight(CBKEEdaHFDrawing* self, int bLandScape)
        {
            return NativeObjects.State<HFDrawingState>(self).Height(true, bLandScape != 0);
        }

        public static CBKEEdaHFTemplate* GetHFTemplate(CBKEEdaHFDrawing* self, int bLandScape)
        {
            return NativeObjects.State<HFDrawingState>(self).Template(false, bLandScape != 0);
        }

        public static CBKEEdaHFTemplate* GetFooterHFTemplate(CBKEEdaHFDrawing* self, int bLandScape)
        {
            return NativeObjects.State<HFDrawingState>(self).Template(true, bLandScape != 0);
        }
    }
}
