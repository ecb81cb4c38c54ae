/*
 * Handler type for GNNameChanged, raised once for each component using the renamed name.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.GenericName
{
    public delegate void GNNameChangedEventHandler(object sender, GenericNameChangedEventArgs args);
}
