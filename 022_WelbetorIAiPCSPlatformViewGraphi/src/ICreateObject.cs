/*
 * Contract for creating an object from a type name string.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary
{
    public interface ICreateObject
    {
        object CreateObject(string TypeName);
    }
}
