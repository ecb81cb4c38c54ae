namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.GrFileRevUpEngine
{
    /// <summary>
    /// The kinds of revision-up engine <see cref="EngineCreatorFactory"/> hands out.
    /// </summary>
    public enum EngineType
    {
        SVGEngine
    }
}
