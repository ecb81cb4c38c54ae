namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel
{
    /// <summary>
    /// Replaces the text of a property with Text; IsTreatAsText takes Text as it is, not as an
    /// expression.
    /// </summary>
    public class ReplaceText : ActionType
    {
        public string Text { get; set; }

        public bool IsTreatAsText { get; set; }
    }
}
