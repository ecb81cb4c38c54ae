using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using System.Windows.Markup;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component
{
    /// <summary>
    /// Places a Windows Forms control on the graphic: a WPF control holding a WindowsFormsHost.
    /// The hosted control's site leads back to this element, so that property edits on the
    /// control find their designer component.
    /// </summary>
    [ContentProperty("Control")]
    public class WindowsFormsHostEx : ContentControl, IWindowsFormsHost
    {
        private WindowsFormsHost host;

        public WindowsFormsHostEx()
        {
            host = new WindowsFormsHost();
            Content = host;
            LayoutUpdated += delegate { UpdateClippingRegion(); };
        }

        /// <summary>
        /// The hosted Windows Forms control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public System.Windows.Forms.Control Control
        {
            get { return host.Child; }
            set
            {
                host.Child = value;
                if (value != null)
                {
                    value.Site = new HostSite(this, value);
                }
            }
        }

        public WindowsFormsHost Host
        {
            get { return host; }
        }

        /// <summary>
        /// Limits the hosted control's window to the part of the host that the enclosing scroll
        /// viewer shows, since a window is not clipped by WPF.
        /// </summary>
        public void UpdateClippingRegion()
        {
            System.Windows.Forms.Control control = Control;
            if (control == null || !host.IsVisible)
            {
                return;
            }

            FrameworkElement viewport = FindViewport();
            if (viewport == null)
            {
                control.Region = null;
                return;
            }

            Rect hostBounds = host.TransformToAncestor(viewport).TransformBounds(new Rect(host.RenderSize));
            Rect visible = Rect.Intersect(hostBounds, new Rect(viewport.RenderSize));
            if (visible.IsEmpty)
            {
                control.Region = new System.Drawing.Region(System.Drawing.Rectangle.Empty);
            }
            else if (visible == hostBounds)
            {
                control.Region = null;
            }
            else
            {
                // Back into the host's own space, scaled to the control's pixels.
                double scaleX = hostBounds.Width > 0 ? control.Width / hostBounds.Width : 1;
                double scaleY = hostBounds.Height > 0 ? control.Height / hostBounds.Height : 1;
                control.Region = new System.Drawing.Region(new System.Drawing.Rectangle(
                    (int)Math.Floor((visible.X - hostBounds.X) * scaleX),
                    (int)Math.Floor((visible.Y - hostBounds.Y) * scaleY),
                    (int)Math.Ceiling(visible.Width * scaleX),
                    (int)Math.Ceiling(visible.Height * scaleY)));
            }
        }

        private FrameworkElement FindViewport()
        {
            DependencyObject current = System.Windows.Media.VisualTreeHelper.GetParent(this);
            while (current != null)
            {
                if (current is ScrollViewer)
                {
                    return (FrameworkElement)current;
                }
                current = System.Windows.Media.VisualTreeHelper.GetParent(current);
            }
            return null;
        }

        /// <summary>
        /// The site of the hosted control.
        /// </summary>
        private class HostSite : ISite, ICustomSite
        {
            private WindowsFormsHostEx owner;
            private IComponent component;

            public HostSite(WindowsFormsHostEx owner, IComponent component)
            {
                this.owner = owner;
                this.component = component;
            }

            public System.Windows.Controls.Control Host
            {
                get { return owner; }
            }

            public IComponent Component
            {
                get { return component; }
            }

            public IContainer Container
            {
                get { return null; }
            }

            public bool DesignMode
            {
                get { return DesignerProperties.GetIsInDesignMode(owner); }
            }

            public string Name
            {
                get { return owner.Name; }
                set { owner.Name = value; }
            }

            public object GetService(Type serviceType)
            {
                return null;
            }
        }
    }
}
