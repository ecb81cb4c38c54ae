using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Attributes
{
    /// <summary>
    /// Marks a component class that is not rotated.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    public sealed class DoNotSupportRotationAttribute : Attribute
    {
    }
}
