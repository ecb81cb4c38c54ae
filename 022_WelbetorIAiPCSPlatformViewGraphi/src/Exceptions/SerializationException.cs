/*
 * Exception carrying a caller-supplied message about serialization.
 */
using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.Exceptions
{
    public class SerializationException : Exception
    {
        public SerializationException(string message)
            : base (message) { }
    }
}
