/*
 * Names the kinds of data an expression reads.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Expressions
{
    /// <summary>
    /// Values run from zero to six in sequence, so they are not bit flags.
    /// </summary>
    public enum ExpressionDataType
    {
        Data            = 0,
        InitialData     = 1,
        Alarm           = 2,
        OverviewBlink   = 3,
        OverviewStatus  = 4,
        BlinkingStatus  = 5,
        GN              = 6
    }
}
