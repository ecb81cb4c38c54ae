namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.PropertyPages
{
    /// <summary>
    /// Specifies the error code for i/p
    /// </summary>
    public enum NumericErrorCode
    {
        /// <summary>
        /// Numeric values are fixed so the codes stay stable wherever they are stored or compared
        /// as integers.
        /// </summary>
        Valid=0,
        Overflow=1,
        Format=2
    }

}
