namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.GrFileRevUpEngine.DataModel
{
    /// <summary>
    /// The outcome of bringing a graphic file up to the current revision.
    /// </summary>
    public class GrUpdateResult
    {
    }
}
