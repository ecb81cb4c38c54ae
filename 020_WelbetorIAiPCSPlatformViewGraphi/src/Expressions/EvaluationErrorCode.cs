namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Expressions
{
    /// <summary>
    /// This enum defines the states of an Evaluation result.
    /// </summary>
    public enum EvaluationErrorCode
    {
        Success = 0,
        Failed = 1,
        /// <summary>
        /// No explicit value, so this is 2 and the next entry is 3.
        /// </summary>
        ItemNotFound,       // Item in the expression is not found in the Data alias
        GNNotDefined        // GN is not defined
    }
}
