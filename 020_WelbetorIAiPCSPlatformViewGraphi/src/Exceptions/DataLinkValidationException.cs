using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Exceptions
{
    /// <summary>
    /// A data link or condition does not validate (bad expression, unknown property, ...).
    /// </summary>
    [Serializable]
    public class DataLinkValidationException : Exception
    {
        public DataLinkValidationException(string message)
            : base(message)
        {
        }

        public DataLinkValidationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
