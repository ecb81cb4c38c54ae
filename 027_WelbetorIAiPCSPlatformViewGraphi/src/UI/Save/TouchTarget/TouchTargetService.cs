using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.CustomFormat.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.CustomFormat.Interfaces;
using Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.Services.UI.Save.TouchTarget
{
    /// <summary>
    /// Win32 content (an HwndHost such as a hosted Windows Forms control) is always drawn above
    /// WPF content, so a touch target lying over it can only be reached through a Win32 host
    /// window of its own. This service saves RequireHostWindow = True for every touch target of
    /// the canvas that overlaps such content and does not already carry the flag.
    /// </summary>
    public class TouchTargetService : PostParsingService<IWriteContext>
    {
        private const string ChildrenProperty = "Children";
        private const string RequireHostWindowProperty = "RequireHostWindow";

        public override object Execute(IWriteContext param)
        {
            PersistentObject persistent = (PersistentObject)param.Persistent;
            PropertyMapping children = FindProperty(persistent.Root, ChildrenProperty);
            UIElementCollection elements = param.Root.Children;

            // The parser writes the canvas's children in the order of the collection.
            if (children != null && children.Children.Count == elements.Count)
            {
                for (int index = 0; index < elements.Count; index++)
                {
                    ObjectMapping mapping = children.Children[index];
                    if (mapping.ObjectTypeId == (ushort)KnownType.WELBETOR_COMPONENT_TOUCHTARGET
                        && FindProperty(mapping, RequireHostWindowProperty) == null
                        && IsOverWin32Content(elements, elements[index]))
                    {
                        AddRequireHostWindow(mapping);
                    }
                }
            }

            return ExecuteNext(param);
        }

        private static PropertyMapping FindProperty(ObjectMapping mapping, string propertyName)
        {
            foreach (PropertyMapping property in mapping.Properties)
            {
                if (!property.IsAttached && property.PropertyName == propertyName)
                {
                    return property;
                }
            }
            return null;
        }

        private static bool IsOverWin32Content(UIElementCollection elements, UIElement touchTarget)
        {
            Rect bounds = GetBounds(touchTarget);
            foreach (UIElement element in elements)
            {
                if (element is HwndHost && GetBounds(element).IntersectsWith(bounds))
                {
                    return true;
                }
            }
            return false;
        }

        private static Rect GetBounds(UIElement element)
        {
            double left = Canvas.GetLeft(element);
            double top = Canvas.GetTop(element);
            Size size = element.RenderSize;
            FrameworkElement frameworkElement = element as FrameworkElement;
            // An element never laid out has no render size yet; its set size is taken instead.
            if (frameworkElement != null && size.Width == 0 && size.Height == 0)
            {
                size = new Size(ValueOrZero(frameworkElement.Width), ValueOrZero(frameworkElement.Height));
            }
            return new Rect(ValueOrZero(left), ValueOrZero(top), size.Width, size.Height);
        }

        private static double ValueOrZero(double value)
        {
            return double.IsNaN(value) ? 0 : value;
        }

        /// <summary>
        /// A new property mapping is a plain primitive one; only its name and value are set.
        /// </summary>
        private static void AddRequireHostWindow(ObjectMapping mapping)
        {
            PropertyMapping property = mapping.CreateProperty();
            property.PropertyName = RequireHostWindowProperty;
            property.Value = bool.TrueString;
            mapping.Properties.Add(property);
        }
    }
}
