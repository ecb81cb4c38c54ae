/*
 * Raised when the object builder produces no instance for a mapping.
 */
using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.Exceptions
{
    public class NullObjectException : Exception
    {
        public NullObjectException() : base() { }
    }
}
