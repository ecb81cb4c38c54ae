/*
 * Puts eight resize handles on a selected component's frame and turns a handle drag into one
 * resize. The constructor asks CanResize whether handles exist at all; if not, the adorner draws
 * only the inherited frame. A drag runs in order: DragStarted copies the component's rect into
 * startBounds and newBounds, each DragDelta moves the edges picked by the handle's row in
 * HandleEdges, and DragCompleted hands the final rect to ResizingManager. That last step runs
 * inside a transaction of the component's designer, or of its parent panel's designer, unless one
 * is already open. ArrangeOverride places the handles at the corners and edge midpoints of
 * AdornedSize, coloured with the frame brush.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
    /// <summary>
    /// The selection frame with eight <see cref="ResizingThumb"/> handles. Dragging a handle
    /// resizes the component in one transaction when the drag ends (a multiple selection
    /// rectangle resizes its members). Components marked NonResizeable, or CancelResize while
    /// inside a group, get no handles.
    /// </summary>
    public class PrimarySelectionAdorner : SelectionAdorner
    {
        /// <summary>
        /// Width and height of each handle square; ArrangeOverride centres a handle on its anchor
        /// point by moving it back half this size.
        /// </summary>
        private const double ThumbSize = 10;

        /// <summary>
        /// For each handle: which of left, top, right, bottom it moves.
        /// </summary>
        private static readonly int[,] HandleEdges = new int[,]
        {
            { 1, 1, 0, 0 }, { 0, 1, 0, 0 }, { 0, 1, 1, 0 }, { 0, 0, 1, 0 },
            { 0, 0, 1, 1 }, { 0, 0, 0, 1 }, { 1, 0, 0, 1 }, { 1, 0, 0, 0 }
        };

        /// <summary>
        /// Index i in this array, in HandleEdges and in the xs and ys arrays of ArrangeOverride is
        /// the same handle, clockwise from the top-left: 0 top-left, 1 top, 2 top-right, 3 right, 4
        /// bottom-right, 5 bottom, 6 bottom-left, 7 left. Its length also sets the number of
        /// handles.
        /// </summary>
        private static readonly Cursor[] HandleCursors = new Cursor[]
        {
            Cursors.SizeNWSE, Cursors.SizeNS, Cursors.SizeNESW, Cursors.SizeWE,
            Cursors.SizeNWSE, Cursors.SizeNS, Cursors.SizeNESW, Cursors.SizeWE
        };

        private VisualCollection visualChildren;
        private ResizingThumb[] thumbs;
        /// <summary>
        /// startBounds holds the rect at drag start and newBounds adds up the deltas, so
        /// DragCompleted can tell whether anything changed.
        /// </summary>
        private Rect startBounds;
        private Rect newBounds;

        public PrimarySelectionAdorner(FrameworkElement element)
            : base(element)
        {
            visualChildren = new VisualCollection(this);
            // An empty array rather than null keeps the loop in ArrangeOverride valid when the
            // component gets no handles.
            thumbs = new ResizingThumb[0];
            if (!CanResize(element))
            {
                return;
            }

            // The handles take the mouse, the frame itself does not.
            IsHitTestVisible = true;
            thumbs = new ResizingThumb[HandleCursors.Length];
            for (int i = 0; i < thumbs.Length; i++)
            {
                ResizingThumb thumb = new ResizingThumb(HandleCursors[i]);
                // The index stored here is what Thumb_DragDelta reads back to find the handle's
                // row in HandleEdges.
                thumb.Tag = i;
                thumb.DragStarted += Thumb_DragStarted;
                thumb.DragDelta += Thumb_DragDelta;
                thumb.DragCompleted += Thumb_DragCompleted;
                thumbs[i] = thumb;
                visualChildren.Add(thumb);
            }
        }

        /// <summary>
        /// The handles live only in this visual collection, so the adorner must report them as its
        /// children for them to render and take hits.
        /// </summary>
        protected override int VisualChildrenCount
        {
            get { return visualChildren.Count; }
        }

        protected override Visual GetVisualChild(int index)
        {
            return visualChildren[index];
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            Size size = AdornedSize;
            double[] xs = new double[] { 0, size.Width / 2, size.Width, size.Width, size.Width, size.Width / 2, 0, 0 };
            double[] ys = new double[] { 0, 0, 0, size.Height / 2, size.Height, size.Height, size.Height, size.Height / 2 };
            Brush thumbColor = FrameBrush;
            for (int i = 0; i < thumbs.Length; i++)
            {
                thumbs[i].Background = thumbColor;
                thumbs[i].Arrange(new Rect(xs[i] - ThumbSize / 2, ys[i] - ThumbSize / 2, ThumbSize, ThumbSize));
            }
            return finalSize;
        }

        private static bool CanResize(FrameworkElement element)
        {
            // NonResizeable always removes the handles; CancelResize on WhenParentIsGroup removes
            // them only while the parent panel is a group.
            if (DesignerHelper.ContainsAttribute(element, new NonResizeableAttribute()))
            {
                return false;
            }
            if (DesignerHelper.ContainsAttribute(element, new CancelResizeAttribute(CancelResizeOn.WhenParentIsGroup)) &&
                DesignerHelper.IsGroup(DesignerHelper.GetParent(element)))
            {
                return false;
            }
            return true;
        }

        private void Thumb_DragStarted(object sender, DragStartedEventArgs e)
        {
            startBounds = DesignerHelper.GetRect(AdornedElement);
            newBounds = startBounds;
        }

        private void Thumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            // Example: a rect at (10,10) sized 100x50, handle 0 dragged by (5,-3), gives left 15,
            // top 7, right 110 and bottom 60, so a rect at (15,7) sized 95x53. Dragging handle 7
            // by +120 gives left 130, which is clamped to x 110 with width 0.
            int handle = (int)((ResizingThumb)sender).Tag;
            double left = newBounds.Left + HandleEdges[handle, 0] * e.HorizontalChange;
            double top = newBounds.Top + HandleEdges[handle, 1] * e.VerticalChange;
            double right = newBounds.Right + HandleEdges[handle, 2] * e.HorizontalChange;
            double bottom = newBounds.Bottom + HandleEdges[handle, 3] * e.VerticalChange;

            // A handle dragged past the opposite edge stops there.
            newBounds = new Rect(Math.Min(left, newBounds.Right), Math.Min(top, newBounds.Bottom),
                Math.Max(0, right - left), Math.Max(0, bottom - top));
        }

        private void Thumb_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            // A drag that changed nothing, or collapsed the width or height to zero, leaves the
            // component as it was.
            if (newBounds == startBounds || newBounds.Width <= 0 || newBounds.Height <= 0)
            {
                return;
            }

            UIElement component = AdornedElement;
            IDesignerSurface designer = GetDesigner(component);
            ITransaction transaction = null;
            try
            {
                // When a transaction is already open, the resize becomes part of it and is not
                // committed here.
                if (designer != null && !designer.TransactionManager.InTransaction)
                {
                    transaction = designer.TransactionManager.CreateTransaction("Resize component");
                }
                ResizingManager.SetFinalShape(component, newBounds);
                if (transaction != null)
                {
                    transaction.Commit();
                }
            }
            catch
            {
                // Only a transaction opened here is cancelled, and only while it is still open;
                // the exception is then rethrown.
                if (transaction != null && designer.TransactionManager.InTransaction)
                {
                    transaction.Cancel();
                }
                throw;
            }
            // Puts the handles back in place for the component's new size.
            InvalidateArrange();
        }

        /// <summary>
        /// The designer of the component, or of the members of a multiple selection.
        /// </summary>
        private static IDesignerSurface GetDesigner(UIElement component)
        {
            // A component with no designer of its own falls back to its parent panel's designer; a
            // null result means the resize runs without a transaction.
            if (DesignerManager.Instance.HasDesigner(component))
            {
                return DesignerManager.Instance.GetDesigner(component);
            }
            Panel parent = DesignerHelper.GetParent(component);
            if (parent != null && DesignerManager.Instance.HasDesigner(parent))
            {
                return DesignerManager.Instance.GetDesigner(parent);
            }
            return null;
        }
    }
}
