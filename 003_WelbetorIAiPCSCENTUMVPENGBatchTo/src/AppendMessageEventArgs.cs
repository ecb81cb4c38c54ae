namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    using System;
    /// <summary>
    /// Customized event args which is used to transport the tracing message for EDA files.
    /// </summary>
    public class AppendMessageEventArgs : EventArgs
    {
        /// <summary>
        /// Tracing message.
        /// </summary>
        private string newMessage;

        /// <summary>
        /// Addition of the tracing message.
        /// </summary>
        public string NewMessage
        {
            get
            {
                return this.newMessage;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AppendMessageEventArgs"/> class.
        /// </summary>
        /// <param name="message">Tracing message.</param>
        public AppendMessageEventArgs(string message)
        {
            this.newMessage = message;
        }
    }
}
