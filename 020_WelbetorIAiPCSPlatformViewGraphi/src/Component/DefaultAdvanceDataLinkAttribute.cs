using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component
{
    /// <summary>
    /// Marks the property an advance data link targets by default.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class DefaultAdvanceDataLinkAttribute : Attribute
    {
        public DefaultAdvanceDataLinkAttribute()
        {
        }
    }
}
