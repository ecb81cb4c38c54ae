/*
 * Exception type with one constructor, which hands a message and the causing inner exception to
 * Exception.
 */
using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.Exceptions
{
    public class ObjectInstantiationException : Exception
    {
        public ObjectInstantiationException(string message, Exception innerException)
            : base(message, innerException) { }
    }
}
