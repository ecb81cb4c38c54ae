/*
 * Adds one UI element to a parent panel on the designer surface and selects it. Undo deselects and
 * removes the element, and Redo repeats the full Invoke. The element is disposed with the command
 * only if the command is disposed while in the undone state, when the element is no longer on the
 * surface.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Commands
{
    /// <summary>
    /// A class which encapsulates the operation of creating an UI component
    /// onto canvas in Designer. 
    /// </summary>
    public class CreateComponentCommand : ICommand, IDisposable
    {
        private IDesignerSurface designer;
        private ISelectionService selection;
        private Panel parent;
        private UIElement child;
        private bool isInvoked;
        private bool isDisposed;
        /// <summary>
        /// Set by Undo and cleared by Redo; decides whether Dispose also disposes the child.
        /// </summary>
        private bool hasRemovedComponent;

        public CreateComponentCommand(IDesignerSurface designer, Panel parent, UIElement child)
        {
            this.designer = designer;
            this.parent = parent;
            this.child = child;
            this.selection = designer.ServiceManager.LookUpService<ISelectionService>();
        }

        #region implementation of ICommand
        public bool IsInvoked
        {
                get { return isInvoked; }
        }

        public void Invoke()
        {
            FrameworkElement fe = child as FrameworkElement;
            if(fe != null)
            {
                // The empty BeginInit/EndInit pair runs the element's initialization before it is
                // registered; non-visual elements are then hidden.
                fe.BeginInit();
                fe.EndInit();
                if (DesignerHelper.IsNonVisual(fe))
                    fe.Visibility = Visibility.Hidden;
            }
            designer.Register(parent, child, true);
			selection.SetSelectedComponent(child, SelectionModes.SELECT);
            this.isInvoked = true;
        }

        public void Undo()
        {
            selection.SetSelectedComponent(child, SelectionModes.REMOVE);
            designer.Remove(child);

            this.hasRemovedComponent = true;
        }

        public void Redo()
        {
            // Redo calls the whole Invoke again, so initialization, registration and selection all
            // repeat.
            Invoke();
            this.hasRemovedComponent = false;
        }

        public void Dispose()
        {
            if(isDisposed)
            {
                return;
            }

            isDisposed = true;

            if(hasRemovedComponent)
            {
                IDisposable disposable = child as IDisposable;
                if(disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }
        #endregion
    }
}
