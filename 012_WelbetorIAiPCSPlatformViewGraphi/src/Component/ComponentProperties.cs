/*
 * Registers two attached dependency properties, a component name and a layer ID, with static
 * accessors that read and write them on any DependencyObject. Name defaults to null and passes
 * through a validation callback; LayerID defaults to an empty string and has no validation.
 */
using System.Windows;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Properties;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component
{
    /// <summary>
    /// Component Properties.
    /// </summary>
    public class ComponentProperties
    {               
        /// <summary>
        /// ValidateName is the validate-value callback, so a rejected name makes SetValue throw
        /// ArgumentException instead of storing it.
        /// </summary>
        public static readonly DependencyProperty NameProperty = 
            DependencyProperty.RegisterAttached("Name", typeof(string),
            typeof(ComponentProperties), new UIPropertyMetadata(null), ValidateName);
        /// <summary>
        /// Component Name.
        /// </summary>
        public static string GetName(DependencyObject obj)
        {
            return (string)obj.GetValue(NameProperty);
        }
        /// <summary>
        /// Component Name.
        /// </summary>
        public static void SetName(DependencyObject obj, string value)
        {
            obj.SetValue(NameProperty, value);
        }

        /// <summary>
        /// Whether the component name is valid.
        /// </summary>
        private static bool ValidateName(object value)
        {
            // Null and empty names skip the length check and are always accepted.
            string name = value as string;
            //maximum object name length 
            
            if (!string.IsNullOrEmpty(name) && name.Length > Settings.Default.MaximumComponentNameLength)
            {
                // Example: with a maximum of 10, an 11-character name fails here.
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// GetLayerID returns an empty string, not null, for elements where it was never set.
        /// </summary>
        public static readonly DependencyProperty LayerIDProperty = 
            DependencyProperty.RegisterAttached("LayerID", typeof(string),
            typeof(ComponentProperties), new UIPropertyMetadata(string.Empty));

        /// <summary>
        /// Layer ID.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public static string GetLayerID(DependencyObject obj)
        {
            return (string)obj.GetValue(LayerIDProperty);
        }
        /// <summary>
        /// Layer ID.
        /// </summary>
        public static void SetLayerID(DependencyObject obj, string value)
        {
            obj.SetValue(LayerIDProperty, value);
        }
    }
}
