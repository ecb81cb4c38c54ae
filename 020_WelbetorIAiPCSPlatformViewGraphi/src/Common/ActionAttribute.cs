using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common
{
    /// <summary>
    /// Actions a property takes (ActionTargetAttribute.ActionType), as the property pages name
    /// them.
    /// </summary>
    [Flags]
    public enum ActionAttribute
    {
        None = ActionTargetTypes.None,
        Blink = ActionTargetTypes.Blinking,
        ChangeColor = ActionTargetTypes.ColorChange,
        InvertColor = ActionTargetTypes.InvertColor,
        ReplaceFile = ActionTargetTypes.ReplaceFile,
        ReplaceText = ActionTargetTypes.ReplaceText
    }
}
