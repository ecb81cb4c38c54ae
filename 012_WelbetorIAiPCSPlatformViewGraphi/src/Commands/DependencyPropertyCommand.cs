using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Commands
{
	/// <summary>
	/// A class which encapsulates the changing operation of a component's dependency property
	/// during design-time.
	/// </summary>
	public class DependencyPropertyCommand : ICommand
	{
		/// <summary>
		/// Holds the property by name and is resolved again through TypeDescriptor on each undo or
		/// redo, with the name compared case-insensitively.
		/// </summary>
		private object component;
		private object propertyName;
		private object oldValue;
		private object newValue;

		/// <summary>
        /// ISelectionService will be set in GetComponentToSelect(),GetComponentToSelectRecursive()
        /// </summary>
        private ISelectionService selectionService;

        /// <summary>
        /// UIElement to select (before Undo and after Redo)
        /// </summary>
        private UIElement componentToSelect;

        public DependencyPropertyCommand(object component, string valueName, object oldValue, object newValue)
        {
            this.component = component;
            this.propertyName = valueName;
            this.oldValue = oldValue;
            this.newValue = newValue;

            // Get Component - VisualTreeMode is a panel or topContainer(No IGroup)
			componentToSelect = this.GetComponentToSelect(component as UIElement);

			// Windows Forms controls are not UIElements, so selection is resolved through the WPF
			// host in their site. The site is assumed to be an ICustomSite.
			if (componentToSelect == null && component is System.Windows.Forms.Control)
			{
				System.Windows.Forms.Control ctrl = (System.Windows.Forms.Control)component;
				componentToSelect = this.GetComponentToSelect(((ICustomSite)(ctrl.Site)).Host);
			}
        }

        #region ICommand Members

        /// <summary>
        /// Always reports invoked because the property has already changed when the command is
        /// built.
        /// </summary>
        public bool IsInvoked
        {
            get { return true; }
        }

        public void Invoke()
        {
            // Warning: The only the case Invoke were called is when a Copy component.
            //  It is not need to ISelectionService.SetSelectedComponent again.
        }

        public void Undo()
        {
            // set property when merging Undo Commands
            // Else, when redoing -> all redone commands changes (just only use UIElement.LayoutUpdated)
            PropertyDescriptorCollection col = TypeDescriptor.GetProperties(component);
            PropertyDescriptor desc = col.Find(propertyName.ToString(), true);

			// Throws NullReferenceException if no property with that name exists.
			desc.SetValue(component, oldValue);

			if (componentToSelect != null)
            {
                // selectionService is set only inside GetComponentToSelect, so it is non-null
                // whenever componentToSelect is.
                selectionService.SetSelectedComponent(componentToSelect, SelectionModes.ADD);
			}
        }

        public void Redo()
        {
			// set property when merging Undo Commands
            // Else, when undoing -> all undone commands changes (just only use UIElement.LayoutUpdated)
            PropertyDescriptorCollection col = TypeDescriptor.GetProperties(component);
            PropertyDescriptor desc = col.Find(propertyName.ToString(), true);

			desc.SetValue(component, newValue);
			
			if (componentToSelect != null)
            {
                selectionService.SetSelectedComponent(componentToSelect, SelectionModes.ADD);
			}
        }

        #endregion

        /// <summary>
        /// Transform VisualTreeMode's key to key in form of RegisteredComponent of ISelectionService
        /// </summary>
        /// <param name="modifiedComponent">
        /// VisualTreeMode's key (Panel or TopContainer)
        /// </param>
        /// <returns>
        /// Key in form of RegisteredComponent of ISelectionService (IGroup or Visual control)
        /// </returns>
        private UIElement GetComponentToSelect( UIElement modifiedComponent )
        {
			if (modifiedComponent == null || !DesignerManager.Instance.HasDesigner(modifiedComponent))
            {
                return null;
            }

            // Get properly service of modifiedComponent
            IDesignerSurface designer = DesignerManager.Instance.GetDesigner(modifiedComponent);
			this.selectionService = designer.ServiceManager.LookUpService<ISelectionService>();

            // Get component which is registered to ISelection service & should be selected later.
            UIElement result = GetComponentToSelectRecursive( modifiedComponent );
            
            return result;
        }

        /// <summary>
        /// recursive version of GetComponemntToSelect
        /// search component which is chosen by ISelectionService.IsSelected method.
        /// </summary>
        /// <param name="modifiedComponent"></param>
        /// <returns></returns>
        private UIElement GetComponentToSelectRecursive( UIElement modifiedComponent )
        {
            // found key of splitTable to select
            if (this.selectionService.IsSelected(modifiedComponent))
            {
                return modifiedComponent;
            }

            if (DesignerHelper.IsVisual(modifiedComponent))
            {
                Panel parent = DesignerHelper.GetParent(modifiedComponent);

                if (!DesignerHelper.IsRoot(parent))
                {
                    // Goes through GetComponentToSelect again, so the selection service is taken
                    // from the parent's designer.
                    return GetComponentToSelect( parent );
                }
                else
                {
                    return null;
                }

            }
            else
            {
                return null;
            }
        }
    }
}
