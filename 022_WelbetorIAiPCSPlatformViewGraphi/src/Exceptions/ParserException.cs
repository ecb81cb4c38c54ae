/*
 * Exception carrying a caller-supplied message about a parse failure.
 */
using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.Exceptions
{
    public class ParserException : Exception
    {
        public ParserException( string message)
            : base(message) { }
    }
}
