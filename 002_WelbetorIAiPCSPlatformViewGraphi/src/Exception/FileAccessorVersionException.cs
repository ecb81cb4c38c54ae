using System;
using System.Runtime.Serialization;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.Exception
{
    /// <summary>
    /// This exception is thrown when version string in the file is invalid. 
    /// </summary>
    [Serializable]
    public class FileAccessorVersionException : FileAccessorException
    {
        /// <summary>
        /// Constant representing the key which is used to detect the actual version on error thrown.
        /// </summary>
        public const string KEY_ACTUALVERSION = "ACTUAL";

        /// <summary>
        /// Initializes a new instance of the <see cref="FileAccessorVersionException"/> class.
        /// </summary>
        public FileAccessorVersionException()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FileAccessorVersionException"/> class with the specified error message.
        /// </summary>
        /// <param name="msg">The error message to be displayed.</param>
        public FileAccessorVersionException(string msg)
            : base(msg)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FileAccessorVersionException"/> class with a specified error message 
        /// and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="msg">The error message that explains the reason for the exception.</param>
        /// <param name="innerException">The exception that caused the current exception.</param>
        public FileAccessorVersionException(string msg, System.Exception innerException)
            : base(msg, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FileAccessorVersionException"/> class with the specified error message and actual version.
        /// </summary>
        /// <param name="msg">The error message to be displayed.</param>
        /// <param name="actual">The actual version.</param>
        public FileAccessorVersionException(string msg, string actual)
            : base(msg)
        {
        }

        /// <summary>
        /// The initialization used for serialization.
        /// </summary>
        /// <param name="info"> The values to be used in the initialization.</param>
        /// <param name="context"> The values to be used in the initialization.</param>
        protected FileAccessorVersionException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
