using System;
using System.Windows;
using System.Windows.Controls;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder
{
    /// <summary>
    /// A toolbox entry: a component class as its [ComponentInfo] describes it, made by its
    /// parameterless constructor. Tool is the strategy its [MouseEventStrategy] names, if any.
    /// </summary>
    public class ComponentInformation : IComponentInformation
    {
        private readonly Type type;

        public ComponentInformation(Type type)
        {
            this.type = type;
        }

        public string DisplayName
        {
            get { return ComponentInfoHelper.GetDisplayName(type) ?? type.Name; }
        }

        public string Description
        {
            get { return ComponentInfoHelper.GetDescription(type); }
        }

        public Image Image
        {
            get { return ComponentInfoHelper.GetIcon(type); }
        }

        public Type Type
        {
            get { return type; }
        }

        public Type Tool
        {
            get
            {
                MouseEventStrategyAttribute tool = Attribute.GetCustomAttribute(type, typeof(MouseEventStrategyAttribute)) as MouseEventStrategyAttribute;
                return tool == null ? null : tool.StrategyType;
            }
        }

        public UIElement CreateComponent()
        {
            return (UIElement)Activator.CreateInstance(type);
        }
    }
}
