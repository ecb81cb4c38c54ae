/*
 * Cache keyed by int that maps to System.Type, adding no members of its own.
 */
using Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.Cache;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.Cache
{
    class TypeMappingCache : AbstractCache<int, System.Type>
    {
    }
}
