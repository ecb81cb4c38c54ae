/*
 * Cache of attached-property descriptors, keyed by owner type name and property name.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.Cache
{
    class DependencyPropertyDescriptorCache : AbstractCache<DependencyDescriptorKey, System.ComponentModel.DependencyPropertyDescriptor>
    {
        public DependencyPropertyDescriptorCache()
            : base()
        {
        }
    }
}
