/*
 * Holds up to three file streams (main, data-link and generic-name) and closes them together when
 * disposed. The setters ignore null, so a stream that has been assigned can only be released
 * through Dispose.
 */
using System.IO;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.CustomFormat
{
    internal class LockBinaryStreams : System.IDisposable
    {
        /// <summary>
        /// ファイルストリーム
        /// </summary>
        private FileStream mainStream;
        private FileStream dataLinkStream;
        private FileStream genericNameStream;

        public FileStream MainStream
        {
            get
            {
                return mainStream;
            }
            set
            {
                if (value != null)
                {
                    mainStream = value; 
                }
            }
        }

        public FileStream DataLinkStream
        {
            get
            {
                return dataLinkStream;
            }
            set
            {
                if (value != null)
                {
                    dataLinkStream = value;
                }
            }
        }

        public FileStream GenericNameStream
        {
            get
            {
                return genericNameStream;
            }
            set
            {
                if (value != null)
                {
                    genericNameStream = value;
                }
            }
        }
        public void Dispose()
        {
            // Each stream is set to null after it is disposed, so a second Dispose call finds
            // nothing to close. Streams that were never assigned are skipped.
            if (mainStream != null)
            {
                mainStream.Close();
                mainStream.Dispose();
                mainStream = null;
            }

            if (dataLinkStream != null)
            {
                dataLinkStream.Close();
                dataLinkStream.Dispose();
                dataLinkStream = null;
            }

            if (genericNameStream != null)
            {
                genericNameStream.Close();
                genericNameStream.Dispose();
                genericNameStream = null;
            }
        }
    }
}
