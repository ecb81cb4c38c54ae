using System;
using System.Runtime.Serialization;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.Exception
{
    /// <summary>
    /// This exception is thrown when problem occurred in configuring <see cref="FileAccessor"/>.
    /// </summary>
    [Serializable]
    public class FileAccessorConfigurationException : FileAccessorException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FileAccessorConfigurationException"/> class.
        /// </summary>
        public FileAccessorConfigurationException()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FileAccessorConfigurationException"/> class with the specified error message.
        /// </summary>
        /// <param name="msg">The error message to be displayed.</param>
        public FileAccessorConfigurationException(string msg)
            : base(msg)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FileAccessorConfigurationException"/> class with a specified error message 
        /// and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="msg">The error message that explains the reason for the exception.</param>
        /// <param name="innerException">The exception that caused the current exception.</param>
        public FileAccessorConfigurationException(string msg, System.Exception innerException)
            : base(msg, innerException)
        {
        }

        /// <summary>
        /// The initialization used for serialization.
        /// </summary>
        /// <param name="info"> The values to be used in the initialization.</param>
        /// <param name="context"> The values to be used in the initialization.</param>
        protected FileAccessorConfigurationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
