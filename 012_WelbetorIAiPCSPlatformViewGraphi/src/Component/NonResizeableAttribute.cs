/*
 * Marker that makes grouped resizing keep a component's size and only shift its position.
 */
using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component
{
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class NonResizeableAttribute : Attribute
    {
        public NonResizeableAttribute() { }
    }
}
