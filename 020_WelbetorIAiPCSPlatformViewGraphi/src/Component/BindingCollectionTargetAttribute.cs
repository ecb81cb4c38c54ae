using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component
{
    /// <summary>
    /// Marks a collection property whose items data links may target.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class BindingCollectionTargetAttribute : Attribute
    {
        public BindingCollectionTargetAttribute()
        {
        }
    }
}
