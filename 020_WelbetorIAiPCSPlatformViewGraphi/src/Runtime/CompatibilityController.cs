namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Runtime
{
    using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Configuration;

    /// <summary>
    /// Controls the compatibility of the application
    /// </summary>
    public class CompatibilityController
    {
        #region Fields

        /// <summary>
        /// Only ChangeProperty is read as a distinct setting; every other stored value acts as
        /// NoChange, so AllowInvertBlink is true only for ChangeProperty.
        /// </summary>
        private INVERT_BLINK invertBlink;

        /// <summary>
        /// Indicates whether invert for transparent is set to true or false.
        /// </summary>
        private INVERT_TRANSPARENT invertTransparent;

        /// <summary>
        /// Indicates whether featuure of the user to modify the transparency value of a symbol is enabled or disabled.
        /// </summary>
        private MODIFY_TRANSPARENT modifyTransparent;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CompatibilityController"/> class.
        /// </summary>
        public CompatibilityController()
        {
            // These defaults apply until LoadCompatibilityConfiguration runs and match the
            // fallbacks that method passes to the configuration lookup, so an unloaded controller
            // behaves like one with no keys configured.
            this.invertBlink = INVERT_BLINK.NoChange;
            this.invertTransparent = INVERT_TRANSPARENT.NoChange;
            this.modifyTransparent = MODIFY_TRANSPARENT.ChangeAllowed;
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Loads the compatibility configuration.
        /// </summary>
        public void LoadCompatibilityConfiguration()
        {
            // Each switch is cast to int and mapped through a switch statement, so a configured
            // number outside the enum collapses to the default rather than producing an undefined
            // enum value.
            this.invertBlink = this.GetInvertBlinkSwitchValue((int)ConfigurationManager.GetvalueByKey(DataLinkConstants.SWITCH__INVERT_BLINK, INVERT_BLINK.NoChange));
            this.invertTransparent = this.GetInvertTransparentSwitchValue((int)ConfigurationManager.GetvalueByKey(DataLinkConstants.SWITCH_TRANSPARENT_INVERT, INVERT_TRANSPARENT.NoChange));
            this.modifyTransparent = this.GetModifyTransparentSwitchValue((int)ConfigurationManager.GetvalueByKey(DataLinkConstants.SWITCH_TRANSPARENT_MODIFY, MODIFY_TRANSPARENT.ChangeAllowed));
        }

        /// <summary>
        /// Uses change property for invert blink or use BlinkBrush and BlinkLevel properties for Blinking.
        /// </summary>
        /// <returns>Returns true if Change Property for invert blink is used else returns false.</returns>
        public bool AllowInvertBlink()
        {
            var changeProperty = false;
            if (this.invertBlink == INVERT_BLINK.ChangeProperty)
            {
                changeProperty = true;
            }

            return changeProperty;
        }

        /// <summary>
        /// Uses the canvas icolor as Background for invert transparent.
        /// </summary>
        /// <returns>Returns true if Canvas is Used for invert transparent else returns false.</returns>
        public bool UseCanvasForInvertTransparent()
        {
            var useCanvasColor = false;
            if (this.invertTransparent == INVERT_TRANSPARENT.UseCanvasColor)
            {
                useCanvasColor = true;
            }

            return useCanvasColor;
        }

        /// <summary>
        /// Enables the transparent change.
        /// </summary>
        /// <returns>Returns true if Allow transparent change is enabled else returns false.</returns>
        public bool AllowTransparentChange()
        {
            var allowTransparentChange = false;
            if (this.modifyTransparent == MODIFY_TRANSPARENT.ChangeAllowed)
            {
                allowTransparentChange = true;
            }

            return allowTransparentChange;
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Gets the invert blink switch value.
        /// </summary>
        /// <param name="configValue">The config value.</param>
        /// <returns>invert blink switch value.</returns>
        private INVERT_BLINK GetInvertBlinkSwitchValue(int configValue)
        {
            // Any configuration value other than ChangeProperty, including unknown numbers, yields
            // NoChange.
            var retValue = INVERT_BLINK.NoChange;
            switch (configValue)
            {
                case (int)INVERT_BLINK.ChangeProperty:
                    retValue = INVERT_BLINK.ChangeProperty;
                    break;
                default:
                    retValue = INVERT_BLINK.NoChange;
                    break;
            }

            return retValue;
        }

        /// <summary>
        /// Gets the invert transparent switch value.
        /// </summary>
        /// <param name="configValue">The config value.</param>
        /// <returns>invert tranparent variable value.</returns>
        private INVERT_TRANSPARENT GetInvertTransparentSwitchValue(int configValue)
        {
            // Any configuration value other than UseCanvasColor, including unknown numbers, yields
            // NoChange.
            var retValue = INVERT_TRANSPARENT.NoChange;
            switch (configValue)
            {
                case (int)INVERT_TRANSPARENT.UseCanvasColor:
                    retValue = INVERT_TRANSPARENT.UseCanvasColor;
                    break;
                default:
                    retValue = INVERT_TRANSPARENT.NoChange;
                    break;
            }

            return retValue;
        }

        /// <summary>
        /// Gets the modify transparent switch value.
        /// </summary>
        /// <param name="configValue">The config value.</param>
        /// <returns>Modifies switch value.</returns>
        private MODIFY_TRANSPARENT GetModifyTransparentSwitchValue(int configValue)
        {
            // This default runs the other way from the two blink and invert switches: transparency
            // changes stay allowed unless the value is exactly NoChange.
            var retValue = MODIFY_TRANSPARENT.ChangeAllowed;
            switch (configValue)
            {
                case (int)MODIFY_TRANSPARENT.NoChange:
                    retValue = MODIFY_TRANSPARENT.NoChange;
                    break;

                default:
                    retValue = MODIFY_TRANSPARENT.ChangeAllowed;
                    break;
            }

            return retValue;
        }

        #endregion Private Methods
    }
}
