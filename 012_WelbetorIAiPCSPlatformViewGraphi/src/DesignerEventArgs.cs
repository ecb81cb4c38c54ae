using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
    /// <summary>
    /// Represents the event arguments related to the designer.
    /// </summary>
    public class DesignerEventArgs : System.EventArgs
    {
        //the designer instance
        private IDesignerSurface designer;

        /// <summary>
        /// Initializes a new instance of the <see cref="DesignerEventArgs"/> class.
        /// </summary>
        /// <param name="designer">The designer instance.</param>
        public DesignerEventArgs(IDesignerSurface designer)
        {
            // The designer passed in is stored as given; null is not checked.
            this.designer = designer;
        }

        /// <summary>
        /// Gets the instance of IDesignerSurface.
        /// </summary>
        public IDesignerSurface Designer
        {
            get
            {
                return designer;
            }
        }
    }
}
