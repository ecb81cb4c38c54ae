using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.GenericName.Common.Exceptions
{
    /// <summary>
    /// An expression holds a generic name that cannot be parsed.
    /// </summary>
    [Serializable]
    public class GNParseException : Exception
    {
        public GNParseException()
        {
        }

        public GNParseException(string message)
            : base(message)
        {
        }

        public GNParseException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected GNParseException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
