using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;

using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Configuration;
using System.Reflection;
using System.Reflection.Emit;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Design;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls
{
    /// <summary>
    /// Abstract class of ProcessDataCharacter.
    /// </summary>
    public abstract class PDCharStrategy
    {
        /// <summary>
        /// Value set of ProcessDataCharacter.
        /// </summary>
        protected PDCharConfigValueSet configValueSet; 
        /// <summary>
        /// Owner object of strategy.
        /// </summary>
        private ProcessDataCharacter ownerObject;
        /// <summary>
        /// Mask of LeadingZero.
        /// </summary>
        private const byte MaskLeadingZero = 0x1;
        /// <summary>
        /// Mask of Alignment.
        /// </summary>
        private const byte MaskAlignment = 0x2;
        /// <summary>
        /// Mask of TimeFormat.
        /// </summary>
        private const byte MaskTimeFormat = 0x4;
        /// <summary>
        /// Mask of ShowEngineerUnit.
        /// </summary>
        private const byte MaskShowEngineerUnit = 0x8;
        /// <summary>
        /// Flag of Numeric.
        /// </summary>
        private const byte FlagNumeric = 0x0;
        /// <summary>
        /// Flag of Percentage.
        /// </summary>
        private const byte FlagPercentage = 0x1;
        /// <summary>
        /// Flag of Hexadecimal.
        /// </summary>
        private const byte FlagHexadecimal = 0x2;
        /// <summary>
        /// Flag of String.
        /// </summary>
        private const byte FlagString = 0x3;
        /// <summary>
        /// Flag of Time.
        /// </summary>
        private const byte FlagTime = 0x4;
        /// <summary>
        /// Flag of Date.
        /// </summary>
        private const byte FlagDate = 0x5;
        /// <summary>
        /// Flag of Char.
        /// </summary>
        private const byte FlagChar = 0x6;
        /// <summary>
        /// Calculated width changing flag.
        /// </summary>
        private bool isCalculatedWidthChanging;
        /// <summary>
        /// Calculated height changing flag.
        /// </summary>
        private bool isCalculatedHeightChanging;
        /// <summary>
        /// Used to set the properties with default values and can not display the prompting message on the defined strings
        /// </summary>
        private const string EngineerUnitDefault = null;

        /// <summary>
        ///  Constructor of PDCharStrategy.
        /// </summary>
        /// <param name="control">Instance of control for getting constant values</param>
        public PDCharStrategy(ProcessDataCharacter control)
        {
            ownerObject = control;
        }

        /// <summary>
        /// Get control which is implementation of this class.
        /// </summary>
        protected ProcessDataCharacter OwnerObject
        {
            get { return ownerObject; }
        }
        /// <summary>
        /// Get or set value which told whether calculated width changing flag.
        /// </summary>
        protected bool IsCalculatedWidthChanging
        {
            get
            {
                return this.isCalculatedWidthChanging;
            }

            set
            {
                this.isCalculatedWidthChanging = value;
            }
        }

       /// <summary>
        /// Get or set value which told whether calculated height changing flag.
        /// </summary>
        protected bool IsCalculatedHeightChanging
        {
            get
            {
                return this.isCalculatedHeightChanging;
            }

            set
            {
                this.isCalculatedHeightChanging = value;
            }
        }
        /// <summary>
        /// Name of control.
        /// </summary>
        public string Name
        {
            get { return GetContextName(); }
        }


        /// <summary>
        /// Get array which contains alignment settable types.
        /// </summary>
        public string[] AlignmentTypes
        {
            get
            {
                // This reads the owner's current Context, which is not necessarily this instance.
                return OwnerObject.Context.configValueSet.PDCharAlignmentTypes;
            }
        }

        #region abstract method
        /// <summary>
        /// Get context name.
        /// </summary>
        /// <returns>Name of control.</returns>
        protected abstract string GetContextName();

        /// <summary>
        /// Coercion of high limit.
        /// </summary>
        /// <param name="value">High limit.</param>
        internal abstract double CoerceHightLimit(double value);

        /// <summary>
        /// Coercion of low limit.
        /// </summary>
        /// <param name="value">Low limit.</param>
        internal abstract double CoerceLowLimit(double value);

        /// <summary>
        /// Coercion of alignment.
        /// </summary>
        /// <param name="value">Input value.</param>
        /// <returns>Coerced value.</returns>
        internal abstract object CoerceAlignment(object value);

        /// <summary>
        /// Coercion of unit display text.
        /// </summary>
        /// <param name="value">Input value.</param>
        /// <returns>Coerced value.</returns>
        internal abstract object CoerceUnitDisplayText(object value);

        /// <summary>
        /// Coercion of value display text.
        /// </summary>
        /// <param name="value">Input value.</param>
        /// <returns>Coerced value.</returns>
        internal abstract object CoerceValueDisplayText(object value);

        /// <summary>
        /// Coercion of compiled display text
        /// </summary>
        /// <param name="value">Inputed value.</param>
        /// <returns>Coerced value</returns>
        internal abstract object CoerceCompiledDisplayText(object value);

        /// <summary>
        /// Update the control size by the firstTextBlock and secondTextBlock.
        /// </summary>
        internal abstract void UpdateControlSizeByTwoTextBlock();

        /// <summary>
        /// Update the control size by a single text block.
        /// </summary>
        internal abstract void UpdateControlSizeBySingleTextBlock();

        /// <summary>
        /// Call back method when the control appearance changed.
        /// </summary>
        internal abstract void ControlAppearenceChangedCallback();

        /// <summary>
        /// SizeInfo changed call back.
        /// </summary>
        /// <param name="d">Changed object.</param>
        /// <param name="args">Event arguments.</param>
        internal abstract void SizeInfoPropertyChanged_ControlTemplate(DependencyObject d, DependencyPropertyChangedEventArgs args);

        /// <summary>
        /// Control width changed call back.
        /// </summary>
        /// <param name="d">Changed object.</param>
        /// <param name="args">Event arguments.</param>
        internal abstract void ControlWidthChanged_ControlTemplate(DependencyObject d, DependencyPropertyChangedEventArgs args);

        /// <summary>
        /// Control Height changed call back.
        /// </summary>
        /// <param name="d">Changed object.</param>
        /// <param name="args">Event arguments.</param>
        internal abstract void ControlHeightChanged_ControlTemplate(DependencyObject d, DependencyPropertyChangedEventArgs args);

        /// <summary>
        /// Background changed call back.
        /// </summary>
        /// <param name="d">Changed object.</param>
        /// <param name="args">Event arguments.</param>
        internal abstract void BackgroundPropertyChanged_ControlTemplate(DependencyObject d, DependencyPropertyChangedEventArgs args);

        /// <summary>
        /// TextDecorations changed call back.
        /// </summary>
        /// <param name="d">Changed object.</param>
        /// <param name="args">Event arguments.</param>
        internal abstract void TextDecorationsPropertyChanged_ControlTemplate(DependencyObject d, DependencyPropertyChangedEventArgs args);

        /// <summary>
        /// Opacity changed call back.
        /// </summary>
        /// <param name="d">Changed object.</param>
        /// <param name="args">Event arguments.</param>
        internal abstract void OpacityPropertyChanged_ControlTemplate(DependencyObject d, DependencyPropertyChangedEventArgs args);

        /// <summary>
        /// ShowEngineerUnit changed call back.
        /// </summary>
        /// <param name="d">Changed object.</param>
        /// <param name="args">Event arguments.</param>
        internal abstract void ControlShowEngineerUnitChanged_ControlTemplate(DependencyObject d, DependencyPropertyChangedEventArgs args);

        /// <summary>
        /// AlignmentInfo changed call back.
        /// </summary>
        /// <param name="d">Changed object.</param>
        /// <param name="args">Event arguments.</param>
        internal abstract void AlignmentInfoPropertyChanged_ControlTemplate(DependencyObject d, DependencyPropertyChangedEventArgs args);

        /// <summary>
        /// EngineerUnitColor changed call back.
        /// </summary>
        /// <param name="d">Changed object.</param>
        /// <param name="args">Event arguments.</param>
        internal abstract void EngineerUnitColorPropertyChanged_ControlTemplate(DependencyObject d, DependencyPropertyChangedEventArgs args);

        /// <summary>
        /// UnitDisplayText changed call back.
        /// </summary>
        /// <param name="d">Changed object.</param>
        /// <param name="args">Event arguments.</param>
        internal abstract void ControlUnitDisplayTextChanged_ControlTemplate(DependencyObject d, DependencyPropertyChangedEventArgs args);

        /// <summary>
        /// Foreground changed call back.
        /// </summary>
        /// <param name="d">Changed object.</param>
        /// <param name="args">Event arguments.</param>
        internal abstract void ForegroundPropertyChanged_ControlTemplate(DependencyObject d, DependencyPropertyChangedEventArgs args);

        /// <summary>
        /// ValueDisplayText changed call back.
        /// </summary>
        /// <param name="d">Changed object.</param>
        /// <param name="args">Event arguments.</param>
        internal abstract void ControlValueDisplayTextChanged_ControlTemplate(DependencyObject d, DependencyPropertyChangedEventArgs args);
        /// <summary>
        /// CompiledDisplayText changed call back.
        /// </summary>
        /// <param name="d">Changed object.</param>
        /// <param name="args">Event arguments.</param>
        internal abstract void ControlCompiledDisplayTextChanged_ControlTemplate(DependencyObject d, DependencyPropertyChangedEventArgs args);

        /// <summary>
        /// OverallUpdate changed call back.
        /// </summary>
        /// <param name="d">Changed object.</param>
        internal abstract void OverallUpdate_ControlTemplate(DependencyObject d);

        /// <summary>
        /// Validation of CountAsByte.
        /// </summary>
        /// <param name="value">Inputed value.</param>
        /// <returns>Validation result</returns>
        public abstract bool ValidateIsCountAsByte(bool value);

        /// <summary>
        /// Setting up engineering Unit Info.
        /// </summary>
        /// <param name="engineerUnitString">Engineering unit text</param>
        internal abstract void SetEngineeringUnitInfo(string engineerUnitString);

        /// <summary>
        /// Get engineering info request list.
        /// </summary>
        /// <returns>List of requested item names.</returns>
        internal abstract string[] GetEngineerInfoRequestList();

        /// <summary>
        /// Setting up engineering info
        /// </summary>
        /// <param name="EngineeringInfolist">Hashtable of itemname and value</param>
        public abstract void SetEngineeringInfo(Hashtable EngineeringInfolist);

        /// <summary>
        /// Setting up engineering tag list
        /// </summary>
        /// <param name="itemDisplayType">actual display type</param>
        /// <param name="dispForm">flag of alignment, engineering unit, time format, leading-zero</param>
        /// <param name="EngineeringInfolist">Hashtable of itemname and value</param>
        internal abstract void SetEngineeringTagList(ActualDisplayType itemDisplayType, byte dispForm, Hashtable EngineeringInfolist);
        #endregion

        /// <summary>
        /// Check whether the array contains the specified string, ignoring case.
        /// </summary>
        /// <param name="array">Array of strings.</param>
        /// <param name="data">String to look for.</param>
        /// <returns>True if the string is contained.</returns>
        protected bool IsContainSpecStringInArray(string[] array, string data)
        {
            for (int index = 0; index < array.Length; index++)
            {
                // Both sides are upper-cased in the current culture before comparing. A null data
                // or a null array element throws.
                if (data.ToUpper() == array[index].ToUpper())
                {
                    return true;
                }
            }

            return false;
        }

        #region public static method
        /// <summary>
        /// ValidateValue method.
        /// </summary>
        /// <param name="value">Value waiting for validation.</param>
        /// <returns>Validation result.</returns>
        public static bool ValidateDateTimeFormatString(object value)
        {
            string dateFormat = value as string;
            if (dateFormat == null)
            {
                return false;
            }

            DateTime now = DateTime.Now;
            try
            {
                // Formatting the current time is used only to test the pattern. An invalid pattern
                // throws FormatException and fails validation.
                string dataTimeString = now.ToString(dateFormat);
            }
            catch (FormatException)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// CoerceNumberOfDigitProperty callback
        /// </summary>
        /// <param name="d">DependencyObject</param>
        /// <param name="value">Value</param>
        /// <returns>Coerced value</returns>
        public static object CoerceNumberOfDigitPropertyCallback(DependencyObject d, object value)
        {
            ProcessDataCharacter control = d as ProcessDataCharacter;
            // The value must be a boxed int, and d must be a ProcessDataCharacter with a strategy
            // attached. Otherwise this call throws.
            int ret = (int)value;

            switch (control.ActualDisplayType)
            {
                case ActualDisplayType.Numeric:         /* Numerc */
                case ActualDisplayType.Percentage:      /* Percentage */
                case ActualDisplayType.Hexadecimal:     /* Hexadecimal */
                    // Values below the minimum go up to MinNumberOrUnitLength. The upper bound
                    // depends on the display type: MaxDigitOrDecimalOrHex for numeric kinds, and
                    // the configured maxima for Date, Time and String.
                    if (ret >= Constants.MinNumberOrUnitLength)
                    {
                        ret = (ret <= Constants.MaxDigitOrDecimalOrHex) ? ret : Constants.MaxDigitOrDecimalOrHex;
                    }
                    else
                    {
                        ret = Constants.MinNumberOrUnitLength;
                    }
                    break;

                case ActualDisplayType.Date:            /* Date Display */
                case ActualDisplayType.Time:            /* Time Display */
                    if (ret >= Constants.MinNumberOrUnitLength)
                    {
                        ret = (ret <= control.Context.configValueSet.MaxDateTimeLength) ? ret : control.Context.configValueSet.MaxDateTimeLength;
                    }
                    else
                    {
                        ret = Constants.MinNumberOrUnitLength;
                    }
                    break;

                case ActualDisplayType.String:          /* String Display */
                    if (ret >= Constants.MinNumberOrUnitLength)
                    {
                        ret = (ret <= control.Context.configValueSet.MaxStringLength) ? ret : control.Context.configValueSet.MaxStringLength;
                    }
                    else
                    {
                        ret = Constants.MinNumberOrUnitLength;
                    }

                    break;

                default:
                    // For Unset or any other type, UnsetValue keeps the property at its previous
                    // value.
                    return DependencyProperty.UnsetValue;
            }
        
            return ret;
        }

        /// <summary>
        /// CoerceDecimalPlacesProperty callback
        /// </summary>
        /// <param name="d">DependencyObject</param>
        /// <param name="value">Value</param>
        /// <returns>Coerced value</returns>
        public static object CoerceDecimalPlacesPropertyCallback(DependencyObject d, object value)
        {
            int ret = (int)value;

            // This range does not depend on the display type, so the callback ignores d.
            if (ret >= Constants.MinDecimalPlaces)
            {
                ret = (ret <= Constants.MaxDigitOrDecimalOrHex) ? ret : Constants.MaxDigitOrDecimalOrHex;
            }
            else
            {
                ret = Constants.MinDecimalPlaces;
            }

            return ret;
        }

        /// <summary>
        /// CoerceHighLimitProperty callback
        /// </summary>
        /// <param name="d">DependencyObject</param>
        /// <param name="value">Value(must be double)</param>
        /// <returns>Coerced value</returns>
        public static object CoerceHighLimitPropertyCallback(DependencyObject d, object value)
        {
            ProcessDataCharacter control = d as ProcessDataCharacter;
            // A null value passes through unchanged. Otherwise the value must be a boxed double,
            // and the strategy decides the bound.
            if (value != null)
            {
                double ret = (double)value;
                return control.Context.CoerceHightLimit(ret);
            }
             return  null;
        }

        /// <summary>
        /// CoerceLowLimitProperty callback
        /// </summary>
        /// <param name="d">DependencyObject</param>
        /// <param name="value">Value(must be double)</param>
        /// <returns>Coerced value</returns>
        public static object CoerceLowLimitPropertyCallback(DependencyObject d, object value)
        {
            ProcessDataCharacter control = d as ProcessDataCharacter;

            if (value != null )
            {
                double ret = (double)value;
                return control.Context.CoerceLowLimit(ret);               
            }
            return null;
        }

        /// <summary>
        /// CoerceFontSizeProperty callback
        /// </summary>
        /// <param name="d">DependencyObject</param>
        /// <param name="value">Value</param>
        /// <returns>Coerced value</returns>
        public static object CoerceFontSizePropertyCallback(DependencyObject d, object value)
        {
            ProcessDataCharacter control = d as ProcessDataCharacter;
            double size = (double)value;

            // An out-of-range font size is rejected with an exception rather than clamped. Code
            // that scales the font must clamp before assigning, as UpdateControlFontSize does.
            if ((size >= Constants.MinFontSize) && (size <= control.Context.configValueSet.MaxFontSize))
            {
                return size;
            }
            else
            {
                string strMsg = Resources.ArgumentOutOfRangeException_ExceedRangeFormat(Control.FontSizeProperty.Name, control.Context.configValueSet.MaxFontSize, Constants.MinFontSize);
                throw new ArgumentOutOfRangeException(Control.FontSizeProperty.Name, strMsg);
            }
        }

        /// <summary>
        /// CoerceEngineerUnitLengthProperty callback
        /// </summary>
        /// <param name="d">DependencyObject</param>
        /// <param name="value">Value</param>
        /// <returns>Coerced value</returns>
        public static object CoerceEngineerUnitLengthPropertyCallback(DependencyObject d, object value)
        {
            ProcessDataCharacter control = d as ProcessDataCharacter;
            int ret = (int)value;

            // Clamps to the range from MinNumberOrUnitLength to the configured maximum. An
            // in-range value is returned as the original boxed object.
            if (ret < Constants.MinNumberOrUnitLength)
            {
                return Constants.MinNumberOrUnitLength;
            }
            else if (ret > control.Context.configValueSet.MaxEngineerUnitLength)
            {
                return control.Context.configValueSet.MaxEngineerUnitLength;
            }
            return value;
        }

        /// <summary>
        /// CoerceShowEngineerUnitPropertyCallback
        /// </summary>
        /// <param name="d">DependencyObject</param>
        /// <param name="value">Value</param>
        /// <returns>Coerced value</returns>
        public static object CoerceShowEngineerUnitPropertyCallback( DependencyObject d, object value )
        {
            ProcessDataCharacter control = d as ProcessDataCharacter;
            Visibility ret = (Visibility)value;

            // String, Date and Time always coerce to Hidden, whatever is requested, so the unit
            // stays hidden until the display type changes.
            if (control.ActualDisplayType == ActualDisplayType.String ||
                control.ActualDisplayType == ActualDisplayType.Date || 
                control.ActualDisplayType == ActualDisplayType.Time)
            {
                return Visibility.Hidden;
            }

            return ret;
        }

        /// <summary>
        /// CoerceAlignmentProperty callback.
        /// </summary>
        /// <param name="d">Object need to be coerced.</param>
        /// <param name="value">Value need to be coerced.</param>
        /// <returns>the value after coerced.</returns>
        public static object CoerceAlignmentPropertyCallback(DependencyObject d, object value)
        {
            ProcessDataCharacter ctl = d as ProcessDataCharacter;
            return ctl.Context.CoerceAlignment(value);
        }

        /// <summary>
        /// CoerceValueDisplayTextProperty callback.
        /// </summary>
        /// <param name="d">Object need to be coerced.</param>
        /// <param name="value">Value need to be coerced.</param>
        /// <returns>the value after coerced.</returns>
        public static object CoerceValueDisplayTextPropertyCallback(DependencyObject d, object value)
        {
            ProcessDataCharacter control = d as ProcessDataCharacter;

            // These text coercions run even before a strategy is attached, and in that case they
            // pass the value through unchanged.
            if (control.Context != null)
            {
                return control.Context.CoerceValueDisplayText(value);
            }

            return value;
        }

        /// <summary>
        /// CoerceUnitDisplayTextProperty callback.
        /// </summary>
        /// <param name="d">Object need to be coerced.</param>
        /// <param name="value">Value need to be coerced.</param>
        /// <returns>the value after coerced.</returns>
        public static object CoerceUnitDisplayTextPropertyCallback(DependencyObject d, object value)
        {
            ProcessDataCharacter control = d as ProcessDataCharacter;

            if (control.Context != null)
            {
                return control.Context.CoerceUnitDisplayText(value);
            }

            return value;
        }

        /// <summary>
        /// Coerce the subclass's CompiledDisplayText property callback.
        /// </summary>
        /// <param name="d">The DependencyObject</param>
        /// <param name="value">The value needs to be coerced</param>
        /// <returns>the value after coerced.</returns>
        public static object CoerceCompiledDisplayTextPropertyCallback(DependencyObject d, object value)
        {
            ProcessDataCharacter control = d as ProcessDataCharacter;

            // Unlike the other text coercions, this one needs a strategy to be attached.
            return control.Context.CoerceCompiledDisplayText(value);
        }

        /// <summary>
        /// ControlDisplayTypeProperty changed callback.
        /// </summary>
        /// <param name="d">DependencyObject that target property being set.</param>
        /// <param name="args">The event data for changing dependency property.</param>
        public static void ControlDisplayTypeChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs args)
        {
            ProcessDataCharacter control = d as ProcessDataCharacter;
            DisplayType newValue = (DisplayType)args.NewValue;
            // TagList, and any DisplayType value with no ActualDisplayType of the same number, gives
            // Unset. The concrete type for TagList comes later from the tag's engineering info.
            if (newValue == DisplayType.TagList || !Enum.IsDefined(typeof(ActualDisplayType), (int)newValue))
            {
                control.ActualDisplayType = ActualDisplayType.Unset;
                return;
            }

            // The cast assumes the two enums share numeric values for the types they have in
            // common.
            control.ActualDisplayType = (ActualDisplayType)newValue;
        }

        /// <summary>
        /// ControlValueDisplayTextProperty changed callback.
        /// </summary>
        /// <param name="d">DependencyObject that target property being set.</param>
        /// <param name="args">The event data for changing dependency property.</param>
        public static void ControlValueDisplayTextChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs args)
        {
            ProcessDataCharacter control = d as ProcessDataCharacter;

            if (control.Context == null)
            {
                return;
            }

            // The unit text is coerced again whenever the value text changes, because its coercion
            // may depend on the current value text.
            control.CoerceValue(ProcessDataCharacter.UnitDisplayTextProperty);

            string newValue = (string)args.NewValue;
            // Both text blocks are measured again before the template handler runs, so the handler
            // sees the updated size.
            control.Context.UpdateControlSizeByTwoTextBlock();

            control.Context.ControlValueDisplayTextChanged_ControlTemplate(d, args);
        }

        /// <summary>
        /// ControlUnitDisplayTextProperty changed callback.
        /// </summary>
        /// <param name="d">DependencyObject that target property being set.</param>
        /// <param name="args">The event data for changing dependency property.</param>
        public static void ControlUnitDisplayTextChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs args)
        {
            ProcessDataCharacter control = d as ProcessDataCharacter;

            if (control.Context == null)
            {
                return;
            }

            string newValue = (string)args.NewValue;
            control.Context.UpdateControlSizeByTwoTextBlock();

            control.Context.ControlUnitDisplayTextChanged_ControlTemplate(d, args);
        }

        /// <summary>
        /// ControlCompiledDisplayTextProperty changed callback.
        /// </summary>
        /// <param name="d">DependencyObject that target property being set.</param>
        /// <param name="args">The event data for changing dependency property.</param>
        public static void ControlCompiledDisplayTextChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs args)
        {
            ProcessDataCharacter control = d as ProcessDataCharacter;

            if (control.Context == null)
            {
                return;
            }

            string newValue = (string)args.NewValue;
            // Compiled text uses a single text block, so it is measured with the single-block
            // sizing.
            control.Context.UpdateControlSizeBySingleTextBlock();

            control.Context.ControlCompiledDisplayTextChanged_ControlTemplate(d, args);
        }

        /// <summary>
        /// ControlWidthChanged call back method.
        /// </summary>
        /// <param name="d">Dependency object.</param>
        /// <param name="e">Dependency property changed event args.</param>
        public static void ControlWidthChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ProcessDataCharacter control = d as ProcessDataCharacter;

            // Size changes made before initialization, or while no strategy is attached, leave the
            // font untouched and do not reach the template handler.
            if (!control.IsInitialized || (control.Context == null))
            {
                return;
            }

            // Set by this class just before it restores the width itself. It is consumed here so
            // that only the one change this class caused skips font scaling.
            if (control.Context.isCalculatedWidthChanging)
            {
                control.Context.isCalculatedWidthChanging = false;
            }
            else
            {
                // A width change made by the user rescales the font. If the font cannot change,
                // the width is put back to its old value.
                if (!UpdateControlFontSize(control, (double)e.NewValue, (double)e.OldValue))
                {
                    //revert if update font size failed.
                    control.Context.isCalculatedWidthChanging = true;
                    control.Width = (double)e.OldValue;
                }
            }

            control.Context.ControlWidthChanged_ControlTemplate(d, e);
        }

        /// <summary>
        /// ControlHeightChanged call back method.
        /// </summary>
        /// <param name="d">Dependency object.</param>
        /// <param name="e">Dependency property changed event args.</param>
        public static void ControlHeightChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ProcessDataCharacter control = d as ProcessDataCharacter;

            if (!control.IsInitialized || (control.Context == null))
            {
                return;
            }

            // Same pairing as for width: the flag marks a height written by this class, and it is
            // cleared on that nested callback.
            if (control.Context.isCalculatedHeightChanging)
            {
                control.Context.isCalculatedHeightChanging = false;
            }
            else
            {
                if (!UpdateControlFontSize(control, (double)e.NewValue, (double)e.OldValue))
                {
                    //revert if update font size failed.
                    control.Context.isCalculatedHeightChanging = true;
                    control.Height = (double)e.OldValue;
                }
            }

            control.Context.ControlHeightChanged_ControlTemplate(d, e);
        }

        /// <summary>
        /// ControlFormatInfoChanged call back method.
        /// </summary>
        /// <param name="d">Dependency object.</param>
        /// <param name="e">Dependency property changed event args.</param>
        public static void ControlFormatInfoChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ProcessDataCharacter control = d as ProcessDataCharacter;

            if (control.Context != null)
            {
                control.Context.ControlAppearenceChangedCallback();
            }
        }

        /// <summary>
        /// ControlIsSpecifiedAlignmentChanged callback
        /// </summary>
        /// <param name="d">DependencyObject</param>
        /// <param name="e">Event argument</param>
        public static void ControlIsSpecifiedAlignmentChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ProcessDataCharacter control = d as ProcessDataCharacter;

            // Clearing IsSpecifiedAlignment restores the configured default alignment. Setting it
            // leaves Alignment unchanged.
            if ((bool)e.NewValue == false)
            {
                if (control.Context != null)
                {
                    control.Alignment = control.Context.configValueSet.DefaultAlignment;
                }
            }
        }

        /// <summary>
        /// ControlAlignmentInfoChanged call back method.
        /// </summary>
        /// <param name="d">Dependency object.</param>
        /// <param name="e">Dependency property changed event args.</param>
        public static void ControlAlignmentChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ProcessDataCharacter control = d as ProcessDataCharacter;

            if (control.Context != null)
            {
                control.Context.ControlAppearenceChangedCallback();
            }
        }

        /// <summary>
        /// ControlShowEngineerUnitChanged callback
        /// </summary>
        /// <param name="d">DependencyObject</param>
        /// <param name="e">Event argument</param>
        public static void ControlShowEngineerUnitChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ProcessDataCharacter control = d as ProcessDataCharacter;

            if (control.Context != null)
            {
                control.Context.ControlAppearenceChangedCallback();
                control.Context.ControlShowEngineerUnitChanged_ControlTemplate(d, e);
            }
        }

        /// <summary>
        /// ControlActualDisplayTypeChanged callback
        /// </summary>
        /// <param name="d">DependencyObject</param>
        /// <param name="args">Event argument</param>
        public static void ControlActualDisplayTypeChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs args)
        {
            ProcessDataCharacter control = d as ProcessDataCharacter;
            ActualDisplayType newActualDisplayType = (ActualDisplayType)args.NewValue;
            ActualDisplayType oldActualDisplayType = (ActualDisplayType)args.OldValue;

            // Value is reset only when moving between the numeric, date/time and string groups, so
            // its type fits the new display. Moving within a group keeps Value.
            switch (oldActualDisplayType)
            {
                case ActualDisplayType.Numeric:             /* Numerc */
                case ActualDisplayType.Percentage:          /* Percentage */
                case ActualDisplayType.Hexadecimal:         /* Hexadecimal */
                    if (newActualDisplayType == ActualDisplayType.Date || newActualDisplayType == ActualDisplayType.Time)
                    {
                        // When coming from a numeric type, the date/time default is taken from
                        // Constants. The other branches take it from
                        // configValueSet.DefaultDateTimeValue.
                        control.Value = Constants.DefaultIPCSDateTimeValue;
                    }

                    if (newActualDisplayType == ActualDisplayType.String)
                    {
                        control.Value = control.Context.configValueSet.DefaultStringValue;
                    }

                    break;

                case ActualDisplayType.Date:                /* Date Display */
                case ActualDisplayType.Time:                /* Time Display */
                    if (newActualDisplayType == ActualDisplayType.Numeric ||
                        newActualDisplayType == ActualDisplayType.Percentage ||
                        newActualDisplayType == ActualDisplayType.Hexadecimal )
                    {
                        control.Value = control.Context.configValueSet.DefaultNumericValue;
                        // NumberOfDigit is reset to its default when changing to a numeric type,
                        // because the old length was bounded by date/time or string limits.
                        control.NumberOfDigit = Constants.NumberOfDigitDefault;
                    }

                    if (newActualDisplayType == ActualDisplayType.String)
                    {
                        control.Value = control.Context.configValueSet.DefaultStringValue;
                    }

                    break;

                case ActualDisplayType.String:              /* String Display */
                default:
                    if (newActualDisplayType == ActualDisplayType.Numeric ||
                        newActualDisplayType == ActualDisplayType.Percentage ||
                        newActualDisplayType == ActualDisplayType.Hexadecimal)
                    {                        
                        control.Value = control.Context.configValueSet.DefaultNumericValue;
                        control.NumberOfDigit = Constants.NumberOfDigitDefault;
                    }
                    if (newActualDisplayType == ActualDisplayType.Date || newActualDisplayType == ActualDisplayType.Time)
                    {
                        control.Value = control.Context.configValueSet.DefaultDateTimeValue;
                    }

                    if (newActualDisplayType == ActualDisplayType.String)
                    {
                        control.Value = control.Context.configValueSet.DefaultStringValue;
                    }

                    break;
            }

            // String, Date and Time never show a unit. This matches
            // CoerceShowEngineerUnitPropertyCallback.
            if (newActualDisplayType == ActualDisplayType.String || newActualDisplayType == ActualDisplayType.Date || newActualDisplayType == ActualDisplayType.Time)
            {
                control.ShowEngineerUnit = Visibility.Hidden;
            }
        }

        /// <summary>
        /// ControlHighLimit callback
        /// </summary>
        /// <param name="d">DependencyObject</param>
        /// <param name="e">Event argument</param>
        public static void ControlHighLimitChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Each limit change coerces the other limit again, so that the two limits can be
            // checked against each other.
            d.CoerceValue(ProcessDataCharacter.LowLimitProperty);
        }

        /// <summary>
        /// ControlLowLimit callback
        /// </summary>
        /// <param name="d">DependencyObject</param>
        /// <param name="e">Event argument</param>
        public static void ControlLowLimitChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.CoerceValue(ProcessDataCharacter.HighLimitProperty);
        }

        /// <summary>
        /// ControlFontSize callback
        /// </summary>
        /// <param name="d">DependencyObject</param>
        /// <param name="e">Event argument</param>
        public static void ControlFontSizeChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ProcessDataCharacter control = d as ProcessDataCharacter;

            if (control.Context != null)
            {
                control.Context.ControlAppearenceChangedCallback();
            }
        }

        /// <summary>
        /// ControlFontWeight callback
        /// </summary>
        /// <param name="d">DependencyObject</param>
        /// <param name="e">Event argument</param>
        public static void ControlFontWeightChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ProcessDataCharacter control = d as ProcessDataCharacter;

            if (control.Context != null)
            {
                control.Context.ControlAppearenceChangedCallback();
            }
        }

        /// <summary>
        /// ControlFontFamily callback
        /// </summary>
        /// <param name="d">DependencyObject</param>
        /// <param name="e">Event argument</param>
        public static void ControlFontFamilyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ProcessDataCharacter control = d as ProcessDataCharacter;

            if (control.Context != null)
            {
                control.Context.ControlAppearenceChangedCallback();
            }
        }

        /// <summary>
        /// ControlFontStyle callback
        /// </summary>
        /// <param name="d">DependencyObject</param>
        /// <param name="e">Event argument</param>
        public static void ControlFontStyleChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ProcessDataCharacter control = d as ProcessDataCharacter;

            if (control.Context != null)
            {
                control.Context.ControlAppearenceChangedCallback();
            }
        }

        /// <summary>
        /// EngineerUnitLengthChanged call back method.
        /// </summary>
        /// <param name="d">Dependency object.</param>
        /// <param name="args">Dependency property changed event args.</param>
        public static void ControlEngineerUnitLengthChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs args)
        {
            ProcessDataCharacter control = d as ProcessDataCharacter;

            if (control.Context != null)
            {
                control.Context.ControlAppearenceChangedCallback();
            }
        }

        /// <summary>
        /// SizeInfo changed call back.
        /// </summary>
        /// <param name="d">Changed object.</param>
        /// <param name="args">Event arguments.</param>
        public static void SizeInfoPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs args)
        {
            ProcessDataCharacter control = d as ProcessDataCharacter;

            if (control.Context != null)
            {
                control.Context.SizeInfoPropertyChanged_ControlTemplate(d, args);
            }
        }

        /// <summary>
        /// Background changed call back.
        /// </summary>
        /// <param name="d">Changed object.</param>
        /// <param name="args">Event arguments.</param>
        public static void BackgroundPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs args)
        {
            ProcessDataCharacter control = d as ProcessDataCharacter;

            if (control.Context != null)
            {
                control.Context.BackgroundPropertyChanged_ControlTemplate(d, args);
            }
        }

        /// <summary>
        /// TextDecorations changed call back.
        /// </summary>
        /// <param name="d">Changed object.</param>
        /// <param name="args">Event arguments.</param>
        public static void TextDecorationsPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs args)
        {
            ProcessDataCharacter control = d as ProcessDataCharacter;

            if (control.Context != null)
            {
                control.Context.TextDecorationsPropertyChanged_ControlTemplate(d, args);
            }
        }

        /// <summary>
        /// Opacity changed call back.
        /// </summary>
        /// <param name="d">Changed object.</param>
        /// <param name="args">Event arguments.</param>
        public static void OpacityPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs args)
        {
            ProcessDataCharacter control = d as ProcessDataCharacter;

            if (control.Context != null)
            {
                control.Context.OpacityPropertyChanged_ControlTemplate(d, args);
            }
        }

        /// <summary>
        /// AlignmentInfo changed call back.
        /// </summary>
        /// <param name="d">Changed object.</param>
        /// <param name="args">Event arguments.</param>
        public static void AlignmentInfoPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs args)
        {
            ProcessDataCharacter control = d as ProcessDataCharacter;

            if (control.Context != null)
            {
                control.Context.AlignmentInfoPropertyChanged_ControlTemplate(d, args);
            }
        }

        /// <summary>
        /// EngineerUnitColor changed call back.
        /// </summary>
        /// <param name="d">Changed object.</param>
        /// <param name="args">Event arguments.</param>
        public static void EngineerUnitColorPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs args)
        {
            ProcessDataCharacter control = d as ProcessDataCharacter;

            if (control.Context != null)
            {
                control.Context.EngineerUnitColorPropertyChanged_ControlTemplate(d, args);
            }
        }

        /// <summary>
        /// Foreground changed call back.
        /// </summary>
        /// <param name="d">Changed object.</param>
        /// <param name="args">Event arguments.</param>
        public static void ForegroundPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs args)
        {
            ProcessDataCharacter control = d as ProcessDataCharacter;

            if (control.Context != null)
            {
                control.Context.ForegroundPropertyChanged_ControlTemplate(d, args);
            }
        }

         /// <summary>
        /// OverallUpdate changed call back.
        /// </summary>
        /// <param name="d">Changed object.</param>
        public static void OverallUpdateControlTemplate(DependencyObject d)
        {
            ProcessDataCharacter control = d as ProcessDataCharacter;

            if (control.Context != null)
            {
                control.Context.OverallUpdate_ControlTemplate(d);
            }
        }

        /// <summary>
        /// Coercing design time size.
        /// </summary>
        /// <param name="data">Size inputted.</param>
        /// <returns>Valid size.</returns>
        public static double CoerceDesignTimeSize(double data)
        {
            // Design sizes are clamped to the range from MinSize to MaxSize.
            if (data > Constants.MaxSize)
            {
                return Constants.MaxSize;
            }
            else if (data < Constants.MinSize)
            {
                return Constants.MinSize;
            }
            else
            {
                return data;
            }
        }

        #endregion

        #region private static method
        /// <summary>
        /// Update control font size.
        /// </summary>
        /// <param name="control">Parameter which fontsize is changing.</param>
        /// <param name="newSize">New size(height or width).</param>
        /// <param name="oldSize">Old size(height or width).</param>
        /// <returns>Symbol indicated whether height or width changing.</returns>
        private static bool UpdateControlFontSize(ProcessDataCharacter control, double newSize, double oldSize)
        {
            bool ret = false;

            if (control.FormatInfo != null)
            {
                // Scales the font by the same ratio as the size change and truncates it to a whole
                // number. Example: FontSize 12, width 100 to 150 gives 12 * 1.5 = 18; width 100 to
                // 90 gives 10.8, truncated to 10.
                double fontSize = (int)(control.FontSize * (newSize / oldSize));
                // The scaled size is clamped to the range from MinFontSize to the configured
                // MaxFontSize, so a large resize cannot push FontSize past the bounds that
                // CoerceFontSizePropertyCallback would reject with an exception.
                fontSize = Math.Max(Math.Min(fontSize, control.Context.configValueSet.MaxFontSize), Constants.MinFontSize);

                // If the clamped size equals the current size, the method returns false and the
                // callers restore the old width or height, so a resize that cannot change the font
                // is undone.
                if (fontSize != control.FontSize)
                {
                    control.FontSize = fontSize;
                    ret = true;
                }
            }
            else
            {
                // With no FormatInfo the resize is accepted as it is and the font is left
                // unchanged.
                ret = true;
            }

            return ret;
        }
        #endregion

        #region protected static method
        /// <summary>
        /// calculateFormatTextSize method.
        /// Calculate the value and unit string's width and height with input fontInfo.
        /// </summary>
        protected static void CalculateFormatTextSize(double FontSize, FontFamily fontFamily, FontStyle fontStyle, FontWeight fontWeight, FlowDirection flowDirection,
                                                            string valueText, Visibility showEngineerUnit, string unitText, out double valueWidth, out double unitWidth, out double valueOverTrailing,
                                                            out double unitOverTrailing, out double height)
        {
            FormattedText ft = new FormattedText(valueText, CultureInfo.CurrentUICulture, flowDirection, new Typeface(fontFamily.ToString()), FontSize, System.Windows.Media.Brushes.Black, 1);
            ft.SetFontStyle(fontStyle);
            ft.SetFontWeight(fontWeight);
            // The value width uses the trailing-whitespace width with the trailing overhang
            // removed, and the overhang is returned separately so callers can add it back.
            valueWidth = ft.WidthIncludingTrailingWhitespace - ft.OverhangTrailing;
            double valueHeight = ft.Height;
            valueOverTrailing = ft.OverhangTrailing;

            // The unit is measured only when it is visible and not empty. Otherwise its width and
            // overhang are 0 and the height comes from the value alone.
            if (showEngineerUnit == Visibility.Visible && !string.IsNullOrEmpty(unitText))
            {
                ft = new FormattedText(unitText, System.Globalization.CultureInfo.CurrentUICulture, flowDirection, new Typeface(fontFamily.ToString()), FontSize, System.Windows.Media.Brushes.Black, 1);
                ft.SetFontStyle(fontStyle);
                ft.SetFontWeight(fontWeight);
                // Unlike the value, the unit's trailing whitespace is not counted.
                unitWidth = ft.Width - ft.OverhangTrailing;
                double unitHeight = ft.Height;
                unitOverTrailing = ft.OverhangTrailing;
                // The height is taken from the taller of the two texts, so both fit on one line.
                height = Math.Max(valueHeight, unitHeight);
            }
            else
            {
                unitWidth = 0;
                height = valueHeight;
                unitOverTrailing = 0;
            }
        }

        /// <summary>
        /// Get single text box size
        /// </summary>
        /// <param name="FontSize">font size</param>
        /// <param name="fontFamily">font family</param>
        /// <param name="fontStyle">font style</param>
        /// <param name="fontWeight">font weight</param>
        /// <param name="flowDirection">text flow direction</param>
        /// <param name="text">single text</param>
        /// <param name="width">text width</param>
        /// <param name="overTrailing">over trailing</param>
        /// <param name="height">text height</param>
        protected static void CalculateFormatTextSize(double FontSize, FontFamily fontFamily, FontStyle fontStyle, FontWeight fontWeight, FlowDirection flowDirection, string text, out double width, out double overTrailing, out double height)
        {
            FormattedText ft = new FormattedText(text, CultureInfo.CurrentUICulture, flowDirection, new Typeface(fontFamily.ToString()), FontSize, System.Windows.Media.Brushes.Black, 1);
            ft.SetFontStyle(fontStyle);
            ft.SetFontWeight(fontWeight);
            width = ft.WidthIncludingTrailingWhitespace;

            // The overhang is added only when it is negative, meaning the glyphs extend past the
            // advance width. A positive overhang leaves the width as it is.
            if (ft.OverhangTrailing < 0)
            {
                width = ft.WidthIncludingTrailingWhitespace - ft.OverhangTrailing;
            }

            height = ft.Height;
            overTrailing = ft.OverhangTrailing;
        }
        #endregion

        /// <summary>
        /// Item names of engineer infomation.
        /// </summary>
        protected static readonly string[] ItemNameList = new string[]      
        {                   
            DataConstants.PROPERTY_DISPLAY_TYPE,
            DataConstants.PROPERTY_DISPLAY_FORMAT,
            DataConstants.PROPERTY_ENGINEERING_UNIT,
            DataConstants.PROPERTY_HIGH_LIMIT,
            DataConstants.PROPERTY_LOW_LIMIT,
            DataConstants.PROPERTY_DECIMAL_PLACES,
            DataConstants.PROPERTY_NUMBER_OF_DIGIT
        };

        /// <summary>
        /// Name of engineering unit.
        /// </summary>
        protected static readonly string[] EngineerUnitNameList = new string[]
        {        
            DataConstants.PROPERTY_ENGINEERING_UNIT
        };

        /// <summary>
        /// Names that contain high-low limit.
        /// </summary>
        protected static readonly string[] LimitNameList = new string[]
        {
            DataConstants.PROPERTY_HIGH_LIMIT,
            DataConstants.PROPERTY_LOW_LIMIT
        };

        /// <summary>
        /// Names that contain high-low limit and engineering unit.
        /// </summary>
        protected static readonly string[] EngineerUnitAndLimtNameList = new string[]
        {
            DataConstants.PROPERTY_ENGINEERING_UNIT,
            DataConstants.PROPERTY_HIGH_LIMIT,
            DataConstants.PROPERTY_LOW_LIMIT
        };

        /// <summary>
        /// Default DateTime value - DateTime.MinValue
        /// </summary>
        private static readonly DateTime DateTimeValueDefault = DateTime.MinValue;

        /// <summary>
        /// Get engineering info request list.
        /// </summary>
        /// <returns>List of request.</returns>
        public string[] GetRequestList()
        {
            // This is the public access to the abstract request list that subclasses supply.
            return this.GetEngineerInfoRequestList();
        }

        /// <summary>
        /// Set engineering information.
        /// </summary>
        /// <param name="EngineeringInfolist">Engineering information list.</param>
        protected void SetControlEngineeringInfo(Hashtable EngineeringInfolist)
        {
            byte defaultValue = 0;
            ActualDisplayType tagType = ActualDisplayType.Unset;

            switch (this.ownerObject.DisplayType)
            {
                case DisplayType.Numeric:
                    this.SetEngineeringUnitInfo(EngineeringInfolist);
                    tagType = ActualDisplayType.Numeric;
                    break;

                case DisplayType.Hexadecimal:
                    this.SetEngineeringUnitInfo(EngineeringInfolist);
                    tagType = ActualDisplayType.Hexadecimal;
                    break;

                case DisplayType.Percentage:
                    // Percentage takes only the limits from the tag, and Numeric and Hexadecimal
                    // take only the unit.
                    this.SetEngineeringHighLowLimit(EngineeringInfolist);
                    tagType = ActualDisplayType.Percentage;
                    break;

                case DisplayType.TagList:

                    // byte.MaxValue acts as the fallback display-type code. It matches no Flag
                    // constant, so a missing or non-byte entry maps to Unset.
                    defaultValue = byte.MaxValue;
                    var displayType = (byte)GetItemInfo(
                        EngineeringInfolist,
                        DataConstants.PROPERTY_DISPLAY_TYPE,
                        defaultValue);
                    tagType = GetEngineerInfoActualDisplayType(displayType);

                    // ActualDisplayType is set before the tag list is applied, so the property
                    // callbacks and coercions that run while the tag list is set see the new type.
                    this.ownerObject.ActualDisplayType = tagType;

                    // When the tag's display type is unknown, formatting, unit and limits are all
                    // left as they were.
                    if (tagType != ActualDisplayType.Unset)
                    {
                        defaultValue = 0;
                        // A missing or non-byte format entry gives 0, which clears every dispForm
                        // bit.
                        byte dispForm = (byte)GetItemInfo(EngineeringInfolist, DataConstants.PROPERTY_DISPLAY_FORMAT, defaultValue);
                        if (tagType == ActualDisplayType.Hexadecimal
                            || tagType == ActualDisplayType.Numeric
                            || tagType == ActualDisplayType.Percentage)
                        {
                            // Only the numeric kinds restore the design-time unit visibility.
                            // String, Date and Time are forced to Hidden elsewhere.
                            this.OwnerObject.ShowEngineerUnit = this.OwnerObject.IsShowEngineerUnitInDesignTime;
                        }
                        
                        SetEngineeringTagList(tagType, dispForm, EngineeringInfolist);
                    }

                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Get specified item value.
        /// </summary>
        /// <param name="EngineeringInfolist">EngineeringInfolist</param>
        /// <param name="ItemName">ItemName</param>
        /// <param name="DefaultValue">DefaultValue</param>
        /// <returns>Value object of item</returns>
        private static object GetItemInfo(Hashtable EngineeringInfolist, string ItemName, object DefaultValue)
        {
            object value = DefaultValue;

            if (EngineeringInfolist != null
                && EngineeringInfolist.ContainsKey(ItemName)
                && EngineeringInfolist[ItemName] != null
                && EngineeringInfolist[ItemName].GetType() == DefaultValue.GetType())
            {
                value = EngineeringInfolist[ItemName];
            }

            return value;
        }

        /// <summary>
        /// Get specified item int value.
        /// </summary>
        /// <param name="EngineeringInfolist">EngineeringInfolist</param>
        /// <param name="ItemName">ItemName</param>
        /// <param name="DefaultValue">DefaultValue</param>
        /// <returns>Value object of item</returns>
        private static int GetIntItemInfo(Hashtable EngineeringInfolist, string ItemName, int DefaultValue)
        {
            int value = DefaultValue;

            if (EngineeringInfolist == null)
            {
                return value;
            }

            if (!EngineeringInfolist.ContainsKey(ItemName))
            {
                return value;
            }

            if (EngineeringInfolist[ItemName] == null)
            {
                return value;
            }

            try
            {
                // Convert.ToInt32 rounds fractional values and parses numeric strings. Any
                // failure, such as a bad format or an overflow, keeps the default.
                value = Convert.ToInt32(EngineeringInfolist[ItemName]);
            }
            catch (Exception)
            {
                return value;
            }

            return value;
        }

        /// <summary>
        /// Get actual display type value.
        /// </summary>
        /// <param name="typeFlag">Display type flag.</param>
        /// <returns>Actual display type flag.</returns>
        private ActualDisplayType GetEngineerInfoActualDisplayType(byte typeFlag)
        {
            ActualDisplayType actualDisplayType = ActualDisplayType.Unset;

            switch (typeFlag)
            {
                case FlagNumeric:
                    actualDisplayType = ActualDisplayType.Numeric;
                    break;
                case FlagPercentage:
                    actualDisplayType = ActualDisplayType.Percentage;
                    break;
                case FlagHexadecimal:
                    actualDisplayType = ActualDisplayType.Hexadecimal;
                    break;
                case FlagString:
                // Char tags are shown as strings.
                case FlagChar:
                    actualDisplayType = ActualDisplayType.String;
                    break;
                case FlagTime:
                    actualDisplayType = ActualDisplayType.Time;
                    break;
                case FlagDate:
                    actualDisplayType = ActualDisplayType.Date;
                    break;
                default:
                    break;
            }

            return actualDisplayType;
        }

        /// <summary>
        /// Set the tag information list
        /// </summary>
        /// <param name="itemDisplayType">itemDisplayType</param>
        /// <param name="dispForm">dispForm</param>
        /// <param name="EngineeringInfolist">EngineeringInfolist</param>
        protected void SetTagList(ActualDisplayType itemDisplayType, byte dispForm, Hashtable EngineeringInfolist)
        {
            //Advanced alignment informarion
            int digitAdv = Constants.NumberOfDigitDefault;
            if (this.ownerObject.IsAdvancedAlignment)
            {
                // The configured mode decides how the digit count is read. Mode 1 requires the
                // value to be a boxed int exactly, and any other type falls back to the default.
                // Other modes convert it leniently, and mode 2 also turns advanced alignment off
                // for this control.
                int advancedAlignment = (int)ConfigurationManager.GetvalueByKey("DomainControlProcessDataCharacter_AdvancedAlignmentRegKey", 0);

                if (advancedAlignment == 1)
                {
                    // GetItemInfo returns the default unless the stored value has the same runtime
                    // type as the default, which here is int, so a long or a string is ignored.
                    digitAdv = (int)GetItemInfo(EngineeringInfolist,
                        DataConstants.PROPERTY_NUMBER_OF_DIGIT,
                        Constants.NumberOfDigitDefault);
                }
                else
                {
                    digitAdv = GetIntItemInfo(EngineeringInfolist,
                        DataConstants.PROPERTY_NUMBER_OF_DIGIT,
                        Constants.NumberOfDigitDefault);

                    if (advancedAlignment == 2)
                    {
                        this.ownerObject.IsAdvancedAlignment = false;
                    }
                }
            }
            else
            {
                digitAdv = GetIntItemInfo(EngineeringInfolist,
                        DataConstants.PROPERTY_NUMBER_OF_DIGIT,
                        Constants.NumberOfDigitDefault);
            }

            // Raises the digit count to at least MinNumberOrUnitLength, so a zero or negative
            // count from the tag is never used. Each display type below then applies its own upper
            // bound.
            digitAdv = Math.Max(digitAdv, Constants.MinNumberOrUnitLength);

            if (!this.ownerObject.IsSpecifiedAlignment)
            {
                // Both branches give AlignmentTagListSetValue, so the alignment bit of dispForm
                // does not affect the result here. A specified alignment is never overwritten.
                this.ownerObject.Alignment = ((dispForm & MaskAlignment) == 2)
                    ? this.ownerObject.Context.configValueSet.AlignmentTagListSetValue
                    : this.ownerObject.Context.configValueSet.AlignmentTagListSetValue;
            }

            switch (itemDisplayType)
            {
                case ActualDisplayType.Numeric:
                case ActualDisplayType.Percentage:
                case ActualDisplayType.Hexadecimal:
                    // The upper bound is applied here, and the lower bound was applied above.
                    int limitedDigit = Math.Min(Constants.MaxDigitOrDecimalOrHex, digitAdv);
                    if (itemDisplayType == ActualDisplayType.Hexadecimal)
                    {
                        this.ownerObject.NumberOfDigit = limitedDigit;
                        // Hexadecimal always shows leading zeros unless advanced alignment is on.
                        // When it is on, bit 0 of dispForm decides.
                        if (!this.ownerObject.IsAdvancedAlignment)
                        {
                            // if not advanced alignment, always show leading zeros
                            this.ownerObject.LeadingZeros = true;
                        }
                        else
                        {
                            // if advanced alignment, use engineering info
                            this.ownerObject.LeadingZeros = ((dispForm & MaskLeadingZero) == 1);
                        }                        
                    }
                    else
                    {
                        int tempDecimalPlaces = GetIntItemInfo(
                            EngineeringInfolist,
                            DataConstants.PROPERTY_DECIMAL_PLACES,
                            Constants.MinDecimalPlaces);

                        // Decimal places are clamped to the range from MinDecimalPlaces to
                        // MaxDigitOrDecimalOrHex before the digit count is derived from them, so
                        // NumberOfDigit is computed from the final value.
                        this.ownerObject.DecimalPlaces = Math.Min(
                            Constants.MaxDigitOrDecimalOrHex,
                            Math.Max(tempDecimalPlaces, Constants.MinDecimalPlaces));

                        // The digit count keeps room for the decimals and, when there are any, one
                        // more position, which is MinNumberOrUnitLength. Example, taking
                        // MinDecimalPlaces as 0 and MinNumberOrUnitLength as 1: limitedDigit 8
                        // with 2 decimals gives 8 - 2 - 1 = 5; with 0 decimals it gives 8.
                        this.ownerObject.NumberOfDigit = (limitedDigit - this.ownerObject.DecimalPlaces)
                            - ((this.ownerObject.DecimalPlaces == Constants.MinDecimalPlaces) ? Constants.MinDecimalPlaces : Constants.MinNumberOrUnitLength);

                        // Only bit 0 of dispForm controls leading zeros for numeric and percentage
                        // values. The advanced-alignment setting is not consulted here.
                        this.ownerObject.LeadingZeros = ((dispForm & MaskLeadingZero) == MaskLeadingZero);
                    }

                    this.SetEngineeringUnitInfo(EngineeringInfolist);
                    break;

                case ActualDisplayType.String:
                    this.ownerObject.NumberOfDigit =
                        Math.Min(this.ownerObject.Context.configValueSet.MaxStringLength, digitAdv);
                    break;

                case ActualDisplayType.Date:
                    this.ownerObject.NumberOfDigit =
                        Math.Min(this.ownerObject.Context.configValueSet.MaxDateTimeLength, digitAdv);
                    this.ownerObject.DateFormatString = this.ownerObject.Context.configValueSet.DefaultDateFormat;
                    break;

                case ActualDisplayType.Time:
                    this.ownerObject.NumberOfDigit =
                        Math.Min(this.ownerObject.Context.configValueSet.MaxDateTimeLength, digitAdv);
                    this.ownerObject.TimeFormatString = this.ownerObject.Context.configValueSet.DefaultTimeFormat;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Set engineering high and low limits.
        /// </summary>
        /// <param name="EngineeringInfolist">Engineering information list</param>
        private void SetEngineeringHighLowLimit(Hashtable EngineeringInfolist)
        {
            double highLimitValue = Constants.DoubleUnsetValue;
            double lowLimitValue = Constants.DoubleUnsetValue;

            if (EngineeringInfolist != null)
            {
                if (EngineeringInfolist.ContainsKey(DataConstants.PROPERTY_HIGH_LIMIT))
                {
                    PDCharConverterHelper.GetDoubleValue(EngineeringInfolist[DataConstants.PROPERTY_HIGH_LIMIT], out highLimitValue);
                }

                if (EngineeringInfolist.ContainsKey(DataConstants.PROPERTY_LOW_LIMIT))
                {
                    PDCharConverterHelper.GetDoubleValue(EngineeringInfolist[DataConstants.PROPERTY_LOW_LIMIT], out lowLimitValue);
                }
            }

            // Limits are applied only as a pair, only when both parsed, and only when high is
            // strictly greater than low, so a partial or inverted pair from the tag leaves both
            // limits unchanged. This assumes DoubleUnsetValue is NaN, which is what makes a
            // missing entry fail the NaN check.
            if (!double.IsNaN(highLimitValue) && !double.IsNaN(lowLimitValue) && highLimitValue > lowLimitValue)
            {
                // High is assigned before low. Each change callback coerces the other limit, so
                // both are re-checked as they are set.
                this.ownerObject.HighLimit = highLimitValue;
                this.ownerObject.LowLimit = lowLimitValue;
            }
        }

        /// <summary>
        /// Set engineering unit information.
        /// </summary>
        /// <param name="EngineeringInfolist">Engineering information list.</param>
        protected void SetEngineeringUnitInfo(Hashtable EngineeringInfolist)
        {
            if (EngineeringInfolist != null && EngineeringInfolist.ContainsKey(DataConstants.PROPERTY_ENGINEERING_UNIT))
            {
                object engineeringUnitValue = EngineeringInfolist[DataConstants.PROPERTY_ENGINEERING_UNIT];
                if (engineeringUnitValue == null)
                {
                    this.ownerObject.EngineerUnit = null;
                    return;
                }

                // A NaN double is treated like a missing unit and clears it, instead of showing
                // the text of NaN.
                if (engineeringUnitValue is double && double.IsNaN((double)engineeringUnitValue))
                {
                    this.ownerObject.EngineerUnit = null;
                    return;
                }

                // Every other value, whatever its type, goes on as its ToString text.
                this.SetEngineeringUnitInfo(engineeringUnitValue.ToString());
            }
        }
    }
}
