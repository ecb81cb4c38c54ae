using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Services
{
    /// <summary>
    /// Sets the Command, CommandTarget and CommandParameter of command sources. Through the type
    /// descriptor (useTypeDescriptor) the change goes through the designer, so it is recorded and
    /// can be undone; else it is set directly.
    /// </summary>
    public static class CommandPropertySetterHelper
    {
        public static void SetCommandProperty(ICommandSource source, ICommand command, bool useTypeDescriptor)
        {
            SetProperty(source, "Command", command, useTypeDescriptor);
        }

        public static void SetCommandTargetProperty(ICommandSource source, IInputElement target, bool useTypeDescriptor)
        {
            SetProperty(source, "CommandTarget", target, useTypeDescriptor);
        }

        public static void SetCommandParameterProperty(ICommandSource source, object parameter, bool useTypeDescriptor)
        {
            SetProperty(source, "CommandParameter", parameter, useTypeDescriptor);
        }

        private static void SetProperty(ICommandSource source, string name, object value, bool useTypeDescriptor)
        {
            if (useTypeDescriptor)
            {
                PropertyDescriptor descriptor = TypeDescriptor.GetProperties(source).Find(name, false);
                if (descriptor != null && !descriptor.IsReadOnly)
                {
                    descriptor.SetValue(source, value);
                    return;
                }
            }

            System.Reflection.PropertyInfo property = source.GetType().GetProperty(name);
            if (property != null && property.CanWrite)
            {
                property.SetValue(source, value, null);
            }
        }
    }
}
