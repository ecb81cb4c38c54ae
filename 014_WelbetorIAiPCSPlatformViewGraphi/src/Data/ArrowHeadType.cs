namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
    /// <summary>
    /// Shape of the head drawn at a line end.
    /// </summary>
    public enum ArrowHeadType
    {
        None,
        Normal,
        Triangle,
        CurveTriangle,
        FullCurveTriangle,
        Diamond,
        Circle,
        Square
    }
}
