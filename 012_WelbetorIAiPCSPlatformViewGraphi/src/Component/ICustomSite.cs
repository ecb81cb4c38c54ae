/*
 * Exposes the WPF Control that hosts a component, so callers can reach it.
 */
using System.Windows;
using System.Windows.Controls;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component
{
    public interface ICustomSite
    {
        Control Host { get; }
    }
}
