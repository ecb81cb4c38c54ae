namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
    /// <summary>
    /// Alignment of the value text of a process data character.
    /// </summary>
    public enum PDCharacterAlignment
    {
        Left,
        LeftTight,
        Center,
        Right,
        RightTight,
        CompactCenter,
        Distributed
    }
}
