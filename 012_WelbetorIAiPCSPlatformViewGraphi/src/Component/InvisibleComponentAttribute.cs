/*
 * Marker attribute for classes, not inherited by subclasses and carrying no data; its presence
 * alone flags a component.
 */
using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component
{
    /// <summary>
    /// Mark mock components.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class InvisibleComponentAttribute : Attribute
    {
        public InvisibleComponentAttribute()
            : base()
        {
        }
    }
}
