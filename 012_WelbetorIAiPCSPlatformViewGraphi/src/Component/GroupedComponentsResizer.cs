using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component
{
    /// <summary>
    /// Logic that provides control over the set of components that are to be resized in group
    /// </summary>
    public class GroupedComponentsResizer
    {
        /// <summary>
        /// This class is used to identify the relative position of the component in the group
        /// </summary>
        private class PositionRatio
        {
            /// <summary>
            /// Each point is a fraction of the group size, measured from the group's top left; a
            /// point on the right or bottom edge gives 1.
            /// </summary>
            private Point centerRatio;
            private Point topLeftRatio;
            private Point bottomLeftRatio;
            private Point bottomRightRatio;

            public Point CenterRatio
            {
                get { return centerRatio; }
                set { centerRatio = value; }
            }

            public Point TopLeftRatio
            {
                get { return topLeftRatio; }
                set { topLeftRatio = value; }
            }

            public Point BottomLeftRatio
            {
                get { return bottomLeftRatio; }
                set { bottomLeftRatio = value; }
            }

            public Point BottomRightRatio
            {
                get { return bottomRightRatio; }
                set { bottomRightRatio = value; }
            }
        }

        private AutomaticResizeBasedOnRatioAttribute ratioattr = null;
        private NonResizeableAttribute nonResizeableAttr = null;

        private bool isGroupInfoSet;
        private Point currentGroupTopLeft;
        private Size currentGroupSize;
        private List<UIElement> componentsList = new List<UIElement>();
        private Dictionary<UIElement, PositionRatio> componentsPositionTable = new Dictionary<UIElement, PositionRatio>();

        public GroupedComponentsResizer()
        {
            // Instances used to test component attributes via Contains and Matches.
            ratioattr = new AutomaticResizeBasedOnRatioAttribute();
            nonResizeableAttr = new NonResizeableAttribute();
        }

        /// <summary>
        /// Sets the initial group size info.
        /// This must be done prior to any attempt to resize the group
        /// </summary>
        public void SetGroupInfo(Point topLeftPos, Size size)
        {
            isGroupInfoSet = true;
            currentGroupTopLeft = topLeftPos;
            currentGroupSize = size;
            // Ratios are recomputed from the new origin and size; without this, resize would use
            // ratios for the old group.
            RegisterComponentsInfo();
        }

        /// <summary>
        /// Resets the components group size
        /// </summary>
        public void ResetGroupInfo()
        {
            isGroupInfoSet = false;
            currentGroupSize = new Size();
            currentGroupTopLeft = new Point();
        }

        /// <summary>
        /// true if the group info has been set
        /// </summary>
        public bool IsGroupInfoSet
        {
            get { return isGroupInfoSet; }
        }

        /// <summary>
        /// As the group position is changed, all group components must change their position accordingly
        /// </summary>
        /// <param name="topLeft">New components group overall top left position</param>
        public void ChangeGroupPosition(Point topLeft)
        {
            UpdateComponentsPosition(topLeft.X, topLeft.Y);
            // Updated after moving so the next call computes the delta from this position.
            currentGroupTopLeft = topLeft; //update group top left coordinate
        }

        /// <summary>
        /// As the components group size changes, all the components must be resized accordingly
        /// </summary>
        /// <param name="newSize">new components group size</param>
        public void ChangeGroupSize(Size newSize)
        {
            UpdateComponentsSize(newSize.Width, newSize.Height);
            // Updated after resizing because UpdateComponentsSize computes width and height
            // changes from the old size.
            currentGroupSize = newSize; //update group size
        }

        /// <summary>
        /// In case the (re)sizing of components fails, this method must be used to
        /// restore to the previous valid state
        /// </summary>
        /// <param name="previousSize">Previous successful components group size</param>
        public void RestorePreviousGroupSize(Size previousSize)
        {
            // Only the size is reset; components already given a final shape are not reverted
            // here.
            currentGroupSize = previousSize;
        }


        /// <summary>
        /// Components in the group count
        /// </summary>
        public int ComponentsCount
        {
            get { return componentsList.Count; }
        }

        /// <summary>
        /// This overloaded index operator is used to return the component at specified index
        /// </summary>
        /// <param name="index">specified index</param>
        /// <returns></returns>
        public UIElement this[int index]
        {
            get
            {
                // A negative index still throws from the list; only indexes past the end give
                // null.
                if (index < componentsList.Count)
                {
                    return componentsList[index];
                }
                return null;
            }
        }

        /// <summary>
        /// Returns an iterator for the set of components that are currently registered
        /// </summary>
        public IEnumerator<UIElement> GetComponents()
        {
            return componentsList.GetEnumerator();
        }

        /// <summary>
        /// Registers a range of components. Can be used when grouping components into a group
        /// </summary>
        /// <param name="components">iterator for the components to be registered</param>
        public void Register(IEnumerator<UIElement> components)
        {
            while (components.MoveNext())
            {
                componentsList.Add(components.Current);
            }
            // Components registered before SetGroupInfo get no ratios, since
            // RegisterComponentsInfo returns early; SetGroupInfo registers them later.
            RegisterComponentsInfo();
        }

        /// <summary>
        /// Registers a single component
        /// </summary>
        /// <param name="component">component to be registered</param>
        public void Register(UIElement component)
        {
            componentsList.Add(component);
            RegisterComponentsInfo();
        }

        /// <summary>
        /// Unregisters the specified component
        /// </summary>
        /// <param name="component">specified component to be unregistered</param>
        public void Unregister(UIElement component)
        {
            // Only the first occurrence is removed if a component was registered twice.
            if (componentsList.Contains(component))
            {
                componentsList.Remove(component);
                RegisterComponentsInfo();
            }
        }

        /// <summary>
        /// Unregisters all componnets
        /// </summary>
        public void UnregisterAll()
        {
            componentsList.Clear();
            RegisterComponentsInfo();
        }

        /// <summary>
        /// Computes the position ratio of the component in the group ratios
        /// </summary>
        /// <param name="component">component for which to compute the position ratio</param>
        /// <param name="offset">Transformation offset/origin adjustment</param>
        /// <param name="position">position to transform</param>
        private Point ComputePositionRatio(UIElement component, Point offset, Point position)
        {
            //get the offset relative to the group origin
            Point offsetBase = new Point(offset.X - currentGroupTopLeft.X, offset.Y - currentGroupTopLeft.Y);

            //transform the position
            Point transformed = TransformsHelper.TransformPosition(component, offsetBase, position);

            //compute the ratios relative to the group size
            if (currentGroupSize.Width > 0)
            {
                // Example: a point 50 px right of the group origin in a 200 px wide group gives
                // ratio 0.25.
                transformed.X /= currentGroupSize.Width;
            }
            else
            {
                // A zero-width or zero-height group maps every point to 0 instead of dividing by
                // zero.
                transformed.X = 0;
            }
            if (currentGroupSize.Height > 0)
            {
                transformed.Y /= currentGroupSize.Height;
            }
            else
            {
                transformed.Y = 0;
            }
            return transformed;
        }

        /// <summary>
        /// Computes the position ratio info for all group components
        /// </summary>
        private void RegisterComponentsInfo()
        {
            if (!isGroupInfoSet)
            {
                return;
            }

            // Rebuilt from scratch; Add below throws if the same component was registered twice.
            componentsPositionTable.Clear();
            Point position;
            PositionRatio positionRatiosForComponent;
            Size componentSize;
            foreach (UIElement component in componentsList)
            {
                positionRatiosForComponent = new PositionRatio();

                // retrieve the transform offset
                componentSize = DesignerHelper.GetSize(component);

                // Children that haven't been measured yet are measured here
                if (componentSize.Width == 0 && componentSize.Height == 0 && component is FrameworkElement)
                {
                    FrameworkElement el = component as FrameworkElement;
                    if (!el.IsLoaded)
                    {
                        // Unloaded elements report no size, so measuring with infinite space gives
                        // a desired size to base the ratios on.
                        el.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
                        componentSize = el.DesiredSize;
                    }
                }

                Point transformOffset = TransformsHelper.GetTransformOffset(component, componentSize);
                // Adds the Canvas position; a component with Left or Top unset gives NaN, which
                // spreads into its ratios.
                transformOffset.X += Canvas.GetLeft(component);
                transformOffset.Y += Canvas.GetTop(component); //component coordinates relative to Canvas

                //compute the center point
                position = ComputePositionRatio(component,transformOffset, new Point(componentSize.Width / 2, componentSize.Height / 2));
                positionRatiosForComponent.CenterRatio = position;

                //compute the top left point
                position = ComputePositionRatio(component, transformOffset, new Point(0, 0));
                positionRatiosForComponent.TopLeftRatio = position;

                //compute the bottom left
                position = ComputePositionRatio(component, transformOffset, new Point(0, componentSize.Height));
                positionRatiosForComponent.BottomLeftRatio = position;

                //compute the bottom right
                position = ComputePositionRatio(component, transformOffset, new Point(componentSize.Width, componentSize.Height));
                positionRatiosForComponent.BottomRightRatio = position;

                componentsPositionTable.Add(component, positionRatiosForComponent);
            }
        }

        /// <summary>
        /// Resizes all components in the group using the relative position ratios for
        /// each components
        /// </summary>
        /// <param name="newGroupWidth">new overall components group width</param>
        /// <param name="newGroupHeight">new overall components group height</param>
        private void UpdateComponentsSize(double newGroupWidth, double newGroupHeight)
        {
            // Exact comparison; any tiny difference still triggers a full pass.
            if (newGroupHeight == currentGroupSize.Height && newGroupWidth == currentGroupSize.Width)
            {
                return; //size did not change
            }

            AttributeCollection attributes;
            bool isNonResizableComponent;
            Size componentSize;
            PositionRatio positionRatio;
            Size newComponentSize;
            Point appliedTransformOffset;
            Point position;
            double widthDiff;
            double heightDiff;
            Rect finalShape;
            foreach (UIElement component in componentsPositionTable.Keys)
            {
                //get the component attributes to know e.g. whether the component
                //requires to be resized when the group is resized
                attributes = TypeDescriptor.GetAttributes(component);
                // Contains uses attribute equality, so any NonResizeableAttribute on the type
                // counts.
                isNonResizableComponent = attributes.Contains(nonResizeableAttr);

                //get actual component size
                componentSize = DesignerHelper.GetSize(component);

                positionRatio = componentsPositionTable[component];
                //compute new component size as per the percentages for its width and height that are
                //stored in PositionRatios structure for each component
                if (isNonResizableComponent)
                {
                    newComponentSize = new Size(componentSize.Width, componentSize.Height);
                }
                else
                {
                    newComponentSize = GetNewComponentSize(component, newGroupWidth, newGroupHeight);
                }
                //apply the transform offset to newly resized component (this is done because WPF slightly moves the canvas if
                //this is not done. I have simply computed this offset like WPF canvas does
                appliedTransformOffset = new Point(newComponentSize.Width - componentSize.Width,
                    newComponentSize.Height - componentSize.Height);
                // The size change is passed through the render transform so a rotated component is
                // shifted along its rotated axes.
                appliedTransformOffset = component.RenderTransform.Transform(appliedTransformOffset);

                //Compute new canvas coordinates of the component. This is done by computing how much the group width and group height
                //have changed and how many pixes will the modified component use in case it is preserving its alignment within the group
                widthDiff = newGroupWidth - currentGroupSize.Width;
                heightDiff = newGroupHeight - currentGroupSize.Height;
                // Components marked for ratio resize move their top left by its ratio of the size
                // change. Example: ratio 0.5 and a width gain of 40 shifts them 20 px.
                if (attributes.Matches(ratioattr))
                {
                    position = new Point(positionRatio.TopLeftRatio.X * widthDiff,
                                                                            positionRatio.TopLeftRatio.Y * heightDiff);
                }
                else if (isNonResizableComponent)
                {
                    position = ComputeNonResizeableComponentPositionChange(positionRatio, widthDiff, heightDiff);
                }
                else
                {
                    // Keeps the center at the same fraction; subtracting half the transformed size
                    // change offsets the component's own growth around its center.
                    position = new Point(positionRatio.CenterRatio.X * widthDiff - appliedTransformOffset.X / 2,
                                                        positionRatio.CenterRatio.Y * heightDiff - appliedTransformOffset.Y / 2);
                }

                finalShape = new Rect(Canvas.GetLeft(component) + position.X, Canvas.GetTop(component) + position.Y,
                        newComponentSize.Width, newComponentSize.Height);
                // The shape is handed to ResizingManager; Canvas values are not set directly here.
                ResizingManager.SetFinalShape(component, finalShape);
            }
        }

        /// <summary>
        /// Adjusts the position of all group components. This happens if the group is moving in the canvas
        /// </summary>
        /// <param name="newGroupLeft">new group top left x coordinate</param>
        /// <param name="newGroupTop">new group top left y coordinate</param>
        private void UpdateComponentsPosition(double newGroupLeft, double newGroupTop)
        {
            double diffX = newGroupLeft - currentGroupTopLeft.X;
            double diffY = newGroupTop - currentGroupTopLeft.Y; //group position change
            // Exact comparison; nothing is written when the group did not move.
            if (diffX == 0 && diffY == 0)
            {
                return; //group did not move
            }

            PropertyDescriptorCollection pdc;
            PropertyDescriptor pd;
            foreach (UIElement component in componentsPositionTable.Keys)
            {
                pdc = TypeDescriptor.GetProperties(component);
                // Assumes every component exposes "Canvas.Left" and "Canvas.Top" descriptors; Find
                // returning null would throw on SetValue. Setting through descriptors instead of
                // Canvas.SetLeft goes through the descriptor layer.
                pd = pdc.Find("Canvas.Left", true);
                pd.SetValue(component, Canvas.GetLeft(component) + diffX);
                pd = pdc.Find("Canvas.Top", true);
                pd.SetValue(component, Canvas.GetTop(component) + diffY);
            }
        }

        /// <summary>
        /// Computes new size of the component based on the group (re)sizing impact to individual component in the group
        /// </summary>
        /// <param name="component">Component for which to compute the size</param>
        /// <param name="newGroupWidth">new group overall width</param>
        /// <param name="newGroupHeight">new group overall height</param>
        /// <returns>new component size</returns>
        private Size GetNewComponentSize(UIElement component, double newGroupWidth, double newGroupHeight)
        {
            PositionRatio positionRatios = componentsPositionTable[component];
            Point topLeft;
            Point bottomLeft;
            Point bottomRight;
            double width;
            double height;

            //get the absolute positions of the end points 
            topLeft = new Point(positionRatios.TopLeftRatio.X * newGroupWidth, positionRatios.TopLeftRatio.Y * newGroupHeight);
            bottomLeft = new Point(positionRatios.BottomLeftRatio.X * newGroupWidth, positionRatios.BottomLeftRatio.Y * newGroupHeight);
            bottomRight = new Point(positionRatios.BottomRightRatio.X * newGroupWidth, positionRatios.BottomRightRatio.Y * newGroupHeight);

            //compute new width and height for the particular components
            width = ComputeDistance(bottomLeft, bottomRight);
            height = ComputeDistance(topLeft, bottomLeft);

            return new Size(width, height);
        }

        /// <summary>
        /// Compute the relative positon change of the non resizable component in the group.
        /// Although such component must not be resized, its position in the group may change as the group is resized.
        /// It however keeps its position relative to corners of the group (that is it always remains in the same corner).
        /// </summary>
        /// <param name="positionRatio">Information about the relative position of the non resizeable component in the group</param>
        /// <param name="groupWidthChange">how much will the group width change</param>
        /// <param name="groupHeightChange">how much will the group height change</param>
        /// <returns></returns>
        private static Point ComputeNonResizeableComponentPositionChange(
                                PositionRatio positionRatio, double groupWidthChange, double groupHeightChange)
        {
            Point position = new Point();

            // Exact comparisons with 0 and 1; a ratio near an edge but not exactly on it is
            // treated as inside the group.
            if (positionRatio.TopLeftRatio.X == 0)
            {
                //component touches the left group edge, so it should preserve this horizontal alignment
                position.X = 0;
            }
            else
            {
                // Right-aligned components move by the full width change so they keep touching the
                // right edge.
                if (positionRatio.BottomRightRatio.X == 1)
                {
                    //component touches the right group edge, so it should preserve this horizontal alignment
                    position.X = groupWidthChange;
                }
                else
                {
                    //staying inside of the group
                    position.X = positionRatio.TopLeftRatio.X * groupWidthChange;
                }
            }

            if (positionRatio.TopLeftRatio.Y == 0)
            {
                //component touches the top group edge, so it should preserve this vertical alignment
                position.Y = 0;
            }
            else
            {
                if (positionRatio.BottomRightRatio.Y == 1)
                {
                    //component touches the bottom group edge, so it should preserve this vertical alignment
                    position.Y = groupHeightChange;
                }
                else
                {
                    //staying inside of the group
                    position.Y = positionRatio.TopLeftRatio.Y * groupHeightChange;
                }
            }

            return position;
        }

        /// <summary>
        /// Computes the distance between two points p1 and p2
        /// </summary>
        private static double ComputeDistance(Point p1, Point p2)
        {
            // Plain Euclidean distance; the order of the points does not matter.
            return Math.Sqrt(Math.Pow(p2.X - p1.X, 2) + Math.Pow(p2.Y - p1.Y, 2));
        }

    }
}
