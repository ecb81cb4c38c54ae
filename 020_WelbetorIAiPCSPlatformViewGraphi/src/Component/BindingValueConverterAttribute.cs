using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component
{
    /// <summary>
    /// Names the converter (an IBindingValueConverter) that advance data links on the property
    /// use.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true)]
    public sealed class BindingValueConverterAttribute : Attribute
    {
        public BindingValueConverterAttribute(Type converter)
        {
            this.Converter = converter;
        }

        public Type Converter { get; private set; }
    }
}
