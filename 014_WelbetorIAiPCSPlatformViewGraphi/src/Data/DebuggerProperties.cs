using System;
using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
    /// <summary>
    /// Debuger Properties
    /// </summary>
    public class DebuggerProperties
    {
        /// <summary>
        /// Get the Value by Function whether set the debug data or not
        /// </summary>
        /// <param name="obj">DependancyObject</param>
        /// <returns>Debug Data</returns>
        public static bool GetSetDebugData(DependencyObject obj)
        {
            // An element that never set the attached property reads the default, true. A null obj
            // throws NullReferenceException.
            return (bool)obj.GetValue(SetDebugDataProperty);
        }

        /// <summary>
        /// Set the Dependency Property Value by Function
        /// Whether to set the debug data or not
        /// </summary>
        /// <param name="obj">DependancyObject</param>
        /// <param name="value">True/False</param>
        public static void SetSetDebugData(DependencyObject obj, bool value)
        {
            obj.SetValue(SetDebugDataProperty, value);
        }


        /// <summary>
        /// Get if a Dependency Property value should be serialized
        /// </summary>
        /// <param name="obj">DependancyObject</param>
        /// <returns>Debug Data</returns>
        public static bool ShouldSerializeSetDebugData(DependencyObject obj)
        {

            // Only false is written when serializing, because true equals the registered default.
            if (obj.GetValue(SetDebugDataProperty).Equals(true)) return false;
                return true;
        }

        /// <summary>
        /// Dependency Property Declaration for Set Debug Data
        /// </summary>
        public static readonly DependencyProperty SetDebugDataProperty =
        DependencyProperty.RegisterAttached("SetDebugData",
                                                   typeof(bool),
                                                   typeof(DebuggerProperties),
                                                   new FrameworkPropertyMetadata(true));
    } //class END
}
