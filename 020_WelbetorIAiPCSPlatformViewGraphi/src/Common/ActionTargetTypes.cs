using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common
{
    /// <summary>
    /// Actions a property is the default target of (ActionTargetAttribute.ActionType).
    /// </summary>
    [Flags]
    public enum ActionTargetTypes
    {
        None = 0,
        Blinking = 1,
        ColorChange = 2,
        InvertColor = 4,
        ReplaceFile = 8,
        ReplaceText = 16
    }
}
