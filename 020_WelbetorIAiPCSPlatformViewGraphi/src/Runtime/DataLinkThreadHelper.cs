/*
 * Reads and writes properties of WPF elements, or of objects nested inside them ("sub elements"),
 * from any thread. When the caller is not on the element's dispatcher thread, the work is
 * marshalled onto that dispatcher. Each get or set first looks for a reflected PropertyInfo and
 * falls back to a TypeDescriptor PropertyDescriptor. Both kinds of lookup are cached per object
 * instance in the DataLinkRuntimeRepository passed in, under a lock on the cache dictionary. Reads
 * off the UI thread block through Dispatcher.Invoke with a timeout, while writes off the UI thread
 * are queued with BeginInvoke and return at once. Setters convert the incoming value to the
 * property type before dispatching: bad input is reported as FormatException, and other failures
 * are only logged.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Runtime
{
    #region Namespace Using Directives

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Threading;

    using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common;

    #endregion Namespace Using Directives

    /// <summary>
    /// For thread safety calls to DO's
    /// </summary>
    public class DataLinkThreadHelper
    {
        #region Fields

        // Delegates for getting property infos and descriptors safely.
        private delegate PropertyDescriptorCollection GetProperties(object element);

        /// <summary>
        /// Matches PropertyInfo.GetValue(object, object[]) so the reflected getter can be handed to
        /// the dispatcher; the second parameter is the index array, which is null for ordinary
        /// properties.
        /// </summary>
        private delegate object GetPropertyInfoValue(object element, object[] index);

        /// <summary>
        /// Matches PropertyDescriptor.GetValue(object) for the dispatcher call on the descriptor
        /// fallback path.
        /// </summary>
        private delegate object GetValue(object element);

        /// <summary>
        /// Bound once in the static constructor to the TypeDescriptor.GetProperties(object)
        /// overload and reused whenever descriptors are fetched off the UI thread.
        /// </summary>
        private static GetProperties typeDescriptorGetProperties = null;

        /// <summary>
        /// One shared delegate over SetUIPropertyValue, queued by every asynchronous write so no
        /// new delegate is built per call.
        /// </summary>
        private static SetUIPropertyValueDelegate setUIPropertyValue = null;

        /// <summary>
        /// Timeout period for thread invokes
        /// </summary>
        internal static TimeSpan invokeTimeout = new TimeSpan(0, 0, 60);

        /// <summary>
        /// Sentinel that tells Invoke no argument was supplied; comparing references with it lets a
        /// real null argument still be forwarded. Being private, it can only be sent through the
        /// four-parameter Invoke overload.
        /// </summary>
        private static object NO_ARG = new object();

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes static members of the <see cref="DataLinkThreadHelper"/> class.
        /// </summary>
        static DataLinkThreadHelper()
        {
            // Delegates for getting property infos and descriptors safely.
            typeDescriptorGetProperties = new GetProperties(TypeDescriptor.GetProperties);
            // The static constructor guarantees both delegates exist before any public method can
            // use them.
            setUIPropertyValue = new SetUIPropertyValueDelegate(SetUIPropertyValue);
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Determines whether [is in UI thread] [the specified element].
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>
        ///   <c>true</c> if [is in UI thread] [the specified element]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsInUIThread(DependencyObject element)
        {
            // Dispatcher.CurrentDispatcher creates a dispatcher for the calling thread if it has
            // none, so a worker thread calling this gets one as a side effect. The result decides
            // every branch below between a direct call and a dispatcher call, and a null element
            // throws here.
            return (Dispatcher.CurrentDispatcher.Thread == element.Dispatcher.Thread);
        }

        /// <summary>
        /// Gets the property value.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="repository">The repository.</param>
        /// <returns>Returns the property values</returns>
        public static object GetPropertyValue(DependencyObject element, string propertyName, DataLinkRuntimeRepository repository)
        {
            // The level check keeps the string concatenation out of the call when tracing is off;
            // the other entry points below use the same guard.
            if (Logger.Instance.CurrentLogLevel == Dotnet.Commons.Logging.Impl.LogLevel.Trace)
            {
                Logger.Instance.Trace("DataLinkThreadHelper:GetPropertyValue - Property Name: " + propertyName);
            }

            // Stays null when the property is not found, when the repository is null, or when any
            // step throws, so callers cannot tell a missing property from a property whose value
            // is null.
            object value = null;
            try
            {
                // The element is passed as both the thread owner and the lookup target, so the
                // property is resolved on the dependency object itself; a CLR property found by
                // reflection wins over a descriptor of the same name.
                var propertyInfo = GetPropertyInfo(element, element, propertyName, repository);
                if (propertyInfo == null)
                {
                    // Only reached when reflection yields nothing, for example when
                    // GetPropertyInfo swallowed an AmbiguousMatchException or no repository was
                    // given.
                    var propertyDescriptor = GetPropertyDescriptor(element, element, propertyName, repository);
                    if (propertyDescriptor != null)
                    {
                        if (IsInUIThread(element))
                        {
                            value = propertyDescriptor.GetValue(element);
                        }
                        else
                        {
                            // Blocks the caller until the UI thread runs the getter or
                            // invokeTimeout (60 seconds as initialised) elapses.
                            value = Invoke(element, DispatcherPriority.Normal, invokeTimeout, new GetValue(propertyDescriptor.GetValue), element);
                        }
                    }
                }
                else
                {
                    if (IsInUIThread(element))
                    {
                        value = propertyInfo.GetValue(element, null);
                    }
                    else
                    {
                        // Same blocking marshal as above, this time for the reflected getter with
                        // the element as its target.
                        value = Invoke(element, DispatcherPriority.Normal, invokeTimeout, new GetPropertyInfoValue(propertyInfo.GetValue), element, null);
                    }
                }
            }
            catch (System.Exception e)
            {
                // Any exception is logged at Debug level and swallowed, leaving value null for the
                // caller.
                Logger.Instance.Debug("DataLinkThreadHelper:GetPropertyValue ", e);
            }

            return value;
        }

        /// <summary>
        /// Gets the property info.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="subElement">The sub element.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="repository">The repository.</param>
        /// <returns>Returns PropertyInfo for the corresponding property</returns>
        public static PropertyInfo GetPropertyInfo(DependencyObject element, object subElement, string propertyName, DataLinkRuntimeRepository repository)
        {
            PropertyInfo pInfo = null;
            Dictionary<string, PropertyInfo> propertyList = null;

            // With no repository there is neither a cache nor any reflection, so null is returned
            // and callers fall through to GetPropertyDescriptor, which also returns null without a
            // repository.
            if (repository != null)
            {
                // The cache is keyed by the object instance, not its type, so each distinct sub
                // element builds its own name-to-PropertyInfo map; the lock serialises access from
                // concurrent data-link threads.
                lock (repository.PropertyInfoCache)
                {
                    if (repository.PropertyInfoCache.TryGetValue(subElement, out propertyList))
                    {
                        propertyList.TryGetValue(propertyName, out pInfo);
                    }
                }

                // On a miss, reflection runs outside the lock, so two threads may both reflect the
                // same name; the later write overwrites the entry with an equivalent PropertyInfo.
                if (pInfo == null)
                {
                    Type elementType = null;
                    if (IsInUIThread(element))
                    {
                        elementType = subElement.GetType();
                    }
                    else
                    {
                        // GetType is marshalled to the UI thread when called off it; a null result
                        // from the dispatcher skips the lookup and null is returned.
                        elementType = Invoke(element, DispatcherPriority.Normal, invokeTimeout, new GetComponentType(subElement.GetType)) as Type;
                    }

                    if (elementType != null)
                    {
                        // An ambiguous name or a null name ends up as a null result here, which
                        // sends every caller on to the descriptor path instead of failing.
                        try
                        {
                            // Type.GetProperty(string) matches a public instance or static
                            // property by exact, case-sensitive name; null means there is no such
                            // public property.
                            pInfo = elementType.GetProperty(propertyName);
                            if (pInfo != null)
                            {
                                lock (repository.PropertyInfoCache)
                                {
                                    // The first property cached for this object creates its inner
                                    // map.
                                    if (!repository.PropertyInfoCache.ContainsKey(subElement))
                                    {
                                        repository.PropertyInfoCache.Add(subElement, new Dictionary<string, PropertyInfo>());
                                    }

                                    // Assignment through the indexer rather than Add, so a racing
                                    // thread that cached the same name first causes no
                                    // duplicate-key exception.
                                    repository.PropertyInfoCache[subElement][propertyName] = pInfo;
                                }
                            }
                        }
                        catch (AmbiguousMatchException)
                        {
                        }
                        catch (ArgumentNullException)
                        {
                        }
                    }
                }
            }

            // Null here means no repository, no matching public property, a swallowed lookup
            // exception, or a null GetType result from the dispatcher.
            return pInfo;
        }

        /// <summary>
        /// Gets the property descriptor.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="subElement">The sub element.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="repository">The repository.</param>
        /// <param name="waitPeriod">The wait period.</param>
        /// <returns>Returns PropertyDescriptor for the corresponding property</returns>
        public static PropertyDescriptor GetPropertyDescriptor(DependencyObject element, object subElement, string propertyName, DataLinkRuntimeRepository repository, TimeSpan waitPeriod)
        {
            PropertyDescriptor pDescriptor = null;

            if (repository != null)
            {
                // Both the outer and inner dictionaries are checked under the lock; names that
                // resolve to nothing are never cached, so an unknown name repeats the
                // TypeDescriptor query on every call.
                lock (repository.PropertyDescriptorCache)
                {
                    if (repository.PropertyDescriptorCache.ContainsKey(subElement) && repository.PropertyDescriptorCache[subElement].ContainsKey(propertyName))
                    {
                        pDescriptor = repository.PropertyDescriptorCache[subElement][propertyName];
                    }
                }

                if (pDescriptor == null)
                {
                    PropertyDescriptorCollection propertyDescriptors = null;
                    if (IsInUIThread(element))
                    {
                        propertyDescriptors = TypeDescriptor.GetProperties(subElement);
                    }
                    else
                    {
                        // waitPeriod bounds only this marshalled call; a null result falls to the
                        // warning below.
                        propertyDescriptors = Invoke(element, DispatcherPriority.Normal, waitPeriod, typeDescriptorGetProperties, subElement) as PropertyDescriptorCollection;
                    }

                    if (propertyDescriptors != null)
                    {
                        // The collection's string indexer returns null when no descriptor has that
                        // exact name.
                        pDescriptor = propertyDescriptors[propertyName];
                    }
                    else
                    {
                        Logger.Instance.Warn(string.Format("Timed out after trying to get PropertyDescriptorCollection of subElement-{0} for element-{1} after {2} seconds", subElement, element, waitPeriod.TotalSeconds));
                    }

                    if (pDescriptor != null)
                    {
                        lock (repository.PropertyDescriptorCache)
                        {
                            if (!repository.PropertyDescriptorCache.ContainsKey(subElement))
                            {
                                repository.PropertyDescriptorCache.Add(subElement, new Dictionary<string, PropertyDescriptor>());
                            }

                            // Unlike the PropertyInfo cache, this checks before Add, so the first
                            // thread to cache a name keeps its descriptor.
                            if (!repository.PropertyDescriptorCache[subElement].ContainsKey(propertyName))
                            {
                                repository.PropertyDescriptorCache[subElement].Add(propertyName, pDescriptor);
                            }
                        }
                    }
                }
            }

            return pDescriptor;
        }

        /// <summary>
        /// Gets the property descriptor.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="subElement">The sub element.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="repository">The repository.</param>
        /// <returns>Returns PropertyDescriptor for the corresponding property.</returns>
        public static PropertyDescriptor GetPropertyDescriptor(DependencyObject element, object subElement, string propertyName, DataLinkRuntimeRepository repository)
        {
            // Here the Invoke will timeout after default timeout(60 Sec).
            var propertyDescriptor = GetPropertyDescriptor(element, subElement, propertyName, repository, invokeTimeout);
            // Uses the shared invokeTimeout, so callers without their own wait period get 60
            // seconds unless invokeTimeout has been changed.
            return propertyDescriptor;
        }

        /// <summary>
        /// Gets the type of the property.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="repository">The repository.</param>
        /// <returns>Returns Type of the property.</returns>
        public static Type GetPropertyType(DependencyObject element, string propertyName, DataLinkRuntimeRepository repository)
        {
            if (Logger.Instance.CurrentLogLevel == Dotnet.Commons.Logging.Impl.LogLevel.Trace)
            {
                Logger.Instance.Trace("DataLinkThreadHelper:GetPropertyType - Property Name: " + propertyName);
            }

            // typeof(Object) is returned when the repository is null, the name is unknown or the
            // lookup throws, so callers receive a Type rather than null.
            Type type = typeof(Object);
            try
            {
                // Same resolution order as GetPropertyValue; once the member is found, reading
                // PropertyType needs no dispatcher call.
                var propertyInfo = GetPropertyInfo(element, element, propertyName, repository);
                if (propertyInfo == null)
                {
                    var propertyDescriptor = GetPropertyDescriptor(element, element, propertyName, repository);
                    if (propertyDescriptor != null)
                    {
                        type = propertyDescriptor.PropertyType;
                    }
                }
                else
                {
                    type = propertyInfo.PropertyType;
                }
            }
            catch (System.Exception e)
            {
                Logger.Instance.Debug("DataLinkThreadHelper:GetPropertyType ", e);
            }

            return type;
        }

        /// <summary>
        /// Gets the type of the non DO property.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="subElement">The sub element.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="repository">The repository.</param>
        /// <returns>Gets non DO property types.</returns>
        public static Type GetNonDOPropertyType(DependencyObject element, object subElement, string propertyName, DataLinkRuntimeRepository repository)
        {
            if (Logger.Instance.CurrentLogLevel == Dotnet.Commons.Logging.Impl.LogLevel.Trace)
            {
                // string.Format with "{0}" renders a null element or sub element as an empty
                // string instead of throwing.
                Logger.Instance.Trace(string.Concat("DataLinkThreadHelper:GetNonDOPropertyType - Element: ", string.Format("{0}", element), " Sub Element: ", string.Format("{0}", subElement), " Property Name: ", propertyName));
            }

            Type type = typeof(Object);
            try
            {
                // The member is resolved on subElement, while the thread check and any marshalling
                // still use element's dispatcher.
                var propertyInfo = GetPropertyInfo(element, subElement, propertyName, repository);
                if (propertyInfo == null)
                {
                    var propertyDescriptor = GetPropertyDescriptor(element, subElement, propertyName, repository);
                    if (propertyDescriptor != null)
                    {
                        type = propertyDescriptor.PropertyType;
                    }
                }
                else
                {
                    type = propertyInfo.PropertyType;
                }
            }
            catch (System.Exception e)
            {
                Logger.Instance.Debug("DataLinkThreadHelper:GetNonDOPropertyType ", e);
            }

            return type;
        }

        /// <summary>
        /// Sets the property value.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="value">The value.</param>
        /// <param name="repository">The repository.</param>
        public static void SetPropertyValue(DependencyObject element, string propertyName, object value, DataLinkRuntimeRepository repository)
        {
            // Type conversion is enabled by default.
            SetPropertyValue(element, propertyName, value, repository, false);
        }

        /// <summary>
        /// Sets the property value.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="value">The value.</param>
        /// <param name="repository">The repository.</param>
        /// <param name="suppressTypeConversion">if set to <c>true</c> [suppress type conversion].</param>
        public static void SetPropertyValue(DependencyObject element, string propertyName, object value, DataLinkRuntimeRepository repository, bool suppressTypeConversion)
        {
            if (Logger.Instance.CurrentLogLevel == Dotnet.Commons.Logging.Impl.LogLevel.Trace)
            {
                Logger.Instance.Trace("DataLinkThreadHelper:SetPropertyValue - Property Name: " + propertyName);
            }

            try
            {
                // The value is converted on the caller's thread before any marshalling, so
                // conversion errors reach the caller even when the write itself is queued.
                var propertyInfo = GetPropertyInfo(element, element, propertyName, repository);
                if (propertyInfo == null)
                {
                    var propertyDescriptor = GetPropertyDescriptor(element, element, propertyName, repository);
                    if (propertyDescriptor != null)
                    {
                        // With suppressTypeConversion the value passes through untouched, and a
                        // null value is never converted; a mismatch then surfaces in the setter
                        // and is only logged.
                        if (!suppressTypeConversion && value != null)
                        {
                            // A NaN double becomes null when the target can hold null, meaning a
                            // reference type or Nullable<T>. For example, NaN written to a double?
                            // property clears it, while NaN written to a plain double is directly
                            // assignable and stays NaN.
                            if (value.GetType() == typeof(double) && Double.IsNaN((Double)value)
                                && (!propertyDescriptor.PropertyType.IsValueType || (propertyDescriptor.PropertyType.IsGenericType && propertyDescriptor.PropertyType.GetGenericTypeDefinition() == typeof(Nullable<>))))
                            {
                                value = null;
                            }
                            else if (!(propertyDescriptor.PropertyType.IsAssignableFrom(value.GetType())))
                            {
                                // Example: the string "12.5" written to a double? property unwraps
                                // to double, and Convert.ChangeType parses it with the current
                                // culture to 12.5; the int 5 written to a double property becomes
                                // 5.0.
                                Type convertType = propertyDescriptor.PropertyType;
                                if (convertType.IsGenericType && convertType.GetGenericTypeDefinition() == typeof(Nullable<>))
                                {
                                    convertType = Nullable.GetUnderlyingType(convertType);
                                }

                                // Unparsable text throws FormatException, which is rethrown, and
                                // non-convertible values throw InvalidCastException, which is
                                // rewrapped below. An out-of-range result such as NaN to int
                                // throws OverflowException, which falls to the general catch and
                                // is only logged.
                                value = Convert.ChangeType(value, convertType);
                            }
                        }

                        if (IsInUIThread(element))
                        {
                            // On the UI thread the write is synchronous, and its exceptions reach
                            // the catch blocks below.
                            propertyDescriptor.SetValue(element, value);
                        }
                        else
                        {
                            // Off the UI thread the write is queued and this method returns before
                            // it runs; failures inside SetUIPropertyValue are logged there and
                            // never reach this caller.
                            element.Dispatcher.BeginInvoke(DispatcherPriority.Normal, setUIPropertyValue, propertyDescriptor, element, value);
                        }
                    }
                }
                else
                {
                    // Same conversion rules as the descriptor branch, applied to the reflected
                    // property type.
                    if (!suppressTypeConversion && value != null)
                    {
                        if (value.GetType() == typeof(double) && Double.IsNaN((Double)value)
                            && (!propertyInfo.PropertyType.IsValueType || (propertyInfo.PropertyType.IsGenericType && propertyInfo.PropertyType.GetGenericTypeDefinition() == typeof(Nullable<>))))
                        {
                            value = null;
                        }
                        else if (!(propertyInfo.PropertyType.IsAssignableFrom(value.GetType())))
                        {
                            Type convertType = propertyInfo.PropertyType;
                            if (convertType.IsGenericType && convertType.GetGenericTypeDefinition() == typeof(Nullable<>))
                            {
                                convertType = Nullable.GetUnderlyingType(convertType);
                            }

                            value = Convert.ChangeType(value, convertType);
                        }
                    }

                    if (IsInUIThread(element))
                    {
                        propertyInfo.SetValue(element, value, null);
                    }
                    else
                    {
                        // Queued like the descriptor branch; the shared delegate receives the
                        // PropertyInfo as its setter argument.
                        element.Dispatcher.BeginInvoke(DispatcherPriority.Normal, setUIPropertyValue, propertyInfo, element, value);
                    }
                }
            }
            catch (FormatException)
            {
                // Bad input is reported to the caller as FormatException; every other failure is
                // logged at Debug level and swallowed.
                throw;
            }
            catch (InvalidCastException e)
            {
                // The original exception is kept as InnerException, so its message and stack stay
                // available.
                throw new FormatException(e.Message, e);
            }
            catch (System.Exception e)
            {
                Logger.Instance.Debug("DataLinkThreadHelper:SetPropertyValue ", e);
            }
        }

        /// <summary>
        /// Sets the non DO property value.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="subElement">The sub element.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="value">The value.</param>
        /// <param name="repository">The repository.</param>
        public static void SetNonDOPropertyValue(DependencyObject element, object subElement, string propertyName, object value, DataLinkRuntimeRepository repository)
        {
            // Type conversion is enabled by default.
            SetNonDOPropertyValue(element, subElement, propertyName, value, repository, false);
        }

        /// <summary>
        /// Sets the non DO property value.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="subElement">The sub element.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="value">The value.</param>
        /// <param name="repository">The repository.</param>
        /// <param name="suppressTypeConversion">if set to <c>true</c> [suppress type conversion].</param>
        public static void SetNonDOPropertyValue(DependencyObject element, object subElement, string propertyName, object value, DataLinkRuntimeRepository repository, bool suppressTypeConversion)
        {
            if (Logger.Instance.CurrentLogLevel == Dotnet.Commons.Logging.Impl.LogLevel.Trace)
            {
                Logger.Instance.Trace("DataLinkThreadHelper:SetNonDOPropertyValue - Property Name: " + propertyName);
            }

            try
            {
                // Mirrors SetPropertyValue, except the member is looked up on and written to
                // subElement, while element only supplies the dispatcher for the thread check.
                var propertyInfo = GetPropertyInfo(element, subElement, propertyName, repository);
                if (propertyInfo == null)
                {
                    var propertyDescriptor = GetPropertyDescriptor(element, subElement, propertyName, repository);
                    if (propertyDescriptor != null)
                    {
                        if (!suppressTypeConversion && value != null)
                        {
                            if (value.GetType() == typeof(double) && Double.IsNaN((Double)value)
                                && (!propertyDescriptor.PropertyType.IsValueType || (propertyDescriptor.PropertyType.IsGenericType && propertyDescriptor.PropertyType.GetGenericTypeDefinition() == typeof(Nullable<>))))
                            {
                                value = null;
                            }
                            else if (!(propertyDescriptor.PropertyType.IsAssignableFrom(value.GetType())))
                            {
                                Type convertType = propertyDescriptor.PropertyType;
                                if (convertType.IsGenericType && convertType.GetGenericTypeDefinition() == typeof(Nullable<>))
                                {
                                    convertType = Nullable.GetUnderlyingType(convertType);
                                }

                                value = Convert.ChangeType(value, convertType);
                            }
                        }

                        if (IsInUIThread(element))
                        {
                            propertyDescriptor.SetValue(subElement, value);
                        }
                        else
                        {
                            // subElement, not element, is the write target handed to
                            // SetUIPropertyValue.
                            element.Dispatcher.BeginInvoke(DispatcherPriority.Normal, setUIPropertyValue, propertyDescriptor, subElement, value);
                        }
                    }
                }
                else
                {
                    if (!suppressTypeConversion && value != null)
                    {
                        if (value.GetType() == typeof(double) && Double.IsNaN((Double)value)
                            && (!propertyInfo.PropertyType.IsValueType || (propertyInfo.PropertyType.IsGenericType && propertyInfo.PropertyType.GetGenericTypeDefinition() == typeof(Nullable<>))))
                        {
                            value = null;
                        }
                        else if (!(propertyInfo.PropertyType.IsAssignableFrom(value.GetType())))
                        {
                            Type convertType = propertyInfo.PropertyType;
                            if (convertType.IsGenericType && convertType.GetGenericTypeDefinition() == typeof(Nullable<>))
                            {
                                convertType = Nullable.GetUnderlyingType(convertType);
                            }

                            value = Convert.ChangeType(value, convertType);
                        }
                    }

                    if (IsInUIThread(element))
                    {
                        propertyInfo.SetValue(subElement, value, null);
                    }
                    else
                    {
                        element.Dispatcher.BeginInvoke(DispatcherPriority.Normal, setUIPropertyValue, propertyInfo, subElement, value);
                    }
                }
            }
            catch (FormatException)
            {
                // Same contract as SetPropertyValue: only FormatException escapes to the caller.
                throw;
            }
            catch (InvalidCastException e)
            {
                throw new FormatException(e.Message, e);
            }
            catch (System.Exception e)
            {
                Logger.Instance.Debug("DataLinkThreadHelper:SetNonDOPropertyValue ", e);
            }
        }

        /// <summary>
        /// Gets the non DO property value.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="subElement">The sub element.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="repository">The repository.</param>
        /// <returns>Returns non DO property value.</returns>
        public static object GetNonDOPropertyValue(DependencyObject element, object subElement, string propertyName, DataLinkRuntimeRepository repository)
        {
            if (Logger.Instance.CurrentLogLevel == Dotnet.Commons.Logging.Impl.LogLevel.Trace)
            {
                Logger.Instance.Trace("DataLinkThreadHelper:GetNonDOPropertyValue - Property Name: " + propertyName);
            }

            object value = null;
            try
            {
                // Same lookup order and blocking marshal as GetPropertyValue, but reading from
                // subElement.
                var propertyInfo = GetPropertyInfo(element, subElement, propertyName, repository);
                if (propertyInfo == null)
                {
                    var propertyDescriptor = GetPropertyDescriptor(element, subElement, propertyName, repository);
                    if (propertyDescriptor != null)
                    {
                        if (IsInUIThread(element))
                        {
                            value = propertyDescriptor.GetValue(subElement);
                        }
                        else
                        {
                            value = Invoke(element, DispatcherPriority.Normal, invokeTimeout, new GetValue(propertyDescriptor.GetValue), subElement);
                        }
                    }
                }
                else
                {
                    if (IsInUIThread(element))
                    {
                        value = propertyInfo.GetValue(subElement, null);
                    }
                    else
                    {
                        value = Invoke(element, DispatcherPriority.Normal, invokeTimeout, new GetPropertyInfoValue(propertyInfo.GetValue), subElement, null);
                    }
                }
            }
            catch (System.Exception e)
            {
                // A failure yields null, which cannot be told apart from a null property value.
                Logger.Instance.Debug("DataLinkThreadHelper:GetNonDOPropertyValue ", e);
            }

            return value;
        }

        /// <summary>
        /// Invokes the specified dobj.
        /// </summary>
        /// <param name="dobj">The dobj.</param>
        /// <param name="priority">The priority.</param>
        /// <param name="invokeTimeout">The invoke timeout.</param>
        /// <param name="method">The method.</param>
        /// <param name="arg">The arg.</param>
        /// <param name="args">The args.</param>
        /// <returns>Returns the value of method being invoked</returns>
        public static object Invoke(DispatcherObject dobj, DispatcherPriority priority, TimeSpan invokeTimeout, Delegate method, object arg, params object[] args)
        {
            object value = null;
            // A reference comparison with the sentinel selects the argument-less Dispatcher.Invoke
            // overload; any other value, null included, is forwarded as the first argument, with
            // args as the rest.
            if (arg == NO_ARG)
            {
                // Blocks until the delegate runs on the dispatcher thread or the timeout passes;
                // the delegate's return value comes back as an object.
                value = dobj.Dispatcher.Invoke(priority, invokeTimeout, method);
            }
            else
            {
                value = dobj.Dispatcher.Invoke(priority, invokeTimeout, method, arg, args);
            }

            return value;
        }

        /// <summary>
        /// Invokes the specified dobj.
        /// </summary>
        /// <param name="dobj">The dobj.</param>
        /// <param name="priority">The priority.</param>
        /// <param name="method">The method.</param>
        /// <param name="arg">The arg.</param>
        /// <param name="args">The args.</param>
        /// <returns>Returns the value of method being invoked.</returns>
        public static object Invoke(DispatcherObject dobj, DispatcherPriority priority, Delegate method, object arg, params object[] args)
        {
            // Fills in the class-wide invokeTimeout for callers that give none.
            return Invoke(dobj, priority, invokeTimeout, method, arg, args);
        }

        /// <summary>
        /// Invokes the specified dobj.
        /// </summary>
        /// <param name="dobj">The dobj.</param>
        /// <param name="priority">The priority.</param>
        /// <param name="invokeTimeout">The invoke timeout.</param>
        /// <param name="method">The method.</param>
        /// <returns>Returns the value of method being invoked.</returns>
        public static object Invoke(DispatcherObject dobj, DispatcherPriority priority, TimeSpan invokeTimeout, Delegate method)
        {
            // Passes the sentinel so the delegate runs with no arguments, as needed for the
            // GetType call in GetPropertyInfo.
            return Invoke(dobj, priority, invokeTimeout, method, NO_ARG);
        }

        #endregion Public Methods

        #region Private Methods

        // Delegates for getting property infos and descriptors safely.
        private delegate Type GetComponentType();

        /// <summary>
        /// Signature of SetUIPropertyValue, so it can be queued with BeginInvoke together with the
        /// setter, target and value.
        /// </summary>
        private delegate void SetUIPropertyValueDelegate(object setter, object element, object value);

        /// <summary>
        /// Sets the UI property value.
        /// </summary>
        /// <param name="setter">The setter.</param>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        private static void SetUIPropertyValue(object setter, object element, object value)
        {
            // Runs on the UI thread through BeginInvoke, so exceptions cannot travel back to the
            // original caller and are logged here instead.
            try
            {
                // The setter is expected to be a PropertyDescriptor or a PropertyInfo; any other
                // object is ignored without logging.
                if (setter is PropertyDescriptor)
                {
                    PropertyDescriptor pDescriptor = setter as PropertyDescriptor;
                    pDescriptor.SetValue(element, value);
                }
                else if (setter is PropertyInfo)
                {
                    PropertyInfo pInfo = setter as PropertyInfo;
                    pInfo.SetValue(element, value, null);
                }
            }
            catch (System.Exception e)
            {
                Logger.Instance.Debug("DataLinkThreadHelper:SetUIPropertyValue ", e);
            }
        }

        #endregion Private Methods
    }
}
