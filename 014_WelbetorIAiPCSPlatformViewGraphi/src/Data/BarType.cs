namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
    /// <summary>
    /// Shape of the bar of a process data bar.
    /// </summary>
    public enum BarType
    {
        RectangleBar,
        CylinderBar
    }
}
