using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
    /// <summary>
    /// Base for the designer's interchangeable input modes. Every handler is an empty virtual, so a
    /// subclass overrides only the events it cares about and the rest pass through unchanged.
    /// </summary>
    public abstract class MouseEventStrategy
    {
        /// <summary>
        /// this method gets invoked when the strategy instance is set to
        /// DesignerSurface's EventHandler property but before any mouse events
        /// get invoked.
        /// </summary>
        /// <param name="designer">Designer surface</param>
        public virtual void Initialize(IDesignerSurface designer)
        {
        }

        /// <summary>
        /// this method gets invoked when the strategy instance is set to something
        /// else that this strategy gets replaced.
        /// </summary>
        public virtual void CleanUp()
        {
        }

        /// <summary>
        /// Invoked when an operation has started
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="args">Event arguments</param>
        public virtual void DragEnter(object sender, DragEventArgsWrapper args)
        { 
        }

        /// <summary>
        /// Invoked whenever the drag operation started by the
        /// DesignSurface.DoDragDrop has crossed into the bounds
        /// of this control.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="args">Event arguments</param>
        public virtual void DragOver(object sender, DragEventArgsWrapper args)
        {
        }

        /// <summary>
        /// Invoked whenever the drag operation has left the
        /// bounds of this control.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="args">Event arguments</param>
        public virtual void DragLeave(object sender, DragEventArgsWrapper args)
        {
        }

        /// <summary>
        /// Invoked when the user releases the mouse button while over
        /// the bounds of this control during a drag.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="args">Event arguments</param>
        public virtual void Drop(object sender, DragEventArgsWrapper args)
        {
        }

        /// <summary>
        /// Invoked when the mouse cursor/touch contact has entered this control
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="args">Event arguments</param>
        public virtual void MouseEnter(object sender, MouseEventArgsWrapper args) 
        {
        }

        /// <summary>
        /// Invoked whenever the mouse cursor/touch contact is over this control
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="args">Event arguments</param>
        public virtual void MouseMove(object sender, MouseEventArgsWrapper args) 
        {
        }

        /// <summary>
        /// Invoked when the mouse cursor/touch contact has left the bounds of this control
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="args">Event arguments</param>
        public virtual void MouseLeave(object sender, MouseEventArgsWrapper args)
        {
        }

        /// <summary>
        /// Invoked when the left mouse button was pressed while the
        /// cursor was within the bounds of this control.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="args">Event arguments</param>
        public virtual void MouseLeftButtonDown(object sender, MouseButtonEventArgsWrapper args) 
        {
        }

        /// <summary>
        /// Invoked when the left mouse button was released while the
        /// cursor was within the bounds of this control.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="args">Event arguments</param>
        public virtual void MouseLeftButtonUp(object sender, MouseButtonEventArgsWrapper args) 
        {
        }

        /// <summary>
        /// Invoked when the right mouse button was pressed while the cursor was
        /// within the bounds of this control.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="args">Event arguments</param>
        public virtual void MouseRightButtonDown(object sender, MouseButtonEventArgsWrapper args) 
        {
        }

        /// <summary>
        /// Invoked when the right mouse button was released while the cursor was
        /// within the bounds of this control.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="args">Event arguments</param>
        public virtual void MouseRightButtonUp(object sender, MouseButtonEventArgsWrapper args) 
        {
        }
    }
}
