using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Core
{
    /// <summary>
    /// This is an implementation of strategy pattern
    /// MouseEventStrategyController will control and perform action to its child component.
    /// The child actual method will depend on the current or the type of MouseEventStrategy that is set
    /// as the 'EventHandler'
    /// </summary>
    internal class MouseEventStrategyController : MouseEventStrategy
    {   
        private IDesignerSurface designer;

        private MouseEventStrategy current;
        
        /// <summary>
        /// Switch selection handling algorithm.
        /// 
        /// DefaultMouseEventStrategy = default behavior
        /// SeletingBoundingRectangleMouseEventStrategy = spawn a selection bounding grouped around all the interacted components. E.g. multiple selection
        /// </summary>
        public MouseEventStrategy EventHandler
        {
            get
            {
                // Null until the setter is first used; Initialize, CleanUp and the event methods
                // then skip delegation.
                return current; 
            }
            set
            {               
                // If the strategy is already defined before
                if (current != null)
                {
                    // The outgoing strategy is cleaned up before the new one is initialized, so
                    // the two never hold the designer at the same time.
                    current.CleanUp();
                }

                // If the new value is not existed value, use default mouse handling strategy.
                current = value;
                if (current == null)
                {
                    // Assigning null installs a fresh default strategy, so after any assignment
                    // the current strategy is never null.
                    current = new DefaultMouseEventStrategy();
                }
                current.Initialize(designer);
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="designer">IDesignerSurface object used</param>
        public MouseEventStrategyController(IDesignerSurface designer)
        {            
            this.designer = designer;
        }
        
        /// <summary>
        /// Initialize the resource.
        /// </summary>
        /// <param name="designer"> IDesignerSurface object used</param>
        public override void Initialize(IDesignerSurface designer)
        {
            base.Initialize(designer);
            this.designer = designer;
            // Skipped if no strategy has been assigned yet.
            if (current != null)
            {
                current.Initialize(designer);
            }
        }
      
        /// <summary>
        /// Clean up the resource
        /// </summary>
        public override void CleanUp()
        {
            base.CleanUp();
            if (current != null)
            {
                current.CleanUp();
            }
        }

        /// <summary>
        /// Mouse enter event to be delegated to child MouseEventStrategy 
        /// </summary>
        /// <param name="sender">MouseEventInterruptingAdorner</param>
        /// <param name="args">MouseEventArgsWrapper</param>
        public override void MouseEnter(object sender, MouseEventArgsWrapper args)
        {
            base.MouseEnter(sender, args);
            if(current == null)
            {
                return;
            }
            current.MouseEnter(sender, args);
        }
        
        /// <summary>
        /// Mouse move event to be delegated to child MouseEventStrategy 
        /// </summary>
        /// <param name="sender">MouseEventInterruptingAdorner</param>
        /// <param name="args">MouseEventArgsWrapper</param>
        public override void MouseMove(object sender, MouseEventArgsWrapper args)
        {
            base.MouseMove(sender, args);
            if (current == null)
            {
                return;
            }
            current.MouseMove(sender, args);
        }

        /// <summary>
        /// Mouse leave event to be delegated to child MouseEventStrategy 
        /// </summary>
        /// <param name="sender">MouseEventInterruptingAdorner</param>
        /// <param name="args">MouseEventArgsWrapper</param>
        public override void MouseLeave(object sender, MouseEventArgsWrapper args)
        {
            base.MouseLeave(sender, args);
            if (current == null)
            {
                return;
            }
            current.MouseLeave(sender, args);
        }
        
        /// <summary>
        /// Mouse left button down event to be delegated to child MouseEventStrategy 
        /// </summary>
        /// <param name="sender">MouseEventInterruptingAdorner</param>
        /// <param name="args">MouseEventArgsWrapper</param>
        public override void MouseLeftButtonDown(object sender, MouseButtonEventArgsWrapper args)
        {      
            base.MouseLeftButtonDown(sender, args);
            if (current == null)
            {
                return;
            }
            current.MouseLeftButtonDown(sender, args);
            if (args.Handled)
            {
                // When the strategy handled the press, the surface takes keyboard focus so
                // keyboard commands act on the designer.
                designer.Surface.Focus();
            }
        }

        /// <summary>
        /// Mouse left button up event to be delegated to child MouseEventStrategy 
        /// </summary>
        /// <param name="sender">MouseEventInterruptingAdorner</param>
        /// <param name="args">MouseEventArgsWrapper</param>
        public override void MouseLeftButtonUp(object sender, MouseButtonEventArgsWrapper args)
        {
            base.MouseLeftButtonUp(sender, args);
            if(current == null)
            {
                return;
            }
            current.MouseLeftButtonUp(sender, args);
        }

        /// <summary>
        /// Mouse right button down event to be delegated to child MouseEventStrategy 
        /// </summary>
        /// <param name="sender">MouseEventInterruptingAdorner</param>
        /// <param name="args">MouseEventArgsWrapper</param>
        public override void MouseRightButtonDown(object sender, MouseButtonEventArgsWrapper args)
        {
            base.MouseRightButtonDown(sender, args);
            if(current == null)
            {
                return;
            }
            current.MouseRightButtonDown(sender, args);
            if (args.Handled)
            {
                // Same focus rule as the left button: focus moves only if the strategy handled the
                // press.
                designer.Surface.Focus();
            }

        }

        /// <summary>
        /// Mouse right button up event to be delegated to child MouseEventStrategy 
        /// </summary>
        /// <param name="sender">MouseEventInterruptingAdorner</param>
        /// <param name="args">MouseEventArgsWrapper</param>
        public override void MouseRightButtonUp(object sender, MouseButtonEventArgsWrapper args)
        {
            base.MouseRightButtonUp(sender, args);
            if (current == null)
            {
                return;
            }
            current.MouseRightButtonUp(sender, args);
        }

        /// <summary>
        /// Drag enter event to be delegated to child MouseEventStrategy 
        /// </summary>
        /// <param name="sender">MouseEventInterruptingAdorner</param>
        /// <param name="args">MouseEventArgsWrapper</param>
        public override void DragEnter(object sender, DragEventArgsWrapper args)
        {
            base.DragEnter(sender, args);
            if (current == null)
            {
                return;
            }
            current.DragEnter(sender, args);
        }

        /// <summary>
        /// Drag over event to be delegated to child MouseEventStrategy 
        /// </summary>
        /// <param name="sender">MouseEventInterruptingAdorner</param>
        /// <param name="args">MouseEventArgsWrapper</param>
        public override void DragOver(object sender, DragEventArgsWrapper args)
        {
            base.DragOver(sender, args);
            if (current == null)
            {
                return;
            }
            current.DragOver(sender, args);
        }

        /// <summary>
        /// Drag leave event to be delegated to child MouseEventStrategy 
        /// </summary>
        /// <param name="sender">MouseEventInterruptingAdorner</param>
        /// <param name="args">MouseEventArgsWrapper</param>
        public override void DragLeave(object sender, DragEventArgsWrapper args)
        {
            base.DragLeave(sender, args);
            if (current == null)
            {
                return;
            }
            current.DragLeave(sender, args);
        }

        /// <summary>
        /// Drop event to be delegated to child MouseEventStrategy 
        /// </summary>
        /// <param name="sender">MouseEventInterruptingAdorner</param>
        /// <param name="args">MouseEventArgsWrapper</param>
        public override void Drop(object sender, DragEventArgsWrapper args)
        {
            base.Drop(sender, args);
            if (current == null)
            {
                return;
            }
            current.Drop(sender, args);
            // After a handled drop the surface is focused so the dropped items can be edited by
            // keyboard right away.
            if (args.Handled)
            {
                designer.Surface.Focus();
            }
        }
    }
}
