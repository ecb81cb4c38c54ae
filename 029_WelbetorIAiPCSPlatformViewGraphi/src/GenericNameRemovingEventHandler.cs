/*
 * Handler type for GenericNameRemoving; names a handler takes out of GNToDelete stay in the
 * bindings.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.GenericName
{
    public delegate void GenericNameRemovingEventHandler(object sender, GenericNameRemovingEventArgs args);
}
