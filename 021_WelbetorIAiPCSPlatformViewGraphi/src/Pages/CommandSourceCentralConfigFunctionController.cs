using System;
using System.Collections;
using System.ComponentModel;
using System.Windows;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Attributes;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Services;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.Pages
{
    /// <summary>
    /// Edits the command sources of a container (a control with a CommandSourcePathAttribute) on
    /// the central configuration page: the page works on a copy of the container's command source
    /// property (CommandSourceClone), which UpdateCommandSource writes back. The controller is
    /// attached to its container (Controller), and each element of the copy to the controller
    /// (CopyController) and, as the position-collection page ties its copies, to the container
    /// (CommandSourceContainer, design mode, function link); XAML writes none of these.
    /// </summary>
    public class CommandSourceCentralConfigFunctionController
    {
        public static readonly DependencyProperty ControllerProperty =
            DependencyProperty.RegisterAttached("Controller", typeof(CommandSourceCentralConfigFunctionController), typeof(CommandSourceCentralConfigFunctionController), new PropertyMetadata(null));

        /// <summary>
        /// Set on each element of the copy, so that it leads to its controller also after the page
        /// has detached the controller from the container. Read-only, so XAML never writes it.
        /// </summary>
        private static readonly DependencyPropertyKey CopyControllerPropertyKey =
            DependencyProperty.RegisterAttachedReadOnly("CopyController", typeof(CommandSourceCentralConfigFunctionController), typeof(CommandSourceCentralConfigFunctionController), new PropertyMetadata(null));

        private readonly DependencyObject container;
        private readonly PropertyDescriptor property;

        public CommandSourceCentralConfigFunctionController(DependencyObject container)
        {
            this.container = container;
            CommandSourcePathAttribute attribute = FunctionLinkHelper.GetCommandSourcePathAttribute(container);
            this.property = System.ComponentModel.TypeDescriptor.GetProperties(container).Find(attribute.CommandSourcePropertyPath, false);
            object value = this.property.GetValue(container);
            ICloneable cloneable = value as ICloneable;
            this.CommandSourceClone = cloneable != null ? cloneable.Clone() : value;
            this.AttachCloneElements();
        }

        public object CommandSourceClone { get; private set; }

        /// <summary>
        /// The controller of the element, or the controller that made the copy the element is in.
        /// Hidden from designer serialization, so a saved container carries no controller.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static CommandSourceCentralConfigFunctionController GetController(DependencyObject element)
        {
            return element == null ? null : (CommandSourceCentralConfigFunctionController)(element.GetValue(ControllerProperty) ?? element.GetValue(CopyControllerPropertyKey.DependencyProperty));
        }

        public static void SetController(DependencyObject element, CommandSourceCentralConfigFunctionController value)
        {
            if (element != null)
            {
                element.SetValue(ControllerProperty, value);
            }
        }

        /// <summary>
        /// Writes the edited copy back to the container, and keeps editing a fresh copy.
        /// </summary>
        public void UpdateCommandSource()
        {
            this.property.SetValue(this.container, this.CommandSourceClone);
            ICloneable cloneable = this.CommandSourceClone as ICloneable;
            if (cloneable != null)
            {
                this.CommandSourceClone = cloneable.Clone();
                this.AttachCloneElements();
            }
        }

        /// <summary>
        /// The elements of the copy are in no element tree: each is tied to this controller, pointed
        /// at the container, put in design mode and given the container's function link.
        /// </summary>
        private void AttachCloneElements()
        {
            ICollection elements = this.CommandSourceClone as ICollection ?? new object[] { this.CommandSourceClone };
            foreach (object element in elements)
            {
                DependencyObject dependencyObject = element as DependencyObject;
                if (dependencyObject != null)
                {
                    dependencyObject.SetValue(CopyControllerPropertyKey, this);
                    FunctionLinkControl.SetCommandSourceContainer(dependencyObject, this.container);
                    DesignerProperties.SetIsInDesignMode(dependencyObject, true);
                    FunctionLinkControl.SetFunctionLink(dependencyObject, FunctionLinkControl.GetFunctionLink(this.container));
                }
            }
        }
    }
}
