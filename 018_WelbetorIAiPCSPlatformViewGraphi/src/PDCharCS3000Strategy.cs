/*
 * Implements the CS3000 behaviour that a ProcessDataCharacter owner delegates to: it coerces
 * limits, alignment and display text, sizes the owner from its text, picks which engineering info
 * to request, and mirrors property changes onto the owner's TextBlock when a control template is
 * used. The three text coercers share state through the owner's CompiledDisplayText. Value text is
 * padded to the design-time width. Unit coercion then appends the unit, or leaves only the value.
 * CompiledDisplayText coercion trims the padding for center alignment.
 * UpdateControlSizeBySingleTextBlock measures that compiled text and resizes the owner, moving
 * Canvas.Left to keep right or center anchoring.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls
{
    /// <summary> DotMatrix(CS3000) </summary>
    public class PDCharCS3000Strategy : PDCharStrategy
    {
        /// <summary> 高機能寄せ識別用FeachureType </summary>
        private const string contextName = "CS3000";
        /// <summary> 半角スペース </summary>
        private const string singleSpace = " ";

        /// <summary>
        /// コンストラクタメソッド
        /// </summary>
        /// <param name="control">コントロール</param>
        public PDCharCS3000Strategy(ProcessDataCharacter control)
            : base(control)
        {
            // TrailingZeros is forced on here and again after SetEngineeringTagList, so this
            // strategy always shows trailing zeros.
            control.TrailingZeros = true;

            // 設定値取得用クラスを生成時にセット(isAdvancedAlignment = false)
            this.configValueSet = new PDCharConfigValueSet(false);
        }

        #region 独自処理
        /// <summary>
        /// コンテキスト取得
        /// </summary>
        protected override string GetContextName()
        {
            return contextName;
        }
        #endregion
        #region tag change event
        /// <summary> High Limit onCoerce </summary>
        /// <param name="value">input value</param>
        /// <returns>output value</returns>
        internal override double CoerceHightLimit(Double value)
        {
            // The high limit is clamped up to the current LowLimit so the pair never inverts. With
            // LowLimit 10, a value of 5 becomes 10 and 20 stays 20. A null LowLimit means no
            // clamping.
            double tmpCoerced = value;
            if (this.OwnerObject.LowLimit != null)
            {
                double lowLimit = (double)this.OwnerObject.LowLimit;
                // NaN on either side skips clamping and passes the value through unchanged.
                if (double.IsNaN(tmpCoerced) || double.IsNaN(lowLimit)) { return tmpCoerced; }
                if (tmpCoerced < lowLimit) { tmpCoerced = lowLimit; }
            }
            return tmpCoerced;
        }

        /// <summary> Low Limit onCoerce </summary>
        /// <param name="value">input value</param>
        /// <returns>output value</returns>
        internal override double CoerceLowLimit(Double value)
        {
            // This mirrors CoerceHightLimit: the low limit is clamped down to HighLimit. With
            // HighLimit 100, a value of 150 becomes 100. A null HighLimit or NaN leaves the value
            // unchanged.
            double tmpCoerced = value;
            if (this.OwnerObject.HighLimit != null)
            {
                double highLimit = (double)this.OwnerObject.HighLimit;
                if (double.IsNaN(tmpCoerced) || double.IsNaN(highLimit)) { return tmpCoerced; }
                if (tmpCoerced > highLimit) { tmpCoerced = highLimit; }
            }
            return tmpCoerced;
        }

        /// <summary> Alignment onCoerce </summary>
        /// <param name="value">input value</param>
        /// <returns>output value</returns>
        internal override object CoerceAlignment(object value)
        {
            string alignment = (string)value;

            // If alignment was not explicitly specified, the CS3000 default is returned whatever
            // was assigned.
            if (this.OwnerObject.IsSpecifiedAlignment)
            {
                // Names already in the accepted alignment list pass through as given.
                if (IsContainSpecStringInArray(this.AlignmentTypes, alignment))
                {
                    return alignment;
                }

                // CS用に解釈する
                string upperAlignment = alignment.ToUpper();
                // Matching is case-insensitive because both sides are upper-cased. Advanced names
                // map to the nearest CS3000 names: CompactCenter to Center, RightTight to Right,
                // and LeftTight or Distributed to Left.
                if (upperAlignment == "CompactCenter".ToUpper())
                {
                    return "Center";
                }
                if (upperAlignment == "RightTight".ToUpper())
                {
                    return "Right";
                }
                if (upperAlignment == "LeftTight".ToUpper() || upperAlignment == "Distributed".ToUpper())
                {
                    return "Left";
                }

                // Any other name returns UnsetValue. In WPF coercion this rejects the new value
                // and keeps the previous alignment.
                return DependencyProperty.UnsetValue;
            }
            else
            {
                return Constants.DefaultCS3000Alignment;
            }
        }

        /// <summary> ValueDisplayText onCoerce</summary>
        /// <param name="value">source value</param>
        /// <returns>destination value</returns>
        internal override object CoerceValueDisplayText(object value)
        {
            string valueString = (string)value;
            // spaceValue is the number of spaces needed to pad the text to the design-time width.
            // For example, a design string "000.00" (6) and a value "12.5" (4) give 2. A negative
            // result means no padding.
            int spaceValue = 0;

            // A null value clears CompiledDisplayText and coerces to an empty string.
            if (valueString == null)
            {
                this.OwnerObject.CompiledDisplayText = string.Empty;
                return string.Empty;
            }

            // 右寄せ以外の場合の空白数量算出
            if (this.OwnerObject.ActualDisplayType == ActualDisplayType.DateTime)
            {
                // For DateTime with IsCountAsByte, the width is counted in encoded bytes rather
                // than characters. CalculateMoreValueLength can also shorten valueString in place.
                if (this.OwnerObject.IsCountAsByte)
                {
                    // 文字数擬似長さ計算
                    spaceValue = this.CalculateMoreValueLength(ref valueString);
                }
                else
                {
                    // 表示可能文字数と画面表示文字数の差を算出
                    spaceValue = this.OwnerObject.FormatInfo.DesignTimeDisplayString.Length - valueString.Length;
                }
            }
            else
            {
                // 表示可能文字数と画面表示文字数の差を算出
                spaceValue = this.OwnerObject.FormatInfo.DesignTimeDisplayString.Length - valueString.Length;
            }

            // 時刻文字列で左右余白がないとき余白分を追加
            if (this.OwnerObject.ActualDisplayType == ActualDisplayType.Time
                && DesignerProperties.GetIsInDesignMode(this.OwnerObject) == false)
            {
                // Outside the designer, a Time display gets two extra spaces of margin. In design
                // mode it does not.
                spaceValue += 2;
            }
            // 追加する文字数が１以上の時にスペースを付加する
            if (0 < spaceValue)
            {
                // For center alignment with empty text, a single space is returned instead of
                // padding. CompiledDisplayText is not updated on this path. Later coercers
                // recognise this " " and skip trimming it.
                if (this.OwnerObject.Alignment.ToUpper() == "Center".ToUpper() && valueString == string.Empty)
                {
                    // 中央寄せ文字列が未設定時は空白１
                    return singleSpace;
                }

                StringBuilder sb = new StringBuilder();
                // Explicit Right, or the default right alignment, puts the spaces in front: 2
                // spaces plus "12.5" gives "  12.5". Every other alignment pads after the text,
                // giving "12.5  ".
                if (this.OwnerObject.Alignment.ToUpper() == "Right".ToUpper() || IsUseDefaultRightAlignment())
                {
                    // 右寄せ
                    sb.Append(new string(' ', spaceValue));
                    sb.Append(valueString);
                }
                else
                {
                    // 右寄せ以外
                    sb.Append(valueString);
                    sb.Append(new string(' ', spaceValue));
                }
                valueString = sb.ToString();
            }
            // CompiledDisplayText
            this.OwnerObject.CompiledDisplayText = valueString + this.OwnerObject.UnitDisplayText;
            // CompiledDisplayText gets the padded value plus the current unit text. Only the
            // padded value becomes ValueDisplayText.
            return valueString;
        }

        /// <summary> 文字数比較・文字調整（CS3000専用）</summary>
        /// <param name="data">判断文字列</param>
        private int CalculateMoreValueLength(ref string data)
        {
            // Code page 0 is the platform's default encoding, so byte counts, and therefore
            // padding and truncation, depend on the machine's settings.
            Encoding enc = System.Text.Encoding.GetEncoding(0);

            int componentLength = enc.GetByteCount(data);
            int designLength = this.OwnerObject.FormatInfo.DesignTimeDisplayString.Length;

            // If the byte length fits, the remaining bytes are returned as the padding count and
            // data is left unchanged.
            if (designLength >= componentLength)
            {
                return designLength - componentLength;
            }
            else
            {
                // デザイン時の長さが、実際の長さより短かった場合、データ側の文字数を削る
                int charByteCount = 0; //データ文字数がデザイン時最大長を超える直前までの長さ
                StringBuilder sb = new StringBuilder(string.Empty, designLength);
                char[] character = new char[1];

                // Otherwise characters are kept one at a time until the next would exceed
                // designLength bytes. For example, with designLength 5 and data of two 1-byte
                // characters followed by two 2-byte characters: three characters use 4 bytes, and
                // the fourth would make 6. So data keeps three characters and 1 is returned.
                for (int i = 0; i < data.Length; i++)
                {
                    character[0] = data[i];

                    int thisByteCount = enc.GetByteCount(character);
                    charByteCount += thisByteCount;

                    if (charByteCount <= designLength)
                    {
                        sb.Append(character);
                    }
                    else
                    {
                        // Subtracting the rejected character's bytes leaves charByteCount equal to
                        // the bytes actually kept, so the returned padding is based only on
                        // appended text.
                        charByteCount -= thisByteCount; //合計文字数が計測不能になるので元に戻す
                        break;
                    }
                }
                data = sb.ToString();
                return designLength - charByteCount;
            }
        }

        /// <summary>
        /// 右寄せ以外に関する処理
        /// </summary>
        private bool IsUseDefaultRightAlignment()
        {
            // Default right alignment applies only when alignment was not specified and the
            // display is not DateTime. An unspecified DateTime is therefore padded on the right,
            // so its text sits to the left.
            return (!this.OwnerObject.IsSpecifiedAlignment)
                && this.OwnerObject.ActualDisplayType != ActualDisplayType.DateTime;
        }

        /// <summary> UnitDisplayText onCoerce</summary>
        /// <param name="value">source value</param>
        /// <returns>destination value</returns>
        internal override object CoerceUnitDisplayText(object value)
        {
            string unitString = (string)value;

            // With no value text nothing is compiled, and the unit passes through unchanged.
            if (this.OwnerObject.ValueDisplayText != null)
            {
                // With no unit, or with unit display off, the compiled text is just the value
                // text, and UnitDisplayText coerces to empty.
                if (string.IsNullOrEmpty(unitString) || (this.OwnerObject.ShowEngineerUnit != PDCharacterEngineer.ON))
                {
                    // 中央寄せ時は前後の空白を除く
                    if (this.OwnerObject.Alignment.ToUpper() == "Center".ToUpper()
                        && this.OwnerObject.ValueDisplayText != " ")
                    {
                        // Center alignment trims the padding from the value. The single-space
                        // placeholder for empty center text is kept, so the compiled text is not
                        // empty.
                        this.OwnerObject.CompiledDisplayText = this.OwnerObject.ValueDisplayText.Trim();
                    }
                    else
                    {
                        this.OwnerObject.CompiledDisplayText = this.OwnerObject.ValueDisplayText;
                    }

                    return string.Empty;
                }
                else
                {
                    // 単位の長さが最大長を超えないようにする
                    unitString = unitString.Length > Constants.MaxCS3000EngineerUnitLength
                                ? unitString.Substring(0, Constants.MaxCS3000EngineerUnitLength)
                                : unitString;

                    // 文字列結合
                    this.OwnerObject.CompiledDisplayText = this.OwnerObject.ValueDisplayText + unitString;
                }
            }
            // When the unit is shown, the returned unit is the truncated one (at most
            // MaxCS3000EngineerUnitLength characters). This keeps UnitDisplayText consistent with
            // the compiled text.
            return unitString;
        }

        /// <summary> CompiledDisplayText onCoerce</summary>
        /// <param name="value">source value</param>
        /// <returns>destination value</returns>
        internal override object CoerceCompiledDisplayText(object value)
        {
            string returnValue = value.ToString();
            // Center-aligned text is trimmed so the padding from CoerceValueDisplayText does not
            // shift the centered text. The " " placeholder and empty text are returned unchanged.
            if (this.OwnerObject.Alignment.ToUpper() == "Center".ToUpper()
                && !string.IsNullOrEmpty(returnValue) && this.OwnerObject.ValueDisplayText != " ")
            {
                return returnValue.Trim();
            }
            else
            {
                return returnValue;
            }
        }
        #endregion
        #region default
        /// <summary>
        /// 外観周りのプロパティが変更されたときの処理
        /// </summary>
        internal override void ControlAppearenceChangedCallback()
        {
            // The size is recalculated only when the owner has data, and the call goes through the
            // owner's Context.
            if (this.OwnerObject.HasData)
            {
                this.OwnerObject.Context.UpdateControlSizeBySingleTextBlock();
            }
        }
        
        /// <summary>
        /// 文字＋単位による再計算
        /// </summary>
        internal override void UpdateControlSizeByTwoTextBlock()
        {
            // This only clears the compiled text when the value text is empty. No size calculation
            // happens here.
            if (this.OwnerObject.ValueDisplayText == string.Empty)
            {
                this.OwnerObject.CompiledDisplayText = string.Empty;
            }
        }

        /// <summary>
        /// ValueDisplay, UnitDisplayで寸法変更時の処理
        /// </summary>
        internal override void UpdateControlSizeBySingleTextBlock()
        {
            // Without FormatInfo or compiled text there is nothing to measure, so the size stays
            // as it is.
            if (this.OwnerObject.FormatInfo == null || this.OwnerObject.CompiledDisplayText == null)
            {
                return;
            }

            double currentWidth = this.OwnerObject.Width;
            double currentHeight = this.OwnerObject.Height;

            // Canvas.GetLeft returns NaN when Left was never set. The position arithmetic below
            // then also yields NaN.
            double currentLeft = Canvas.GetLeft(this.OwnerObject);

            double pdCharWidth;
            double pdCharHeight;
            double pdCharMargin;

            // The measured string replaces a trailing digit with "X", so the width does not jitter
            // as the last digit changes.
            string fixedSize = this.MakeStringToFixSize();

            // 表示
            PDCharStrategy.CalculateFormatTextSize(
                                 this.OwnerObject.FontSize,
                                 this.OwnerObject.FontFamily,
                                 this.OwnerObject.FontStyle,
                                 this.OwnerObject.FontWeight,
                                 this.OwnerObject.FlowDirection,
                                 fixedSize,
                                 out pdCharWidth,
                                 out pdCharMargin,
                                 out pdCharHeight);

            // 高さが最小を下回る場合、最小値を採用
            pdCharHeight = Math.Max(pdCharHeight, Constants.MinSize);

            // The flag is set before Width is assigned and is not cleared in this method. Width is
            // floored at MinSize, but the position shift below uses the unfloored pdCharWidth.
            if (currentWidth != pdCharWidth)
            {
                this.IsCalculatedWidthChanging = true;
                // Width
                this.OwnerObject.Width = Math.Max(pdCharWidth, Constants.MinSize);
                //　コンポーネント初期化後のみ基準点を変更
                if (!(DesignerProperties.GetIsInDesignMode(this.OwnerObject)) && this.OwnerObject.IsInitialized)
                {
                    // A width at or below MinSize counts as 0, so a control that never had a real
                    // size shifts by the whole new width.
                    if (currentWidth <= Constants.MinSize)
                    {
                        currentWidth = 0;
                    }
                    string alignment = (this.OwnerObject.Alignment).ToUpper();
                    // Only an explicitly specified Right or Center moves the left edge. For Right
                    // with width 80 changing to 100 and Left at 200, Left becomes 180, so the
                    // right edge stays at 280. For Center, Left becomes 190. Other alignments keep
                    // Left, so the control grows rightward.
                    if (this.OwnerObject.IsSpecifiedAlignment)
                    {
                        if (alignment == "Right".ToUpper())
                        {
                            // 右端を変更
                            Canvas.SetLeft(this.OwnerObject, currentWidth - pdCharWidth + currentLeft);
                        }
                        if (alignment == "Center".ToUpper())
                        {
                            // 基準変更前と変更後の差分から計算
                            Canvas.SetLeft(this.OwnerObject, (currentWidth - pdCharWidth) / 2 + currentLeft);
                        }
                    }
                }
            }
            if (currentHeight != pdCharHeight)
            {
                // The height was already floored at MinSize above. It is assigned only when it
                // differs from the current height.
                this.IsCalculatedHeightChanging = true;
                // Height
                this.OwnerObject.Height = pdCharHeight;
            }
        }

        /// <summary>
        /// 表示文字列欄の長さを固定化処理用文字列取得(CS用)
        /// </summary>
        /// <returns>固定文字列</returns>
        private string MakeStringToFixSize()
        {
            StringBuilder stringBuilder = new StringBuilder();
            string baseString = this.OwnerObject.CompiledDisplayText;

            // Null or empty compiled text is returned as is.
            if (!string.IsNullOrEmpty(this.OwnerObject.CompiledDisplayText))
            {
                int outputLength = this.OwnerObject.CompiledDisplayText.Length;
                char lastCharacter = this.OwnerObject.CompiledDisplayText[outputLength - 1];

                // Only a digit in the last position is replaced. Text ending in a unit letter or a
                // space is measured unchanged. For example, "12.5" is measured as "12.X".
                if (lastCharacter >= '0' && lastCharacter <= '9')
                {
                    string laterChara = "X";

                    // 幅固定(最終文字を数値としての最大値幅にする)
                    stringBuilder.Append(this.OwnerObject.CompiledDisplayText.Substring(0, outputLength - 1));
                    stringBuilder.Append(laterChara);

                    baseString = stringBuilder.ToString();
                }
            }
            return baseString;
        }
        #endregion
        #region engineering service

        /// <summary> Set EngineerUnit infomation</summary>
        /// <param name="engineerUnitString">source value</param>
        internal override void SetEngineeringUnitInfo(String engineerUnitString)
        {
            // EngineerUnitLength is at least 1, even for an empty unit string.
            this.OwnerObject.EngineerUnitLength = Math.Max(engineerUnitString.Length, 1);
            this.OwnerObject.EngineerUnit = engineerUnitString;
        }

        /// <summary>
        /// Set Request EngineeringInfo List
        /// </summary>
        internal override String[] GetEngineerInfoRequestList()
        {
            // Design and Normal request units only when the unit is shown, Digital the units and
            // limits, Item the item names; any other display type gets an empty array.
            switch (this.OwnerObject.DisplayType)
            {
                case DisplayType.Design:
                case DisplayType.Normal:
                    // UnitオプションがShowの時
                    if (this.OwnerObject.ShowEngineerUnit == PDCharacterEngineer.ON)
                    {
                        return EngineerUnitNameList;
                    }
                    break;
                case DisplayType.Digital:
                    return EngineerUnitAndLimtNameList;
                case DisplayType.Item:
                    return ItemNameList;
            }
            return new String[0];
        }


        /// <summary>
        /// Method of Acquisition from EngineeringService
        /// </summary>
        public override void SetEngineeringInfo(Hashtable EngineeringInfolist)
        {
            this.SetControlEngineeringInfo(EngineeringInfolist);
            this.SetEngineeringUnitInfo(EngineeringInfolist);
        }
        #endregion

        /// <summary> ExpandTagList set </summary>
        /// <param name="itemDisplayType"></param>
        /// <param name="dispForm"></param>
        internal override void SetEngineeringTagList(
                    ActualDisplayType itemDisplayType,
                    byte dispForm,
                    Hashtable EngineeringInfolist)
        {
            // CS3000用 TrailingZerosはTrue固定
            this.SetTagList(itemDisplayType, dispForm, EngineeringInfolist);
            // Setting this after SetTagList overrides whatever SetTagList assigned to
            // TrailingZeros.
            this.OwnerObject.TrailingZeros = true;
        }

        /// <summary>
        /// isCountAsByte validate
        /// </summary>
        /// <param name="value">input value</param>
        /// <returns>output value</returns>
        public override bool ValidateIsCountAsByte(bool value)
        {
            // IsCountAsByte is kept only for the DateTime and Item display types. For every other
            // type it is coerced to false.
            if (this.OwnerObject.DisplayType != DisplayType.DateTime &&
                this.OwnerObject.DisplayType != DisplayType.Item)
            {
                return false;
            }
            else
            {
                return value;
            }
        }

        #region templates
        /// <summary> ControlTemplateを使用している場合のSizeInfoPropertyの変更処理 </summary>
        /// <param name="d">プロパティの変更が発生した DependencyObject</param>
        /// <param name="e">プロパティの変更に関する情報</param>
        internal override void SizeInfoPropertyChanged_ControlTemplate(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // NOP
        }

        /// <summary> ControlTemplateを使用している場合のControlWidth変更処理 </summary>
        /// <param name="d">プロパティの変更が発生した DependencyObject</param>
        /// <param name="e">プロパティの変更に関する情報</param>
        internal override void ControlWidthChanged_ControlTemplate(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ProcessDataCharacter pdChar = d as ProcessDataCharacter;

            // 念のためnullチェックをしているが、pdCharにnullは入らない
            if (pdChar != null)
            {
                // Before the owner is initialized, changes are not mirrored.
                // OverallUpdate_ControlTemplate copies every mirrored value in one pass instead.
                if (pdChar.IsInitialized)
                {
                    double control = (double)e.NewValue;

                    pdChar.TextBlock.Width = control;
                }
            }
        }

        /// <summary> ControlTemplateを使用している場合のControlHeight変更処理 </summary>
        /// <param name="d">プロパティの変更が発生した DependencyObject</param>
        /// <param name="e">プロパティの変更に関する情報</param>
        internal override void ControlHeightChanged_ControlTemplate(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ProcessDataCharacter pdChar = d as ProcessDataCharacter;

            // 念のためnullチェックをしているが、pdCharにnullは入らない
            if (pdChar != null)
            {
                if (pdChar.IsInitialized)
                {
                    double control = (double)e.NewValue;

                    pdChar.TextBlock.Height = control;
                }
            }
        }

        /// <summary> ControlTemplateを使用している場合のBackground変更処理 </summary>
        /// <param name="d">プロパティの変更が発生した DependencyObject</param>
        /// <param name="e">プロパティの変更に関する情報</param>
        internal override void BackgroundPropertyChanged_ControlTemplate(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ProcessDataCharacter pdChar = d as ProcessDataCharacter;

            // 念のためnullチェックをしているが、pdCharにnullは入らない
            if (pdChar != null)
            {
                if (pdChar.IsInitialized)
                {
                    // A value that is not a Brush, including null, becomes a null background.
                    Brush background = e.NewValue as Brush;

                    pdChar.TextBlock.Background = background;
                }
            }
        }

        /// <summary> ControlTemplateを使用している場合のControlTextDecorations変更処理 </summary>
        /// <param name="d">プロパティの変更が発生した DependencyObject</param>
        /// <param name="e">プロパティの変更に関する情報</param>
        internal override void TextDecorationsPropertyChanged_ControlTemplate(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ProcessDataCharacter pdChar = d as ProcessDataCharacter;

            // 念のためnullチェックをしているが、pdCharにnullは入らない
            if (pdChar != null)
            {
                if (pdChar.IsInitialized)
                {
                    TextDecorationCollection ativeControl = e.NewValue as TextDecorationCollection;

                    pdChar.TextBlock.TextDecorations = ativeControl;
                }
            }
        }

        /// <summary> ControlTemplateを使用している場合のOpacity変更処理 </summary>
        /// <param name="d">プロパティの変更が発生した DependencyObject</param>
        /// <param name="e">プロパティの変更に関する情報</param>
        internal override void OpacityPropertyChanged_ControlTemplate(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ProcessDataCharacter pdChar = d as ProcessDataCharacter;

            // 念のためnullチェックをしているが、pdCharにnullは入らない
            if (pdChar != null)
            {
                if (pdChar.IsInitialized)
                {
                    double opacity = (double)e.NewValue;

                    // Opacityを変更 
                    pdChar.TextBlock.Opacity = opacity;
                }
            }
        }

        /// <summary> ControlTemplateを使用している場合のShowEngineerUnit変更処理 </summary>
        /// <param name="d">プロパティの変更が発生した DependencyObject</param>
        /// <param name="args">プロパティの変更に関する情報</param>
        internal override void ControlShowEngineerUnitChanged_ControlTemplate(DependencyObject d, DependencyPropertyChangedEventArgs args)
        {
            // NOP
        }

        /// <summary> ControlTemplateを使用している場合のサイズ情報プロパティの変更時の通知処理 </summary>
        /// <param name="d">プロパティの変更が発生した DependencyObject</param>
        /// <param name="args">プロパティの変更に関する情報</param>
        internal override void AlignmentInfoPropertyChanged_ControlTemplate(DependencyObject d, DependencyPropertyChangedEventArgs args)
        {
            // NOP
        }

        /// <summary> ControlTemplateを使用している場合のControlEngineerUnitColor変更処理 </summary>
        internal override void EngineerUnitColorPropertyChanged_ControlTemplate(DependencyObject d, DependencyPropertyChangedEventArgs args)
        {
            // NOP
        }

        /// <summary> ControlTemplateを使用している場合のControlUnitDisplayText変更処理 </summary>
        internal override void ControlUnitDisplayTextChanged_ControlTemplate(DependencyObject d, DependencyPropertyChangedEventArgs args)
        {
            // NOP
        }

        /// <summary> ControlTemplateを使用している場合のControlForeground変更処理 </summary>
        /// <param name="d">プロパティの変更が発生した DependencyObject</param>
        /// <param name="e">プロパティの変更に関する情報</param>
        internal override void ForegroundPropertyChanged_ControlTemplate(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ProcessDataCharacter pdChar = d as ProcessDataCharacter;

            // 念のためnullチェックをしているが、pdCharにnullは入らない
            if (pdChar != null)
            {
                if (pdChar.IsInitialized)
                {
                    // As with Background, a value that is not a Brush becomes null.
                    Brush foreground = e.NewValue as Brush;

                    pdChar.TextBlock.Foreground = foreground;
                }
            }
        }

        /// <summary> ControlTemplateを使用している場合のControlValueDisplayText変更処理 </summary>
        /// <param name="d">プロパティの変更が発生した DependencyObject</param>
        /// <param name="args">プロパティの変更に関する情報</param>
        internal override void ControlValueDisplayTextChanged_ControlTemplate(DependencyObject d, DependencyPropertyChangedEventArgs args)
        {
            // NOP
        }

        /// <summary> ControlTemplateを使用している場合のControlCompiledDisplayText変更処理 </summary>
        /// <param name="d">プロパティの変更が発生した DependencyObject</param>
        /// <param name="e">プロパティの変更に関する情報</param>
        internal override void ControlCompiledDisplayTextChanged_ControlTemplate(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ProcessDataCharacter pdChar = d as ProcessDataCharacter;

            // 念のためnullチェックをしているが、pdCharにnullは入らない
            if (pdChar != null)
            {
                if (pdChar.IsInitialized)
                {
                    string displayText = e.NewValue as string;

                    // Unlike the other mirror handlers, this one checks TextBlock for null before
                    // writing to it.
                    if (pdChar.TextBlock != null)
                    {
                        pdChar.TextBlock.Text = displayText;
                    }
                }
            }
        }

        /// <summary> ControlTemplateを使用している場合に全体更新する </summary>
        internal override void OverallUpdate_ControlTemplate(DependencyObject d)
        {
            ProcessDataCharacter pdChar = d as ProcessDataCharacter;

            // 念のためnullチェックをしているが、pdCharにnullは入らない
            if (pdChar != null)
            {
                // This does not check IsInitialized. It copies size, brushes, decorations and
                // opacity, and uses the compiled text, not the value text, as the TextBlock text.
                pdChar.TextBlock.Width = pdChar.Width;
                pdChar.TextBlock.Height = pdChar.Height;
                pdChar.TextBlock.Background = pdChar.Background;
                pdChar.TextBlock.TextDecorations = pdChar.TextDecorations;
                pdChar.TextBlock.Opacity = pdChar.Opacity;

                pdChar.TextBlock.Foreground = pdChar.Foreground;
                pdChar.TextBlock.Text = pdChar.CompiledDisplayText;
            }
        }
        #endregion
    }
}
