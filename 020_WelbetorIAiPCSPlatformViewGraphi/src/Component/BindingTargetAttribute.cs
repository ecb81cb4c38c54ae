using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component
{
    /// <summary>
    /// Marks a property that data links may target.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class BindingTargetAttribute : Attribute
    {
        public BindingTargetAttribute()
        {
        }
    }
}
