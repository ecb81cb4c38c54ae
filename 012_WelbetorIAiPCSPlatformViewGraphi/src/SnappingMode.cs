/*
 * Modes for snapping a move: free, constrained to horizontal or vertical, or driven by one
 * keyboard direction.
 */
using System.Windows;
using System.Windows.Controls;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
    public enum SnappingMode
    {
        Free,
        HorizonVerticalConstrained,
        KeyboardLeft,
        KeyboardRight,
        KeyboardUp,
        KeyboardDown
    }
}
