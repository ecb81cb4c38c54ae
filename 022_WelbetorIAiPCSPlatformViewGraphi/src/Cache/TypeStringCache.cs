/*
 * Cache of resolved Type objects, keyed by type name.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.Cache
{
    class TypeStringCache :AbstractCache<string,System.Type>
    {
        public TypeStringCache()
            : base()
        {
        }
    }
}
