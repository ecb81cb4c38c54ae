using System;
using System.Runtime.Serialization;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Exception;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.Exception
{
    /// <summary>
    /// This exception is thrown when problem occurred on accessing file system .
    /// </summary>
    [Serializable]
    public class FileAccessorException : GraphicSystemException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FileAccessorException"/> class.
        /// </summary>
        public FileAccessorException()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FileAccessorException"/> class with the specified error message.
        /// </summary>
        /// <param name="msg">The error message to be displayed.</param>
        public FileAccessorException(string msg)
            : base(msg)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FileAccessorException"/> class with a specified error message 
        /// and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="msg">The error message that explains the reason for the exception.</param>
        /// <param name="innerException">The exception that caused the current exception.</param>
        public FileAccessorException(string msg, System.Exception innerException)
            : base(msg, innerException)
        {
        }

        /// <summary>
        /// The initialization used for serialization.
        /// </summary>
        /// <param name="info"> The values to be used in the initialization.</param>
        /// <param name="context"> The values to be used in the initialization.</param>
        protected FileAccessorException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
