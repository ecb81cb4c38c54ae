namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component
{
    /// <summary>
    /// Handler signature for events that carry DesignGNChangedEventArgs.
    /// </summary>
    public delegate void DesignGNChangedEventHandler(object sender, DesignGNChangedEventArgs args);
}
