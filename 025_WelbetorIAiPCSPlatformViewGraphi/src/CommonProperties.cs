using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common
{
    /// <summary>
    /// Attached properties every graphic component carries: ComponentID, the number that
    /// identifies the component in its graphic file (its data link file data is kept under it).
    /// </summary>
    public static class CommonProperties
    {
        public static readonly DependencyProperty ComponentIDProperty =
            DependencyProperty.RegisterAttached("ComponentID", typeof(uint), typeof(CommonProperties), new PropertyMetadata(0u));

        public static uint GetComponentID(DependencyObject element)
        {
            return (uint)element.GetValue(ComponentIDProperty);
        }

        public static void SetComponentID(DependencyObject element, uint value)
        {
            element.SetValue(ComponentIDProperty, value);
        }
    }
}
