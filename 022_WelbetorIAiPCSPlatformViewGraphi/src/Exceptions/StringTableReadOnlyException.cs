/*
 * Exception with no message, carrying only its type.
 */
using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.Exceptions
{
    public class StringTableReadonlyException : Exception
    {
        public StringTableReadonlyException() : base() { }
    }
}
