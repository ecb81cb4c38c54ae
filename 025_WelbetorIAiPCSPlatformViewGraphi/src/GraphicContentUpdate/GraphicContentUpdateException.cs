using System;
using System.Runtime.Serialization;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Exception;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.GraphicContentUpdate
{
    /// <summary>
    /// Thrown when no graphic content updater is configured or it cannot be created.
    /// </summary>
    [Serializable]
    public class GraphicContentUpdateException : GraphicSystemException
    {
        public GraphicContentUpdateException(string msg)
            : base(msg)
        {
        }

        public GraphicContentUpdateException(string msg, System.Exception innerException)
            : base(msg, innerException)
        {
        }

        protected GraphicContentUpdateException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
