using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common
{
    /// <summary>
    /// Marks the property of a control that conditional actions (ActionType) drive.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true)]
    public sealed class ActionTargetAttribute : Attribute
    {
        public ActionTargetAttribute(ActionTargetTypes actionType)
        {
            this.ActionType = actionType;
        }

        public ActionTargetTypes ActionType { get; private set; }
    }
}
