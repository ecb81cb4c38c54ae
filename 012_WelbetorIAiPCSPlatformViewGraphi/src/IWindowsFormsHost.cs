/*
 * Wraps a Windows Forms control inside its WPF WindowsFormsHost and lets callers refresh its
 * clipping region.
 */
using System.Windows.Forms;
using System.Windows.Forms.Integration;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
    public interface IWindowsFormsHost
    {
        Control Control { get; }
        WindowsFormsHost Host { get; }
        void UpdateClippingRegion();
    }
}
