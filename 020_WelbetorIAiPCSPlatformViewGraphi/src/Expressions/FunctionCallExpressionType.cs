namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Expressions
{
    /// <summary>
    /// This enum defines the Different types of supported functions in the
    /// datalink expression
    /// </summary>
    public enum FunctionCallExpressionType
    {
        /// <summary>
        /// Each name matches a function name allowed in datalink expressions.
        /// </summary>
        BooleanProperty,
        Data,
        Dialog,
        GN,
        InitialData,
        Property,
        Time,
        iPCS_DLC_WINDOW,
        iPCSDLCData,
        iPCS_DLC_TAG
    }
}
