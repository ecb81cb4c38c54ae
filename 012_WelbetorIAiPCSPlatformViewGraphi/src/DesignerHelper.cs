using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Core;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Exception;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileSystem;
using System.Xml;
using System.IO;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
    using System.Windows.Media;
    using System.Windows.Shapes;

    /// <summary>
    /// Contains some utility properties and methods related to the designer.
    /// </summary>
    public class DesignerHelper
    {
        /// <summary>
        /// The attribute of the invisible component to design.
        /// Only Visible object can be placed in the dialog.
        /// </summary>
        private static InvisibleComponentAttribute hiddenAttr;

        /// <summary>
        /// The singleton attribute of the invisible component to design.
        /// </summary>
        private static SingletonComponentAttribute singleton;

        /// <summary>
        /// Initializes static members of the <see cref="DesignerHelper"/> class.
        /// </summary>
        static DesignerHelper()
        {
            // Single shared attribute instances are used for the TypeDescriptor.Matches checks in
            // IsHidden and IsSingleton.
            hiddenAttr = new InvisibleComponentAttribute();
            singleton = new SingletonComponentAttribute();
        }

        /// <summary>
        /// Determines whether the specified component is root component.
        /// </summary>
        /// <param name="component">The component.</param>
        /// <returns>True if the specified component is root; false otherwise.</returns>
        public static bool IsRoot(object component)
        {
            // Only an object that DesignerManager knows as a component can be the root. The root
            // is the RootCanvas of its own designer.
            if (!DesignerManager.Instance.HasDesigner(component))
            {
                return false;
            }

            return object.ReferenceEquals(DesignerManager.Instance.GetDesigner(component).RootCanvas,
                component);
        }

        /// <summary>
        /// Determines whether the specified component is visual component.
        /// </summary>
        /// <param name="component">The component.</param>
        /// <returns>True if the component is visual; false otherwise.</returns>
        public static bool IsVisual(object component)
        {
            // Panels count as non-visual here, so groups and containers need IsGroup or
            // IsGroupOrContainer to be found.
            if (component is FrameworkElement &&
                !(component is Panel) &&
                !(component is INonVisualComponent))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Determines whether the specified component is non visual component.
        /// </summary>
        /// <param name="component">The component.</param>
        /// <returns>True if the component is non visual; false otherwise.</returns>
        public static bool IsNonVisual(object component)
        {
            if (component is INonVisualComponent)
            {
                return true;
            }
            // A UIElement that is not a FrameworkElement is treated as non-visual.
            if (component is UIElement && !(component is FrameworkElement))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Determines whether the specified component is group or container.
        /// </summary>
        /// <param name="component">The component.</param>
        /// <returns>True if the component is group or container; false otherwise.</returns>
        public static bool IsGroupOrContainer(object component)
        {
            if (component is IGroup)
            {
                return true;
            }

            if (component is IComponentContainer)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Determines whether the specified component is group.
        /// </summary>
        /// <param name="component">The component.</param>
        /// <returns>True if the component is group; false otherwise.</returns>
        public static bool IsGroup(object component)
        {
            if (component is IGroup)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Clones the specified target object.
        /// </summary>
        /// <param name="obj">The target.</param>
        /// <returns>The clone object.</returns>
        /// <remarks>
        /// Serializes the target object to XAML and then loads the XAML
        /// to get the clone object.
        /// </remarks>
        public static object Clone(object obj)
        {
            // The clone is a full XAML round trip. Anything that XamlParser cannot serialize is
            // not copied, and event handlers are lost.
            StringReader sr = new StringReader(XamlParser.Save(obj));
            return XamlParser.Load(XmlReader.Create(sr));
        }

        /// <summary>
        /// Gets all components on the Canvas.
        /// </summary>
        /// <param name="content">The <see cref="Canvas"/>.</param>
        /// <returns>The cloned list.</returns>
        public static List<UIElement> GetAllComponentsOnCanvas(Canvas content)
        {
            List<UIElement> result = new List<UIElement>();
            IEnumerator it = GetChildren(content);
            while (it.MoveNext())
            {
                // Groups are added even though they are Panels, which IsVisual excludes.
                // Non-visual components are left out.
                if (IsVisual(it.Current) || IsGroup(it.Current))
                {
                    result.Add((UIElement)it.Current);
                }
            }

            return result;
        }

        /// <summary>
        /// Gets a value indicating whether the component is hidden.
        /// </summary>
        /// <param name="component">The component to test.</param>
        /// <returns><c>true</c> if the component is hidden, <c>false</c> do therwise.</returns>
        public static bool IsHidden(object component)
        {
            return TypeDescriptor.GetAttributes(component).Matches(hiddenAttr);
        }

        /// <summary>
        /// Determines whether the specified component is singleton.
        /// </summary>
        /// <param name="component">The component.</param>
        /// <returns>
        ///     <c>true</c> if this instance is singleton; otherwise <c>false</c>.
        /// </returns>
        public static bool IsSingleton(object component)
        {
            return TypeDescriptor.GetAttributes(component).Matches(singleton);
        }

        /// <summary>
        /// Gets the parent panel of the specified child component.
        /// </summary>
        /// <param name="child">The child component.</param>
        /// <returns>The parent panel.</returns>
        public static Panel GetParent(UIElement child)
        {
            // The result is null when the visual parent is not a Panel or there is no parent.
            return System.Windows.Media.VisualTreeHelper.GetParent(child) as Panel;
        }

        /// <summary>
        /// Gets the list of the children under the specified parent the panel.
        /// </summary>
        /// <param name="parent">The <see cref="System.Windows.Controls.Panel"/> instance to get children of.</param>
        /// <returns>The children list.</returns>
        public static IEnumerator GetChildren(Panel parent)
        {
            // The matching children are copied into a new list, so the caller can change
            // parent.Children while walking the result.
            ArrayList list = new ArrayList();

            System.Collections.IEnumerator it = parent.Children.GetEnumerator();

            while (it.MoveNext())
            {
                //only the child component is including here.
                if (DesignerManager.Instance.HasDesigner(it.Current))
                {
                    list.Add(it.Current);
                }
            }

            return list.GetEnumerator();
        }

        /// <summary>
        /// Gets the bounds of the specified element.
        /// </summary>
        /// <param name="element">The target element.</param>
        /// <returns>The bounds of the target element.</returns>
        public static Rect GetRect(UIElement element)
        {
            Rect result = new Rect();
            Size size = new Size();
            // IShapeBounds supplies its own size. Shapes use their rendered geometry, which can be
            // offset from the Canvas position. Other FrameworkElements use their explicit or
            // measured size.
            if (element is IShapeBounds)
            {
                IShapeBounds shape = element as IShapeBounds;
                result.Location = new Point(
                    Canvas.GetLeft(element),
                    Canvas.GetTop(element));
                size.Width = shape.ShapeWidth;
                size.Height = shape.ShapeHeight;
            }
            else if (element is Shape)
            {
                Shape shape = element as Shape;
                // A shape with empty geometry gets a zero size at location (0,0), not at its
                // Canvas position.
                if (shape.RenderedGeometry.Bounds.IsEmpty)
                {
                    size.Width = 0;
                    size.Height = 0;
                }
                else
                {
                    result.Location = new Point(
                        shape.RenderedGeometry.Bounds.X + Canvas.GetLeft(element),
                        shape.RenderedGeometry.Bounds.Y + Canvas.GetTop(element));
                    size.Width = shape.RenderedGeometry.Bounds.Width;
                    size.Height = shape.RenderedGeometry.Bounds.Height;
                }
            }
            else if (element is FrameworkElement)
            {
                FrameworkElement fe = (FrameworkElement)element;
                if (double.IsNaN(fe.Width) || double.IsNaN(fe.Height))
                {
                    // When either size is auto, the element is measured with unbounded space so
                    // DesiredSize holds its natural size. Measuring changes layout state.
                    fe.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                }

                // Canvas.GetLeft and GetTop return NaN when unset, and the NaN carries into the
                // location.
                result.Location = new Point(Canvas.GetLeft(fe), Canvas.GetTop(fe));

                if (double.IsNaN(fe.Width))
                {
                    size.Width = fe.DesiredSize.Width;

                }
                else
                {
                    size.Width = fe.Width;
                }

                if (double.IsNaN(fe.Height))
                {                    
                    size.Height = fe.DesiredSize.Height;
                }
                else
                {
                    size.Height = fe.Height;
                }

                result.Size = size;

            }
            result.Size = size;
            // Bounds are widened only when the render transform is not identity. The result is the
            // axis-aligned box around the transformed rectangle.
            if (!element.RenderTransform.Value.IsIdentity)
            {
                result = TransformBounds(element, result);
            }

            return result;
        }

        /// <summary>
        /// Gets the smallest bounding rectangle of the specified list component.
        /// </summary>
        /// <param name="elements">The component list.</param>
        /// <returns>The rectangle.</returns>
        public static Rect GetRect(IEnumerator<UIElement> elements)
        {
            // With an empty sequence, min stays at MaxValue and max at MinValue. The Rect is then
            // built from those two extreme corners, not returned as empty.
            Point min = new Point(double.MaxValue, double.MaxValue);
            Point max = new Point(double.MinValue, double.MinValue);
            while (elements.MoveNext())
            {
                Rect rect = GetRect(elements.Current);
                min.X = Math.Min(rect.Left, min.X);
                min.Y = Math.Min(rect.Top, min.Y);
                max.X = Math.Max(rect.Right, max.X);
                max.Y = Math.Max(rect.Bottom, max.Y);
            }

            return new Rect(min, max);
        }

        /// <summary>
        /// Gets the shape bounds information of the specified component.
        /// </summary>
        /// <param name="element">The target element.</param>
        /// <returns>The bounds information of the component.</returns>
        public static Size GetSize(UIElement element)
        {
            if (element is IShapeBounds)
            {
                IShapeBounds shapeBounds = element as IShapeBounds;

                return new Size(shapeBounds.ShapeWidth, shapeBounds.ShapeHeight);
            }

            // An element that is neither IShapeBounds nor FrameworkElement makes fe null, and the
            // next line throws. Unlike GetRect, auto sizes here fall back to the last layout
            // pass's actual size.
            FrameworkElement fe = element as FrameworkElement;
            double width = double.IsNaN(fe.Width) ? fe.ActualWidth : fe.Width;
            double height = double.IsNaN(fe.Height) ? fe.ActualHeight : fe.Height;

            return new Size(width, height);
        }

        /// <summary>
        /// Gets the most base group which can contain this element.
        /// </summary>
        /// <param name="child">The child.</param>
        /// <returns>The most base group.</returns>
        public static UIElement GetBaseGroup(UIElement child)
        {
            UIElement parent = GetParent(child);
            // The method climbs while the parent is a group and returns the outermost group. If
            // the child is not inside a group, the child itself is returned.
            if (IsGroup(parent))
            {
                return GetBaseGroup(parent);
            }
            else
            {
                return child;
            }
        }

        /// <summary>
        /// Gets the most base component from the specified Canvas.
        /// </summary>
        /// <param name="child">The child.</param>
        /// <returns>The most base component.</returns>
        public static UIElement GetBaseComponent(UIElement child)
        {
            if (IsRoot(child))
            {
                return child;
            }
            UIElement parent = System.Windows.Media.VisualTreeHelper.GetParent(child) as UIElement;
            // The method climbs the visual tree to the element just below the root canvas. If
            // there is no UIElement parent, it stops at the current element.
            if (parent == null || IsRoot(parent))
            {
                return child;
            }
            else
            {
                return GetBaseComponent(parent);
            }
        }

        /// <summary>
        /// Determines whether the specified child component is inside of any container.
        /// </summary>
        /// <param name="child">The child component.</param>
        /// <returns>True if the component is inside a container; false otherwise.</returns>
        public static bool IsInsideContainer(UIElement child)
        {
            if (IsRoot(child))
            {
                return false;
            }
            UIElement parent = System.Windows.Media.VisualTreeHelper.GetParent(child) as UIElement;
            // The root canvas is never counted as a container. Without a UIElement parent the
            // search stops and gives false.
            if (parent == null)
            {
                return false;
            }
            if (parent is IComponentContainer && !IsRoot(parent))
            {
                return true;
            }
            return IsInsideContainer(parent);
        }

        /// <summary>
        /// Determines whether the component has any specified attribute.
        /// </summary>
        /// <param name="component">The component to test.</param>
        /// <param name="attr">The attribute to test.</param>
        /// <returns><c>true</c> if at least one of the component or its children contains
        /// the attribute; false otherwise.</returns>
        /// <remarks>This test only includes the children components of the Canvas.</remarks>
        public static bool ContainsAttribute(object component, Attribute attr)
        {
            bool result = false;
            if (DesignerHelper.IsGroup(component))
            {
                Panel group = (Panel)component;
                if (group.Children.Count > 0)
                {
                    for (int i = 0; i < group.Children.Count; ++i)
                    {
                        // The search stops at the first child that has the attribute. An empty
                        // group gives false.
                        result = ContainsAttribute(group.Children[i], attr);
                        if (result)
                        {
                            break;
                        }
                    }
                }
            }
            else if (component is MultipleSelectionRectangle)
            { // The multiple selection rectangle is assumed as group
                MultipleSelectionRectangle msr = (MultipleSelectionRectangle)component;
                IEnumerator<UIElement> it = msr.Children;
                while (it.MoveNext())
                {
                    result = ContainsAttribute(it.Current, attr);
                    if (result)
                    {
                        break;
                    }
                }
            }
            else
            {
                if (component is IWindowsFormsHost)
                {
                    // For a hosted Windows Forms control, the attributes are read from the inner
                    // control, not from its WPF host.
                    component = ((IWindowsFormsHost)component).Control;
                }
                if (TypeDescriptor.GetAttributes(component).Matches(
                    attr))
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Begins the serializing.
        /// </summary>
        /// <param name="services">The list of IDesignerExtensionService.</param>
        /// <remarks>
        /// This method enumerate through the list and calls 
        /// BegineGettingXamlString of each serialize informer.
        /// </remarks>
        public static void BeginSerialize(IEnumerator<IDesignerExtensionService> services)
        {
            // The enumerator is reset first so it can be reused. The call throws if the enumerator
            // does not support Reset.
            services.Reset();
            while (services.MoveNext())
            {
                IDesignerSerializeInformer informer = services.Current as IDesignerSerializeInformer;
                if (informer != null)
                {
                    informer.BegineGettingXamlString();
                }
            }
        }

        /// <summary>
        /// Ends the serializing.
        /// </summary>
        /// <param name="services">The list of IDesignerExtensionService.</param>
        public static void EndSerialize(IEnumerator<IDesignerExtensionService> services)
        {
            services.Reset();
            IList<IDesignerSerializeInformer> reversed = new List<IDesignerSerializeInformer>();
            while (services.MoveNext())
            {
                IDesignerSerializeInformer informer = services.Current as IDesignerSerializeInformer;
                if (informer != null)
                {
                    // Inserting at index 0 reverses the order, so informers end in the opposite
                    // order from how they began.
                    reversed.Insert(0, informer);
                }
            }

            foreach (IDesignerSerializeInformer informer in reversed)
            {
                informer.EndGettingXamlString();
            }
        }

        /// <summary>
        /// Transform bounds.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="bounds">The bounds.</param>
        /// <returns>The converted bounds.</returns>
        private static Rect TransformBounds(UIElement element, Rect bounds)
        {
            Transform transform = element.RenderTransform;
            // The four corners are transformed around (0,0) in the element's own space. Min and
            // max of the results give the transformed box, which is later shifted by the bounds
            // origin.
            Point p1 = transform.Transform(new Point(0, 0));
            Point p2 = transform.Transform(new Point(bounds.Width, 0));
            Point p3 = transform.Transform(new Point(0, bounds.Height));
            Point p4 = transform.Transform(new Point(bounds.Width, bounds.Height));

            Point topLeft = GetTopLeft(p1, p2, p3, p4);
            Point bottomRight = GetBottomRight(p1, p2, p3, p4);
            // A non-zero RenderTransformOrigin moves the pivot, so the box is shifted by the
            // offset worked out for that origin.
            if (element.RenderTransformOrigin.X != 0 || element.RenderTransformOrigin.Y != 0)
            {
                Point offset = TransformsHelper.GetTransformOffset(element, bounds.Size);
                topLeft.X += offset.X;
                topLeft.Y += offset.Y;
                bottomRight.X += offset.X;
                bottomRight.Y += offset.Y;
            }

            Rect newBounds = new Rect(
                new Point(bounds.Left + topLeft.X, bounds.Top + topLeft.Y),
                new Point(bounds.Left + bottomRight.X, bounds.Top + bottomRight.Y));

            return newBounds;
        }

        /// <summary>
        /// Gets the top left.
        /// </summary>
        /// <param name="p1">The p1.</param>
        /// <param name="p2">The p2.</param>
        /// <param name="p3">The p3.</param>
        /// <param name="p4">The p4.</param>
        /// <returns>The top left point.</returns>
        private static Point GetTopLeft(Point p1, Point p2, Point p3, Point p4)
        {
            double minX = Math.Min(p1.X, p2.X);
            minX = Math.Min(minX, p3.X);
            minX = Math.Min(minX, p4.X);
            double minY = Math.Min(p1.Y, p2.Y);
            minY = Math.Min(minY, p3.Y);
            minY = Math.Min(minY, p4.Y);
            return new Point(minX, minY);
        }

        /// <summary>
        /// Gets the bottom right.
        /// </summary>
        /// <param name="p1">The p1.</param>
        /// <param name="p2">The p2.</param>
        /// <param name="p3">The p3.</param>
        /// <param name="p4">The p4.</param>
        /// <returns>The bottom right point.</returns>
        private static Point GetBottomRight(Point p1, Point p2, Point p3, Point p4)
        {
            double maxX = Math.Max(p1.X, p2.X);
            maxX = Math.Max(maxX, p3.X);
            maxX = Math.Max(maxX, p4.X);
            double maxY = Math.Max(p1.Y, p2.Y);
            maxY = Math.Max(maxY, p3.Y);
            maxY = Math.Max(maxY, p4.Y);
            return new Point(maxX, maxY);
        }

        /// <summary>
        /// Gets the type of the element's control.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>
        /// Elements type
        /// </returns>
        public static Type GetControlType(UIElement element)
        {
            IWindowsFormsHost wpfcontrol = element as IWindowsFormsHost;
            Type elementType = null;
            if (wpfcontrol != null)
            {
                // For a Windows Forms host, the hosted control's type is reported, not the host's
                // type.
                elementType = wpfcontrol.Control.GetType();
            }
            else
            {
                elementType = element.GetType();
            }
            return elementType;
        }

        /// <summary>
        /// Creates the name of the designer container file.
        /// </summary>
        /// <param name="parentDesignerContainerName">Name of the parent designer container.</param>
        /// <param name="childDesignerContainerName">Name of the child designer container.</param>
        /// <returns>The designer container file name.</returns>
        public static string BuildChildContainerFileName(
            string parentDesignerContainerName,
            string childDesignerContainerName)
        {
            // Example: parent "Main" and child "Pump" give "[Main]Pump". A null argument formats
            // as empty.
            string fileName = string.Format("[{0}]{1}", parentDesignerContainerName, childDesignerContainerName);
            fileName = ReplaceInvalidCharacters(fileName);
            return fileName;
        }

        /// <summary>
        /// Replaces all the invalid charactors with spaces
        /// </summary>
        /// <param name="description">designer container's description</param>
        /// <returns>description replaced with spaces.</returns>
        private static string ReplaceInvalidCharacters(string description)
        {
            // Every invalid file-name character becomes a space, one for one, so the name keeps
            // its length. Names that differ only in invalid characters can end up the same.
            char[] invalidChars = System.IO.Path.GetInvalidFileNameChars();
            foreach (var charactor in invalidChars)
            {
                description = description.Replace(charactor, ' ');
            }
            return description;
        }

    }
}
