namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component
{
    /// <summary>
    /// The value a generic name of an element is bound to, at run time.
    /// </summary>
    public class GenericNameBindingValue
    {
        public GenericNameBindingValue(object bindingValue)
        {
            this.BindingValue = bindingValue;
        }

        public object BindingValue { get; set; }

        public bool IsSystemPredefined { get; set; }

        public bool TreatAsText { get; set; }
    }
}
