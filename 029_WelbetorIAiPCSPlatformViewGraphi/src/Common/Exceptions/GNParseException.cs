using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.GenericName.Common.Exceptions
{
    /// <summary>
    /// An expression holds a generic name that cannot be parsed.
    /// </summary>
    [Serializable]
    public class GNParseException : Exception
    {
        public GNParseException(string message)
            : base(message)
        {
        }
    }
}
