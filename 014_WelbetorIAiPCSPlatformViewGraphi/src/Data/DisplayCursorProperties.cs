using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
    /// <summary>
    /// Attached property DisplayCursor: whether a component shows the display cursor (the
    /// navigation cursor of the operation window). Off unless set.
    /// </summary>
    public class DisplayCursorProperties
    {
        public static readonly DependencyProperty DisplayCursorProperty =
            DependencyProperty.RegisterAttached("DisplayCursor",
                                                typeof(bool),
                                                typeof(DisplayCursorProperties),
                                                new FrameworkPropertyMetadata(false));

        public static bool GetDisplayCursor(DependencyObject obj)
        {
            return (bool)obj.GetValue(DisplayCursorProperty);
        }

        public static void SetDisplayCursor(DependencyObject obj, bool value)
        {
            obj.SetValue(DisplayCursorProperty, value);
        }
    }
}
