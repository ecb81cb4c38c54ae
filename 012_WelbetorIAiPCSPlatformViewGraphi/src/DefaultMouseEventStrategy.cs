namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Component;
    using Core;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Exception;

    /// <summary>
    /// Represents a default MouseEvent strategy.
    /// This manages MouseEvents of the IDesignerSurface.
    /// </summary>
    public class DefaultMouseEventStrategy : MouseEventStrategy
    {
        // the designer instance.
        private IDesignerSurface designer;

        //the selection service instance.
        private ISelectionService selection;

        //the snapping service instance
        private ISnappingService snapping;

        //the MouseEvent strategy.
        private MouseEventStrategy strategy;

        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultMouseEventStrategy"/> class.
        /// </summary>
        public DefaultMouseEventStrategy()
        {
        }

        /// <summary>
        /// Initializes this strategy.
        /// </summary>
        public override void Initialize(IDesignerSurface designer)
        {
            // Both services must already be registered on the designer's service manager.
            // Otherwise the next lines throw.
            base.Initialize(designer);
            this.designer = designer;
            var manager = designer.ServiceManager;
            selection = manager.LookUpService<ISelectionService>();
            snapping = manager.LookUpService<ISnappingService>();
            // The selection service is switched to multiple-selection mode, so clicks and drags
            // can work on several components at once.
            selection.Mode = SelectionServiceModes.MULTIPLE;
            // The designer is already used on the lines above, so a null designer fails before
            // this check is reached.
            if (designer != null)
            {
                designer.ComponentRemovedEx += new ComponentEventHandlerEx(designer_ComponentRemovedEx);
            }
        }

        /// <summary>
        /// Handles the ComponentRemovedEx event of the designer control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="args">The <see cref="ComponentEventArgsEx"/> instance containing the event data.</param>
        private void designer_ComponentRemovedEx(object sender, ComponentEventArgsEx args)
        {
            // When a component is deleted while a component-click strategy is active, it is
            // swapped for a canvas strategy. Later move and up events then no longer act on the
            // removed component.
            if (strategy != null && strategy is ClickedComponentInternalStrategy)
            {
                strategy.CleanUp();
                strategy = null;
                strategy = new ClickedCanvasInternalStrategy();
                strategy.Initialize(designer);
            }
        }

        /// <summary>
        /// Cleans up this instance.
        /// </summary>
        public override void CleanUp()
        {
            base.CleanUp();
            if (designer != null)
            {
                // Removing a new delegate for the same instance method unsubscribes the one added
                // in Initialize, because delegates compare by target and method.
                designer.ComponentRemovedEx -= new ComponentEventHandlerEx(designer_ComponentRemovedEx);
            }
            if (strategy != null)
            {
                strategy.CleanUp();
            }
        }

        /// <summary>
        /// Called when the left button of the mouse is down.
        /// </summary>
        public override void MouseLeftButtonDown(object sender, MouseButtonEventArgsWrapper args)
        {
            // Each button press picks a new inner strategy: one for the root canvas and one for
            // any other component. The strategy is replaced even when the event has already been
            // handled.
            if (DesignerHelper.IsRoot(args.Source))
            {
                // If the source is the root Canvas, the class is going to handle
                // the involved process.
                strategy = new ClickedCanvasInternalStrategy();
            }
            else
            {
                strategy = new ClickedComponentInternalStrategy();
            }

            strategy.Initialize(designer);

            // A handled event still leaves the new strategy initialized, but neither the base
            // class nor the strategy receives the press.
            if (args.Handled)
            {
                return;
            }

            base.MouseLeftButtonDown(sender, args);
            strategy.MouseLeftButtonDown(sender, args);
        }

        /// <summary>
        /// Called when the left button of the mouse is up.
        /// </summary>
        public override void MouseLeftButtonUp(object sender, MouseButtonEventArgsWrapper args)
        {
            // Button-up goes to whatever strategy the last press created. It is skipped before any
            // press has happened.
            if (args.Handled)
            {
                return;
            }
            base.MouseLeftButtonUp(sender, args);

            if (strategy != null)
            {
                strategy.MouseLeftButtonUp(sender, args);
            }
        }

        /// <summary>
        /// Called when the right button of the mouse is down.
        /// </summary>
        public override void MouseRightButtonDown(object sender, MouseButtonEventArgsWrapper args)
        {
            // Right-button presses choose the inner strategy the same way as left-button presses.
            if (DesignerHelper.IsRoot(args.Source))
            {
                // If the source is the root Canvas, the class is going to handle
                // the involved process.
                strategy = new ClickedCanvasInternalStrategy();
            }
            else
            {
                strategy = new ClickedComponentInternalStrategy();
            }

            strategy.Initialize(designer);

            if (args.Handled)
            {
                return;
            }

            base.MouseRightButtonDown(sender, args);
            strategy.MouseRightButtonDown(sender, args);
        }

        /// <summary>
        /// Called when the right button of the mouse is up.
        /// </summary>
        public override void MouseRightButtonUp(object sender, MouseButtonEventArgsWrapper args)
        {
            if (args.Handled)
            {
                return;
            }
            base.MouseRightButtonUp(sender, args);

            if (strategy != null)
            {
                strategy.MouseRightButtonUp(sender, args);
            }
        }

        /// <summary>
        /// Called when the mouse enters this control.
        /// </summary>
        public override void MouseEnter(object sender, MouseEventArgsWrapper args)
        {
            base.MouseEnter(sender, args);
            // Clearing the cursor returns the surface to its default cursor.
            designer.Surface.Cursor = null;
        }

        /// <summary>
        /// Called when the mouse leaves this control.
        /// </summary>
        public override void MouseLeave(object sender, MouseEventArgsWrapper args)
        {
            base.MouseLeave(sender, args);
            designer.Surface.Cursor = null;
        }

        /// <summary>
        /// Called when the position of the mouse changes.
        /// </summary>
        public override void MouseMove(object sender, MouseEventArgsWrapper args)
        {
            // If a child element has already handled the event the rest do not need to.
            if (args.SourceEvent.Handled)
            {
                return;
            }

            // Call the base method first.
            base.MouseMove(sender, args);

            // Moves are forwarded only after a press has created a strategy. This strategy carries
            // out drag-select or drag-move.
            if (strategy != null)
            {
                strategy.MouseMove(sender, args);
            }
        }

        /// <summary>
        /// Called when an object is dragged over this control.
        /// </summary>
        public override void DragEnter(object sender, DragEventArgsWrapper args)
        {
            if (args.Handled)
            {
                return;
            }

            base.DragEnter(sender, args);

            IDataObject data = args.Data;
            // Data from the toolbox (DraggedComponentInformation) is accepted here and only
            // created on Drop. Moves of selected components are handed to the inner strategy. Any
            // other data is refused.
            if (data.GetDataPresent(typeof(DraggedComponentInformation)))
            {
                args.Handled = true;
            }
            else if (data.GetDataPresent(typeof(SelectingComponents)))
            {
                if (strategy != null)
                {
                    strategy.DragEnter(sender, args);
                }
            }
            else
            {
                // Unknown drag data shows the no-drop cursor and is marked handled so other
                // handlers ignore it.
                args.Effects = DragDropEffects.None;
                args.Handled = true;
            }
        }

        /// <summary>
        /// Called when an object is dragged over an element in the Canvas.
        /// </summary>
        public override void DragOver(object sender, DragEventArgsWrapper args)
        {
            if (args.Handled)
            {
                return;
            }

            base.DragOver(sender, args);

            IDataObject data = args.Data;
            if (data.GetDataPresent(typeof(DraggedComponentInformation)))
            {
                args.Handled = true;
            }
            else if (data.GetDataPresent(typeof(SelectingComponents)))
            {
                if (strategy != null)
                {
                    strategy.DragOver(sender, args);
                }
            }
            else
            {
                args.Effects = DragDropEffects.None;
                args.Handled = true;
            }
        }

        /// <summary>
        /// Called when an object is dragged away from the element in the Canvas.
        /// </summary>
        public override void DragLeave(object sender, DragEventArgsWrapper args)
        {
            if (args.Handled)
            {
                return;
            }

            base.DragLeave(sender, args);

            IDataObject data = args.Data;
            if (data.GetDataPresent(typeof(DraggedComponentInformation)))
            {
                args.Handled = true;
            }
            else if (data.GetDataPresent(typeof(SelectingComponents)))
            {
                if (strategy != null)
                {
                    strategy.DragLeave(sender, args);
                }
            }
            else
            {
                args.Effects = DragDropEffects.None;
                args.Handled = true;
            }
        }

        /// <summary>
        /// Called when an object is dragged and then the mouse is up in an element in the Canvas.
        /// </summary>
        public override void Drop(object sender, DragEventArgsWrapper args)
        {
            if (args.Handled)
            {
                return;
            }

            base.Drop(sender, args);

            IDataObject data = args.Data;
            if (data.GetDataPresent(typeof(DraggedComponentInformation)))
            {
                // A new component is created at the drop point on the root canvas.
                InstantiateComponent(args);
            }
            else if (data.GetDataPresent(typeof(SelectingComponents)))
            {
                if (strategy != null)
                {
                    strategy.Drop(sender, args);
                }
            }
            else
            {
                args.Effects = DragDropEffects.None;
                args.Handled = true;
            }
        }

        /// <summary>
        /// Instantiates the component.
        /// </summary>
        /// <param name="args">The <see cref="System.Windows.DragEventArgs"/> instance containing the event data.</param>
        private void InstantiateComponent(DragEventArgsWrapper args)
        {
            IDataObject data = args.Data;

            DraggedComponentInformation dragged =
                (DraggedComponentInformation)data.GetData(typeof(DraggedComponentInformation));

            ComponentInstantiator instantiator = new ComponentInstantiator(designer);
            // The position is taken relative to the root canvas, so elements placed inside
            // containers still get canvas coordinates.
            instantiator.Instantiate(dragged.Information, args.GetPosition(designer.RootCanvas));
            args.Handled = true;
        }
    }
}
