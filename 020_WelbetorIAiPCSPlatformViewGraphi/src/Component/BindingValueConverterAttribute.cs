using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component
{
    /// <summary>
    /// Names the converter an advance data link on the property uses.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class BindingValueConverterAttribute : Attribute
    {
        public BindingValueConverterAttribute()
        {
        }
    }
}
