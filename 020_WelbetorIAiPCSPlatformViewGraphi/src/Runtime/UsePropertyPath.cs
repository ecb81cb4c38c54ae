using System;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component;
using System.Windows.Threading;
using System.Windows;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Runtime
{
    /// <summary>
    /// This class is used to set and get the value of property path of given element.
    /// </summary>
    internal class UsePropertyPath
    {
        /// <summary>
        /// invoke time out for set and get value
        /// </summary>
        internal static TimeSpan invokeTimeout = new TimeSpan(0, 0, 60);

        /// <summary>
        /// Sets the property value.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="value">The value.</param>
        internal static void SetPropertyValue(IUsePropertyPath element, string propertyName, object value)
        {
            // Any failure other than running out of memory is logged and swallowed, so callers
            // never see a failed set.
            try
            {
                // The element is cast to DependencyObject and DispatcherObject here; an element
                // that is neither makes these casts null and the call fails into the catch below.
                if (IsInUIThread(element as DependencyObject))
                {
                    // On the owning thread the value is set at once, before this method returns.
                    element.SetPropertyValue(propertyName, value);
                }
                else 
                {
                    (element as DispatcherObject).Dispatcher.BeginInvoke(DispatcherPriority.Normal, new SetValue(element.SetPropertyValue), propertyName, value);
                }
            }
            catch (OutOfMemoryException memExp)
            {
                // Out of memory is logged and then rethrown, because carrying on after it is not
                // meaningful.
                Logger.Instance.Debug("UsePropertyPath:SetPropertyValue - ", memExp);
                throw;
            }
            catch (Exception e)
            {
                Logger.Instance.Debug("UsePropertyPath:SetPropertyValue - ", e);
            }
        }

        /// <summary>
        /// Gets the property value.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns></returns>
        internal static object GetPropertyValue(IUsePropertyPath element, string propertyName)
        {
            object value = null;
            // Reads always block the caller: either they run inline or they wait on the element's
            // dispatcher.
            if (IsInUIThread(element as DependencyObject))
            {
                value = element.GetPropertyValue(propertyName);
            }
            else
            {
                // A background caller waits up to invokeTimeout, 60 seconds by default, for the UI
                // thread to return the value.
                value = DataLinkThreadHelper.Invoke(element as DispatcherObject, DispatcherPriority.Normal, invokeTimeout, new GetValue(element.GetPropertyValue), propertyName);
            }
            return value;
        }

        /// <summary>
        /// Gets the property type.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns></returns>
        internal static Type GetPropertyType(IUsePropertyPath element, string propertyName)
        {
            Type type = null;
            if (IsInUIThread(element as DependencyObject))
            {
                type = element.GetPropertyType(propertyName);
            }
            else
            {
                // The result is cast with as, so anything that is not a Type comes back as null.
                type = DataLinkThreadHelper.Invoke(element as DispatcherObject, DispatcherPriority.Normal, invokeTimeout, new GetProType(element.GetPropertyType), propertyName) as Type;
            }
            return type;
        }

        /// <summary>
        /// Determines whether [is in UI thread] [the specified element].
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>
        ///   <c>true</c> if [is in UI thread] [the specified element]; otherwise, <c>false</c>.
        /// </returns>
        private static bool IsInUIThread(DependencyObject element)
        {
            // Compares the calling thread's dispatcher thread with the element's; a null element
            // throws here.
            return Dispatcher.CurrentDispatcher.Thread == element.Dispatcher.Thread;
        }

        /// <summary>
        /// declare the delegate type for get property type
        /// </summary>
        /// <param name="propertyPath">The property path.</param>
        /// <returns></returns>
        private delegate Type GetProType(string propertyPath);

        /// <summary>
        /// declare the delegate type for get value
        /// </summary>
        /// <param name="propertyPath">The property path.</param>
        /// <returns></returns>
        private delegate object GetValue(string propertyPath);

        /// <summary>
        /// declare the delegate type for set value
        /// </summary>
        /// <param name="propertyPath">The property path.</param>
        /// <param name="value">The value.</param>
        private delegate void SetValue(string propertyPath, object value);
    }
}
