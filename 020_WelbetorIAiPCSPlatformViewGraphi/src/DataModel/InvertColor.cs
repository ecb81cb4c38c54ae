namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel
{
    /// <summary>
    /// Swaps the colours of two properties (FirstProperty, SecondProperty).
    /// </summary>
    public class InvertColor : ActionType
    {
        /// <summary>
        /// Leaves both property names null and IsSecondPropertyPath false.
        /// </summary>
        public InvertColor()
        {
        }

        public InvertColor(string firstProperty, string secondProperty)
        {
            this.FirstProperty = firstProperty;
            this.SecondProperty = secondProperty;
        }

        public string FirstProperty { get; set; }

        public string SecondProperty { get; set; }

        public bool IsSecondPropertyPath { get; set; }
    }
}
