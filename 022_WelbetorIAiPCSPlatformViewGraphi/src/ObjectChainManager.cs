using System.Windows;
using System.Windows.Controls;
using System.Linq;
using Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.Cache;
using Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.ObjectBuilderHandlers;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary
{
    /// <summary>
    /// Singleton holding the chain that rebuilds objects from property mappings.
    /// </summary>
    class ObjectChainManager
    {
        private readonly static object lockObject = new object();
        private volatile static ObjectChainManager instance;
        //First handler in the chain readed from rootHandler
        private IObjectPropertyHandler rootHandler;

        private ObjectChainManager()
        {
            BuildChain();
        }

        /// <summary>
        /// Each handler wraps the previous one, so the last one created is asked first. Request
        /// order is Simple, UIElement, List, Enum, Dictionary, Array, then Composite as the last
        /// fallback.
        /// </summary>
        private void BuildChain()
        {
            //create chain and build ObjectPropertyHandler
            //if for example a new specific hanlder have to be added, you must create the handle and create the chain
            rootHandler = new CompositePropertyObjectHandler(null);
            rootHandler = new ArrayPropertyObjectHandler(rootHandler);
            rootHandler = new DictionaryPropertyObjectHandler(rootHandler);
            rootHandler = new EnumPropertyObjectHandler(rootHandler);
            rootHandler = new ListPropertyObjectHandler(rootHandler);
            rootHandler = new UIElementObjectHandler(rootHandler);
            rootHandler = new SimplePropertyObjectHandler(rootHandler);
        }

        public void Process(CacheManager cache, ref object returnObject, PropertyMapping propertyMapping)
        {
            rootHandler.Process(cache, ref returnObject, propertyMapping);
        }

        //gets the instance of the manager Singleton
        public static ObjectChainManager GetInstance()
        {
            // Double-checked lock; the field is volatile so other threads never see a half-built
            // instance.
            if (instance == null)
            {
                lock (lockObject)
                {
                    if (instance == null)
                    {
                        instance = new ObjectChainManager();
                    }
                }
            }
            return instance;
        }
    }
}
