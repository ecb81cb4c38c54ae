/*
 * Supplies the iPCS-context behaviour that a ProcessDataCharacter delegates to through the
 * PDCharStrategy base. It coerces the limit, alignment, unit text and value text properties, and
 * computes the control's size and column layout from measured text. It also chooses which
 * engineering-info entries to request for each display type. Its *_ControlTemplate callbacks copy
 * each new property value into the control's Grid, ValueTextBlock and UnitTextBlock, and skip the
 * update while the control is not initialized. OverallUpdate_ControlTemplate reapplies every
 * property in one pass, and UpdateControlSizeByTwoTextBlock needs FormatInfo set before it can
 * size anything.
 */
using System;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using System.Windows;
using System.Windows.Media;
using System.Text;
using DC = Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data.Constants;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls {
  /// <summary>
  /// The Strategy for iPCS context
  /// </summary>
  public class PDCharIPCSStrategy : PDCharStrategy {
    /// <summary>
    /// Returned by GetContextName as the name of the context this strategy serves.
    /// </summary>
    private const string contextName = "iPCS";
    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="control"></param>
    public PDCharIPCSStrategy(ProcessDataCharacter control) 
      : base(control) {
        configValueSet = new PDCharConfigValueSet(true);
    }

    /// <summary>
    /// Gets the Name of Context.
    /// </summary>
    /// <returns></returns>
    protected override string GetContextName() {
      return contextName;
    }

    /// <summary>
    /// Coerce HightLimit With constraint of LowLimit
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    internal override double CoerceHightLimit(double value) {
      // Keeps the high limit from falling below LowLimit; with no LowLimit set, the value passes
      // through unchanged.
      var posValue = value;
      if (OwnerObject.LowLimit.HasValue) {
        var lowLimit = OwnerObject.LowLimit.Value;
        // A NaN on either side leaves the value as given instead of clamping it.
        if (double.IsNaN(posValue) || double.IsNaN(lowLimit)) {
          return posValue;
        }
        // Example: with LowLimit 10, a requested high limit of 5 becomes 10, while 20 stays 20.
        if (posValue < lowLimit) {
          posValue = lowLimit;
        }
      }
      return posValue;
    }

    /// <summary>
    /// Coerce LowLimit With constraint of HighLimit
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    internal override double CoerceLowLimit(double value) {
      // Mirrors CoerceHightLimit: the low limit may not exceed HighLimit, and a missing HighLimit
      // leaves the value unchanged.
      var posValue = value;
      if (OwnerObject.HighLimit.HasValue) {
        var highLimit = OwnerObject.HighLimit.Value;
        if (double.IsNaN(posValue) || double.IsNaN(highLimit)) {
          return posValue;
        }
        // Example: with HighLimit 100, a requested low limit of 150 becomes 100.
        if (posValue > highLimit) {
          posValue = highLimit;
        }
      }
      return posValue;
    }

    /// <summary>
    /// Coerce the Alignment
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    internal override object CoerceAlignment(object value) {
      // The value is cast directly to string, so a non-string value throws an InvalidCastException
      // here.
      var posValue = (string)value;
      // The requested alignment survives only when alignment is marked as specified and the string
      // is one of AlignmentTypes; otherwise DC.DefaultIPCSAlignment is used.
      if (OwnerObject.IsSpecifiedAlignment && IsContainSpecStringInArray(AlignmentTypes, posValue)) {
        return posValue;
      }
      return DC.DefaultIPCSAlignment;
    }

    /// <summary>
    /// Coerce for UnitDisplayText.
    /// </summary>
    /// <param name="value"></param>
    /// <returns>Empty string when the control doesn't display unit, otherwise returns unit</returns>
    internal override object CoerceUnitDisplayText(object value) {
      var posValue = (string)value;
      // Any ShowEngineerUnit value other than Visible (Hidden or Collapsed) blanks the unit text,
      // as does a null or empty unit.
      if (string.IsNullOrEmpty(posValue)
        || OwnerObject.ShowEngineerUnit != System.Windows.Visibility.Visible) {
        return string.Empty;
      }
      // A unit longer than DC.MaxIPCSEngineerUnitLength is not cut short; it is replaced by that
      // many asterisks, so the unit column never holds more characters than the limit.
      if (posValue.Length > DC.MaxIPCSEngineerUnitLength) {
        return new string('*',DC.MaxIPCSEngineerUnitLength);
      }
      return posValue;
    }

    /// <summary>
    /// Coerce for ValueDisplayText
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    internal override object CoerceValueDisplayText(object value) {
      var posValue = (string)value;
      if (string.IsNullOrEmpty(posValue)) {
        return string.Empty;
      }
      // Supply is how many characters the value is shorter than the design-time display string; a
      // value that is as long or longer gets no padding and is not truncated.
      int supply = OwnerObject.FormatInfo.DesignTimeDisplayString.Length - posValue.Length;
      if (supply > 0) {
        StringBuilder sb = new StringBuilder();
        // Alignment is compared in upper case, so the match ignores letter case.
        var alignmentString = OwnerObject.Alignment.ToUpper();
        // Example: design string "####.##" (7 chars) and value "12.5" (4) give supply 3; Left and
        // Distributed yield "12.5   ", while Right and RightTight yield "   12.5".
        if (alignmentString == "Left".ToUpper() || alignmentString == "Distributed".ToUpper()) {
          sb.Append(posValue);
          sb.Append(new string(' ', supply));
        } else if (alignmentString == "Right".ToUpper() || alignmentString == "RightTight".ToUpper()) {
          sb.Append(new string(' ', supply));
          sb.Append(posValue);
        } else {
          // Other alignments, such as Center or LeftTight, keep the value unpadded.
          sb.Append(posValue);
        }
        posValue = sb.ToString();
      }
      return posValue;
    }

    /// <summary>
    /// Compiled display text is passed through without coercion in this context.
    /// </summary>
    internal override object CoerceCompiledDisplayText(object value) {
      return value;
    }

    /// <summary>
    /// Update Control Size By Two TextBlock
    /// </summary>
    internal override void UpdateControlSizeByTwoTextBlock() {
      // SampleString comes from FormatInfo, so without it nothing can be measured and the size
      // stays as it is.
      if (OwnerObject.FormatInfo == null) {
        return;
      }
      // Picks the text used to measure the unit column. Percentage measures the percentage unit
      // and TagList measures the actual unit text. All other display types measure
      // EngineerUnitLength copies of 'W', a wide glyph, so the column fits any unit of that
      // length.
      string engineerUnitString = string.Empty;
      if (OwnerObject.DisplayType == DisplayType.Percentage) {
        engineerUnitString = DC.PercentageEngineerUnit;
      } else if (OwnerObject.DisplayType == DisplayType.TagList) {
        engineerUnitString = OwnerObject.UnitDisplayText;
      } else {
        engineerUnitString = new string('W', OwnerObject.EngineerUnitLength);
      }

      double valueWidth, unitWidth, valueMarginOffset, unitMarginOffset, heightInLogicPixel;
      // Measures the sample value text and the unit text with the control's current font settings,
      // returning each column's width, the margin offsets used below and the text height.
      CalculateFormatTextSize(
        OwnerObject.FontSize,
        OwnerObject.FontFamily,
        OwnerObject.FontStyle,
        OwnerObject.FontWeight,
        OwnerObject.FlowDirection,
        OwnerObject.FormatInfo.SampleString,
        OwnerObject.ShowEngineerUnit,
        engineerUnitString,
        out valueWidth,
        out unitWidth,
        out valueMarginOffset,
        out unitMarginOffset,
        out heightInLogicPixel);

      // The control's width is the two columns side by side.
      double widthInLogicPixel = valueWidth + unitWidth;
      // Height never drops below DC.MinSize, even when the measured text is shorter.
      heightInLogicPixel = Math.Max(heightInLogicPixel, DC.MinSize);

      // The flag is raised only when the width actually differs, and before the write, so it is
      // never set for an assignment that changes nothing.
      if (widthInLogicPixel != OwnerObject.Width) {
        this.IsCalculatedWidthChanging = true;
        OwnerObject.Width = widthInLogicPixel;
      }
      if(heightInLogicPixel != OwnerObject.Height) {
        this.IsCalculatedHeightChanging = true;
        OwnerObject.Height = heightInLogicPixel;
      }

      var sizeInfo = new PDCharSizeInfo();
      var gc = new GridLengthConverter();
      // Defaults used by Left alignment: both columns get fixed pixel widths, and both text blocks
      // get DC.DefaultMarginOffset.
      sizeInfo.ValueMarginOffset = DC.DefaultMarginOffset;
      sizeInfo.UnitMarginOffset = DC.DefaultMarginOffset;
      sizeInfo.ValueTextWidth = new GridLength(valueWidth);
      sizeInfo.UnitTextWidth = new GridLength(unitWidth);
      var alignmentString = OwnerObject.Alignment.ToUpper();
      if (alignmentString == "Left".ToUpper()) {
        //Nothing to do
      } else if (alignmentString == "LeftTight".ToUpper()) {
        // LeftTight sizes the value column to its content and gives all remaining width to the
        // unit column.
        sizeInfo.ValueTextWidth = (GridLength)gc.ConvertFromString("Auto");
        sizeInfo.UnitTextWidth = (GridLength)gc.ConvertFromString("*");
      } else if (alignmentString == "Right".ToUpper()) {
        // Right alignment applies negative right margins equal to the measured offsets, letting
        // each text block extend past its column's right edge by that amount.
        sizeInfo.ValueMarginOffset = new Thickness(0, 0, -1 * valueMarginOffset, 0);
        sizeInfo.UnitMarginOffset = new Thickness(0, 0, -1 * unitMarginOffset, 0);
      } else if (alignmentString == "RightTight".ToUpper()) {
        // RightTight is the reverse of LeftTight: the value column takes the remaining space, the
        // unit column fits its content, and the negative right margins of Right also apply.
        sizeInfo.ValueTextWidth = (GridLength)gc.ConvertFromString("*");
        sizeInfo.UnitTextWidth = (GridLength)gc.ConvertFromString("Auto");
        sizeInfo.ValueMarginOffset = new Thickness(0, 0, -1 * valueMarginOffset, 0);
        sizeInfo.UnitMarginOffset = new Thickness(0, 0, -1 * unitMarginOffset, 0);
      } else if (alignmentString == "Center".ToUpper()) {
        // Center shifts both text blocks right by a positive left margin of the measured offset.
        sizeInfo.ValueMarginOffset = new Thickness(valueMarginOffset, 0, 0, 0);
        sizeInfo.UnitMarginOffset = new Thickness(unitMarginOffset, 0, 0, 0);
      } else if (alignmentString == "Distributed".ToUpper()) {
        // Distributed changes only the unit margin; the value keeps the default margin and its
        // fixed width.
        sizeInfo.UnitMarginOffset = new Thickness(0, 0, -1 * unitMarginOffset, 0);
      } else {
        //Default value
        sizeInfo.ValueMarginOffset = new Thickness(0, 0, -1 * valueMarginOffset, 0);
      }

      // SizeInfoPropertyChanged_ControlTemplate is the method in this class that copies such a
      // value into the grid columns and text-block margins.
      OwnerObject.SetValue(ProcessDataCharacter.SizeInfoProperty, sizeInfo);
    }

    /// <summary>
    /// Not Used
    /// </summary>
    internal override void UpdateControlSizeBySingleTextBlock() {
    }

    internal override void ControlAppearenceChangedCallback() {
      // Resizing is skipped while the control has no data, and it runs through
      // OwnerObject.Context, so whichever strategy the control currently holds does the sizing.
      if (OwnerObject.HasData) {
        OwnerObject.Context.UpdateControlSizeByTwoTextBlock();
      }
    }

    internal override void SetEngineeringUnitInfo(string engineerUnitString) {
      // A unit that arrives before initialization is dropped rather than stored.
      if (!OwnerObject.IsInitialized) {
        return;
      }
      OwnerObject.EngineerUnit = engineerUnitString;
    }

    internal override string[]  GetEngineerInfoRequestList() {
      // Only the entries this display type consumes are requested. TagList always asks for its
      // item names, while the other types ask only when their data-link update flag is set. Any
      // other combination requests nothing.
      switch (OwnerObject.DisplayType) {
        case DisplayType.Numeric:
        case DisplayType.Hexadecimal:
          if (OwnerObject.IsUpdateEngineerUnitFromDataLink) {
            return EngineerUnitNameList;
          }
          break;
        case DisplayType.Percentage:
          if (OwnerObject.IsUpdateHighLowLimitFromDataLink) {
            return LimitNameList;
          }
          break;
        case DisplayType.TagList:
          return ItemNameList;
      }
      // An empty array rather than null is returned, so callers can iterate the result without a
      // null check.
      return new string[] { };  
    }

    public override void SetEngineeringInfo(System.Collections.Hashtable EngineeringInfolist) {
      // Hands the whole table to the base helper without filtering it.
      SetControlEngineeringInfo(EngineeringInfolist);
    }

    internal override void SetEngineeringTagList(Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data.ActualDisplayType itemDisplayType, byte dispForm, System.Collections.Hashtable EngineeringInfolist) {
      // Forwards the item display type, display form and info table unchanged to the base tag-list
      // helper.
      SetTagList(itemDisplayType, dispForm, EngineeringInfolist);
    }

    public override bool ValidateIsCountAsByte(bool value) {
      // Always false in this context, whatever value is passed in.
      return false;
    }

    internal override void SizeInfoPropertyChanged_ControlTemplate(DependencyObject d, DependencyPropertyChangedEventArgs e) {
      // Like the other per-property callbacks below, this does nothing when the sender is not a
      // ProcessDataCharacter or is not yet initialized.
      var control = d as ProcessDataCharacter;
      if (control == null || !control.IsInitialized) {
            return;
      }
            
      var posValue = e.NewValue as PDCharSizeInfo;
      // Column 0 holds the value text and column 1 the unit text, matching ValueTextWidth and
      // UnitTextWidth computed in UpdateControlSizeByTwoTextBlock.
      control.Grid.ColumnDefinitions[0].Width = posValue.ValueTextWidth;
      control.Grid.ColumnDefinitions[1].Width = posValue.UnitTextWidth;
      control.ValueTextBlock.Margin = posValue.ValueMarginOffset;
      control.UnitTextBlock.Margin = posValue.UnitMarginOffset;
    }

    internal override void ControlWidthChanged_ControlTemplate(DependencyObject d, DependencyPropertyChangedEventArgs e) {
      var control = d as ProcessDataCharacter;
      if (control == null || !control.IsInitialized) {
            return;
      }
            
      var posValue = (double)e.NewValue;
      // The grid is given the control's width so the two columns split exactly the width computed
      // from the measured text.
      control.Grid.Width = posValue;
    }

    internal override void ControlHeightChanged_ControlTemplate(DependencyObject d, DependencyPropertyChangedEventArgs e) {
      var control = d as ProcessDataCharacter;
      if (control == null || !control.IsInitialized) {
            return;
      }

      var posValue = (double)e.NewValue;
      // Mirrors the width callback for the height.
      control.Grid.Height = posValue;
    }

    internal override void BackgroundPropertyChanged_ControlTemplate(DependencyObject d, DependencyPropertyChangedEventArgs e) {
      var control = d as ProcessDataCharacter;
      if (control == null || !control.IsInitialized) {
            return;
      }
            
      var posValue = e.NewValue as Brush;
      // The background is painted on the grid, so it covers both columns rather than just the
      // text.
      control.Grid.Background = posValue;
    }

    internal override void TextDecorationsPropertyChanged_ControlTemplate(DependencyObject d, DependencyPropertyChangedEventArgs e) {
      var control = d as ProcessDataCharacter;
      if (control == null || !control.IsInitialized) {
            return;
      }
            
      var posValue = e.NewValue as TextDecorationCollection;
      // The same decoration collection is applied to both text blocks so value and unit are
      // underlined or struck through together.
      control.ValueTextBlock.TextDecorations = posValue;
      control.UnitTextBlock.TextDecorations = posValue;
    }

    internal override void OpacityPropertyChanged_ControlTemplate(DependencyObject d, DependencyPropertyChangedEventArgs e) {
      var control = d as ProcessDataCharacter;
      if (control == null || !control.IsInitialized) { 
            return;
      }

      var posValue = (double)e.NewValue;
      // Opacity goes to the two text blocks, not the grid, so the grid background is unaffected.
      control.ValueTextBlock.Opacity = posValue;
      control.UnitTextBlock.Opacity = posValue;
    }

    internal override void ControlShowEngineerUnitChanged_ControlTemplate(DependencyObject d, DependencyPropertyChangedEventArgs e) {
      var control = d as ProcessDataCharacter;
      if (control == null || !control.IsInitialized) {
            return;
      }

      var posValue = (Visibility)e.NewValue;
      // Only the unit block is shown or hidden; the value block stays visible.
      control.UnitTextBlock.Visibility = posValue;
    }

    internal override void AlignmentInfoPropertyChanged_ControlTemplate(DependencyObject d, DependencyPropertyChangedEventArgs e) {
      var control = d as ProcessDataCharacter;
      if (control == null || !control.IsInitialized) {
            return;
      }
            
      var posValue = e.NewValue as PDCharAlignmentInfo;

      // Each text block takes both its layout alignment within its column and its text alignment
      // from the same alignment info object.
      control.ValueTextBlock.HorizontalAlignment = posValue.ValueHorizontalAlignment;
      control.ValueTextBlock.TextAlignment = posValue.ValueTextAlignment;

      control.UnitTextBlock.HorizontalAlignment = posValue.UnitHorizontalAlignment;
      control.UnitTextBlock.TextAlignment = posValue.UnitTextAlignment;
    }

    internal override void EngineerUnitColorPropertyChanged_ControlTemplate(DependencyObject d, DependencyPropertyChangedEventArgs e) {
      var control = d as ProcessDataCharacter;
      if (control == null || !control.IsInitialized) {
            return;
      }
            
      var posValue = e.NewValue as Brush;
      // EngineerUnitColor colours the unit alone; Foreground, handled further down, colours only
      // the value.
      control.UnitTextBlock.Foreground = posValue;
    }

    internal override void ControlUnitDisplayTextChanged_ControlTemplate(DependencyObject d, DependencyPropertyChangedEventArgs e) {
      var control = d as ProcessDataCharacter;
      if (control == null || !control.IsInitialized) {
            return;
      }
            
      var posValue = e.NewValue as string;
      // The unit block shows the text already coerced by CoerceUnitDisplayText, including any
      // asterisk replacement.
      control.UnitTextBlock.Text = posValue;
    }

    internal override void ForegroundPropertyChanged_ControlTemplate(DependencyObject d, DependencyPropertyChangedEventArgs e) {
      var control = d as ProcessDataCharacter;
      if (control == null || !control.IsInitialized) {
            return;
      }
            
      var posValue = e.NewValue as Brush;
      // Only the value block takes Foreground; the unit keeps EngineerUnitColor.
      control.ValueTextBlock.Foreground = posValue;
    }

    internal override void ControlValueDisplayTextChanged_ControlTemplate(DependencyObject d, DependencyPropertyChangedEventArgs e) {
      var control = d as ProcessDataCharacter;
      if (control == null || !control.IsInitialized) {
            return;
      }
        
      var posValue = e.NewValue as string;
      // The value block shows the text already padded by CoerceValueDisplayText.
      control.ValueTextBlock.Text = posValue;
    }
        
    /// <summary>
    /// Compiled display text has no element to update in this template.
    /// </summary>
    internal override void ControlCompiledDisplayTextChanged_ControlTemplate(DependencyObject d, DependencyPropertyChangedEventArgs args) {
    }

    internal override void OverallUpdate_ControlTemplate(DependencyObject d) {
      // Unlike the per-property callbacks, this skips the IsInitialized check and reads the
      // control's current properties instead of event arguments, so one call brings every template
      // element in line with the control, including changes those callbacks skipped before
      // initialization.
      var control = d as ProcessDataCharacter;
      if (control == null) {
        return;
      }
      control.Grid.ColumnDefinitions[0].Width = control.SizeInfo.ValueTextWidth;
      control.Grid.ColumnDefinitions[1].Width = control.SizeInfo.UnitTextWidth;
      control.ValueTextBlock.Margin = control.SizeInfo.ValueMarginOffset;
      control.UnitTextBlock.Margin = control.SizeInfo.UnitMarginOffset;
      control.Grid.Width = control.Width;
      control.Grid.Height = control.Height;
      control.Grid.Background = control.Background;
      control.ValueTextBlock.TextDecorations = control.TextDecorations;
      control.UnitTextBlock.TextDecorations = control.TextDecorations;
      control.ValueTextBlock.Opacity = control.Opacity;
      control.UnitTextBlock.Opacity = control.Opacity;
      control.UnitTextBlock.Visibility = control.ShowEngineerUnit;
      control.ValueTextBlock.HorizontalAlignment = control.AlignmentInfo.ValueHorizontalAlignment;
      control.ValueTextBlock.TextAlignment = control.AlignmentInfo.ValueTextAlignment;
      control.UnitTextBlock.HorizontalAlignment = control.AlignmentInfo.UnitHorizontalAlignment;
      control.UnitTextBlock.TextAlignment = control.AlignmentInfo.UnitTextAlignment;
      control.UnitTextBlock.Foreground = control.EngineerUnitColor;
      control.UnitTextBlock.Text = control.UnitDisplayText;
      control.ValueTextBlock.Foreground = control.Foreground;
      control.ValueTextBlock.Text = control.ValueDisplayText;
    }
  }
}
