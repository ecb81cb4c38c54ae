using System;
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
    /// attached to its container (Controller).
    /// </summary>
    public class CommandSourceCentralConfigFunctionController
    {
        public static readonly DependencyProperty ControllerProperty =
            DependencyProperty.RegisterAttached("Controller", typeof(CommandSourceCentralConfigFunctionController), typeof(CommandSourceCentralConfigFunctionController), new PropertyMetadata(null));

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
        }

        public object CommandSourceClone { get; private set; }

        public static CommandSourceCentralConfigFunctionController GetController(DependencyObject element)
        {
            return element == null ? null : (CommandSourceCentralConfigFunctionController)element.GetValue(ControllerProperty);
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
            }
        }
    }
}
