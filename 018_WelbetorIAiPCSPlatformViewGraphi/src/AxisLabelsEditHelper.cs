using System;
using System.ComponentModel;
using System.Windows;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls
{
    /// <summary>
    /// Edits the labels of a graph axis (an AxisLabelsInformation property of the graph) the way
    /// the property pages ask: a changed copy replaces the property through its property
    /// descriptor, so the designer records the change and the axis redraws.
    /// </summary>
    internal static class AxisLabelsEditHelper
    {
        internal static void AddLabel(DependencyObject graph, string axisProperty, string text)
        {
            Edit(graph, axisProperty, info => info.Labels.Add(text));
        }

        internal static void UpdateLabelText(DependencyObject graph, string axisProperty, int index, string text)
        {
            Edit(graph, axisProperty, info => info.Labels[index] = text);
        }

        internal static void RemoveLabel(DependencyObject graph, string axisProperty, int index)
        {
            Edit(graph, axisProperty, info => info.Labels.RemoveAt(index));
        }

        /// <summary>
        /// Sets a property of the axis labels (Visibility, Orientation).
        /// </summary>
        internal static void UpdateLabelsProperty(DependencyObject graph, string axisProperty, string propertyName, object value)
        {
            Edit(graph, axisProperty, info => TypeDescriptor.GetProperties(info).Find(propertyName, false).SetValue(info, value));
        }

        private static void Edit(DependencyObject graph, string axisProperty, Action<AxisLabelsInformation> change)
        {
            PropertyDescriptor descriptor = TypeDescriptor.GetProperties(graph).Find(axisProperty, false);
            AxisLabelsInformation labels = (AxisLabelsInformation)((AxisLabelsInformation)descriptor.GetValue(graph)).Clone();
            change(labels);
            descriptor.SetValue(graph, labels);
        }
    }
}
