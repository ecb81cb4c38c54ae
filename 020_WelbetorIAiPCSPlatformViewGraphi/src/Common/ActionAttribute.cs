namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common
{
    /// <summary>
    /// Actions a property takes (ActionTargetAttribute.ActionType), as the property pages name
    /// them.
    /// </summary>
    public static class ActionAttribute
    {
        public const ActionTargetTypes Blink = ActionTargetTypes.Blinking;
        public const ActionTargetTypes ChangeColor = ActionTargetTypes.ColorChange;
        public const ActionTargetTypes InvertColor = ActionTargetTypes.InvertColor;
        public const ActionTargetTypes ReplaceFile = ActionTargetTypes.ReplaceFile;
        public const ActionTargetTypes ReplaceText = ActionTargetTypes.ReplaceText;
    }
}
