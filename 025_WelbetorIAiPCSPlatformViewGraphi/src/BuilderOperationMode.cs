namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common
{
    /// <summary>
    /// How the graphic builder is being run: by a user, or by an automatic registration run that
    /// loads and saves graphics without one.
    /// </summary>
    public enum BuilderOperationMode
    {
        Normal,
        TikiAutoRegist
    }
}
