/*
 * Exposes one shared native header/footer drawing object and renders its templates in two ways:
 * onto a GDI+ Graphics surface or into a WPF FixedPage. The static instance is built when the type
 * initializes, by allocating and constructing the native object. LoadHFInfo then fills that object
 * from a project. The Set methods copy macro values into it as ANSI strings or numbers, and the
 * Draw methods ask it for header/footer heights and templates before walking the template's item
 * list. Every caller of GetInstance shares that state, so a value set for one page stays until it
 * is overwritten. Dispose destroys the shared native object.
 */
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;
using System;
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper.libbkeeda
{
    public partial class VPBKEEdaHFDrawing : IDisposable
    {
        /// <summary>
        /// Owned by this wrapper. It is created in the private constructor and is destroyed and
        /// freed only in ReleaseNative.
        /// </summary>
        private unsafe CBKEEdaHFDrawing* edaHFDrawing;

        private bool disposed;

        private unsafe VPBKEEdaHFDrawing(VPBKEEdaHFDrawing obj)
        {
        }

        private unsafe VPBKEEdaHFDrawing()
        {
            if (this.edaHFDrawing == null)
            {
                // The byte count passed here must equal the one given to Module1.delete in
                // ReleaseNative, because the native allocator is told the block size on both
                // calls.
                CBKEEdaHFDrawing* ptr = (CBKEEdaHFDrawing*)Module1.@new(824U);
                // The flag stays false only if __ctor throws. The finally block then returns the
                // raw block, so a failed construction does not keep the memory. If the allocation
                // gives null, the wrapper is left holding a null pointer.
                bool constructed = false;
                CBKEEdaHFDrawing* drawing;
                try
                {
                    if (ptr != null)
                    {
                        drawing = CBKEEdaHFDrawing.__ctor(ptr);
                        constructed = true;
                    }
                    else
                    {
                        drawing = null;
                        constructed = true;
                    }
                }
                finally
                {
                    if (!constructed)
                    {
                        Module1.delete((void*)ptr, 824U);
                    }
                }
                this.edaHFDrawing = drawing;
            }
            this.disposed = false;
        }

        [SpecialName]
        private unsafe VPBKEEdaHFDrawing op_Assign(VPBKEEdaHFDrawing obj)
        {
            return null;
        }

        private void Destroy()
        {
            this.ReleaseNative();
            this.disposed = true;
        }

        /// <summary>
        /// The object is destructed before its memory is freed, and the field is cleared so a
        /// second Dispose does nothing.
        /// </summary>
        private unsafe void ReleaseNative()
        {
            CBKEEdaHFDrawing* ptr = this.edaHFDrawing;
            if (ptr != null)
            {
                CBKEEdaHFDrawing.__dtor(ptr);
                Module1.delete((void*)ptr, 824U);
                this.edaHFDrawing = null;
            }
        }

        /// <summary>
        /// Returns the same object on every call. It is never null, because the static field is
        /// assigned during type initialization.
        /// </summary>
        public static VPBKEEdaHFDrawing GetInstance()
        {
            return VPBKEEdaHFDrawing.instance;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool LoadHFInfo(string strProject)
        {
            IntPtr intPtr = IntPtr.Zero;
            if (strProject != null)
            {
                intPtr = Marshal.StringToHGlobalAnsi(strProject);
            }
            bool result = CBKEEdaHFDrawing.LoadHFInfo(this.edaHFDrawing, ((sbyte*)intPtr.ToPointer())) != 0U;
            Marshal.FreeHGlobal(intPtr);
            return result;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsCompatibleMode()
        {
            return CBKEEdaHFDrawing.IsCompatibleMode(this.edaHFDrawing) != 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsDataAreaBorder()
        {
            return CBKEEdaHFDrawing.IsDataAreaBorder(this.edaHFDrawing) != 0;
        }

        /// <summary>
        /// The landscape flag picks which template's height is returned, passed as 1 or 0. The
        /// Draw*Area methods use a height of zero or less to skip drawing entirely.
        /// </summary>
        public unsafe double GetHeaderHeight([MarshalAs(UnmanagedType.U1)] bool bLandScape)
        {
            return CBKEEdaHFDrawing.GetHeaderHeight(this.edaHFDrawing, bLandScape ? 1 : 0);
        }

        public unsafe double GetFooterHeight([MarshalAs(UnmanagedType.U1)] bool bLandScape)
        {
            return CBKEEdaHFDrawing.GetFooterHeight(this.edaHFDrawing, bLandScape ? 1 : 0);
        }

        public unsafe void SetComment(string strValue)
        {
            IntPtr intPtr = IntPtr.Zero;
            if (strValue != null)
            {
                intPtr = Marshal.StringToHGlobalAnsi(strValue);
            }
            CBKEEdaHFMacro.SetComment((CBKEEdaHFMacro*)(this.edaHFDrawing), ((sbyte*)intPtr.ToPointer()));
            Marshal.FreeHGlobal(intPtr);
        }

        public unsafe void SetSheetName(string strValue)
        {
            IntPtr intPtr = IntPtr.Zero;
            if (strValue != null)
            {
                intPtr = Marshal.StringToHGlobalAnsi(strValue);
            }
            CBKEEdaHFMacro.SetSheetName((CBKEEdaHFMacro*)(this.edaHFDrawing), ((sbyte*)intPtr.ToPointer()));
            Marshal.FreeHGlobal(intPtr);
        }

        public unsafe void SetStationName(string strValue)
        {
            IntPtr intPtr = IntPtr.Zero;
            if (strValue != null)
            {
                intPtr = Marshal.StringToHGlobalAnsi(strValue);
            }
            CBKEEdaHFMacro.SetStationName((CBKEEdaHFMacro*)(this.edaHFDrawing), ((sbyte*)intPtr.ToPointer()));
            Marshal.FreeHGlobal(intPtr);
        }

        public unsafe void SetProjectComment(string strValue)
        {
            IntPtr intPtr = IntPtr.Zero;
            if (strValue != null)
            {
                intPtr = Marshal.StringToHGlobalAnsi(strValue);
            }
            CBKEEdaHFMacro.SetProjectComment((CBKEEdaHFMacro*)(this.edaHFDrawing), ((sbyte*)intPtr.ToPointer()));
            Marshal.FreeHGlobal(intPtr);
        }

        public unsafe void SetFileName(string strValue)
        {
            IntPtr intPtr = IntPtr.Zero;
            if (strValue != null)
            {
                intPtr = Marshal.StringToHGlobalAnsi(strValue);
            }
            CBKEEdaHFMacro.SetFileName((CBKEEdaHFMacro*)(this.edaHFDrawing), ((sbyte*)intPtr.ToPointer()));
            Marshal.FreeHGlobal(intPtr);
        }

        public unsafe void SetFileLastSave(string strValue)
        {
            IntPtr intPtr = IntPtr.Zero;
            if (strValue != null)
            {
                intPtr = Marshal.StringToHGlobalAnsi(strValue);
            }
            CBKEEdaHFMacro.SetFileLastSave((CBKEEdaHFMacro*)(this.edaHFDrawing), ((sbyte*)intPtr.ToPointer()));
            Marshal.FreeHGlobal(intPtr);
        }

        /// <summary>
        /// The date becomes whole seconds since 1970-01-01, with the DateTime Kind not taken into
        /// account. For example, 1970-01-02 00:00:30 gives 86430. A date before 1970 produces a
        /// negative count, and the unchecked cast wraps it to a large uint.
        /// </summary>
        public unsafe void SetPrintDate(DateTime nValue)
        {
            uint seconds = (uint)((nValue - new DateTime(1970, 1, 1)).Ticks / 10000000L);
            CBKEEdaHFMacro.SetPrintDate((CBKEEdaHFMacro*)(this.edaHFDrawing), seconds);
        }

        public unsafe void SetFrontingPageNo(string strValue)
        {
            IntPtr intPtr = IntPtr.Zero;
            if (strValue != null)
            {
                intPtr = Marshal.StringToHGlobalAnsi(strValue);
            }
            CBKEEdaHFMacro.SetFrontingPageNo((CBKEEdaHFMacro*)(this.edaHFDrawing), ((sbyte*)intPtr.ToPointer()));
            Marshal.FreeHGlobal(intPtr);
        }

        public unsafe void SetPageNo(int nValue)
        {
            CBKEEdaHFMacro.SetPageNo((CBKEEdaHFMacro*)(this.edaHFDrawing), nValue);
        }

        public unsafe void SetProjectName(string strValue)
        {
            IntPtr intPtr = IntPtr.Zero;
            if (strValue != null)
            {
                intPtr = Marshal.StringToHGlobalAnsi(strValue);
            }
            CBKEEdaHFMacro.SetProjectName((CBKEEdaHFMacro*)(this.edaHFDrawing), ((sbyte*)intPtr.ToPointer()));
            Marshal.FreeHGlobal(intPtr);
        }

        public unsafe void SetSectionTitle(string strValue)
        {
            IntPtr intPtr = IntPtr.Zero;
            if (strValue != null)
            {
                intPtr = Marshal.StringToHGlobalAnsi(strValue);
            }
            CBKEEdaHFMacro.SetSectionTitle((CBKEEdaHFMacro*)(this.edaHFDrawing), ((sbyte*)intPtr.ToPointer()));
            Marshal.FreeHGlobal(intPtr);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool DrawGraphicsDataAreaBorder(Graphics graphics, float fLeft, float fTop, float fWidth, float fHeight)
        {
            if (this.IsDataAreaBorder() == true)
            {
                PointF[] array = new PointF[4];
                PointF pointF = new PointF(fLeft, fTop);
                array[0] = pointF;
                PointF pointF2 = new PointF(fLeft, (float)((double)fTop + (double)fHeight));
                array[1] = pointF2;
                PointF pointF3 = new PointF((float)((double)fLeft + (double)fWidth), (float)((double)fTop + (double)fHeight));
                array[2] = pointF3;
                PointF pointF4 = new PointF((float)((double)fLeft + (double)fWidth), fTop);
                array[3] = pointF4;
                // The corners are taken from page space to device space, then the page unit is
                // switched to points at scale 1 and they are converted back. The same physical
                // rectangle is therefore expressed in points, so the 0.25 pen width means 0.25
                // point whatever the caller's unit was.
                graphics.TransformPoints(System.Drawing.Drawing2D.CoordinateSpace.Device, System.Drawing.Drawing2D.CoordinateSpace.Page, array);
                // Save and Restore bracket the unit change so the caller's Graphics comes back
                // with its original PageUnit and PageScale.
                System.Drawing.Drawing2D.GraphicsState gState = graphics.Save();
                graphics.PageUnit = GraphicsUnit.Point;
                graphics.PageScale = 1f;
                graphics.TransformPoints(System.Drawing.Drawing2D.CoordinateSpace.Page, System.Drawing.Drawing2D.CoordinateSpace.Device, array);
                System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Brushes.Black);
                pen.Width = 0.25f;
                graphics.DrawPolygon(pen, array);
                if (pen != null)
                {
                    ((IDisposable)pen).Dispose();
                }
                graphics.Restore(gState);
            }
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool DrawGraphicsHeaderArea(Graphics graphics, Font font, float fLeft, float fTop, float fWidth, float fHeight, [MarshalAs(UnmanagedType.U1)] bool bLandScape)
        {
            bool result = true;
            // A header height of zero or less returns true without drawing. Otherwise the result
            // is whatever the template walk reports.
            if (CBKEEdaHFDrawing.GetHeaderHeight(this.edaHFDrawing, bLandScape ? 1 : 0) > 0.0)
            {
                CBKEEdaHFTemplate* hfTemplate = CBKEEdaHFDrawing.GetHFTemplate(this.edaHFDrawing, bLandScape ? 1 : 0);
                IntPtr ptrHFTemplate = new IntPtr((void*)hfTemplate);
                result = this.DrawGraphicsHFTemplate(graphics, font, ptrHFTemplate, fLeft, fTop, fWidth, fHeight);
            }
            return result;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool DrawGraphicsFooterArea(Graphics graphics, Font font, float fLeft, float fTop, float fWidth, float fHeight, [MarshalAs(UnmanagedType.U1)] bool bLandScape)
        {
            bool result = true;
            // Same as the header path, but it reads the footer height and the footer template for
            // the given orientation.
            if (CBKEEdaHFDrawing.GetFooterHeight(this.edaHFDrawing, bLandScape ? 1 : 0) > 0.0)
            {
                CBKEEdaHFTemplate* hfTemplate = CBKEEdaHFDrawing.GetFooterHFTemplate(this.edaHFDrawing, bLandScape ? 1 : 0);
                IntPtr ptrHFTemplate = new IntPtr((void*)hfTemplate);
                result = this.DrawGraphicsHFTemplate(graphics, font, ptrHFTemplate, fLeft, fTop, fWidth, fHeight);
            }
            return result;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool DrawDocumentDataAreaBorder(FixedPage fixedPage, float fLeft, float fTop, float fWidth, float fHeight)
        {
            if (this.IsDataAreaBorder() == true)
            {
                Polygon polygon = new Polygon();
                polygon.Stroke = System.Windows.Media.Brushes.Black;
                // 0.3333 device-independent units (1/96 inch) equals 0.25 point (0.25 × 96 / 72),
                // the same line width the GDI+ border uses.
                polygon.StrokeThickness = 0.33333334326744080;
                polygon.HorizontalAlignment = HorizontalAlignment.Left;
                polygon.VerticalAlignment = VerticalAlignment.Top;
                PointCollection pointCollection = new PointCollection();
                polygon.Points = pointCollection;
                System.Windows.Point point = new System.Windows.Point((double)fLeft, (double)fTop);
                pointCollection.Add(point);
                System.Windows.Point point2 = new System.Windows.Point((double)fLeft + (double)fWidth, (double)fTop);
                pointCollection.Add(point2);
                System.Windows.Point point3 = new System.Windows.Point((double)fLeft + (double)fWidth, (double)fTop + (double)fHeight);
                pointCollection.Add(point3);
                System.Windows.Point point4 = new System.Windows.Point((double)fLeft, (double)fTop + (double)fHeight);
                pointCollection.Add(point4);
                // The polygon uses absolute page coordinates inside a new Canvas that is added to
                // the page on top of earlier children.
                Canvas canvas = new Canvas();
                canvas.Children.Add(polygon);
                fixedPage.Children.Add(canvas);
            }
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool DrawDocumentHeaderArea(FixedPage fixedPage, string fontFamilyName, float fLeft, float fTop, float fWidth, float fHeight, [MarshalAs(UnmanagedType.U1)] bool bLandScape)
        {
            bool result = true;
            // Follows the same rules as the GDI+ header path, with the item rendering done into
            // WPF elements.
            if (CBKEEdaHFDrawing.GetHeaderHeight(this.edaHFDrawing, bLandScape ? 1 : 0) > 0.0)
            {
                CBKEEdaHFTemplate* hfTemplate = CBKEEdaHFDrawing.GetHFTemplate(this.edaHFDrawing, bLandScape ? 1 : 0);
                IntPtr ptrHFTemplate = new IntPtr((void*)hfTemplate);
                result = this.DrawDocumentHFTemplate(fixedPage, fontFamilyName, ptrHFTemplate, fLeft, fTop, fWidth, fHeight);
            }
            return result;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool DrawDocumentFooterArea(FixedPage fixedPage, string fontFamilyName, float fLeft, float fTop, float fWidth, float fHeight, [MarshalAs(UnmanagedType.U1)] bool bLandScape)
        {
            bool result = true;
            if (CBKEEdaHFDrawing.GetFooterHeight(this.edaHFDrawing, bLandScape ? 1 : 0) > 0.0)
            {
                CBKEEdaHFTemplate* hfTemplate = CBKEEdaHFDrawing.GetFooterHFTemplate(this.edaHFDrawing, bLandScape ? 1 : 0);
                IntPtr ptrHFTemplate = new IntPtr((void*)hfTemplate);
                result = this.DrawDocumentHFTemplate(fixedPage, fontFamilyName, ptrHFTemplate, fLeft, fTop, fWidth, fHeight);
            }
            return result;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        private unsafe bool DrawGraphicsHFTemplate(Graphics graphics, Font font, IntPtr ptrHFTemplate, float fLeft, float fTop, float fWidth, float fHeight)
        {
            __POSITION* ptrNext = null;
            CBKEEdaHFTemplate* ptr = (CBKEEdaHFTemplate*)ptrHFTemplate.ToPointer();
            // Reads the first list node from byte offset 20 of the template (16 + 4), and the item
            // count from offset 28 (16 + 12). These offsets must match the native template layout.
            ptrNext = *(__POSITION**)((byte*)ptr + 16 + 4);
            int index = 0;
            bool anyFailed = false;
            // The count is checked before the do-while so an empty list draws no items. It is read
            // again from native memory on each pass.
            if (0 < *(int*)((byte*)ptr + 16 + 12))
            {
                do
                {
                    CNode* node = (CNode*)ptrNext;
                    // The next-node pointer is read before the item is drawn. Each item's data
                    // begins 8 bytes into its node.
                    ptrNext = *(__POSITION**)ptrNext;
                    IntPtr ptrHFTemplateItem = new IntPtr((void*)((byte*)node + 8));
                    if (!this.DrawGraphicsHFTemplateItem(graphics, font, ptrHFTemplateItem, fLeft, fTop, fWidth, fHeight))
                    {
                        // A failed item does not stop the walk. The remaining items and the frame
                        // are still drawn, and the method returns false at the end.
                        anyFailed = true;
                    }
                    index++;
                }
                while (index < *(int*)((byte*)ptr + 16 + 12));
            }
            // When the int at byte offset 8 of the template equals 1, a frame is drawn around the
            // whole area, using the same point-unit conversion as DrawGraphicsDataAreaBorder.
            if (*(int*)((byte*)ptr + 8) == 1)
            {
                PointF[] array = new PointF[4];
                PointF pointF = new PointF(fLeft, fTop);
                array[0] = pointF;
                float bottom = (float)((double)fTop + (double)fHeight);
                PointF pointF2 = new PointF(fLeft, bottom);
                array[1] = pointF2;
                float right = (float)((double)fLeft + (double)fWidth);
                PointF pointF3 = new PointF(right, bottom);
                array[2] = pointF3;
                PointF pointF4 = new PointF(right, fTop);
                array[3] = pointF4;
                graphics.TransformPoints(System.Drawing.Drawing2D.CoordinateSpace.Device, System.Drawing.Drawing2D.CoordinateSpace.Page, array);
                System.Drawing.Drawing2D.GraphicsState gState = graphics.Save();
                graphics.PageUnit = GraphicsUnit.Point;
                graphics.PageScale = 1f;
                graphics.TransformPoints(System.Drawing.Drawing2D.CoordinateSpace.Page, System.Drawing.Drawing2D.CoordinateSpace.Device, array);
                System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Brushes.Black);
                pen.Width = 0.25f;
                graphics.DrawPolygon(pen, array);
                if (pen != null)
                {
                    ((IDisposable)pen).Dispose();
                }
                graphics.Restore(gState);
            }
            return !anyFailed;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        private unsafe bool DrawDocumentHFTemplate(FixedPage fixedPage, string fontFamilyName, IntPtr ptrHFTemplate, float fLeft, float fTop, float fWidth, float fHeight)
        {
            CBKEEdaHFTemplate* ptr = (CBKEEdaHFTemplate*)ptrHFTemplate.ToPointer();
            // A canvas sized to the area and placed by its margin becomes the origin for the items
            // and the frame. The right and bottom margins are the page size minus the area's far
            // edges. For example, a page 816 wide with left 40 and width 700 gives a right margin
            // of 76.
            Canvas canvas = new Canvas();
            canvas.Width = (double)fWidth;
            canvas.Height = (double)fHeight;
            Thickness margin = new Thickness((double)fLeft, (double)fTop, fixedPage.Width - ((double)fLeft + (double)fWidth), fixedPage.Height - ((double)fTop + (double)fHeight));
            canvas.Margin = margin;
            fixedPage.Children.Add(canvas);
            // Walks the same list layout as the GDI+ version, but item results are not checked,
            // and the method always returns true.
            __POSITION* ptrNext = *(__POSITION**)((byte*)ptr + 16 + 4);
            int index = 0;
            if (0 < *(int*)((byte*)ptr + 16 + 12))
            {
                do
                {
                    CNode* node = (CNode*)ptrNext;
                    ptrNext = *(__POSITION**)ptrNext;
                    IntPtr ptrHFTemplateItem = new IntPtr((void*)((byte*)node + 8));
                    this.DrawDocumentHFTemplateItem(canvas, fontFamilyName, ptrHFTemplateItem);
                    index++;
                }
                while (index < *(int*)((byte*)ptr + 16 + 12));
            }
            if (*(int*)((byte*)ptr + 8) == 1)
            {
                Polygon polygon = new Polygon();
                polygon.Stroke = System.Windows.Media.Brushes.Black;
                polygon.StrokeThickness = 0.33333334326744080;
                polygon.HorizontalAlignment = HorizontalAlignment.Left;
                polygon.VerticalAlignment = VerticalAlignment.Top;
                PointCollection pointCollection = new PointCollection();
                polygon.Points = pointCollection;
                // The frame corners are relative to the canvas, so they run from 0,0 to the area's
                // width and height rather than using page coordinates.
                System.Windows.Point point = new System.Windows.Point(0.0, 0.0);
                pointCollection.Add(point);
                System.Windows.Point point2 = new System.Windows.Point((double)fWidth, 0.0);
                pointCollection.Add(point2);
                System.Windows.Point point3 = new System.Windows.Point((double)fWidth, (double)fHeight);
                pointCollection.Add(point3);
                System.Windows.Point point4 = new System.Windows.Point(0.0, (double)fHeight);
                pointCollection.Add(point4);
                canvas.Children.Add(polygon);
            }
            return true;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseNative();
                this.disposed = true;
            }
            else
            {
                this.ReleaseNative();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Runs once during type initialization. The native object is allocated there, before any
        /// GetInstance call can return.
        /// </summary>
        private static VPBKEEdaHFDrawing instance = new VPBKEEdaHFDrawing();
    }
}
