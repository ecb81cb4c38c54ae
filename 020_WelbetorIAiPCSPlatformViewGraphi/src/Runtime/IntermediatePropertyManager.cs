namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Runtime
{
    using System.Windows;
    using System.Windows.Media.Effects;

    /// <summary>
    /// IntermediatePropertyManager class.
    /// </summary>
    public class IntermediatePropertyManager
    {
        /// <summary>
        /// PropertyChangedCallback object.
        /// </summary>
        private static PropertyChangedCallback callback = new PropertyChangedCallback(OnIntermediateVisibilityChanged);

        /// <summary>
        /// PropertyMetadata object.
        /// </summary>
        private static PropertyMetadata metaData = new PropertyMetadata(callback);

        /// <summary>
        /// IntermediateVisibility attached dependency property name.
        /// </summary>
        public static readonly DependencyProperty IntermediateVisibilityProperty = DependencyProperty.RegisterAttached(
            "IntermediateVisibility",
            typeof(Visibility),
            typeof(IntermediatePropertyManager),
            metaData);

        /// <summary>
        /// IsHiddenAndFreezed attached dependency property name.
        /// </summary>
        public static readonly DependencyProperty IsHiddenAndFreezedProperty = DependencyProperty.RegisterAttached(
            "IsHiddenAndFreezed",
            typeof(bool),
            typeof(IntermediatePropertyManager),
            new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Sets the IntermediateVisibility property.
        /// </summary>
        /// <param name="element">The UI element that contains the property.</param>
        /// <param name="value">The value of property.</param>
        public static void SetIntermediateVisibility(UIElement element, Visibility value)
        {
            element.SetValue(IntermediateVisibilityProperty, value);
        }

        /// <summary>
        /// Returns the IntermediateVisibility property value.
        /// </summary>
        /// <param name="element">A UI element that contains the property.</param>
        /// <returns>The value of property retrieved.</returns>
        public static Visibility GetIntermediateVisibility(UIElement element)
        {
            return (Visibility)element.GetValue(IntermediateVisibilityProperty);
        }

        /// <summary>
        /// Applies the changed intermediate visibility to the element unless it is hidden and freezed.
        /// </summary>
        /// <param name="element">The UI element that contains the property.</param> 
        /// <param name="e">The property event args.</param>
        private static void OnIntermediateVisibilityChanged(DependencyObject element, DependencyPropertyChangedEventArgs e)
        {
            // While frozen the new value is kept only in IntermediateVisibility, so Unfreeze can
            // apply the latest value instead of the one captured at freeze time.
            if ((bool)element.GetValue(IsHiddenAndFreezedProperty) == false)
            {
                // This writes a local value, which replaces any style or binding value the element
                // had for Visibility.
                element.SetValue(UIElement.VisibilityProperty, e.NewValue);
            }
        }

        /// <summary>
        /// Sets the IsHiddenAndFreezed property.
        /// </summary>
        /// <param name="element">The UI element that contains the property.</param>
        /// <param name="value">The value of property.</param>
        public static void SetIsHiddenAndFreezed(UIElement element, bool value)
        {
            element.SetValue(IsHiddenAndFreezedProperty, value);            
        }

        /// <summary>
        /// Returns the IsHiddenAndFreezed property value.
        /// </summary>
        /// <param name="element">A UI element that contains the property.</param>
        /// <returns>The value of property retrieved.</returns>
        public static bool GetIsHiddenAndFreezed(UIElement element)
        {
            return (bool)element.GetValue(IsHiddenAndFreezedProperty);
        }

        /// <summary>
        /// Hide the element and freezed all update on visibility.
        /// </summary>
        /// <param name="element">The element on which operation has to be done.</param>
        public static void HideAndFreeze(UIElement element)
        {
            // The guard makes repeated calls harmless; a second call would otherwise copy Hidden
            // into IntermediateVisibility, and Unfreeze would then leave the element hidden.
            if ((bool)element.GetValue(IsHiddenAndFreezedProperty) == false)
            {
                // The current visibility is saved before hiding so Unfreeze can restore it.
                // Because the frozen flag is still false, the change callback runs here and writes
                // the same value back to Visibility.
                element.SetValue(IntermediateVisibilityProperty, element.GetValue(UIElement.VisibilityProperty));
                element.SetValue(UIElement.VisibilityProperty, Visibility.Hidden);
                // The flag is set last. If it were set first, the save above would be stored
                // without the callback, but the order used here keeps the two properties in step.
                element.SetValue(IsHiddenAndFreezedProperty, true);
            }
        }

        /// <summary>
        /// Restore the element from intermediate visibility.
        /// </summary>
        /// <param name="element">The element on which operation has to be done.</param>
        public static void Unfreeze(UIElement element)
        {
            // Calling this on an element that is not frozen changes nothing, so it is safe to call
            // on every element.
            if ((bool)element.GetValue(IsHiddenAndFreezedProperty) == true)
            {
                // Until the flag is cleared on the next line, this restores the value saved at
                // freeze time or the latest value set while frozen.
                element.SetValue(UIElement.VisibilityProperty, element.GetValue(IntermediateVisibilityProperty));
                element.SetValue(IsHiddenAndFreezedProperty, false);
            }            
        }

        /// <summary>
        /// Initialize intermediate visibility property.
        /// </summary>
        /// <param name="element">The UI element that contains the property.</param>
        public static void InitializeIntermediateVisibilityProperty(UIElement element)
        {
            // IntermediateVisibility defaults to Visible (the first enum value). Without this
            // seed, the first freeze and unfreeze, or a later set to Visible, would not match the
            // element's real starting state.
            element.SetValue(IntermediateVisibilityProperty, element.GetValue(UIElement.VisibilityProperty));
        }
    }
}
