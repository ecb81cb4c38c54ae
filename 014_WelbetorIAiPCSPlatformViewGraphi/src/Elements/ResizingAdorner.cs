/*
 * Adds draggable square handles around an element on a canvas and turns each drag into a change of
 * the element's size and Canvas position, or of a ValueAxis's X1/Y1 and X2/Y2 coordinates. The
 * handle set is chosen once at construction: two vertex thumbs for a ValueAxis, four corner thumbs
 * otherwise, all kept in one VisualCollection that WPF reads through GetVisualChild and
 * VisualChildrenCount. ArrangeOverride places each thumb centered on the point it controls, and
 * each corner handler ends with InvalidateArrange so the thumbs follow the new bounds. Drag limits
 * come from the optional AdornerParent, whose ActualWidth and ActualHeight cap the right and
 * bottom edges, while Constants.MinGraphElementLocation caps the left and top.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Elements
{
    /// <summary>
    /// Thumbs live in the adorner's own visual layer above the adorned element; the adorned element
    /// is fixed by the constructor and never reassigned.
    /// </summary>
    public class ResizingAdorner : Adorner
    {
        /// <summary>
        /// Set only in Initialize when the element is a ValueAxis; Initialize and ArrangeOverride
        /// both branch on it, so only the thumbs of the chosen set are ever created or arranged.
        /// </summary>
        private bool isLineElement = false;

        /// <summary>
        /// Endpoint handles for a ValueAxis: the top one drives X1/Y1 and the bottom one X2/Y2.
        /// </summary>
        private Thumb topVertexAdorner;
        private Thumb bottomVertexAdorner;

        /// <summary>
        /// Corner handles for any other element; each has its own DragDelta handler because each
        /// corner moves a different pair of edges.
        /// </summary>
        private Thumb topLeftAdorner;
        private Thumb topRightAdorner;
        private Thumb bottomLeftAdorner;
        private Thumb bottomRightAdorner;

        /// <summary>
        /// Owns every created thumb as a visual child; the order of creation fixes each thumb's
        /// index.
        /// </summary>
        private VisualCollection visualChildren;

        /// <summary>
        /// The adorned element cast to FrameworkElement; null when it is not one, in which case no
        /// thumbs are shown and the corner handlers return at once.
        /// </summary>
        private FrameworkElement adornedFrameworkElement;
        /// <summary>
        /// Container whose ActualWidth and ActualHeight bound the drags; set only by the
        /// two-argument constructor or the property.
        /// </summary>
        private FrameworkElement adornerParent;

        /// <summary>
        /// With no parent, the top-left, top-right, bottom-left and vertex handlers all return
        /// early, so only the bottom-right corner resizes, and it does so without clamping.
        /// </summary>
        public ResizingAdorner(UIElement element)
            : base(element)
        {
            Initialize(element);
        }

        /// <summary>
        /// Initialize does not read AdornerParent, so storing the parent after it loses nothing.
        /// </summary>
        public ResizingAdorner(UIElement element, FrameworkElement parent)
            : base(element)
        {
            Initialize(element);
            this.AdornerParent = parent;
        }

        /// <summary>
        /// Positions the thumbs only; the adorner's own size is returned unchanged.
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        { 
            double width = 0.0;
            double height = 0.0;
            ValueAxis valueAxis = null;

            if (isLineElement)
            {
                // The cast succeeds here because isLineElement is set only for a ValueAxis.
                valueAxis = this.adornedFrameworkElement as ValueAxis;
                width = Constants.AdornerSize;
                height = Constants.AdornerSize;

                // Each vertex thumb gets an AdornerSize square centered on its endpoint; with a
                // size of 10 and X1 = 100, the slot spans 95 to 105 horizontally.
                topVertexAdorner.Arrange(new Rect(valueAxis.X1 - width/2, valueAxis.Y1 - height/2, width, height));
                bottomVertexAdorner.Arrange(new Rect(valueAxis.X2 - width/2, valueAxis.Y2 - height/2, width, height));
            }
            else if (this.adornedFrameworkElement != null)
            {
                // GetElementSize already trims the size to the parent, so corners of an element
                // that overflows the parent are drawn on the parent's edge.
                Size adornedElementSize = GetElementSize();

                width = finalSize.Width;
                height = finalSize.Height;

                // Coordinates are relative to the element's top-left; each slot is finalSize wide
                // and high and centered on a corner, and the thumb, whose size CreateCornerAdorner
                // fixes at AdornerSize, is laid out inside that slot.
                topLeftAdorner.Arrange(new Rect(0 - width / 2, 0 - height / 2, width, height));
                topRightAdorner.Arrange(new Rect(adornedElementSize.Width - width / 2, 0 - height / 2, width, height));
                bottomLeftAdorner.Arrange(new Rect(0 - width / 2, adornedElementSize.Height - height / 2, width, height));
                bottomRightAdorner.Arrange(new Rect(adornedElementSize.Width - width / 2, adornedElementSize.Height - height / 2, width, height));
            }

            return finalSize;
        }
        
        protected override Visual GetVisualChild(int index)
        {
            return this.visualChildren[index];
        }

        protected override int VisualChildrenCount
        {
            get
            {
                // With the element hidden or collapsed, reporting zero children hides every thumb
                // without removing it from the collection.
                if (this.adornedFrameworkElement == null || !this.adornedFrameworkElement.IsVisible)
                {
                    return 0;
                }

                return this.visualChildren.Count;
            }
        }

        /// <summary>
        /// Must be a Canvas for the top-left, top-right and bottom-left handlers to act; any
        /// FrameworkElement is enough for bottom-right and the vertices.
        /// </summary>
        public FrameworkElement AdornerParent
        {
            get { return adornerParent; }
            set { adornerParent = value; }
        }

        /// <summary>
        /// Dragging the top-left corner keeps the right and bottom edges fixed: width and height
        /// change against the drag while Canvas.Left and Canvas.Top move with it.
        /// </summary>
        private void HandleTopLeftResizing(object sender, System.Windows.Controls.Primitives.DragDeltaEventArgs args)
        {
            Canvas parent = AdornerParent as Canvas;
            Thumb cornerAdorner = sender as Thumb;

            // A parent that is not a Canvas disables this corner entirely.
            if (this.adornedFrameworkElement == null || cornerAdorner == null || parent == null)
            {
                return;
            }

            Size currentElementSize = GetElementSize();
            Nullable<double> deltaHorizontal = args.HorizontalChange;
            Nullable<double> deltaVertical = args.VerticalChange;
            Nullable<double> previousValue = 0.0;
            Nullable<double> shiftingLocation = 0.0;
            Nullable<double> currentLeftPosition = 0.0;
            Nullable<double> currentTopPosition = 0.0;
            Nullable<double> previousElementHeightValue = 0.0;
            Nullable<double> previousElementAdornerHeightValue = 0.0;

            // Lifted comparison on the nullable delta; a horizontal change equal to MinDeltaChange
            // skips the width step.
            if (deltaHorizontal != Constants.MinDeltaChange)
            {
                previousValue = currentElementSize.Width;
                currentLeftPosition = GetElementLeftPosition();

                // Keeps the left edge from passing MinGraphElementLocation by cutting the delta to
                // the room still left.
                if (currentLeftPosition + deltaHorizontal < Constants.MinGraphElementLocation)
                {
                    deltaHorizontal = Constants.MinGraphElementLocation - currentLeftPosition;
                }

                // Holds the new width, never smaller than the thumb's desired width. Example:
                // width 100 at left 50 dragged by -20, with no clamp, gives 120.
                previousElementAdornerHeightValue = Math.Max(currentElementSize.Width - deltaHorizontal.Value, cornerAdorner.DesiredSize.Width);
                
                // Nothing moves when the width is already at the thumb minimum and the drag tries
                // to shrink it further.
                if (previousValue != previousElementAdornerHeightValue)
                {
                    // Calculate the shifting location on adorned element 
                    shiftingLocation = currentLeftPosition + (previousValue - previousElementAdornerHeightValue.Value);

                    // The shift keeps the right edge still: in the example 50 + (100 - 120) = 30,
                    // and 30 + 120 = 170 = 50 + 100. Shrinking sets Width before moving and
                    // widening moves before setting Width, so between the two calls the right edge
                    // never passes its old position.
                    if (previousValue > previousElementAdornerHeightValue)
                    {
                        this.adornedFrameworkElement.Width = previousElementAdornerHeightValue.Value;
                        Canvas.SetLeft(this.adornedFrameworkElement, shiftingLocation.Value);
                    }
                    else
                    {
                        Canvas.SetLeft(this.adornedFrameworkElement, shiftingLocation.Value);                        
                        this.adornedFrameworkElement.Width = previousElementAdornerHeightValue.Value;
                    }
                }
            }
            
            // Vertical step repeats the horizontal logic on Top and Height, using the size read
            // before this call changed anything.
            if (deltaVertical != Constants.MinDeltaChange)
            {
                previousValue = currentElementSize.Height;
                currentTopPosition = GetElementTopPosition();

                if (currentTopPosition + deltaVertical < Constants.MinGraphElementLocation)
                {
                    deltaVertical = Constants.MinGraphElementLocation - currentTopPosition;
                }

                // The height floor is the thumb's desired height.
                previousElementHeightValue = Math.Max(currentElementSize.Height - deltaVertical.Value, cornerAdorner.DesiredSize.Height);

                if (previousValue != previousElementHeightValue)
                {
                    // Calculate the shifting location on adorned element 
                    shiftingLocation = currentTopPosition + (previousValue - previousElementHeightValue.Value);

                    if (previousValue > previousElementHeightValue)
                    {
                        this.adornedFrameworkElement.Height = previousElementHeightValue.Value;
                        Canvas.SetTop(this.adornedFrameworkElement, shiftingLocation.Value);
                    }
                    else
                    {
                        Canvas.SetTop(this.adornedFrameworkElement, shiftingLocation.Value);
                        this.adornedFrameworkElement.Height = previousElementHeightValue.Value;
                    }
                }
            }

            // Re-runs ArrangeOverride so the thumbs follow the new corners.
            this.InvalidateArrange();
        }

        /// <summary>
        /// Top-right keeps the left and bottom edges fixed: width grows with the drag and the top
        /// edge moves as in the top-left handler.
        /// </summary>
        private void HandleTopRightResizing(object sender, System.Windows.Controls.Primitives.DragDeltaEventArgs args)
        {
            Canvas parent = AdornerParent as Canvas;
            Thumb cornerAdorner = sender as Thumb;

            if (this.adornedFrameworkElement == null || cornerAdorner == null || parent == null)
            {
                return;
            }

            Size currentElementSize = GetElementSize();
            Nullable<double> deltaHorizontal = args.HorizontalChange;
            Nullable<double> deltaVertical = args.VerticalChange;
            Nullable<double> previousValue = 0.0;
            Nullable<double> currentLeftPosition = 0.0;
            Nullable<double> currentTopPosition = 0.0;
            Nullable<double> previousElementHeightValue = 0.0;
            
            if (deltaHorizontal != Constants.MinDeltaChange)
            {
                previousValue = currentElementSize.Width;
                // Here the variable holds the right edge, left plus width, so it can be compared
                // with the parent's width.
                currentLeftPosition = GetElementLeftPosition() + currentElementSize.Width;

                // Example: left 50, width 100, parent 300, drag +200 gives 350 > 300, so the delta
                // becomes 150 and the new width 250.
                if (currentLeftPosition + deltaHorizontal > this.AdornerParent.ActualWidth)
                {
                    deltaHorizontal = this.AdornerParent.ActualWidth - currentLeftPosition;
                }

                // Wider the element
                this.adornedFrameworkElement.Width = Math.Max(currentElementSize.Width + deltaHorizontal.Value, cornerAdorner.DesiredSize.Width);
            }

            // Same top-edge handling as the top-left corner, including the order of setting Height
            // and Top.
            if (deltaVertical !=Constants.MinDeltaChange)
            {
                previousValue = currentElementSize.Height;
                currentTopPosition = GetElementTopPosition();

                if (currentTopPosition + deltaVertical < Constants.MinGraphElementLocation)
                {
                    deltaVertical = Constants.MinGraphElementLocation - currentTopPosition;
                }

                previousElementHeightValue = Math.Max(currentElementSize.Height - deltaVertical.Value, cornerAdorner.DesiredSize.Height);

                if (previousValue != previousElementHeightValue)
                {
                    // Calculate the shifting location on adorned element 
                    Nullable<double> shiftingLocation = currentTopPosition + (previousValue - previousElementHeightValue.Value);

                    if (previousValue > previousElementHeightValue)
                    {
                        this.adornedFrameworkElement.Height = previousElementHeightValue.Value;
                        Canvas.SetTop(this.adornedFrameworkElement, shiftingLocation.Value);
                    }
                    else
                    {
                        Canvas.SetTop(this.adornedFrameworkElement, shiftingLocation.Value);
                        this.adornedFrameworkElement.Height = previousElementHeightValue.Value;
                    }
                }
            }

            this.InvalidateArrange();
        }

        /// <summary>
        /// Bottom-left mirrors top-left horizontally and bottom-right vertically: the right and top
        /// edges stay fixed.
        /// </summary>
        private void HandleBottomLeftResizing(object sender, System.Windows.Controls.Primitives.DragDeltaEventArgs args)
        {
            Canvas parent = AdornerParent as Canvas;
            Thumb cornerAdorner = sender as Thumb;

            if (this.adornedFrameworkElement == null || cornerAdorner == null || parent == null)
            {
                return;
            }

            Size currentElementSize = GetElementSize();
            Nullable<double> deltaHorizontal = args.HorizontalChange;
            Nullable<double> deltaVertical = args.VerticalChange;
            Nullable<double> previousValue = 0.0;
            Nullable<double> shiftingLocation = 0.0;
            Nullable<double> currentLeftPosition = 0.0;
            Nullable<double> currentTopPosition = 0.0;
            Nullable<double> adornerWidthValue = 0.0;
            Nullable<double> adornerHeightValue = 0.0;

            if (deltaHorizontal !=Constants.MinDeltaChange)
            {
                previousValue = currentElementSize.Width;
                currentLeftPosition = GetElementLeftPosition();

                if (currentLeftPosition + deltaHorizontal < Constants.MinGraphElementLocation)
                {
                    // We have reached the minimum location. Revert back to defalt value.
                    deltaHorizontal = Constants.MinGraphElementLocation - currentLeftPosition; ;
                }

                // Calculate the new width
                adornerWidthValue = Math.Max(currentElementSize.Width - deltaHorizontal.Value, cornerAdorner.DesiredSize.Width);

                // Calculate position and new width base on the reference from oringinal movement implementation
                if (previousValue != adornerWidthValue)
                {
                    // Calculate the shifting location on adorned element 
                    shiftingLocation = currentLeftPosition + (previousValue - adornerWidthValue.Value);

                    // Example: width 100 at left 50 dragged by +30 gives width 70 and left 80;
                    // Width is set first because the element is shrinking.
                    if (previousValue > adornerWidthValue)
                    {
                        // Shrink the element                      
                        this.adornedFrameworkElement.Width = adornerWidthValue.Value;
                        Canvas.SetLeft(this.adornedFrameworkElement, shiftingLocation.Value);
                    }
                    else
                    {
                        // Widen the element
                        Canvas.SetLeft(this.adornedFrameworkElement, shiftingLocation.Value);
                        this.adornedFrameworkElement.Width = adornerWidthValue.Value;
                    }
                }
                
            }

            if (deltaVertical !=Constants.MinDeltaChange)
            {
                previousValue = currentElementSize.Height;
                // The bottom edge, top plus height, is what the parent's height limits.
                currentTopPosition = GetElementTopPosition() + currentElementSize.Height;

                if (currentTopPosition + deltaVertical > this.AdornerParent.ActualHeight)
                {
                    deltaVertical = this.AdornerParent.ActualHeight - currentTopPosition;
                }
                // Height follows the drag directly, floored at the thumb's desired height; Top is
                // not touched.
                this.adornedFrameworkElement.Height = Math.Max(currentElementSize.Height + deltaVertical.Value, cornerAdorner.DesiredSize.Height);
            }

            this.InvalidateArrange();
        }

        /// <summary>
        /// Only corner that works without a Canvas parent: the right and bottom edges follow the
        /// drag, Left and Top stay, and clamping to the parent happens only when AdornerParent is
        /// set.
        /// </summary>
        private void HandleBottomRightResizing(object sender, System.Windows.Controls.Primitives.DragDeltaEventArgs args)
        {
            Thumb cornerAdorner = sender as Thumb;

            if (this.adornedFrameworkElement == null || cornerAdorner == null)
            {
                return;
            }

            Size currentElementSize = this.GetElementSize();
            Nullable<double> deltaHorizontal = args.HorizontalChange;            
            Nullable<double> deltaVertical = args.VerticalChange;
            Nullable<double> previousValue = 0.0;
            Nullable<double> currentLeftPosition = 0.0;
            Nullable<double> currentTopPosition = 0.0;

            if (deltaHorizontal !=Constants.MinDeltaChange)
            {
                previousValue = currentElementSize.Width;
                currentLeftPosition = GetElementLeftPosition() + currentElementSize.Width;

                // Without a parent the width can grow with no upper limit.
                if (this.AdornerParent != null && currentLeftPosition + deltaHorizontal > this.AdornerParent.ActualWidth)
                {
                    deltaHorizontal = this.AdornerParent.ActualWidth - currentLeftPosition;
                }
                // Example: width 100 dragged by -150 gives Math.Max(-50, thumb width), so the
                // element keeps at least the thumb's width.
                this.adornedFrameworkElement.Width = Math.Max(currentElementSize.Width + deltaHorizontal.Value, cornerAdorner.DesiredSize.Width);
            }

            if (deltaVertical !=Constants.MinDeltaChange)
            {
                previousValue = currentElementSize.Height;
                // Bottom edge as top plus height, compared with the parent's height below.
                currentTopPosition = GetElementTopPosition() + currentElementSize.Height;

                if (this.AdornerParent != null && currentTopPosition + deltaVertical > this.AdornerParent.ActualHeight)
                {
                    deltaVertical = this.AdornerParent.ActualHeight - currentTopPosition;
                }
                this.adornedFrameworkElement.Height = Math.Max(currentElementSize.Height + deltaVertical.Value, cornerAdorner.DesiredSize.Height);
            }

            this.InvalidateArrange();
        }

        /// <summary>
        /// Moves X1 and Y1 of the ValueAxis by the drag, each axis bounded on its own; the
        /// element's size and Canvas position are not touched.
        /// </summary>
        private void HandleTopVertexResizing(object sender, System.Windows.Controls.Primitives.DragDeltaEventArgs args)
        {
            Thumb vertexAdorner = sender as Thumb;
            ValueAxis valueAxis = this.adornedFrameworkElement as ValueAxis;
            Nullable<double> deltaWidth = args.HorizontalChange;
            Nullable<double> deltaHeight = args.VerticalChange;

            if (valueAxis == null || vertexAdorner == null || AdornerParent == null)
            {
                return;
            }

            if (deltaWidth != 0)
            {
                // Check on boundaries
                if (valueAxis.X1 + deltaWidth.Value < Constants.MinGraphElementLocation)
                {
                    // Below MinGraphElementLocation the coordinate is set to 0 rather than moved
                    // by a partial delta.
                    valueAxis.X1 = 0;
                }
                else if (valueAxis.X1 + deltaWidth.Value > AdornerParent.ActualWidth)
                {
                    // Past the parent's width the delta is cut to the remaining room, so X1 lands
                    // on ActualWidth; X1 390, parent 400, drag 25 gives delta 10 and X1 400.
                    deltaWidth = AdornerParent.ActualWidth - valueAxis.X1;
                    valueAxis.X1 = valueAxis.X1 + deltaWidth.Value;
                }
                else
                {
                    valueAxis.X1 = valueAxis.X1 + deltaWidth.Value;
                }
            }

            // Y1 is bounded in the same way by the parent's height.
            if (deltaHeight != 0)
            {
                // Check on boundaries
                if (valueAxis.Y1 + deltaHeight.Value < Constants.MinGraphElementLocation)
                {
                    valueAxis.Y1 = 0;
                }
                else if (valueAxis.Y1 + deltaHeight.Value > AdornerParent.ActualHeight)
                {
                    deltaHeight = AdornerParent.ActualHeight - valueAxis.Y1;
                    valueAxis.Y1 = valueAxis.Y1 + deltaHeight.Value;
                }
                else
                {
                    valueAxis.Y1 = valueAxis.Y1 + deltaHeight.Value;
                }
            }
        }

        /// <summary>
        /// Same bounding as the top vertex but for X2 and Y2, skipping an axis whose change equals
        /// MinDeltaChange.
        /// </summary>
        private void HandleBottomVertexResizing(object sender, System.Windows.Controls.Primitives.DragDeltaEventArgs args)
        {
            Thumb vertexAdorner = sender as Thumb;
            ValueAxis valueAxis = this.adornedFrameworkElement as ValueAxis;
            Nullable<double> deltaWidth = args.HorizontalChange;
            Nullable<double> deltaHeight = args.VerticalChange;

            if (valueAxis == null || vertexAdorner == null || AdornerParent == null)
            {
                return;
            }

            if (deltaWidth !=Constants.MinDeltaChange)
            {
                // Check on boundaries
                if (valueAxis.X2 + deltaWidth.Value < Constants.MinGraphElementLocation)
                {
                    valueAxis.X2 = 0;
                }
                else if (valueAxis.X2 + deltaWidth.Value > AdornerParent.ActualWidth)
                {
                    // Example: X2 380, parent 400, drag 50 gives delta 20 and X2 400.
                    deltaWidth = AdornerParent.ActualWidth - valueAxis.X2;
                    valueAxis.X2 = valueAxis.X2 + deltaWidth.Value;
                }
                else
                {
                    valueAxis.X2 = valueAxis.X2 + deltaWidth.Value;
                }
            }

            if (deltaHeight !=Constants.MinDeltaChange)
            {
                // Check on boundaries
                if (valueAxis.Y2 + deltaHeight.Value < Constants.MinGraphElementLocation)
                {
                    valueAxis.Y2 = 0;
                }
                else if (valueAxis.Y2 + deltaHeight.Value > AdornerParent.ActualHeight)
                {
                    deltaHeight = AdornerParent.ActualHeight - valueAxis.Y2;
                    valueAxis.Y2 = valueAxis.Y2 + deltaHeight.Value;
                }
                else
                {
                    valueAxis.Y2 = valueAxis.Y2 + deltaHeight.Value;
                }
            }            
        }

        /// <summary>
        /// Runs once from either constructor; the ValueAxis type test fixes the handle set for the
        /// adorner's lifetime.
        /// </summary>
        private void Initialize(UIElement element)
        {
            ValueAxis valueAxisElement = null;

            // The collection must exist before CreateCornerAdorner adds thumbs to it.
            this.visualChildren = new VisualCollection(this);
            this.adornedFrameworkElement = element as FrameworkElement;

            valueAxisElement = element as ValueAxis;
            if (valueAxisElement != null)
            {
                this.isLineElement = true;
            }
        
            if (isLineElement)
            {
                CreateLineAdorners();
            }
            else
            {
                CreateAdorners();
            }
        }

        /// <summary>
        /// Children are added in the order top-left, top-right, bottom-left, bottom-right, giving
        /// them indexes 0 to 3; each diagonal cursor matches the direction its corner resizes.
        /// </summary>
        private void CreateAdorners()
        {         
            CreateCornerAdorner(ref topLeftAdorner, Cursors.SizeNWSE);
            CreateCornerAdorner(ref topRightAdorner, Cursors.SizeNESW);
            CreateCornerAdorner(ref bottomLeftAdorner, Cursors.SizeNESW);
            CreateCornerAdorner(ref bottomRightAdorner, Cursors.SizeNWSE);

            // Hook to event for resizing manipulation
            topLeftAdorner.DragDelta += new DragDeltaEventHandler(this.HandleTopLeftResizing);
            topRightAdorner.DragDelta += new DragDeltaEventHandler(this.HandleTopRightResizing);
            bottomLeftAdorner.DragDelta += new DragDeltaEventHandler(this.HandleBottomLeftResizing);   
            bottomRightAdorner.DragDelta += new DragDeltaEventHandler(this.HandleBottomRightResizing);
        }

        /// <summary>
        /// Both endpoint thumbs share the SizeNWSE cursor and become children 0 and 1.
        /// </summary>
        private void CreateLineAdorners()
        {
            CreateCornerAdorner(ref topVertexAdorner, Cursors.SizeNWSE);
            CreateCornerAdorner(ref bottomVertexAdorner, Cursors.SizeNWSE);

            // Hook to event for resizing manipulation
            topVertexAdorner.DragDelta += new DragDeltaEventHandler(this.HandleTopVertexResizing);
            bottomVertexAdorner.DragDelta += new DragDeltaEventHandler(this.HandleBottomVertexResizing);
        }
    
        /// <summary>
        /// Takes the field by ref so the new Thumb is stored back into it; a thumb that already
        /// exists is left as is and not added twice.
        /// </summary>
        private void CreateCornerAdorner(ref Thumb cornerAdorner, Cursor adornerCursor)
        {
            if (cornerAdorner == null)
            {
                cornerAdorner = new Thumb();
                cornerAdorner.Cursor = adornerCursor;
                cornerAdorner.Height = cornerAdorner.Width = Constants.AdornerSize;
                cornerAdorner.Background = Constants.AdornerBackground;

                // Joining visualChildren is what lets the thumb render and take mouse input
                // through GetVisualChild.
                this.visualChildren.Add(cornerAdorner);
            }
        }

        /// <summary>
        /// Gives the handlers the element's working size: an explicit Width or Height when set,
        /// otherwise DesiredSize, then trimmed so it does not run past the parent.
        /// </summary>
        private Size GetElementSize()
        {
            Size size = new Size();
            Size desiredSize;

            // Double.Equals treats NaN as equal to NaN, unlike ==, so this detects a width left
            // unset.
            if (this.adornedFrameworkElement.Width.Equals(Double.NaN))
            {
                desiredSize = this.adornedFrameworkElement.DesiredSize;
                size.Width = desiredSize.Width;
            }
            else
            {
                size.Width = this.adornedFrameworkElement.Width;
            }

            if (this.adornedFrameworkElement.Height.Equals(Double.NaN))
            {
                size.Height = this.adornedFrameworkElement.DesiredSize.Height;
            }
            else
            {
                size.Height = this.adornedFrameworkElement.Height;
            }

            if (this.AdornerParent != null)
            {
                double currentLeftPosition = GetElementLeftPosition();
                double currentTopPosition = GetElementTopPosition();

                // Example: left 250, width 100, parent 300 gives 350 > 300, so the width used is
                // 50; Math.Max keeps it at least ElementSizeUnsetValue when the element starts
                // beyond the edge.
                if (size.Width + currentLeftPosition > this.AdornerParent.ActualWidth)
                {
                    // We have reached the boundary, control it. 
                    size.Width = Math.Max(Constants.ElementSizeUnsetValue, this.AdornerParent.ActualWidth - currentLeftPosition);
                }

                if (size.Height + currentTopPosition > this.AdornerParent.ActualHeight)
                {
                    // We have reached the boundary, control it.
                    size.Height = Math.Max(Constants.ElementSizeUnsetValue, this.AdornerParent.ActualHeight - currentTopPosition);
                }
            }

            return size;
        }


        /// <summary>
        /// Canvas.GetTop returns NaN when Top was never set; such an element is treated as sitting
        /// at MinGraphElementLocation.
        /// </summary>
        private double GetElementTopPosition()
        {
            double position = 0.0;

            position = Canvas.GetTop(this.adornedFrameworkElement);
            if (double.IsNaN(position))
            {
                position = Constants.MinGraphElementLocation;
            }

            return position;
        }

        /// <summary>
        /// Same fallback for Left, so the handlers never do arithmetic on NaN positions.
        /// </summary>
        private double GetElementLeftPosition()
        {
            double position = 0.0;

            position = Canvas.GetLeft(this.adornedFrameworkElement);
            if (double.IsNaN(position))
            {
                position = Constants.MinGraphElementLocation;
            }

            return position;
        }
    }
}
