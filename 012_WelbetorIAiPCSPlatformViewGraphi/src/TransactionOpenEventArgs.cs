using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
    /// <summary>
    /// Transaction Open event arguments
    /// </summary>
    public class TransactionOpenEventArgs : EventArgs
    {
        /// <summary>
        /// Passed to both the Opening and Opened events; it holds only the surface.
        /// </summary>
        private IDesignerSurface designer;

        /// <summary>
        /// Creates a new TransactionOpenEventArgs instance
        /// </summary>
        /// <param name="designer">The opening transaction's designer</param>
        public TransactionOpenEventArgs(IDesignerSurface designer)
        {
            this.designer = designer;
        }

        /// <summary>
        /// Designer with the transaction
        /// </summary>
        public IDesignerSurface Designer
        {
            get { return designer; }
        }
    }
}
