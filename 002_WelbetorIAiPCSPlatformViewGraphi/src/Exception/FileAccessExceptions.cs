/*
 * Defines serializable exception types for file access failures, each with the usual four
 * constructors that forward straight to its base class. Four of them derive from
 * FileAccessorException, so one catch on that type handles them together.
 * FileNotSupportedException stands apart under GraphicSystemException.
 */
using System;
using System.Runtime.Serialization;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.Exception
{
    /// <summary>
    /// File accessor exception
    /// </summary>
    [Serializable]
    public class FileAccessorArgumentException : FileAccessorException
    {
        /// <summary>
        /// The parameterless form passes no message, so the text comes from whatever the base type
        /// supplies.
        /// </summary>
        public FileAccessorArgumentException() { }
        public FileAccessorArgumentException(string msg) : base(msg) { }
        public FileAccessorArgumentException(string msg, System.Exception innerException) : base(msg, innerException) { }
        /// <summary>
        /// This protected constructor lets deserialization rebuild the exception from
        /// SerializationInfo, which the [Serializable] attribute needs in order to round-trip the
        /// type.
        /// </summary>
        protected FileAccessorArgumentException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// File accessor exception
    /// </summary>
    [Serializable]
    public class FileAccessorFileNotFoundException : FileAccessorException
    {
        public FileAccessorFileNotFoundException() { }
        public FileAccessorFileNotFoundException(string msg) : base(msg) { }
        public FileAccessorFileNotFoundException(string msg, System.Exception innerException) : base(msg, innerException) { }
        protected FileAccessorFileNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// File not supported exception
    /// </summary>
    [Serializable]
    public class FileNotSupportedException : Welbetor.IA.iPCS.Platform.View.Graphic.Common.Exception.GraphicSystemException
    {
        /// <summary>
        /// Unlike its siblings, this type derives from GraphicSystemException, so a handler that
        /// catches only FileAccessorException will not see it.
        /// </summary>
        public FileNotSupportedException() { }
        public FileNotSupportedException(string msg) : base(msg) { }
        public FileNotSupportedException(string msg, System.Exception innerException) : base(msg, innerException) { }
        protected FileNotSupportedException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// File accessor exception
    /// </summary>
    [Serializable]
    public class IllegalFileFormatException : FileAccessorException
    {
        public IllegalFileFormatException() { }
        public IllegalFileFormatException(string msg) : base(msg) { }
        /// <summary>
        /// The inner exception keeps the underlying parse or I/O failure attached, so callers can
        /// read the original cause.
        /// </summary>
        public IllegalFileFormatException(string msg, System.Exception innerException) : base(msg, innerException) { }
        protected IllegalFileFormatException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
    
    /// <summary>
    /// File accessor exception
    /// </summary>
    [Serializable]
    public class IllegalFileAccessException : FileAccessorException
    {
        public IllegalFileAccessException() { }
        public IllegalFileAccessException(string msg) : base(msg) { }
        /// <summary>
        /// The message overloads hand their text to the base unchanged, so callers must supply any
        /// path or context details themselves.
        /// </summary>
        public IllegalFileAccessException(string msg, System.Exception innerException) : base(msg, innerException) { }
        protected IllegalFileAccessException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
