/*
 * Supplies the per-variant settings used by the dot-matrix character control. Every property
 * returns the IPCS constant when built with advanced alignment and the CS3000 constant otherwise.
 * The only constructor fixes that choice, so an instance never switches variants.
 * PDCharCS3000Strategy builds one with false, which selects the CS3000 limits, lengths, defaults,
 * formats and alignment list.
 */
using System;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls
{
    /// <summary>
    /// DotMatrix共通設定値取得クラス
    /// </summary>
    public class PDCharConfigValueSet
    {
        /// <summary>
        /// UPRVer3を示す
        /// </summary>
        internal bool IsAdvancedAlignment
        {
            // This exposes the flag read-only; it cannot be changed after construction.
            get { return isAdvancedAlignment; }
        }

        #region internal property
        /// <summary>設定値取得：デフォルト上限値</summary>
        internal double DefaultHighLimit
        {
            get { return isAdvancedAlignment ? Constants.DefaultIPCSHighLimit : Constants.DefaultCS3000HighLimit; }
        }
        /// <summary>設定値取得：デフォルト下限値</summary>
        internal double DefaultLowLimit
        {
            get { return isAdvancedAlignment ? Constants.DefaultIPCSLowLimit : Constants.DefaultCS3000LowLimit; }
        }
        /// <summary>設定値取得：デフォルト値寄せ</summary>
        internal string DefaultAlignment
        {
            get { return isAdvancedAlignment ? Constants.DefaultIPCSAlignment : Constants.DefaultCS3000Alignment; }
        }
        /// <summary>設定値取得：文字列最大長（バイト指定）</summary>
        internal int MaxStringLength
        {
            // This length is counted in bytes, matching the byte-based counting used when
            // IsCountAsByte is on.
            get { return isAdvancedAlignment ? Constants.MaxIPCSStringLength : Constants.MaxCS3000StringLength; }
        }
        /// <summary>設定値取得：日付時刻最大長</summary>
        internal int MaxDateTimeLength
        {
            get { return isAdvancedAlignment ? Constants.MaxIPCSDateTimeLength : Constants.MaxCS3000DateTimeLength; }
        }
        /// <summary>設定値取得：工学単位最大長</summary>
        internal int MaxEngineerUnitLength
        {
            get { return isAdvancedAlignment ? Constants.MaxIPCSEngineerUnitLength : Constants.MaxCS3000EngineerUnitLength; }
        }
        /// <summary>設定値取得：日付時刻デフォルト値</summary>
        internal DateTime DefaultDateTimeValue
        {
            get { return isAdvancedAlignment ? Constants.DefaultIPCSDateTimeValue : Constants.DefaultCS3000DateTimeValue; }
        }
        /// <summary>  設定値取得：文字列デフォルト値</summary>
        internal string DefaultStringValue
        {
            get { return isAdvancedAlignment ? Constants.DefaultIPCSStringValue : Constants.DefaultCS3000StringValue; }
        }
        /// <summary>  設定値取得：数値デフォルト値</summary>
        internal double DefaultNumericValue
        {
            get { return isAdvancedAlignment ? Constants.DefaultIPCSNumericValue : Constants.DefaultCS3000NumericValue; }
        }

        /// <summary>  設定値取得：文字デフォルト</summary>
        internal double MaxFontSize
        {
            get { return isAdvancedAlignment ? Constants.MaxIPCSFontSize : Constants.MaxCS3000FontSize; }
        }

        /// <summary>  設定値取得：システムデフォルト日付フォーマット</summary>
        internal string DefaultDateFormat
        {
            get { return isAdvancedAlignment ? Constants.SystemDefaultIPCSDateFormat : Constants.SystemDefaultCS3000DateFormat; }
        }

        /// <summary>  設定値取得：システムデフォルト時刻フォーマット</summary>
        internal string DefaultTimeFormat
        {
            get { return isAdvancedAlignment ? Constants.SystemDefaultIPCSTimeFormat : Constants.SystemDefaultCS3000TimeFormat; }
        }

        /// <summary>  設定値取得：寄せ選択肢リスト</summary>
        internal string[] PDCharAlignmentTypes
        {
            get { return isAdvancedAlignment ? Constants.PDCharIPCSAlignmentTypes : Constants.PDCharCS3000AlignmentTypes; }
        }
        #endregion

        /// <summary> UPRVer3の寄せ位置取得 </summary>
        internal string AlignmentTagListSetValue
        {
            // With advanced alignment the values are LeftTight and RightTight, otherwise Left and
            // Right. For the CS3000 strategy, CoerceAlignment maps LeftTight back to Left and
            // RightTight back to Right.
            get { return isAdvancedAlignment ? "LeftTight" : "Left"; }
        }

        /// <summary> 寄せ時の解除用文字取得 </summary>
        internal string AlignmentTagListUnSetValue
        {
            get { return isAdvancedAlignment ? "RightTight" : "Right"; }
        }

        /// <summary>高機能寄せを使用するかどうか</summary>
        private bool isAdvancedAlignment = true;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="isAdvancedAlignment">高機能寄せ(U-PR Ver3.00)</param>
        internal PDCharConfigValueSet(bool isAdvancedAlignment)
        {
            // The parameter shadows the field, so the explicit this is what stores it.
            this.isAdvancedAlignment = isAdvancedAlignment;
        }
    }
}
