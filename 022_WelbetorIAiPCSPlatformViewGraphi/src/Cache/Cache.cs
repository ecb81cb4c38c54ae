/*
 * Delegate shape for building an object from an ObjectMapping and CacheManager.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.Cache
{
    delegate object CreateInternalObject(ObjectMapping objectMapping, CacheManager manager);
}
