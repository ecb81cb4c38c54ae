using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component
{
    /// <summary>
    /// Marks a property that simple data links may target, under DisplayName; a sub item
    /// (SubItem) of the target TargetName is linked through "TargetName.SubItem".
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true, Inherited = true)]
    public sealed class BindingTargetAttribute : Attribute
    {
        public BindingTargetAttribute(string targetName, string displayName, string subItem)
        {
            this.TargetName = targetName;
            this.DisplayName = displayName;
            this.SubItem = subItem;
        }

        public string TargetName { get; private set; }

        public string DisplayName { get; set; }

        public string SubItem { get; private set; }
    }
}
