using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.DebuggerProperties
{
    /// <summary>
    /// Attached properties of elements shown by the graphic debugger: IsInDebugMode marks an
    /// element whose graphic runs in debug mode (functions are shown, not carried out).
    /// </summary>
    public static class DebuggerProperties
    {
        public static readonly DependencyProperty IsInDebugModeProperty =
            DependencyProperty.RegisterAttached("IsInDebugMode", typeof(bool), typeof(DebuggerProperties), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));

        public static bool GetIsInDebugMode(DependencyObject element)
        {
            return (bool)element.GetValue(IsInDebugModeProperty);
        }

        public static void SetIsInDebugMode(DependencyObject element, bool value)
        {
            element.SetValue(IsInDebugModeProperty, value);
        }
    }
}
