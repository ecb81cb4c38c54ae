using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Controls;

namespace Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper.libbkeeda
{
    public partial class VPBKEEdaHFDrawing
    {
        /// <summary>
        /// Room for an item text after its macros are replaced, terminator included.
        /// </summary>
        private const int ItemTextSize = 512;

        /// <summary>
        /// Draws one template item into the area: its position and size are fractions of the area,
        /// a text is drawn with the font scaled by the item's font scale and aligned as the item
        /// says, with its macros replaced by the values set. Returns false for an unknown kind.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private unsafe bool DrawGraphicsHFTemplateItem(Graphics graphics, Font font, IntPtr ptrHFTemplateItem, float fLeft, float fTop, float fWidth, float fHeight)
        {
            CBKEEdaHFTemplateItem* item = (CBKEEdaHFTemplateItem*)ptrHFTemplateItem.ToPointer();
            RectangleF rect = new RectangleF(fLeft + item->left * fWidth, fTop + item->top * fHeight, item->width * fWidth, item->height * fHeight);
            if (item->kind == 0)
            {
                string text = this.GetItemText(item);
                float size = item->fontScale > 0f ? font.Size * item->fontScale : font.Size;
                using (Font itemFont = new Font(font.FontFamily, size, font.Style, font.Unit))
                using (StringFormat format = new StringFormat())
                {
                    format.Alignment = item->align == 1 ? StringAlignment.Center : item->align == 2 ? StringAlignment.Far : StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Center;
                    graphics.DrawString(text, itemFont, System.Drawing.Brushes.Black, rect, format);
                }
                return true;
            }
            if (item->kind == 1 || item->kind == 2)
            {
                using (System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Black, 0f))
                {
                    if (item->kind == 1)
                    {
                        graphics.DrawLine(pen, rect.Left, rect.Top, rect.Right, rect.Bottom);
                    }
                    else
                    {
                        graphics.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Places one template item on the area's canvas, in canvas coordinates: a text block for
        /// a text, a line or rectangle for the other kinds. Returns false for an unknown kind.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private unsafe bool DrawDocumentHFTemplateItem(Canvas canvas, string fontFamilyName, IntPtr ptrHFTemplateItem)
        {
            CBKEEdaHFTemplateItem* item = (CBKEEdaHFTemplateItem*)ptrHFTemplateItem.ToPointer();
            double left = item->left * canvas.Width;
            double top = item->top * canvas.Height;
            double width = item->width * canvas.Width;
            double height = item->height * canvas.Height;
            System.Windows.FrameworkElement element;
            if (item->kind == 0)
            {
                TextBlock textBlock = new TextBlock();
                textBlock.Text = this.GetItemText(item);
                textBlock.FontFamily = new System.Windows.Media.FontFamily(fontFamilyName);
                if (item->fontScale > 0f)
                {
                    textBlock.FontSize = textBlock.FontSize * item->fontScale;
                }
                textBlock.TextAlignment = item->align == 1 ? System.Windows.TextAlignment.Center : item->align == 2 ? System.Windows.TextAlignment.Right : System.Windows.TextAlignment.Left;
                textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                element = textBlock;
            }
            else if (item->kind == 1)
            {
                System.Windows.Shapes.Line line = new System.Windows.Shapes.Line();
                line.X2 = width;
                line.Y2 = height;
                element = line;
            }
            else if (item->kind == 2)
            {
                element = new System.Windows.Shapes.Rectangle();
            }
            else
            {
                return false;
            }
            System.Windows.Shapes.Shape shape = element as System.Windows.Shapes.Shape;
            if (shape != null)
            {
                shape.Stroke = System.Windows.Media.Brushes.Black;
                shape.StrokeThickness = 0.33333334326744080;
            }
            element.Width = width;
            element.Height = height;
            Canvas.SetLeft(element, left);
            Canvas.SetTop(element, top);
            canvas.Children.Add(element);
            return true;
        }

        /// <summary>
        /// The item's text with its macros replaced by the native macro part.
        /// </summary>
        private unsafe string GetItemText(CBKEEdaHFTemplateItem* item)
        {
            sbyte* buffer = stackalloc sbyte[ItemTextSize];
            CBKEEdaHFMacro.ExpandMacro((CBKEEdaHFMacro*)(this.edaHFDrawing), item->text, buffer, ItemTextSize);
            return new string(buffer);
        }
    }
}
