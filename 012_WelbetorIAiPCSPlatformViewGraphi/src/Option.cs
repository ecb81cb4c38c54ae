/*
 * Declares the callback raised when an enabled state changes, with DesignerEventArgs.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
    public delegate void IsEnabledChangedEventHandler(object sender, DesignerEventArgs args);
}
