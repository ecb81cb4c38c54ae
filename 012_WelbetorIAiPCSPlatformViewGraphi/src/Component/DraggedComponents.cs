using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component
{
    /// <summary>
    /// Dragged component information.
    /// </summary>
    public class DraggedComponentInformation
    {
        private IComponentInformation info;

        /// <summary>
        /// Initializes a new instance of the DraggedComponentInformation class.
        /// </summary>
        public DraggedComponentInformation(IComponentInformation info)
        {
            this.info = info;
        }

        /// <summary>
        /// Dragged component information.
        /// </summary>
        public IComponentInformation Information
        {
            get { return this.info; }
        }
    }

    /// <summary>
    /// Dragged components.
    /// </summary>
    public class DraggedComponents 
    {
        private UIElement component;
        /// <summary>
        /// The cursor point is stored as given, so a drag can keep the same grab offset on the
        /// component.
        /// </summary>
        private Point cursorPosition;

        /// <summary>
        /// Initializes a new instance of the DraggedComponents class.
        /// </summary>
        /// <param name="component">UIElement of components.</param>
        /// <param name="cursorPosition">Cursor position to drag the component with pull.</param>
        public DraggedComponents(UIElement component, Point cursorPosition)
        {
            this.component = component;
            this.cursorPosition = cursorPosition;
        }

        /// <summary>
        /// The UIElement of the component.
        /// </summary>
        public UIElement Component
        {
            get { return this.component; }
        }

        /// <summary>
        /// Cursor position of drag with pull.
        /// </summary>
        public Point CursorPosition
        {
            get { return this.cursorPosition; }
        }

    }
}
