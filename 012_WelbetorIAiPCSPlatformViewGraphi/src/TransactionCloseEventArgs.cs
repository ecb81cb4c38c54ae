using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
    /// <summary>
    /// Transaction Close event arguments
    /// </summary>
    public class TransactionCloseEventArgs : EventArgs
    {
        /// <summary>
        /// Carries the surface and whether the transaction was committed (true) or rolled back
        /// (false). It is passed to both the Closing and Closed events.
        /// </summary>
        private IDesignerSurface designer;
        private bool commit;

        /// <summary>
        /// Creates a new TransactionCloseEventArgs instance
        /// </summary>
        /// <param name="designer">The closing transaction's designer</param>
        /// <param name="commit">Transaction result</param>
        public TransactionCloseEventArgs(IDesignerSurface designer, bool commit)
        {
            this.designer = designer;
            this.commit = commit;
        }

        /// <summary>
        /// Designer with the transaction
        /// </summary>
        public IDesignerSurface Designer
        {
            get { return designer; }
        }

        /// <summary>
        /// Transaction result
        /// </summary>
        public bool IsCommitted
        {
            get { return commit; }
        }
    }
}
