/*
 * Handler type for GNBindingsChanged, which GenericNameComponent raises from SelectBindingSet.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.GenericName
{
    public delegate void GNBindingsChangedEventHandler(object sender, GenericNameBindingsEventArgs args);
}
