namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
    /// <summary>
    /// Handles the (Preview)ValueChanged routed events of the graphs.
    /// </summary>
    public delegate void ValueChangedRoutedEventHandler(object sender, ValueChangedRoutedEventArgs e);
}
