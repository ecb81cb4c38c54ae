/*
 * Chooses resize cursors that match where each thumb appears on screen once an element is
 * transformed. CursorSequence holds eight cursors clockwise from the top-left, in the same order
 * as an adorner's thumbs. GetTopLeftCursorIndex finds which of the eight outline positions the
 * element's local top-left corner lands on. GetNextCursorIndex then walks around the ring from
 * there, clockwise when the transform's determinant is non-negative and counterclockwise when it
 * is negative.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Design.Adorners {
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
    using System;
    using System.Windows.Media;
    
    public static class ThumbCursorTransformHelper {
        /// <summary>
        /// Positions clockwise from top-left; they index CursorSequence and must stay in that
        /// order.
        /// </summary>
        private const int TopLeftCursorIndex = 0;
        private const int MiddleTopCursorIndex = 1;
        private const int TopRightCursorIndex = 2;
        private const int MiddleRightCursorIndex = 3;
        private const int BottomRightCursorIndex = 4;
        private const int MiddleBottomCursorIndex = 5;
        private const int BottomLeftCursorIndex = 6;
        private const int MiddleLeftCursorIndex = 7;


        #region Cursor Sequence

        private static readonly List<Cursor> cursorSequence;

        /// <summary>
        /// Opposite positions share a cursor, since one two-headed arrow serves both ends.
        /// </summary>
        static ThumbCursorTransformHelper() {
            cursorSequence = new List<Cursor>();
            CursorSequence.Add(Cursors.SizeNWSE); //Topleft                
            CursorSequence.Add(Cursors.SizeNS);   //TopCenter
            CursorSequence.Add(Cursors.SizeNESW); //TopRight
            CursorSequence.Add(Cursors.SizeWE);   //MiddleRight
            CursorSequence.Add(Cursors.SizeNWSE); //BottomRight
            CursorSequence.Add(Cursors.SizeNS);   //BottomCenter
            CursorSequence.Add(Cursors.SizeNESW); //BottomLeft
            CursorSequence.Add(Cursors.SizeWE);   //MiddleLeft
        }

        public static List<Cursor> CursorSequence {
            get { return ThumbCursorTransformHelper.cursorSequence; }
        }

        #endregion


        #region Reassign Cursors
        /// <summary>
        /// Expects eight thumbs in consecutive slots from startingThumbIndex, clockwise from
        /// top-left. For example, if the transformed top-left lands on the top-right of the
        /// rectangle from DesignerHelper.GetRect, the first thumb gets SizeNESW and the next
        /// SizeWE.
        /// </summary>
        public static void ReassignThumbCursors(ref VisualCollection visualCollection, int startingThumbIndex, UIElement elementAdorned) {
            int index;

            int thumbIndex = startingThumbIndex;

            index = GetTopLeftCursorIndex(elementAdorned);
            (visualCollection[thumbIndex++] as Thumb).Cursor = CursorSequence[index];

            index = GetNextCursorIndex(index, elementAdorned);
            (visualCollection[thumbIndex++] as Thumb).Cursor = CursorSequence[index];

            index = GetNextCursorIndex(index, elementAdorned);
            (visualCollection[thumbIndex++] as Thumb).Cursor = CursorSequence[index];

            index = GetNextCursorIndex(index, elementAdorned);
            (visualCollection[thumbIndex++] as Thumb).Cursor = CursorSequence[index];

            index = GetNextCursorIndex(index, elementAdorned);
            (visualCollection[thumbIndex++] as Thumb).Cursor = CursorSequence[index];

            index = GetNextCursorIndex(index, elementAdorned);
            (visualCollection[thumbIndex++] as Thumb).Cursor = CursorSequence[index];

            index = GetNextCursorIndex(index, elementAdorned);
            (visualCollection[thumbIndex++] as Thumb).Cursor = CursorSequence[index];

            index = GetNextCursorIndex(index, elementAdorned);
            (visualCollection[thumbIndex++] as Thumb).Cursor = CursorSequence[index];
        }

        /// <summary>
        /// One step from the top-left position gives the cursor for the second thumb, the
        /// top-center one.
        /// </summary>
        public static Cursor ReassignVerticalThumbCursor(UIElement elementAdorned) {
            int index = GetTopLeftCursorIndex(elementAdorned);

            index = GetNextCursorIndex(index, elementAdorned);

            return CursorSequence[index];
        }

        /// <summary>
        /// Three steps give the cursor for the fourth thumb, the middle-right one.
        /// </summary>
        public static Cursor ReassignHorizontalThumbCursor(UIElement elementAdorned) {
            int index = GetTopLeftCursorIndex(elementAdorned);

            index = GetNextCursorIndex(index, elementAdorned);
            index = GetNextCursorIndex(index, elementAdorned);
            index = GetNextCursorIndex(index, elementAdorned);

            return CursorSequence[index];
        }

        /// <summary>
        /// An identity transform keeps index 0 without any geometry work.
        /// </summary>
        private static int GetTopLeftCursorIndex(UIElement component) {
            if (component.RenderTransform.Value.IsIdentity) {
                return TopLeftCursorIndex;
            }

            Rect componentSizeRect = DesignerHelper.GetRect(component);
            Point transformOrigin = TransformsHelper.GetTransformOffset(component, DesignerHelper.GetSize(component));
            // The local origin is transformed, then shifted by the canvas position and the
            // transform-origin offset, and compared with the edges of the rectangle from
            // DesignerHelper.GetRect.
            Point ptTopLeft = component.RenderTransform.Transform(new Point(0.0, 0.0));
            ptTopLeft.X += Canvas.GetLeft(component) + transformOrigin.X;
            ptTopLeft.Y += Canvas.GetTop(component) + transformOrigin.Y;

            Point distanceFromLeftTop = new Point(Math.Abs(ptTopLeft.X - componentSizeRect.Left), Math.Abs(ptTopLeft.Y - componentSizeRect.Top));
            Point distanceFromRightBottom = new Point(Math.Abs(ptTopLeft.X - componentSizeRect.Right), Math.Abs(ptTopLeft.Y - componentSizeRect.Bottom));

            int index;
            // A point within 1 unit of an edge counts as on it; a point on no edge falls through
            // to middle-right.
            if (distanceFromLeftTop.Y < 1) { //top
                if (distanceFromLeftTop.X < 1) { //top-left
                    index = TopLeftCursorIndex;
                } else if (distanceFromRightBottom.X < 1) { //top-right
                    index = TopRightCursorIndex;
                } else { //top-center
                    index = MiddleTopCursorIndex;
                }
            } else if (distanceFromRightBottom.Y < 1) { //bottom
                if (distanceFromRightBottom.X < 1) { //bottom-right
                    index = BottomRightCursorIndex;
                } else if (distanceFromLeftTop.X < 1) { //bottom-left
                    index = BottomLeftCursorIndex;
                } else { //bottom-center
                    index = MiddleBottomCursorIndex;
                }
            } else if (distanceFromLeftTop.X < 1) {//middle-left
                index = MiddleLeftCursorIndex;
            } else { //middle-right
                index = MiddleRightCursorIndex;
            }

            return index;
        }

        /// <summary>
        /// A negative determinant means the transform mirrors the element, which reverses the
        /// clockwise order. Both directions wrap between 7 and 0.
        /// </summary>
        private static int GetNextCursorIndex(int current, UIElement component) {
            int returnValue;
            if (component.RenderTransform.Value.Determinant >= 0) {
                if (current < (CursorSequence.Count - 1)) {
                    returnValue = current + 1;
                } else {
                    returnValue = 0;
                }
            } else {
                if (current > 0) {
                    returnValue = current - 1;
                } else {
                    returnValue = CursorSequence.Count - 1;
                }
            }

            return returnValue;
        }
        #endregion
    }
}
