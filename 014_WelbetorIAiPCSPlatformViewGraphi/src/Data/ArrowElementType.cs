namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
    /// <summary>
    /// Shape of the arrow of a process data arrow; UserDefine draws a custom image.
    /// </summary>
    public enum ArrowElementType
    {
        ArrowType1,
        ArrowType2,
        ArrowType3,
        ArrowType4,
        ArrowType5,
        ArrowType6,
        ArrowType7,
        ArrowType8,
        ArrowType9,
        ArrowType10,
        ArrowType11,
        ArrowType12,
        ArrowType13,
        UserDefine
    }
}
