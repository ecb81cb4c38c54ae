namespace Welbetor.IA.iPCS.Platform.View.Graphic.GenericName
{
    /// <summary>
    /// How a generic name is bound: InitialValue is the binding as written, InitialResolvedValue
    /// the value it resolves to, IsCurrentData tells that the binding names current process data.
    /// </summary>
    public class GenericNameBindingInfo
    {
        public GenericNameBindingInfo(string initialValue, string initialResolvedValue, bool isCurrentData)
        {
            this.InitialValue = initialValue;
            this.InitialResolvedValue = initialResolvedValue;
            this.IsCurrentData = isCurrentData;
        }

        public string InitialValue { get; private set; }

        public string InitialResolvedValue { get; private set; }

        public bool IsCurrentData { get; private set; }
    }
}
