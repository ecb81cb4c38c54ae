/*
 * Fills a UIElementCollection while an object is rebuilt, for property mappings classified as
 * UIELEMENTCOLLECTION. It first finds the collection to fill. That is returnObject itself when no
 * property matches, a newly built collection assigned to a dependency property, or the collection
 * already held by a plain property. Each child mapping is then built through the cache's
 * CreateInternalObject callback, cast to UIElement and appended in order.
 */
using System.Windows;
using System.Windows.Controls;
using Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.Cache;
using System.ComponentModel;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.ObjectBuilderHandlers
{
    class UIElementObjectHandler : AbstractObjectPropertyHandler
    {
        public UIElementObjectHandler(IObjectPropertyHandler nextHandler)
            : base(nextHandler) { }
        protected override bool CanHandle(PropertyMapping property)
        {
            return property.Classification == Classification.UIELEMENTCOLLECTION;
        }

        protected override void InternalProcess(CacheManager cache, ref object returnObject, PropertyMapping propertyMapping)
        {
            var propertyDescriptor = GetDescriptor(cache, returnObject.GetType(), propertyMapping);
            UIElementCollection uiElementCollection = null;
            // When the mapping names no property of returnObject, returnObject itself must be the
            // collection. Otherwise the mapping is logged as ignored.
            if (propertyDescriptor == null && returnObject is UIElementCollection)
            {
                uiElementCollection = (UIElementCollection)returnObject;                
            }
            else if (propertyDescriptor == null)
            {
                LogIgnoreProperty(propertyMapping);
                return;
            }
            else if (propertyDescriptor is DependencyPropertyDescriptor)
            {
                // For a dependency property, a new collection of the declared type is constructed
                // and assigned before the children are added.
                uiElementCollection = (UIElementCollection)TypeManager.CreateConstructor(propertyDescriptor.PropertyType).Invoke();
                propertyDescriptor.SetValue(returnObject, uiElementCollection);
            }
            else
            {
                // For other properties, the collection is read from the object and filled in
                // place.
                uiElementCollection = (UIElementCollection)propertyDescriptor.GetValue(returnObject);
            }

            foreach (var child in propertyMapping.Children)
            {
                uiElementCollection.Add((UIElement)cache.CreateInternalObject.Invoke(child, cache));
            }
        }
    }
}
