/*
 * Parameterless factory delegate that returns a new object.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary
{
    public delegate object Ctor();
}
