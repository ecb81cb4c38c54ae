using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Attributes
{
    /// <summary>
    /// Marks a component class whose data can not be set while debugging.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    public sealed class DoNotSupportDebugDataAttribute : Attribute
    {
    }
}
