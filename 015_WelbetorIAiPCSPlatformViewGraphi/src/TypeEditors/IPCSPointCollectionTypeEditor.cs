/*
 * Property-grid editor for point collections that reports no edit style, so the grid shows no
 * drop-down or dialog button for these values.
 */
using System.ComponentModel;
using System.Drawing.Drawing2D;

using System.Drawing.Design;
using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.TypeEditors
{
    public class IPCSPointCollectionTypeEditor : System.Drawing.Design.UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.None;
        }
    }
}
