using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component
{
    /// <summary>
    /// Resizing manager.
    /// </summary>
    public class ResizingManager
    {
        /// <summary>
        /// Sets the final shape of specified UIElement.
        /// </summary>
        /// <param name="component">UIElement to to set the shape.</param>
        /// <param name="finalSize">Final size of component to set.</param>
        public static void SetFinalShape(UIElement component, Rect finalSize)
        {
            // Anything else throws NotSupportedException, so a plain UIElement cannot be resized
            // here.
            if (component is FrameworkElement || component is IShapeBounds)
            {
                if (DesignerProperties.GetIsInDesignMode(component))
                {
                    DesignTime_SetComponentShape(component, finalSize);
                    return;
                }
                Runtime_SetComponentShape(component, finalSize);
                return;
            }
            throw new NotSupportedException("The component is not supported for resizing");
        }

        /// <summary>
        /// Sets the final size of specified UI Element at design time.
        /// </summary>
        /// <param name="component">UI Element to set the final size.</param>
        /// <param name="finalSize">final size to set.</param>
        private static void DesignTime_SetComponentShape(UIElement component, Rect finalSize)
        {
            PropertyDescriptorCollection propertyDescriptors = TypeDescriptor.GetProperties(component);
            PropertyDescriptor descriptor;
            // When this attribute is present, height is never written, because the component
            // derives it from its width.
            bool isResizeRatio = TypeDescriptor.GetAttributes(component).Matches(
                new AutomaticResizeBasedOnRatioAttribute());

            // Changes go through property descriptors, so the designer sees each edit. Unchanged
            // values are skipped, so nothing extra is recorded.
            DesignTime_SetLocation(component, finalSize.Location, propertyDescriptors);
            if (component is IShapeBounds)
            {
                IShapeBounds shapeBounds = component as IShapeBounds;
                if (finalSize.Width != shapeBounds.ShapeWidth)
                {
                    descriptor = propertyDescriptors.Find("ShapeWidth", true);
                    descriptor.SetValue(shapeBounds, finalSize.Width);
                }

                if (!isResizeRatio && finalSize.Height != shapeBounds.ShapeHeight)
                {
                    descriptor = propertyDescriptors.Find("ShapeHeight", true);
                    descriptor.SetValue(shapeBounds, finalSize.Height);
                }
            }
            else
            {
                FrameworkElement element = component as FrameworkElement;
                if (finalSize.Width != element.Width)
                {
                    descriptor = propertyDescriptors.Find(FrameworkElement.WidthProperty.Name, true);
                    descriptor.SetValue(element, finalSize.Width);
                }

                if (!isResizeRatio && finalSize.Height != element.Height)
                {
                    descriptor = propertyDescriptors.Find(FrameworkElement.HeightProperty.Name, true);
                    descriptor.SetValue(element, finalSize.Height);
                }
            }
        }

        /// <summary>
        /// Sets the final location of specified UI Element at design time.
        /// </summary>
        /// <param name="element">UI Element to set the final size.</param>
        /// <param name="location">location to set.</param>
        /// <param name="propertyDescriptors">Property Descriptors.</param>
        private static void DesignTime_SetLocation(UIElement element, Point location, 
            PropertyDescriptorCollection propertyDescriptors)
        {
            PropertyDescriptor descriptor;
            // When Canvas.Left is unset, GetLeft returns NaN, and NaN never equals anything, so
            // the position is always written in that case.
            if (location.X != Canvas.GetLeft(element))
            {
                descriptor = propertyDescriptors.Find("Canvas.Left", false);
                descriptor.SetValue(element, location.X);
            }

            if (location.Y != Canvas.GetTop(element))
            {
                descriptor = propertyDescriptors.Find("Canvas.Top", false);
                descriptor.SetValue(element, location.Y);
            }
        }
        
        /// <summary>
        /// Sets the final size of specified UI Element at run time.
        /// </summary>
        /// <param name="component">UI Element to set the final size.</param>
        /// <param name="finalSize">final size to set.</param>
        private static void Runtime_SetComponentShape(UIElement component, Rect finalSize)
        {
            // At run time the values are assigned directly, with no descriptors and no ratio rule,
            // so height is always set here.
            Canvas.SetLeft(component, finalSize.Left);
            Canvas.SetTop(component, finalSize.Top);
            if (component is IShapeBounds)
            {
                IShapeBounds shapeBounds = component as IShapeBounds;
                shapeBounds.ShapeWidth = finalSize.Width;
                shapeBounds.ShapeHeight = finalSize.Height;
            }
            else
            {
                FrameworkElement element = component as FrameworkElement;                    
                element.Width = finalSize.Width;
                element.Height = finalSize.Height;                    
            }
        }
    }
   
}
