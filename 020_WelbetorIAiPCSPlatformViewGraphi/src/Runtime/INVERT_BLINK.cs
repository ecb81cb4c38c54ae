/*
 * Two choices for a blink inversion: keep the property, or change it.
 */
using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Runtime
{
    public enum INVERT_BLINK
    {
        NoChange,
        ChangeProperty
    }
}
