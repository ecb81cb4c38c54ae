namespace Welbetor.IA.iPCS.Platform.View.Graphic.GenericName
{
    /// <summary>
    /// The binding of one generic name (Name, e.g. "$TANK") to a value: a data item name, or a
    /// constant when IsConstant (text even when it reads as a number when TreatAsText).
    /// </summary>
    public class GNBinding
    {
        public string Name { get; set; }

        public string Value { get; set; }

        public bool IsConstant { get; set; }

        public bool TreatAsText { get; set; }
    }
}
