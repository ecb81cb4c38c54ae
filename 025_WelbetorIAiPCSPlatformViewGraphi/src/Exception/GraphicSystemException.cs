using System;
using System.Runtime.Serialization;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Exception
{
    /// <summary>
    /// Base of the exceptions the graphic system throws, so that one catch takes them all.
    /// </summary>
    [Serializable]
    public class GraphicSystemException : System.Exception
    {
        public GraphicSystemException()
            : base()
        {
        }

        public GraphicSystemException(string msg)
            : base(msg)
        {
        }

        public GraphicSystemException(string msg, System.Exception innerException)
            : base(msg, innerException)
        {
        }

        protected GraphicSystemException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
