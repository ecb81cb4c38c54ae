using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component
{
    /// <summary>
    /// Marks the Point property that advance data links move by default (both axes).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true)]
    public sealed class DefaultAdvanceDataLinkAttribute : Attribute
    {
    }
}
