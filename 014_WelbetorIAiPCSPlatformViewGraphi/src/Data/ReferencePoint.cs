namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
    /// <summary>
    /// Point a process data bar grows from: the centre or the end point.
    /// </summary>
    public enum ReferencePoint
    {
        Center,
        EndPoint
    }
}
