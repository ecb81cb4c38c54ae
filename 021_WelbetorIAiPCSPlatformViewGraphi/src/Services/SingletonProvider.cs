/*
 * Hands out one lazily created instance per type argument, made with the type's public
 * parameterless constructor on first access. The lock makes concurrent first reads create only one
 * instance.
 */
#region Using Directives

using System;

#endregion

namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.Services
{
    /// <summary>
    /// Provides singleton instances of specified classes.
    /// </summary>
    internal static class SingletonProvider<T>
    {
        private static T instance;
        private static object syncLock = new object();

        #region Properties

        public static T Instance
        {
            get
            {
                lock (syncLock)
                {
                    if (instance == null)
                    {
                        instance = Activator.CreateInstance<T>();
                    }
                }
                return instance;
            }
        }

        #endregion
    }
}
