using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Commands
{
    /// <summary>
    /// Remove component command.
    /// </summary>
    public class RemoveComponentCommand : ICommand, IDisposable
    {
        /// <summary>
        /// Designer surface.
        /// </summary>
        private IDesignerSurface designer;
        
        /// <summary>
        /// Selection service.
        /// </summary>
        private ISelectionService selection;
        
        /// <summary>
        /// Removed components.
        /// </summary>
        private IList<UIElement> components;
        
        /// <summary>
        /// remove object original order to set object number.
        /// </summary>
        private IObjectNumberService objectNumberService;

        /// <summary>
        /// Whether the command is invoked.
        /// </summary>
        private bool isInvoked;

        /// <summary>
        /// Whether the Dispose() is called.
        /// </summary>
        private bool isDisposed;

        /// <summary>
        /// Whether the command has removed any UIElement.
        /// </summary>
        private bool hasRemovedComponent;

        /// <summary>
        /// The components are grouped by parent panel so that Undo can re-register each group under
        /// its own parent.
        /// </summary>
        private IDictionary<Panel, IList<UIElement>> parentComponents = new Dictionary<Panel, IList<UIElement>>();

        /// <summary>
        /// Initializes a new instance of the RemoveComponentCommand class.
        /// </summary>
        /// <param name="designer">Designer Surface.</param>
        /// <param name="component">UI Element to remove.</param>
        public RemoveComponentCommand(IDesignerSurface designer, UIElement component)
        {
            this.designer = designer;
            this.components = new List<UIElement>();
            this.components.Add(component);
            
            this.objectNumberService = designer.ServiceManager.LookUpService<IObjectNumberService>();
            this.selection = designer.ServiceManager.LookUpService<ISelectionService>();

            // This list is the same instance as the components list, not a copy. Dispose clears it
            // through the dictionary.
            this.parentComponents.Add(DesignerHelper.GetParent(component), components);   
        }

        /// <summary>
        /// Initializes a new instance of the RemoveComponentCommand class.
        /// </summary>
        /// <param name="designer">Designer Surface.</param>
        /// <param name="components">UI Elements to remove.</param>
        public RemoveComponentCommand(IDesignerSurface designer, IList<UIElement> components)
        {
            this.designer = designer;
            // The caller's list is copied, so changes the caller makes later do not affect what is
            // removed.
            this.components = new List<UIElement>(components);            
            
            objectNumberService = designer.ServiceManager.LookUpService<IObjectNumberService>();
            selection = designer.ServiceManager.LookUpService<ISelectionService>();

            foreach (UIElement component in components)
            {
                Panel parent = DesignerHelper.GetParent(component);
                // Components that share a parent are gathered into one list, and the input order
                // is kept inside each group.
                if (!this.parentComponents.ContainsKey(parent))
                {
                    this.parentComponents.Add(parent, new List<UIElement>());
                }
                this.parentComponents[parent].Add(component);
            }
        }

        /// <summary>
        /// Whether the command is invoked.
        /// </summary>
        public bool IsInvoked
        {
            get { return this.isInvoked; }
        }

        /// <summary>
        /// Invoke the command, it removes the UI elements from the designer.
        /// </summary>
        public void Invoke()
        {
            // The components leave the selection before they leave the designer, so the selection
            // never holds removed elements.
            selection.SetSelectedComponent(this.components, SelectionModes.REMOVE);
            designer.Remove(this.components);
            
            isInvoked = true;
            // While this flag is set, the command owns the removed elements and Dispose will
            // dispose them.
            hasRemovedComponent = true;
        }

        /// <summary>
        /// Undo the operation of this command. It re-registers each UI element.
        /// </summary>
        public void Undo()
        {
            IList<UIElement> registerTargetComponents;

            foreach (Panel parent in this.parentComponents.Keys)
            {
                registerTargetComponents = this.parentComponents[parent];                
                // Undo puts each group back under its recorded parent. TOGGLE then selects the
                // restored elements again.
                designer.Register(parent, registerTargetComponents);
                selection.SetSelectedComponent(registerTargetComponents, SelectionModes.TOGGLE);
            }
            
            // Undo puts components back, so the numbering service is told to renumber objects.
            objectNumberService.NeedObjectNumberUpdate();
            // The elements are live again, so Dispose must leave them alone.
            this.hasRemovedComponent = false;
        }

        /// <summary>
        /// Redo the operation of this command. It functions as invoke.
        /// </summary>
        public void Redo()
        {
            Invoke();
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        ///     Remove from memory.
        /// </summary>
        public void Dispose()
        {
            if (isDisposed)
            {
                return;
            }
            isDisposed = true;

            // Elements are disposed only when they are currently removed. After an Undo they are
            // back in use.
            if (this.hasRemovedComponent)
            {
                foreach (UIElement component in this.components)
                {
                    IDisposable disposable = component as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
            }

            foreach (Panel parent in this.parentComponents.Keys)
            {
                this.parentComponents[parent].Clear();
            }
            this.parentComponents.Clear();            
        }
    }
}
