/*
 * A static registry that maps iterator interface types to provider classes, so callers can create
 * component iterators without naming the concrete classes. The static constructor registers three
 * pairs. CreateIterator looks up T's provider, instantiates it with Activator and asks it for an
 * iterator over a root element or an enumerator. It returns null instead of throwing when no
 * provider is registered, the provider cannot take the input, the result does not implement T, or
 * creation fails.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using Dotnet.Commons.Logging;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.ComponentIterator
{
    public static class ComponentIteratorFactory
    {
        #region Private Members

        /// <summary>
        /// Dictionary to hold registered Component Iterator interfaces and the type of the provider creating
        /// their concrete implementation.
        /// </summary>
        private static Dictionary<Type, Type> registeredImplementors;
        #endregion Private Members

        #region CTOR

        static ComponentIteratorFactory()
        {
            registeredImplementors = new Dictionary<Type, Type>();

            RegisterIterator<IComponentIterator, ComponentIteratorProvider>();
            RegisterIterator<IRootCanvasIterator, RootCanvasIteratorProvider>();
            RegisterIterator<IComponentIteratorMultipleObjects, MultipleComponentIteratorProvider>();
        }

        #endregion CTOR

        #region Public Methods

        /// <summary>
        /// Returns false and keeps the existing entry when T is already registered, so the first
        /// provider registered for an interface stays in place.
        /// </summary>
        public static bool RegisterIterator<T, K>()
            where T : IComponentIterator
            where K : IComponentIteratorProvider
        {
            Type interfaceType = typeof(T);
            Type implClassType = typeof(K);

            if (!registeredImplementors.ContainsKey(interfaceType))
            {
                registeredImplementors.Add(interfaceType, implClassType);
                return true;
            }

            return false;    
        }

        /// <summary>
        /// Creates and returns instances of interface type specified. Currently registered interfaces
        /// are...
        ///     * IComponentIterator
        ///     * IRootCanvasIterator
        ///     * IComponentIteratorMultipleObjects
        /// Additional types need to be registered with registedImplementors dictionary.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="rootElement"></param>
        /// <returns></returns>
        public static T CreateIterator<T>(UIElement rootElement)
            where T : IComponentIterator
        {
            IComponentIterator iterator = null;

            try
            {
                // Each call creates a fresh provider instance; nothing is cached between calls.
                IComponentIteratorProvider provider = CreateIteratorProvider<T>();
                if (provider != null)
                {
                    iterator = provider.CreateIterator(rootElement);
                }
               
                // A null iterator also fails this check, since null is not an instance of T.
                if (!IsValid<T>(iterator))
                {
                    iterator = null;
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.Warn("error in creating IComponentIterator", ex);
                iterator = null;
            }
            
            // Casting a null interface reference yields null, so callers must check the result.
            return (T)iterator;
        }

        public static T CreateIterator<T>(IEnumerator multipleObjects)
            where T : IComponentIterator
        {
            IComponentIterator iterator = null;

            try
            {
                IComponentIteratorProvider provider = CreateIteratorProvider<T>();

                // Only providers that also implement IComponentIteratorProviderMultiple accept an
                // enumerator. E.g. a request for IComponentIterator gets a
                // ComponentIteratorProvider, which does not, so the result is null.
                IComponentIteratorProviderMultiple multipleProvider = provider as IComponentIteratorProviderMultiple;
                
                if (multipleProvider != null)
                {
                    iterator = multipleProvider.CreateIterator(multipleObjects);
                }

                if (!IsValid<T>(iterator))
                {
                    iterator = null;
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.Warn("error in creating IComponentIterator", ex);
                iterator = null;
            }

            return (T)iterator;
        }
        #endregion Public Methods

        #region Utility Methods

        private static IComponentIteratorProvider CreateIteratorProvider<T>()
        {
            Type interfaceType = typeof(T);
            Type implClassType;
            if (registeredImplementors.TryGetValue(interfaceType, out implClassType))
            {
                // The provider class needs a parameterless constructor; a creation failure throws
                // here and is logged by the calling CreateIterator, which then returns null.
                return Activator.CreateInstance(implClassType) as IComponentIteratorProvider;
            }

            return null;
        }

        private static bool IsValid<T>(IComponentIterator iterator)
        {
            if (!(iterator is T))
            {
                Logger.Instance.Warn("wrong implementor for " + typeof(T).ToString());
                return false;
            }

            return true;
        }
        
        #endregion Utility Methods
    }
}
