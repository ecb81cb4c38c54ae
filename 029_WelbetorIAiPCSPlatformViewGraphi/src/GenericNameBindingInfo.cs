namespace Welbetor.IA.iPCS.Platform.View.Graphic.GenericName
{
    /// <summary>
    /// How a generic name is bound: InitialValue is the binding as written, InitialResolvedValue
    /// the value it resolves to. IsConstant tells that the value is a constant, not a data item
    /// name; TreatAsText that a constant is text even when it reads as a number;
    /// IsSystemPredefined that the name is one of the system's own; IsCurrentData that the
    /// binding names current process data.
    /// </summary>
    public class GenericNameBindingInfo
    {
        public GenericNameBindingInfo(string initialValue, string initialResolvedValue, bool isConstant, bool treatAsText, bool isSystemPredefined, bool isCurrentData)
        {
            this.InitialValue = initialValue;
            this.InitialResolvedValue = initialResolvedValue;
            this.IsConstant = isConstant;
            this.TreatAsText = treatAsText;
            this.IsSystemPredefined = isSystemPredefined;
            this.IsCurrentData = isCurrentData;
        }

        public string InitialValue { get; private set; }

        public string InitialResolvedValue { get; private set; }

        public bool IsConstant { get; private set; }

        public bool TreatAsText { get; private set; }

        public bool IsSystemPredefined { get; private set; }

        public bool IsCurrentData { get; private set; }
    }
}
