namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
    /// <summary>
    /// When a command source runs: not by itself, when its graphic starts, or when it exits.
    /// </summary>
    public enum ExecuteTiming
    {
        None,
        Start,
        Exit
    }
}
