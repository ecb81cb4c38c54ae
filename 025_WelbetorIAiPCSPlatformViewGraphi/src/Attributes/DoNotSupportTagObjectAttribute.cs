using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Attributes
{
    /// <summary>
    /// Marks a component class that does not take a tag object.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    public sealed class DoNotSupportTagObjectAttribute : Attribute
    {
    }
}
