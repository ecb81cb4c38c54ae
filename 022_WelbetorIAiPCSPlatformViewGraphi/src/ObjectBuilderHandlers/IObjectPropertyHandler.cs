/*
 * Handler contract for property mappings while building objects; both methods take the object by
 * ref, so an implementation may replace it, not only change it.
 */
using Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.Cache;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.ObjectBuilderHandlers
{
    interface IObjectPropertyHandler
    {
        void Process(CacheManager cache, ref object returnObject, PropertyMapping propertyMapping);
        void SendRequest(CacheManager cache, ref object returnObject, PropertyMapping propertyMapping);
    }
}
