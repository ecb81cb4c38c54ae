/*
 * Supplies designer-facing display names, descriptions and toolbox icons for components, read
 * mainly from a ComponentInfoAttribute on the component's type. The object-based GetDisplayName
 * picks a source by kind of component: the root canvas gets a resource string, a group names
 * itself, and anything else is looked up by type, after unwrapping a Windows Forms host to its
 * hosted control. The type-based lookups return null when the attribute or the wanted text is
 * missing, leaving fallbacks to the callers. GetIcon turns a GDI+ toolbox bitmap into a WPF Image
 * when the attribute supplies none.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Interop;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows;
using System.Reflection;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Resource;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component
{
    public static class ComponentInfoHelper
    {
        #region Embedded Type

        /// <summary>
        /// Frees a GDI object handle; GetIcon needs it because the HBITMAP returned by
        /// Bitmap.GetHbitmap is not released by the managed Bitmap.
        /// </summary>
        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        #endregion

        #region Methods

        public static string GetDisplayName(object component)
        {
            // A null culture selects the default, non-localised name on every branch of the
            // overload below.
            return GetDisplayName(component, null);
        }

        public static string GetDisplayName(object component, string cultureInfo)
        {
            string displayName = null;
            if (DesignerHelper.IsRoot(component))
            {
                if (cultureInfo != null)
                {
                    // Only null counts as "no culture" on this branch, so an empty string still
                    // goes through a CultureInfo lookup, unlike the group and type branches, which
                    // treat empty like null.
                    displayName = Resource.Common.ResourceManager.GetString("CanvasName", new System.Globalization.CultureInfo(cultureInfo));
                }
                else
                {
                    displayName = Resource.Common.CanvasName;
                }
            }
            else if (component is IGroup)
            {
                if (string.IsNullOrEmpty(cultureInfo))
                {
                    displayName = (component as IGroup).DisplayName;
                }
                else
                {
                    displayName = (component as IGroup).GetLocalisedDisplayName(cultureInfo);
                }
            }
            else
            {
                if (component is IWindowsFormsHost)
                {
                    // The hosted control's type, not the host's, decides the attribute lookup and
                    // the fallback name.
                    component = ((IWindowsFormsHost)component).Control;
                }
                displayName = GetDisplayName(component.GetType(), cultureInfo);

                if (string.IsNullOrEmpty(displayName))
                {
                    // Falls back to the CLR type name, so a component of type Button without
                    // usable attribute text is shown as "Button"; only this branch guarantees a
                    // non-null result.
                    displayName = component.GetType().Name;
                }
            }
            return displayName;
        }

        public static string GetDisplayName(Type type)
        {
            ComponentInfoAttribute attribute = null;
            attribute = Attribute.GetCustomAttribute(type, typeof(ComponentInfoAttribute)) as ComponentInfoAttribute;

            if (attribute != null && !string.IsNullOrEmpty(attribute.DisplayName))
            {
                return attribute.DisplayName;
            }
            return null;
        }

        /// <summary>
        /// With a culture given there is no fallback to the neutral DisplayName: an empty localised
        /// name returns null, and the object overload then uses the type name.
        /// </summary>
        public static string GetDisplayName(Type type, string cultureInfo)
        {
            ComponentInfoAttribute attribute = null;
            attribute = Attribute.GetCustomAttribute(type, typeof(ComponentInfoAttribute)) as ComponentInfoAttribute;

            if (attribute != null)
            {
                if (string.IsNullOrEmpty(cultureInfo))
                {
                    if (!string.IsNullOrEmpty(attribute.DisplayName))
                    {
                        return attribute.DisplayName;
                    }
                }
                else
                {
                    string displayName = attribute.GetCultureSpecificDisplayName(cultureInfo);
                    if (!string.IsNullOrEmpty(displayName))
                    {
                        return displayName;
                    }
                }
            }
            return null;
        }

        public static string GetDescription(Type type)
        {
            ComponentInfoAttribute attribute = null;
            attribute = Attribute.GetCustomAttribute(type, typeof(ComponentInfoAttribute)) as ComponentInfoAttribute;

            if (attribute != null && !string.IsNullOrEmpty(attribute.Description))
            {
                return attribute.Description;
            }
            return null;
        }

        public static System.Windows.Controls.Image GetIcon(Type type)
        {
            ComponentInfoAttribute attribute = Attribute.GetCustomAttribute(type, typeof(ComponentInfoAttribute)) as ComponentInfoAttribute;

            // An image supplied by the attribute wins; only without one is the
            // ToolboxBitmapAttribute read through TypeDescriptor.
            if (attribute != null && attribute.Image != null)
            {
                return attribute.Image;
            }

            AttributeCollection attributeCollection = TypeDescriptor.GetAttributes(type);
            ToolboxBitmapAttribute tba = attributeCollection[typeof(ToolboxBitmapAttribute)] as ToolboxBitmapAttribute;

            // The second argument asks for the large variant of the toolbox bitmap.
            Bitmap bitmap = (Bitmap)tba.GetImage(type, true);
            Int32Rect rect = new Int32Rect(0, 0, bitmap.Width, bitmap.Height);
            BitmapSource source;
            IntPtr ip = bitmap.GetHbitmap();

            try
            {
                // Copies the GDI bitmap into a WPF BitmapSource covering the whole bitmap, so the
                // handle can be deleted right after.
                source = Imaging.CreateBitmapSourceFromHBitmap(ip, IntPtr.Zero, rect, BitmapSizeOptions.FromEmptyOptions());
            }
            finally
            {
                // Runs even when the conversion throws, so the GDI handle is always released once
                // created.
                DeleteObject(ip);
            }

            System.Windows.Controls.Image image = new System.Windows.Controls.Image();
            image.Source = source;

            return image;
        }

        #endregion
    }
}
