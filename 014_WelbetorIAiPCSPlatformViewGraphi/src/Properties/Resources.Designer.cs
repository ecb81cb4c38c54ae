namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties {
    using System;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.7.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters")]
    [global::System.Reflection.ObfuscationAttribute(Exclude=true, ApplyToMembers=true)]
    public class Resources
    {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static object _internalSyncObject;
        
        private static global::System.Globalization.CultureInfo _resourceCulture;

        public Resources()
        {
        }
        
        public static object InternalSyncObject
        {
            get
            {
                if ((object.ReferenceEquals(_internalSyncObject, null)))
                {
                    global::System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }
                return _internalSyncObject;
            }
        }       
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((object.ReferenceEquals(_resourceManager, null)))
                {
                    global::System.Threading.Monitor.Enter(Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties.Resources.InternalSyncObject);
                    try
                    {
                        if ((object.ReferenceEquals(_resourceManager, null)))
                        {
                            global::System.Threading.Interlocked.Exchange(
                                ref _resourceManager, 
                                new global::System.Resources.ResourceManager("Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties.Resources", typeof(Resources).Assembly));
                        }
                    }
                    finally
                    {
                        global::System.Threading.Monitor.Exit(Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties.Resources.InternalSyncObject);
                    }
                }
                return _resourceManager;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return _resourceCulture;
            }
            set {
                _resourceCulture = value;
            }
        }

        public static string ArgumentIndexException {
            get {
                return ResourceManager.GetString("ArgumentIndexException", _resourceCulture);
            }
        }

        public static string ArgumentNullException_NullItemCollection {
            get {
                return ResourceManager.GetString("ArgumentNullException_NullItemCollection", _resourceCulture);
            }
        }

        public static string ArgumentNullException_NullProperty {
            get {
                return ResourceManager.GetString("ArgumentNullException_NullProperty", _resourceCulture);
            }
        }

        public static string ArgumentNumberOfButttonException {
            get {
                return ResourceManager.GetString("ArgumentNumberOfButttonException", _resourceCulture);
            }
        }

        public static string ArgumentOutOfRangeException_DependentvalueExceedRange {
            get {
                return ResourceManager.GetString("ArgumentOutOfRangeException_DependentvalueExceedRange", _resourceCulture);
            }
        }

        public static string ArgumentOutOfRangeException_ErrorPenToolContain {
            get {
                return ResourceManager.GetString("ArgumentOutOfRangeException_ErrorPenToolContain", _resourceCulture);
            }
        }

        public static string ArgumentOutOfRangeException_ExceedCollection {
            get {
                return ResourceManager.GetString("ArgumentOutOfRangeException_ExceedCollection", _resourceCulture);
            }
        }

        public static string ArgumentOutOfRangeException_ExceedControlArea {
            get {
                return ResourceManager.GetString("ArgumentOutOfRangeException_ExceedControlArea", _resourceCulture);
            }
        }

        public static string ArgumentOutOfRangeException_ExceedHighLimit {
            get {
                return ResourceManager.GetString("ArgumentOutOfRangeException_ExceedHighLimit", _resourceCulture);
            }
        }

        public static string ArgumentOutOfRangeException_ExceedLowLimit {
            get {
                return ResourceManager.GetString("ArgumentOutOfRangeException_ExceedLowLimit", _resourceCulture);
            }
        }

        public static string ArgumentOutOfRangeException_ExceedRange {
            get {
                return ResourceManager.GetString("ArgumentOutOfRangeException_ExceedRange", _resourceCulture);
            }
        }

        public static string ArgumentOutOfRangeException_ExceedRangeGeneric {
            get {
                return ResourceManager.GetString("ArgumentOutOfRangeException_ExceedRangeGeneric", _resourceCulture);
            }
        }

        public static string ArgumentOutOfRangeException_OutsideControlArea {
            get {
                return ResourceManager.GetString("ArgumentOutOfRangeException_OutsideControlArea", _resourceCulture);
            }
        }

        public static string ArgumentOutOfRangeException_PathShapeTooShort {
            get {
                return ResourceManager.GetString("ArgumentOutOfRangeException_PathShapeTooShort", _resourceCulture);
            }
        }

        public static string ArrowElementType_ArrowType1 {
            get {
                return ResourceManager.GetString("ArrowElementType_ArrowType1", _resourceCulture);
            }
        }

        public static string ArrowElementType_ArrowType10 {
            get {
                return ResourceManager.GetString("ArrowElementType_ArrowType10", _resourceCulture);
            }
        }

        public static string ArrowElementType_ArrowType11 {
            get {
                return ResourceManager.GetString("ArrowElementType_ArrowType11", _resourceCulture);
            }
        }

        public static string ArrowElementType_ArrowType12 {
            get {
                return ResourceManager.GetString("ArrowElementType_ArrowType12", _resourceCulture);
            }
        }

        public static string ArrowElementType_ArrowType13 {
            get {
                return ResourceManager.GetString("ArrowElementType_ArrowType13", _resourceCulture);
            }
        }

        public static string ArrowElementType_ArrowType2 {
            get {
                return ResourceManager.GetString("ArrowElementType_ArrowType2", _resourceCulture);
            }
        }

        public static string ArrowElementType_ArrowType3 {
            get {
                return ResourceManager.GetString("ArrowElementType_ArrowType3", _resourceCulture);
            }
        }

        public static string ArrowElementType_ArrowType4 {
            get {
                return ResourceManager.GetString("ArrowElementType_ArrowType4", _resourceCulture);
            }
        }

        public static string ArrowElementType_ArrowType5 {
            get {
                return ResourceManager.GetString("ArrowElementType_ArrowType5", _resourceCulture);
            }
        }

        public static string ArrowElementType_ArrowType6 {
            get {
                return ResourceManager.GetString("ArrowElementType_ArrowType6", _resourceCulture);
            }
        }

        public static string ArrowElementType_ArrowType7 {
            get {
                return ResourceManager.GetString("ArrowElementType_ArrowType7", _resourceCulture);
            }
        }

        public static string ArrowElementType_ArrowType8 {
            get {
                return ResourceManager.GetString("ArrowElementType_ArrowType8", _resourceCulture);
            }
        }

        public static string ArrowElementType_ArrowType9 {
            get {
                return ResourceManager.GetString("ArrowElementType_ArrowType9", _resourceCulture);
            }
        }

        public static string ArrowElementType_UserDefine {
            get {
                return ResourceManager.GetString("ArrowElementType_UserDefine", _resourceCulture);
            }
        }

        public static string ArrowHeadSize_Large {
            get {
                return ResourceManager.GetString("ArrowHeadSize_Large", _resourceCulture);
            }
        }

        public static string ArrowHeadSize_Medium {
            get {
                return ResourceManager.GetString("ArrowHeadSize_Medium", _resourceCulture);
            }
        }

        public static string ArrowHeadSize_Small {
            get {
                return ResourceManager.GetString("ArrowHeadSize_Small", _resourceCulture);
            }
        }

        public static string AxisInformation {
            get {
                return ResourceManager.GetString("AxisInformation", _resourceCulture);
            }
        }

        public static string AxisLabel {
            get {
                return ResourceManager.GetString("AxisLabel", _resourceCulture);
            }
        }

        public static string AxisLabelColor {
            get {
                return ResourceManager.GetString("AxisLabelColor", _resourceCulture);
            }
        }

        public static string AxisLabelFontFamily {
            get {
                return ResourceManager.GetString("AxisLabelFontFamily", _resourceCulture);
            }
        }

        public static string AxisLabelsInformation_CategoryLabel {
            get {
                return ResourceManager.GetString("AxisLabelsInformation_CategoryLabel", _resourceCulture);
            }
        }

        public static string AxisLabelsInformation_ValueLabel {
            get {
                return ResourceManager.GetString("AxisLabelsInformation_ValueLabel", _resourceCulture);
            }
        }

        public static string AxisLabelsInformation_XAxisLabel {
            get {
                return ResourceManager.GetString("AxisLabelsInformation_XAxisLabel", _resourceCulture);
            }
        }

        public static string AxisLabelsInformation_YAxisLabel {
            get {
                return ResourceManager.GetString("AxisLabelsInformation_YAxisLabel", _resourceCulture);
            }
        }

        public static string AxisStroke {
            get {
                return ResourceManager.GetString("AxisStroke", _resourceCulture);
            }
        }

        public static string AxisStyle {
            get {
                return ResourceManager.GetString("AxisStyle", _resourceCulture);
            }
        }

        public static string AxisTitle {
            get {
                return ResourceManager.GetString("AxisTitle", _resourceCulture);
            }
        }

        public static string AxisTitleColor {
            get {
                return ResourceManager.GetString("AxisTitleColor", _resourceCulture);
            }
        }

        public static string AxisTitleFontFamily {
            get {
                return ResourceManager.GetString("AxisTitleFontFamily", _resourceCulture);
            }
        }

        public static string Background {
            get {
                return ResourceManager.GetString("Background", _resourceCulture);
            }
        }

        public static string BarGraph {
            get {
                return ResourceManager.GetString("BarGraph", _resourceCulture);
            }
        }

        public static string BarType_CylinderBar {
            get {
                return ResourceManager.GetString("BarType_CylinderBar", _resourceCulture);
            }
        }

        public static string BarType_RectangleBar {
            get {
                return ResourceManager.GetString("BarType_RectangleBar", _resourceCulture);
            }
        }

        public static string BorderBrush {
            get {
                return ResourceManager.GetString("BorderBrush", _resourceCulture);
            }
        }

        public static string BorderColor {
            get {
                return ResourceManager.GetString("BorderColor", _resourceCulture);
            }
        }

        public static string BorderStyle {
            get {
                return ResourceManager.GetString("BorderStyle", _resourceCulture);
            }
        }

        public static string Color_AliceBlue {
            get {
                return ResourceManager.GetString("Color_AliceBlue", _resourceCulture);
            }
        }

        public static string Color_AntiqueWhite {
            get {
                return ResourceManager.GetString("Color_AntiqueWhite", _resourceCulture);
            }
        }

        public static string Color_Aqua {
            get {
                return ResourceManager.GetString("Color_Aqua", _resourceCulture);
            }
        }

        public static string Color_Aquamarine {
            get {
                return ResourceManager.GetString("Color_Aquamarine", _resourceCulture);
            }
        }

        public static string Color_Azure {
            get {
                return ResourceManager.GetString("Color_Azure", _resourceCulture);
            }
        }

        public static string Color_Beige {
            get {
                return ResourceManager.GetString("Color_Beige", _resourceCulture);
            }
        }

        public static string Color_Bisque {
            get {
                return ResourceManager.GetString("Color_Bisque", _resourceCulture);
            }
        }

        public static string Color_Black {
            get {
                return ResourceManager.GetString("Color_Black", _resourceCulture);
            }
        }

        public static string Color_BlanchedAlmond {
            get {
                return ResourceManager.GetString("Color_BlanchedAlmond", _resourceCulture);
            }
        }

        public static string Color_Blue {
            get {
                return ResourceManager.GetString("Color_Blue", _resourceCulture);
            }
        }

        public static string Color_BlueViolet {
            get {
                return ResourceManager.GetString("Color_BlueViolet", _resourceCulture);
            }
        }

        public static string Color_Brown {
            get {
                return ResourceManager.GetString("Color_Brown", _resourceCulture);
            }
        }

        public static string Color_BurlyWood {
            get {
                return ResourceManager.GetString("Color_BurlyWood", _resourceCulture);
            }
        }

        public static string Color_CadetBlue {
            get {
                return ResourceManager.GetString("Color_CadetBlue", _resourceCulture);
            }
        }

        public static string Color_Chartreuse {
            get {
                return ResourceManager.GetString("Color_Chartreuse", _resourceCulture);
            }
        }

        public static string Color_Chocolate {
            get {
                return ResourceManager.GetString("Color_Chocolate", _resourceCulture);
            }
        }

        public static string Color_Coral {
            get {
                return ResourceManager.GetString("Color_Coral", _resourceCulture);
            }
        }

        public static string Color_CornflowerBlue {
            get {
                return ResourceManager.GetString("Color_CornflowerBlue", _resourceCulture);
            }
        }

        public static string Color_Cornsilk {
            get {
                return ResourceManager.GetString("Color_Cornsilk", _resourceCulture);
            }
        }

        public static string Color_Crimson {
            get {
                return ResourceManager.GetString("Color_Crimson", _resourceCulture);
            }
        }

        public static string Color_Cyan {
            get {
                return ResourceManager.GetString("Color_Cyan", _resourceCulture);
            }
        }

        public static string Color_DarkBlue {
            get {
                return ResourceManager.GetString("Color_DarkBlue", _resourceCulture);
            }
        }

        public static string Color_DarkCyan {
            get {
                return ResourceManager.GetString("Color_DarkCyan", _resourceCulture);
            }
        }

        public static string Color_DarkGoldenrod {
            get {
                return ResourceManager.GetString("Color_DarkGoldenrod", _resourceCulture);
            }
        }

        public static string Color_DarkGray {
            get {
                return ResourceManager.GetString("Color_DarkGray", _resourceCulture);
            }
        }

        public static string Color_DarkGreen {
            get {
                return ResourceManager.GetString("Color_DarkGreen", _resourceCulture);
            }
        }

        public static string Color_DarkKhaki {
            get {
                return ResourceManager.GetString("Color_DarkKhaki", _resourceCulture);
            }
        }

        public static string Color_DarkMagenta {
            get {
                return ResourceManager.GetString("Color_DarkMagenta", _resourceCulture);
            }
        }

        public static string Color_DarkOliveGreen {
            get {
                return ResourceManager.GetString("Color_DarkOliveGreen", _resourceCulture);
            }
        }

        public static string Color_DarkOrange {
            get {
                return ResourceManager.GetString("Color_DarkOrange", _resourceCulture);
            }
        }

        public static string Color_DarkOrchid {
            get {
                return ResourceManager.GetString("Color_DarkOrchid", _resourceCulture);
            }
        }

        public static string Color_DarkRed {
            get {
                return ResourceManager.GetString("Color_DarkRed", _resourceCulture);
            }
        }

        public static string Color_DarkSalmon {
            get {
                return ResourceManager.GetString("Color_DarkSalmon", _resourceCulture);
            }
        }

        public static string Color_DarkSeaGreen {
            get {
                return ResourceManager.GetString("Color_DarkSeaGreen", _resourceCulture);
            }
        }

        public static string Color_DarkSlateBlue {
            get {
                return ResourceManager.GetString("Color_DarkSlateBlue", _resourceCulture);
            }
        }

        public static string Color_DarkSlateGray {
            get {
                return ResourceManager.GetString("Color_DarkSlateGray", _resourceCulture);
            }
        }

        public static string Color_DarkTurquoise {
            get {
                return ResourceManager.GetString("Color_DarkTurquoise", _resourceCulture);
            }
        }

        public static string Color_DarkViolet {
            get {
                return ResourceManager.GetString("Color_DarkViolet", _resourceCulture);
            }
        }

        public static string Color_DeepPink {
            get {
                return ResourceManager.GetString("Color_DeepPink", _resourceCulture);
            }
        }

        public static string Color_DeepSkyBlue {
            get {
                return ResourceManager.GetString("Color_DeepSkyBlue", _resourceCulture);
            }
        }

        public static string Color_DimGray {
            get {
                return ResourceManager.GetString("Color_DimGray", _resourceCulture);
            }
        }

        public static string Color_DodgerBlue {
            get {
                return ResourceManager.GetString("Color_DodgerBlue", _resourceCulture);
            }
        }

        public static string Color_Firebrick {
            get {
                return ResourceManager.GetString("Color_Firebrick", _resourceCulture);
            }
        }

        public static string Color_FloralWhite {
            get {
                return ResourceManager.GetString("Color_FloralWhite", _resourceCulture);
            }
        }

        public static string Color_ForestGreen {
            get {
                return ResourceManager.GetString("Color_ForestGreen", _resourceCulture);
            }
        }

        public static string Color_Fuchsia {
            get {
                return ResourceManager.GetString("Color_Fuchsia", _resourceCulture);
            }
        }

        public static string Color_Gainsboro {
            get {
                return ResourceManager.GetString("Color_Gainsboro", _resourceCulture);
            }
        }

        public static string Color_GhostWhite {
            get {
                return ResourceManager.GetString("Color_GhostWhite", _resourceCulture);
            }
        }

        public static string Color_Gold {
            get {
                return ResourceManager.GetString("Color_Gold", _resourceCulture);
            }
        }

        public static string Color_Goldenrod {
            get {
                return ResourceManager.GetString("Color_Goldenrod", _resourceCulture);
            }
        }

        public static string Color_Gray {
            get {
                return ResourceManager.GetString("Color_Gray", _resourceCulture);
            }
        }

        public static string Color_Green {
            get {
                return ResourceManager.GetString("Color_Green", _resourceCulture);
            }
        }

        public static string Color_GreenYellow {
            get {
                return ResourceManager.GetString("Color_GreenYellow", _resourceCulture);
            }
        }

        public static string Color_Honeydew {
            get {
                return ResourceManager.GetString("Color_Honeydew", _resourceCulture);
            }
        }

        public static string Color_HotPink {
            get {
                return ResourceManager.GetString("Color_HotPink", _resourceCulture);
            }
        }

        public static string Color_IndianRed {
            get {
                return ResourceManager.GetString("Color_IndianRed", _resourceCulture);
            }
        }

        public static string Color_Indigo {
            get {
                return ResourceManager.GetString("Color_Indigo", _resourceCulture);
            }
        }

        public static string Color_Ivory {
            get {
                return ResourceManager.GetString("Color_Ivory", _resourceCulture);
            }
        }

        public static string Color_Khaki {
            get {
                return ResourceManager.GetString("Color_Khaki", _resourceCulture);
            }
        }

        public static string Color_Lavender {
            get {
                return ResourceManager.GetString("Color_Lavender", _resourceCulture);
            }
        }

        public static string Color_LavenderBlush {
            get {
                return ResourceManager.GetString("Color_LavenderBlush", _resourceCulture);
            }
        }

        public static string Color_LawnGreen {
            get {
                return ResourceManager.GetString("Color_LawnGreen", _resourceCulture);
            }
        }

        public static string Color_LemonChiffon {
            get {
                return ResourceManager.GetString("Color_LemonChiffon", _resourceCulture);
            }
        }

        public static string Color_LightBlue {
            get {
                return ResourceManager.GetString("Color_LightBlue", _resourceCulture);
            }
        }

        public static string Color_LightCoral {
            get {
                return ResourceManager.GetString("Color_LightCoral", _resourceCulture);
            }
        }

        public static string Color_LightCyan {
            get {
                return ResourceManager.GetString("Color_LightCyan", _resourceCulture);
            }
        }

        public static string Color_LightGoldenrodYellow {
            get {
                return ResourceManager.GetString("Color_LightGoldenrodYellow", _resourceCulture);
            }
        }

        public static string Color_LightGray {
            get {
                return ResourceManager.GetString("Color_LightGray", _resourceCulture);
            }
        }

        public static string Color_LightGreen {
            get {
                return ResourceManager.GetString("Color_LightGreen", _resourceCulture);
            }
        }

        public static string Color_LightPink {
            get {
                return ResourceManager.GetString("Color_LightPink", _resourceCulture);
            }
        }

        public static string Color_LightSalmon {
            get {
                return ResourceManager.GetString("Color_LightSalmon", _resourceCulture);
            }
        }

        public static string Color_LightSeaGreen {
            get {
                return ResourceManager.GetString("Color_LightSeaGreen", _resourceCulture);
            }
        }

        public static string Color_LightSkyBlue {
            get {
                return ResourceManager.GetString("Color_LightSkyBlue", _resourceCulture);
            }
        }

        public static string Color_LightSlateGray {
            get {
                return ResourceManager.GetString("Color_LightSlateGray", _resourceCulture);
            }
        }

        public static string Color_LightSteelBlue {
            get {
                return ResourceManager.GetString("Color_LightSteelBlue", _resourceCulture);
            }
        }

        public static string Color_LightYellow {
            get {
                return ResourceManager.GetString("Color_LightYellow", _resourceCulture);
            }
        }

        public static string Color_Lime {
            get {
                return ResourceManager.GetString("Color_Lime", _resourceCulture);
            }
        }

        public static string Color_LimeGreen {
            get {
                return ResourceManager.GetString("Color_LimeGreen", _resourceCulture);
            }
        }

        public static string Color_LinearGradient {
            get {
                return ResourceManager.GetString("Color_LinearGradient", _resourceCulture);
            }
        }

        public static string Color_Linen {
            get {
                return ResourceManager.GetString("Color_Linen", _resourceCulture);
            }
        }

        public static string Color_Magenta {
            get {
                return ResourceManager.GetString("Color_Magenta", _resourceCulture);
            }
        }

        public static string Color_Maroon {
            get {
                return ResourceManager.GetString("Color_Maroon", _resourceCulture);
            }
        }

        public static string Color_MediumAquamarine {
            get {
                return ResourceManager.GetString("Color_MediumAquamarine", _resourceCulture);
            }
        }

        public static string Color_MediumBlue {
            get {
                return ResourceManager.GetString("Color_MediumBlue", _resourceCulture);
            }
        }

        public static string Color_MediumOrchid {
            get {
                return ResourceManager.GetString("Color_MediumOrchid", _resourceCulture);
            }
        }

        public static string Color_MediumPurple {
            get {
                return ResourceManager.GetString("Color_MediumPurple", _resourceCulture);
            }
        }

        public static string Color_MediumSeaGreen {
            get {
                return ResourceManager.GetString("Color_MediumSeaGreen", _resourceCulture);
            }
        }

        public static string Color_MediumSlateBlue {
            get {
                return ResourceManager.GetString("Color_MediumSlateBlue", _resourceCulture);
            }
        }

        public static string Color_MediumSpringGreen {
            get {
                return ResourceManager.GetString("Color_MediumSpringGreen", _resourceCulture);
            }
        }

        public static string Color_MediumTurquoise {
            get {
                return ResourceManager.GetString("Color_MediumTurquoise", _resourceCulture);
            }
        }

        public static string Color_MediumVioletRed {
            get {
                return ResourceManager.GetString("Color_MediumVioletRed", _resourceCulture);
            }
        }

        public static string Color_MidnightBlue {
            get {
                return ResourceManager.GetString("Color_MidnightBlue", _resourceCulture);
            }
        }

        public static string Color_MintCream {
            get {
                return ResourceManager.GetString("Color_MintCream", _resourceCulture);
            }
        }

        public static string Color_MistyRose {
            get {
                return ResourceManager.GetString("Color_MistyRose", _resourceCulture);
            }
        }

        public static string Color_Moccasin {
            get {
                return ResourceManager.GetString("Color_Moccasin", _resourceCulture);
            }
        }

        public static string Color_NavajoWhite {
            get {
                return ResourceManager.GetString("Color_NavajoWhite", _resourceCulture);
            }
        }

        public static string Color_Navy {
            get {
                return ResourceManager.GetString("Color_Navy", _resourceCulture);
            }
        }

        public static string Color_OldLace {
            get {
                return ResourceManager.GetString("Color_OldLace", _resourceCulture);
            }
        }

        public static string Color_Olive {
            get {
                return ResourceManager.GetString("Color_Olive", _resourceCulture);
            }
        }

        public static string Color_OliveDrab {
            get {
                return ResourceManager.GetString("Color_OliveDrab", _resourceCulture);
            }
        }

        public static string Color_Orange {
            get {
                return ResourceManager.GetString("Color_Orange", _resourceCulture);
            }
        }

        public static string Color_OrangeRed {
            get {
                return ResourceManager.GetString("Color_OrangeRed", _resourceCulture);
            }
        }

        public static string Color_Orchid {
            get {
                return ResourceManager.GetString("Color_Orchid", _resourceCulture);
            }
        }

        public static string Color_PaleGoldenrod {
            get {
                return ResourceManager.GetString("Color_PaleGoldenrod", _resourceCulture);
            }
        }

        public static string Color_PaleGreen {
            get {
                return ResourceManager.GetString("Color_PaleGreen", _resourceCulture);
            }
        }

        public static string Color_PaleTurquoise {
            get {
                return ResourceManager.GetString("Color_PaleTurquoise", _resourceCulture);
            }
        }

        public static string Color_PaleVioletRed {
            get {
                return ResourceManager.GetString("Color_PaleVioletRed", _resourceCulture);
            }
        }

        public static string Color_PapayaWhip {
            get {
                return ResourceManager.GetString("Color_PapayaWhip", _resourceCulture);
            }
        }

        public static string Color_PathGradient {
            get {
                return ResourceManager.GetString("Color_PathGradient", _resourceCulture);
            }
        }

        public static string Color_Pattern {
            get {
                return ResourceManager.GetString("Color_Pattern", _resourceCulture);
            }
        }

        public static string Color_PeachPuff {
            get {
                return ResourceManager.GetString("Color_PeachPuff", _resourceCulture);
            }
        }

        public static string Color_Peru {
            get {
                return ResourceManager.GetString("Color_Peru", _resourceCulture);
            }
        }

        public static string Color_Picture {
            get {
                return ResourceManager.GetString("Color_Picture", _resourceCulture);
            }
        }

        public static string Color_Pink {
            get {
                return ResourceManager.GetString("Color_Pink", _resourceCulture);
            }
        }

        public static string Color_Plum {
            get {
                return ResourceManager.GetString("Color_Plum", _resourceCulture);
            }
        }

        public static string Color_PowderBlue {
            get {
                return ResourceManager.GetString("Color_PowderBlue", _resourceCulture);
            }
        }

        public static string Color_Purple {
            get {
                return ResourceManager.GetString("Color_Purple", _resourceCulture);
            }
        }

        public static string Color_RadialGradient {
            get {
                return ResourceManager.GetString("Color_RadialGradient", _resourceCulture);
            }
        }

        public static string Color_Red {
            get {
                return ResourceManager.GetString("Color_Red", _resourceCulture);
            }
        }

        public static string Color_RosyBrown {
            get {
                return ResourceManager.GetString("Color_RosyBrown", _resourceCulture);
            }
        }

        public static string Color_RoyalBlue {
            get {
                return ResourceManager.GetString("Color_RoyalBlue", _resourceCulture);
            }
        }

        public static string Color_SaddleBrown {
            get {
                return ResourceManager.GetString("Color_SaddleBrown", _resourceCulture);
            }
        }

        public static string Color_Salmon {
            get {
                return ResourceManager.GetString("Color_Salmon", _resourceCulture);
            }
        }

        public static string Color_SandyBrown {
            get {
                return ResourceManager.GetString("Color_SandyBrown", _resourceCulture);
            }
        }

        public static string Color_SeaGreen {
            get {
                return ResourceManager.GetString("Color_SeaGreen", _resourceCulture);
            }
        }

        public static string Color_SeaShell {
            get {
                return ResourceManager.GetString("Color_SeaShell", _resourceCulture);
            }
        }

        public static string Color_Sienna {
            get {
                return ResourceManager.GetString("Color_Sienna", _resourceCulture);
            }
        }

        public static string Color_Silver {
            get {
                return ResourceManager.GetString("Color_Silver", _resourceCulture);
            }
        }

        public static string Color_SkyBlue {
            get {
                return ResourceManager.GetString("Color_SkyBlue", _resourceCulture);
            }
        }

        public static string Color_SlateBlue {
            get {
                return ResourceManager.GetString("Color_SlateBlue", _resourceCulture);
            }
        }

        public static string Color_SlateGray {
            get {
                return ResourceManager.GetString("Color_SlateGray", _resourceCulture);
            }
        }

        public static string Color_Snow {
            get {
                return ResourceManager.GetString("Color_Snow", _resourceCulture);
            }
        }

        public static string Color_SpringGreen {
            get {
                return ResourceManager.GetString("Color_SpringGreen", _resourceCulture);
            }
        }

        public static string Color_SteelBlue {
            get {
                return ResourceManager.GetString("Color_SteelBlue", _resourceCulture);
            }
        }

        public static string Color_Tan {
            get {
                return ResourceManager.GetString("Color_Tan", _resourceCulture);
            }
        }

        public static string Color_Teal {
            get {
                return ResourceManager.GetString("Color_Teal", _resourceCulture);
            }
        }

        public static string Color_Texture {
            get {
                return ResourceManager.GetString("Color_Texture", _resourceCulture);
            }
        }

        public static string Color_Thistle {
            get {
                return ResourceManager.GetString("Color_Thistle", _resourceCulture);
            }
        }

        public static string Color_Tomato {
            get {
                return ResourceManager.GetString("Color_Tomato", _resourceCulture);
            }
        }

        public static string Color_Transparent {
            get {
                return ResourceManager.GetString("Color_Transparent", _resourceCulture);
            }
        }

        public static string Color_Turquoise {
            get {
                return ResourceManager.GetString("Color_Turquoise", _resourceCulture);
            }
        }

        public static string Color_Violet {
            get {
                return ResourceManager.GetString("Color_Violet", _resourceCulture);
            }
        }

        public static string Color_Wheat {
            get {
                return ResourceManager.GetString("Color_Wheat", _resourceCulture);
            }
        }

        public static string Color_White {
            get {
                return ResourceManager.GetString("Color_White", _resourceCulture);
            }
        }

        public static string Color_WhiteSmoke {
            get {
                return ResourceManager.GetString("Color_WhiteSmoke", _resourceCulture);
            }
        }

        public static string Color_Yellow {
            get {
                return ResourceManager.GetString("Color_Yellow", _resourceCulture);
            }
        }

        public static string Color_YellowGreen {
            get {
                return ResourceManager.GetString("Color_YellowGreen", _resourceCulture);
            }
        }

        public static string ColorBrush {
            get {
                return ResourceManager.GetString("ColorBrush", _resourceCulture);
            }
        }

        public static string ConfigurationException_LoadFile {
            get {
                return ResourceManager.GetString("ConfigurationException_LoadFile", _resourceCulture);
            }
        }

        public static string DataArrow {
            get {
                return ResourceManager.GetString("DataArrow", _resourceCulture);
            }
        }

        public static string DataBar {
            get {
                return ResourceManager.GetString("DataBar", _resourceCulture);
            }
        }

        public static string DataCharacter {
            get {
                return ResourceManager.GetString("DataCharacter", _resourceCulture);
            }
        }

        public static string DimMarkerShape_Asterisk {
            get {
                return ResourceManager.GetString("DimMarkerShape_Asterisk", _resourceCulture);
            }
        }

        public static string DimMarkerShape_Circle {
            get {
                return ResourceManager.GetString("DimMarkerShape_Circle", _resourceCulture);
            }
        }

        public static string DimMarkerShape_Diamond {
            get {
                return ResourceManager.GetString("DimMarkerShape_Diamond", _resourceCulture);
            }
        }

        public static string DimMarkerShape_Dot {
            get {
                return ResourceManager.GetString("DimMarkerShape_Dot", _resourceCulture);
            }
        }

        public static string DimMarkerShape_Plus {
            get {
                return ResourceManager.GetString("DimMarkerShape_Plus", _resourceCulture);
            }
        }

        public static string DimMarkerShape_Square {
            get {
                return ResourceManager.GetString("DimMarkerShape_Square", _resourceCulture);
            }
        }

        public static string DimMarkerShape_Triangle {
            get {
                return ResourceManager.GetString("DimMarkerShape_Triangle", _resourceCulture);
            }
        }

        public static string DimMarkerShape_X {
            get {
                return ResourceManager.GetString("DimMarkerShape_X", _resourceCulture);
            }
        }

        public static string Direction_Down {
            get {
                return ResourceManager.GetString("Direction_Down", _resourceCulture);
            }
        }

        public static string Direction_Left {
            get {
                return ResourceManager.GetString("Direction_Left", _resourceCulture);
            }
        }

        public static string Direction_Right {
            get {
                return ResourceManager.GetString("Direction_Right", _resourceCulture);
            }
        }

        public static string Direction_Up {
            get {
                return ResourceManager.GetString("Direction_Up", _resourceCulture);
            }
        }

        public static string Display_BarStyle {
            get {
                return ResourceManager.GetString("Display_BarStyle", _resourceCulture);
            }
        }

        public static string Display_General {
            get {
                return ResourceManager.GetString("Display_General", _resourceCulture);
            }
        }

        public static string DisplayType_Date {
            get {
                return ResourceManager.GetString("DisplayType_Date", _resourceCulture);
            }
        }

        public static string DisplayType_Hexadecimal {
            get {
                return ResourceManager.GetString("DisplayType_Hexadecimal", _resourceCulture);
            }
        }

        public static string DisplayType_Numeric {
            get {
                return ResourceManager.GetString("DisplayType_Numeric", _resourceCulture);
            }
        }

        public static string DisplayType_Percentage {
            get {
                return ResourceManager.GetString("DisplayType_Percentage", _resourceCulture);
            }
        }

        public static string DisplayType_String {
            get {
                return ResourceManager.GetString("DisplayType_String", _resourceCulture);
            }
        }

        public static string DisplayType_TagList {
            get {
                return ResourceManager.GetString("DisplayType_TagList", _resourceCulture);
            }
        }

        public static string DisplayType_Time {
            get {
                return ResourceManager.GetString("DisplayType_Time", _resourceCulture);
            }
        }

        public static string EditPointContextMenuAdd {
            get {
                return ResourceManager.GetString("EditPointContextMenuAdd", _resourceCulture);
            }
        }

        public static string EditPointContextMenuDelete {
            get {
                return ResourceManager.GetString("EditPointContextMenuDelete", _resourceCulture);
            }
        }

        public static string EditPointContextMenuExitEdit {
            get {
                return ResourceManager.GetString("EditPointContextMenuExitEdit", _resourceCulture);
            }
        }

        public static string EditPointContextMenuMove {
            get {
                return ResourceManager.GetString("EditPointContextMenuMove", _resourceCulture);
            }
        }

        public static string EmptySeriesNameMessage {
            get {
                return ResourceManager.GetString("EmptySeriesNameMessage", _resourceCulture);
            }
        }

        public static string EngineerUnitColor {
            get {
                return ResourceManager.GetString("EngineerUnitColor", _resourceCulture);
            }
        }

        public static string ErrorMessageTitle {
            get {
                return ResourceManager.GetString("ErrorMessageTitle", _resourceCulture);
            }
        }

        public static string Fill {
            get {
                return ResourceManager.GetString("Fill", _resourceCulture);
            }
        }

        public static string FontFamily {
            get {
                return ResourceManager.GetString("FontFamily", _resourceCulture);
            }
        }

        public static string FontStyle_Bold {
            get {
                return ResourceManager.GetString("FontStyle_Bold", _resourceCulture);
            }
        }

        public static string FontStyle_BoldItalic {
            get {
                return ResourceManager.GetString("FontStyle_BoldItalic", _resourceCulture);
            }
        }

        public static string FontStyle_Italic {
            get {
                return ResourceManager.GetString("FontStyle_Italic", _resourceCulture);
            }
        }

        public static string FontStyle_Regular {
            get {
                return ResourceManager.GetString("FontStyle_Regular", _resourceCulture);
            }
        }

        public static string Foreground {
            get {
                return ResourceManager.GetString("Foreground", _resourceCulture);
            }
        }

        public static string ForegroundBorderBrush {
            get {
                return ResourceManager.GetString("ForegroundBorderBrush", _resourceCulture);
            }
        }

        public static string ForegroundBorderStyle {
            get {
                return ResourceManager.GetString("ForegroundBorderStyle", _resourceCulture);
            }
        }

        public static string GraphAreaBackground {
            get {
                return ResourceManager.GetString("GraphAreaBackground", _resourceCulture);
            }
        }

        public static string GraphControlElement_GraphArea {
            get {
                return ResourceManager.GetString("GraphControlElement_GraphArea", _resourceCulture);
            }
        }

        public static string GraphControlElement_Legend {
            get {
                return ResourceManager.GetString("GraphControlElement_Legend", _resourceCulture);
            }
        }

        public static string GraphControlElement_Text {
            get {
                return ResourceManager.GetString("GraphControlElement_Text", _resourceCulture);
            }
        }

        public static string GraphicPageException {
            get {
                return ResourceManager.GetString("GraphicPageException", _resourceCulture);
            }
        }

        public static string GridStroke {
            get {
                return ResourceManager.GetString("GridStroke", _resourceCulture);
            }
        }

        public static string GridStyle {
            get {
                return ResourceManager.GetString("GridStyle", _resourceCulture);
            }
        }

        public static string InvalidImageFileException {
            get {
                return ResourceManager.GetString("InvalidImageFileException", _resourceCulture);
            }
        }

        public static string InvalidOperationException_FailModify {
            get {
                return ResourceManager.GetString("InvalidOperationException_FailModify", _resourceCulture);
            }
        }

        public static string InvalidOperationException_InvalidControlType {
            get {
                return ResourceManager.GetString("InvalidOperationException_InvalidControlType", _resourceCulture);
            }
        }

        public static string IPCSTypeEditor_EditorDialogTitle {
            get {
                return ResourceManager.GetString("IPCSTypeEditor_EditorDialogTitle", _resourceCulture);
            }
        }

        public static string KeyNotFoundException_PropertyNotFound {
            get {
                return ResourceManager.GetString("KeyNotFoundException_PropertyNotFound", _resourceCulture);
            }
        }

        public static string LabelOrientation_Horizontal {
            get {
                return ResourceManager.GetString("LabelOrientation_Horizontal", _resourceCulture);
            }
        }

        public static string LabelOrientation_Vertical {
            get {
                return ResourceManager.GetString("LabelOrientation_Vertical", _resourceCulture);
            }
        }

        public static string LCategory_Axis {
            get {
                return ResourceManager.GetString("LCategory_Axis", _resourceCulture);
            }
        }

        public static string LCategory_ControlSpecific {
            get {
                return ResourceManager.GetString("LCategory_ControlSpecific", _resourceCulture);
            }
        }

        public static string LCategory_Data {
            get {
                return ResourceManager.GetString("LCategory_Data", _resourceCulture);
            }
        }

        public static string LCategory_GraphArea {
            get {
                return ResourceManager.GetString("LCategory_GraphArea", _resourceCulture);
            }
        }

        public static string LCategory_Grid {
            get {
                return ResourceManager.GetString("LCategory_Grid", _resourceCulture);
            }
        }

        public static string LCategory_Legend {
            get {
                return ResourceManager.GetString("LCategory_Legend", _resourceCulture);
            }
        }

        public static string LCategory_Text {
            get {
                return ResourceManager.GetString("LCategory_Text", _resourceCulture);
            }
        }

        public static string LDescription_BarType {
            get {
                return ResourceManager.GetString("LDescription_BarType", _resourceCulture);
            }
        }

        public static string LDescription_BaseLineVisibility {
            get {
                return ResourceManager.GetString("LDescription_BaseLineVisibility", _resourceCulture);
            }
        }

        public static string LDescription_CustomArrowImageUri {
            get {
                return ResourceManager.GetString("LDescription_CustomArrowImageUri", _resourceCulture);
            }
        }

        public static string LDescription_DisJoint {
            get {
                return ResourceManager.GetString("LDescription_DisJoint", _resourceCulture);
            }
        }

        public static string LDescription_DisplayType {
            get {
                return ResourceManager.GetString("LDescription_DisplayType", _resourceCulture);
            }
        }

        public static string LDescription_EngineerUnit {
            get {
                return ResourceManager.GetString("LDescription_EngineerUnit", _resourceCulture);
            }
        }

        public static string LDescription_GrowthDirection {
            get {
                return ResourceManager.GetString("LDescription_GrowthDirection", _resourceCulture);
            }
        }

        public static string LDescription_IsLargeArc {
            get {
                return ResourceManager.GetString("LDescription_IsLargeArc", _resourceCulture);
            }
        }

        public static string LDescription_LeadingZeros {
            get {
                return ResourceManager.GetString("LDescription_LeadingZeros", _resourceCulture);
            }
        }

        public static string LDescription_Length {
            get {
                return ResourceManager.GetString("LDescription_Length", _resourceCulture);
            }
        }

        public static string LDescription_MirroredArrowPosition {
            get {
                return ResourceManager.GetString("LDescription_MirroredArrowPosition", _resourceCulture);
            }
        }

        public static string LDescription_Points {
            get {
                return ResourceManager.GetString("LDescription_Points", _resourceCulture);
            }
        }

        public static string LDescription_ReferencePoint {
            get {
                return ResourceManager.GetString("LDescription_ReferencePoint", _resourceCulture);
            }
        }

        public static string LDescription_ShowGraphAreaOnly {
            get {
                return ResourceManager.GetString("LDescription_ShowGraphAreaOnly", _resourceCulture);
            }
        }

        public static string LDescription_SweepDirection {
            get {
                return ResourceManager.GetString("LDescription_SweepDirection", _resourceCulture);
            }
        }

        public static string LDescription_TrailingZeros {
            get {
                return ResourceManager.GetString("LDescription_TrailingZeros", _resourceCulture);
            }
        }

        public static string LDescription_Type {
            get {
                return ResourceManager.GetString("LDescription_Type", _resourceCulture);
            }
        }

        public static string LDescription_X1 {
            get {
                return ResourceManager.GetString("LDescription_X1", _resourceCulture);
            }
        }

        public static string LDescription_X2 {
            get {
                return ResourceManager.GetString("LDescription_X2", _resourceCulture);
            }
        }

        public static string LDescription_Y1 {
            get {
                return ResourceManager.GetString("LDescription_Y1", _resourceCulture);
            }
        }

        public static string LDescription_Y2 {
            get {
                return ResourceManager.GetString("LDescription_Y2", _resourceCulture);
            }
        }

        public static string LegendBackground {
            get {
                return ResourceManager.GetString("LegendBackground", _resourceCulture);
            }
        }

        public static string LegendBorderBrush {
            get {
                return ResourceManager.GetString("LegendBorderBrush", _resourceCulture);
            }
        }

        public static string LegendBorderStyle {
            get {
                return ResourceManager.GetString("LegendBorderStyle", _resourceCulture);
            }
        }

        public static string LegendFontFamily {
            get {
                return ResourceManager.GetString("LegendFontFamily", _resourceCulture);
            }
        }

        public static string LegendTextColor {
            get {
                return ResourceManager.GetString("LegendTextColor", _resourceCulture);
            }
        }

        public static string LineSegmentGraph {
            get {
                return ResourceManager.GetString("LineSegmentGraph", _resourceCulture);
            }
        }

        public static string LineStyle {
            get {
                return ResourceManager.GetString("LineStyle", _resourceCulture);
            }
        }

        public static string NumericUpDown_NonIntegerValue {
            get {
                return ResourceManager.GetString("NumericUpDown_NonIntegerValue", _resourceCulture);
            }
        }

        public static string PenToolFigureLimit {
            get {
                return ResourceManager.GetString("PenToolFigureLimit", _resourceCulture);
            }
        }

        public static string PenToolSegmentTypes {
            get {
                return ResourceManager.GetString("PenToolSegmentTypes", _resourceCulture);
            }
        }

        public static string ProcessDataArrow_BorderBrush {
            get {
                return ResourceManager.GetString("ProcessDataArrow_BorderBrush", _resourceCulture);
            }
        }

        public static string ProcessDataArrow_BorderStyle {
            get {
                return ResourceManager.GetString("ProcessDataArrow_BorderStyle", _resourceCulture);
            }
        }

        public static string ProcessDataArrow_Foreground {
            get {
                return ResourceManager.GetString("ProcessDataArrow_Foreground", _resourceCulture);
            }
        }

        public static string ProcessDataArrow_ForegroundBorderBrush {
            get {
                return ResourceManager.GetString("ProcessDataArrow_ForegroundBorderBrush", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_ActivateTagObject {
            get {
                return ResourceManager.GetString("PropertyPageLabel_ActivateTagObject", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Add {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Add", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Alignment {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Alignment", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Angle {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Angle", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Arc {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Arc", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_ArcSize {
            get {
                return ResourceManager.GetString("PropertyPageLabel_ArcSize", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Arrow {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Arrow", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_ArrowType {
            get {
                return ResourceManager.GetString("PropertyPageLabel_ArrowType", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_AttachGuard {
            get {
                return ResourceManager.GetString("PropertyPageLabel_AttachGuard", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Automatic {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Automatic", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Axis {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Axis", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_AxisInformation {
            get {
                return ResourceManager.GetString("PropertyPageLabel_AxisInformation", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_AxisType {
            get {
                return ResourceManager.GetString("PropertyPageLabel_AxisType", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_BackgroundColor {
            get {
                return ResourceManager.GetString("PropertyPageLabel_BackgroundColor", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_BackgroundTransparent {
            get {
                return ResourceManager.GetString("PropertyPageLabel_BackgroundTransparent", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_BarStyle {
            get {
                return ResourceManager.GetString("PropertyPageLabel_BarStyle", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_BarType {
            get {
                return ResourceManager.GetString("PropertyPageLabel_BarType", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_BaseLine {
            get {
                return ResourceManager.GetString("PropertyPageLabel_BaseLine", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_BorderItem {
            get {
                return ResourceManager.GetString("PropertyPageLabel_BorderItem", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Borders {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Borders", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Browse {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Browse", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Change {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Change", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Close {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Close", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Color {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Color", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Color1 {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Color1", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Color2 {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Color2", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Comment {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Comment", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Coordinates {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Coordinates", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_CustomArrow {
            get {
                return ResourceManager.GetString("PropertyPageLabel_CustomArrow", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_CustomArrowImageFileSize {
            get {
                return ResourceManager.GetString("PropertyPageLabel_CustomArrowImageFileSize", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_DateFormat {
            get {
                return ResourceManager.GetString("PropertyPageLabel_DateFormat", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_DecimalPlaces {
            get {
                return ResourceManager.GetString("PropertyPageLabel_DecimalPlaces", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Delete {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Delete", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Depth {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Depth", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Direction {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Direction", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Disjoint {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Disjoint", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Display {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Display", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_DisplayCursor {
            get {
                return ResourceManager.GetString("PropertyPageLabel_DisplayCursor", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_DisplayFormat {
            get {
                return ResourceManager.GetString("PropertyPageLabel_DisplayFormat", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_DisplayProperties {
            get {
                return ResourceManager.GetString("PropertyPageLabel_DisplayProperties", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_DisplayType {
            get {
                return ResourceManager.GetString("PropertyPageLabel_DisplayType", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_EditorStrikeout {
            get {
                return ResourceManager.GetString("PropertyPageLabel_EditorStrikeout", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_EditorUnderline {
            get {
                return ResourceManager.GetString("PropertyPageLabel_EditorUnderline", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Effects {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Effects", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_EnableBorders {
            get {
                return ResourceManager.GetString("PropertyPageLabel_EnableBorders", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Enabled {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Enabled", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_End {
            get {
                return ResourceManager.GetString("PropertyPageLabel_End", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_EndPoint {
            get {
                return ResourceManager.GetString("PropertyPageLabel_EndPoint", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_EngineerUnit {
            get {
                return ResourceManager.GetString("PropertyPageLabel_EngineerUnit", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_FileNotFound {
            get {
                return ResourceManager.GetString("PropertyPageLabel_FileNotFound", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Fill {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Fill", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_FillEffects {
            get {
                return ResourceManager.GetString("PropertyPageLabel_FillEffects", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Font {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Font", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_ForegroundColor {
            get {
                return ResourceManager.GetString("PropertyPageLabel_ForegroundColor", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_ForegroundTransparent {
            get {
                return ResourceManager.GetString("PropertyPageLabel_ForegroundTransparent", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_FormatGraph {
            get {
                return ResourceManager.GetString("PropertyPageLabel_FormatGraph", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Function {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Function", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_General {
            get {
                return ResourceManager.GetString("PropertyPageLabel_General", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_GeneralFont {
            get {
                return ResourceManager.GetString("PropertyPageLabel_GeneralFont", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Gradient {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Gradient", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_GraphColor {
            get {
                return ResourceManager.GetString("PropertyPageLabel_GraphColor", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_GraphStyle {
            get {
                return ResourceManager.GetString("PropertyPageLabel_GraphStyle", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_GraphTitle {
            get {
                return ResourceManager.GetString("PropertyPageLabel_GraphTitle", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_GridLabel {
            get {
                return ResourceManager.GetString("PropertyPageLabel_GridLabel", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_GridNo {
            get {
                return ResourceManager.GetString("PropertyPageLabel_GridNo", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_GroupRotation {
            get {
                return ResourceManager.GetString("PropertyPageLabel_GroupRotation", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_GroupSize {
            get {
                return ResourceManager.GetString("PropertyPageLabel_GroupSize", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_GrowthDirection {
            get {
                return ResourceManager.GetString("PropertyPageLabel_GrowthDirection", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Guard {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Guard", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_GuardReleaseTimeout {
            get {
                return ResourceManager.GetString("PropertyPageLabel_GuardReleaseTimeout", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Hairline {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Hairline", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Height {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Height", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Horizontal {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Horizontal", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Image {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Image", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_IsAdvancedAlignment {
            get {
                return ResourceManager.GetString("PropertyPageLabel_IsAdvancedAlignment", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_IsCountAsByte {
            get {
                return ResourceManager.GetString("PropertyPageLabel_IsCountAsByte", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_IsLargeArc {
            get {
                return ResourceManager.GetString("PropertyPageLabel_IsLargeArc", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Item {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Item", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Label {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Label", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_LabelOrientation {
            get {
                return ResourceManager.GetString("PropertyPageLabel_LabelOrientation", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Labels {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Labels", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_LabelTextString {
            get {
                return ResourceManager.GetString("PropertyPageLabel_LabelTextString", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_LeadingZeros {
            get {
                return ResourceManager.GetString("PropertyPageLabel_LeadingZeros", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Line {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Line", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_ListBoxGradient {
            get {
                return ResourceManager.GetString("PropertyPageLabel_ListBoxGradient", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_ListBoxPattern {
            get {
                return ResourceManager.GetString("PropertyPageLabel_ListBoxPattern", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_ListBoxPicture {
            get {
                return ResourceManager.GetString("PropertyPageLabel_ListBoxPicture", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_ListBoxTexture {
            get {
                return ResourceManager.GetString("PropertyPageLabel_ListBoxTexture", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_MainAxisAngle {
            get {
                return ResourceManager.GetString("PropertyPageLabel_MainAxisAngle", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Marker {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Marker", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_MirroredArrow {
            get {
                return ResourceManager.GetString("PropertyPageLabel_MirroredArrow", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_MoreColor {
            get {
                return ResourceManager.GetString("PropertyPageLabel_MoreColor", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_MoreFillEffect {
            get {
                return ResourceManager.GetString("PropertyPageLabel_MoreFillEffect", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Name {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Name", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_No {
            get {
                return ResourceManager.GetString("PropertyPageLabel_No", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Number {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Number", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_NumberOfDigits {
            get {
                return ResourceManager.GetString("PropertyPageLabel_NumberOfDigits", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_ObjectName {
            get {
                return ResourceManager.GetString("PropertyPageLabel_ObjectName", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Opacity {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Opacity", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Orientation {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Orientation", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Pattern {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Pattern", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Picture {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Picture", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_PictureSize {
            get {
                return ResourceManager.GetString("PropertyPageLabel_PictureSize", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Placement {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Placement", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Position {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Position", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_ReferencePoint {
            get {
                return ResourceManager.GetString("PropertyPageLabel_ReferencePoint", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Refresh {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Refresh", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Retain {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Retain", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_RotationAngle {
            get {
                return ResourceManager.GetString("PropertyPageLabel_RotationAngle", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_RoundCorner {
            get {
                return ResourceManager.GetString("PropertyPageLabel_RoundCorner", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_SameType {
            get {
                return ResourceManager.GetString("PropertyPageLabel_SameType", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Sample {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Sample", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_SampleText {
            get {
                return ResourceManager.GetString("PropertyPageLabel_SampleText", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_SelectPicture {
            get {
                return ResourceManager.GetString("PropertyPageLabel_SelectPicture", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Series {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Series", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_SetDataDuringDebugging {
            get {
                return ResourceManager.GetString("PropertyPageLabel_SetDataDuringDebugging", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Shadow {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Shadow", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Shape {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Shape", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_ShowAxis {
            get {
                return ResourceManager.GetString("PropertyPageLabel_ShowAxis", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_ShowCategory {
            get {
                return ResourceManager.GetString("PropertyPageLabel_ShowCategory", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_ShowEngineerUnit {
            get {
                return ResourceManager.GetString("PropertyPageLabel_ShowEngineerUnit", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_ShowGraphAreaOnly {
            get {
                return ResourceManager.GetString("PropertyPageLabel_ShowGraphAreaOnly", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_ShowGraphTitle {
            get {
                return ResourceManager.GetString("PropertyPageLabel_ShowGraphTitle", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_ShowGridlines {
            get {
                return ResourceManager.GetString("PropertyPageLabel_ShowGridlines", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_ShowHighLighter {
            get {
                return ResourceManager.GetString("PropertyPageLabel_ShowHighLighter", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_ShowLabels {
            get {
                return ResourceManager.GetString("PropertyPageLabel_ShowLabels", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_ShowLegend {
            get {
                return ResourceManager.GetString("PropertyPageLabel_ShowLegend", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_ShowLineMarker {
            get {
                return ResourceManager.GetString("PropertyPageLabel_ShowLineMarker", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_ShowMarker {
            get {
                return ResourceManager.GetString("PropertyPageLabel_ShowMarker", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_ShowMarkerShadow {
            get {
                return ResourceManager.GetString("PropertyPageLabel_ShowMarkerShadow", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_ShowText {
            get {
                return ResourceManager.GetString("PropertyPageLabel_ShowText", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_ShowTitle {
            get {
                return ResourceManager.GetString("PropertyPageLabel_ShowTitle", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Size {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Size", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Solid {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Solid", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Source {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Source", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Start {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Start", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_StartPoint {
            get {
                return ResourceManager.GetString("PropertyPageLabel_StartPoint", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Strikeout {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Strikeout", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Style {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Style", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_SweepDirection {
            get {
                return ResourceManager.GetString("PropertyPageLabel_SweepDirection", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_TabFont {
            get {
                return ResourceManager.GetString("PropertyPageLabel_TabFont", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_TabIndex {
            get {
                return ResourceManager.GetString("PropertyPageLabel_TabIndex", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_TabStop {
            get {
                return ResourceManager.GetString("PropertyPageLabel_TabStop", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Text {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Text", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_TextAlignment {
            get {
                return ResourceManager.GetString("PropertyPageLabel_TextAlignment", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Texture {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Texture", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_TextWrapping {
            get {
                return ResourceManager.GetString("PropertyPageLabel_TextWrapping", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Thickness {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Thickness", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_TimeFormat {
            get {
                return ResourceManager.GetString("PropertyPageLabel_TimeFormat", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_TrailingZeros {
            get {
                return ResourceManager.GetString("PropertyPageLabel_TrailingZeros", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Transparent {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Transparent", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Type {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Type", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Underline {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Underline", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_UnitLength {
            get {
                return ResourceManager.GetString("PropertyPageLabel_UnitLength", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_UseSpecifiedAlignment {
            get {
                return ResourceManager.GetString("PropertyPageLabel_UseSpecifiedAlignment", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Visible {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Visible", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_WarningSign {
            get {
                return ResourceManager.GetString("PropertyPageLabel_WarningSign", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Weight {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Weight", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Width {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Width", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_WithIllumination {
            get {
                return ResourceManager.GetString("PropertyPageLabel_WithIllumination", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_X {
            get {
                return ResourceManager.GetString("PropertyPageLabel_X", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_X1 {
            get {
                return ResourceManager.GetString("PropertyPageLabel_X1", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_X2 {
            get {
                return ResourceManager.GetString("PropertyPageLabel_X2", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Y {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Y", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Y1 {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Y1", _resourceCulture);
            }
        }

        public static string PropertyPageLabel_Y2 {
            get {
                return ResourceManager.GetString("PropertyPageLabel_Y2", _resourceCulture);
            }
        }

        public static string PushButton {
            get {
                return ResourceManager.GetString("PushButton", _resourceCulture);
            }
        }

        public static string PushButton_TextBackground {
            get {
                return ResourceManager.GetString("PushButton_TextBackground", _resourceCulture);
            }
        }

        public static string RadarGraph {
            get {
                return ResourceManager.GetString("RadarGraph", _resourceCulture);
            }
        }

        public static string ReferencePoint_Center {
            get {
                return ResourceManager.GetString("ReferencePoint_Center", _resourceCulture);
            }
        }

        public static string ReferencePoint_EndPoint {
            get {
                return ResourceManager.GetString("ReferencePoint_EndPoint", _resourceCulture);
            }
        }

        public static string RoundCorner_ExtremelyLarge {
            get {
                return ResourceManager.GetString("RoundCorner_ExtremelyLarge", _resourceCulture);
            }
        }

        public static string RoundCorner_ExtremelySmall {
            get {
                return ResourceManager.GetString("RoundCorner_ExtremelySmall", _resourceCulture);
            }
        }

        public static string RoundCorner_Large {
            get {
                return ResourceManager.GetString("RoundCorner_Large", _resourceCulture);
            }
        }

        public static string RoundCorner_Medium {
            get {
                return ResourceManager.GetString("RoundCorner_Medium", _resourceCulture);
            }
        }

        public static string RoundCorner_None {
            get {
                return ResourceManager.GetString("RoundCorner_None", _resourceCulture);
            }
        }

        public static string RoundCorner_Small {
            get {
                return ResourceManager.GetString("RoundCorner_Small", _resourceCulture);
            }
        }

        public static string Series {
            get {
                return ResourceManager.GetString("Series", _resourceCulture);
            }
        }

        public static string ShadowColor {
            get {
                return ResourceManager.GetString("ShadowColor", _resourceCulture);
            }
        }

        public static string ShadowEffect {
            get {
                return ResourceManager.GetString("ShadowEffect", _resourceCulture);
            }
        }

        public static string ShowGridLines_Both {
            get {
                return ResourceManager.GetString("ShowGridLines_Both", _resourceCulture);
            }
        }

        public static string ShowGridLines_Horizontal {
            get {
                return ResourceManager.GetString("ShowGridLines_Horizontal", _resourceCulture);
            }
        }

        public static string ShowGridLines_None {
            get {
                return ResourceManager.GetString("ShowGridLines_None", _resourceCulture);
            }
        }

        public static string ShowGridLines_Vertical {
            get {
                return ResourceManager.GetString("ShowGridLines_Vertical", _resourceCulture);
            }
        }

        public static string SoftKey {
            get {
                return ResourceManager.GetString("SoftKey", _resourceCulture);
            }
        }

        public static string SoftKeyDuplicatePositionException {
            get {
                return ResourceManager.GetString("SoftKeyDuplicatePositionException", _resourceCulture);
            }
        }

        public static string StepGraph {
            get {
                return ResourceManager.GetString("StepGraph", _resourceCulture);
            }
        }

        public static string Stroke {
            get {
                return ResourceManager.GetString("Stroke", _resourceCulture);
            }
        }

        public static string SweepDirection_Clockwise {
            get {
                return ResourceManager.GetString("SweepDirection_Clockwise", _resourceCulture);
            }
        }

        public static string SweepDirection_Counterclockwise {
            get {
                return ResourceManager.GetString("SweepDirection_Counterclockwise", _resourceCulture);
            }
        }

        public static string TextAlignment_Center {
            get {
                return ResourceManager.GetString("TextAlignment_Center", _resourceCulture);
            }
        }

        public static string TextAlignment_CompactCenter {
            get {
                return ResourceManager.GetString("TextAlignment_CompactCenter", _resourceCulture);
            }
        }

        public static string TextAlignment_Distributed {
            get {
                return ResourceManager.GetString("TextAlignment_Distributed", _resourceCulture);
            }
        }

        public static string TextAlignment_Left {
            get {
                return ResourceManager.GetString("TextAlignment_Left", _resourceCulture);
            }
        }

        public static string TextAlignment_LeftTight {
            get {
                return ResourceManager.GetString("TextAlignment_LeftTight", _resourceCulture);
            }
        }

        public static string TextAlignment_Right {
            get {
                return ResourceManager.GetString("TextAlignment_Right", _resourceCulture);
            }
        }

        public static string TextAlignment_RightTight {
            get {
                return ResourceManager.GetString("TextAlignment_RightTight", _resourceCulture);
            }
        }

        public static string TextBackground {
            get {
                return ResourceManager.GetString("TextBackground", _resourceCulture);
            }
        }

        public static string TextBorderBrush {
            get {
                return ResourceManager.GetString("TextBorderBrush", _resourceCulture);
            }
        }

        public static string TextBorderStyle {
            get {
                return ResourceManager.GetString("TextBorderStyle", _resourceCulture);
            }
        }

        public static string TextColor {
            get {
                return ResourceManager.GetString("TextColor", _resourceCulture);
            }
        }

        public static string TextControl_DefaultContent {
            get {
                return ResourceManager.GetString("TextControl_DefaultContent", _resourceCulture);
            }
        }

        public static string TextFontFamily {
            get {
                return ResourceManager.GetString("TextFontFamily", _resourceCulture);
            }
        }

        public static string TextShadowColor {
            get {
                return ResourceManager.GetString("TextShadowColor", _resourceCulture);
            }
        }

        public static string TextWrapping_NoWrap {
            get {
                return ResourceManager.GetString("TextWrapping_NoWrap", _resourceCulture);
            }
        }

        public static string TextWrapping_Wrap {
            get {
                return ResourceManager.GetString("TextWrapping_Wrap", _resourceCulture);
            }
        }

        public static string TextWrapping_WrapWithOverflow {
            get {
                return ResourceManager.GetString("TextWrapping_WrapWithOverflow", _resourceCulture);
            }
        }

        public static string Title {
            get {
                return ResourceManager.GetString("Title", _resourceCulture);
            }
        }

        public static string TitlePlacement_HighLimit {
            get {
                return ResourceManager.GetString("TitlePlacement_HighLimit", _resourceCulture);
            }
        }

        public static string TitlePlacement_LowLimit {
            get {
                return ResourceManager.GetString("TitlePlacement_LowLimit", _resourceCulture);
            }
        }

        public static string TwoDimensionGraph {
            get {
                return ResourceManager.GetString("TwoDimensionGraph", _resourceCulture);
            }
        }

        public static string UITypeEditor_DialogCloseButtonTitle {
            get {
                return ResourceManager.GetString("UITypeEditor_DialogCloseButtonTitle", _resourceCulture);
            }
        }

        public static string UITypeEditor_GroupComponentNotSupportedMessage {
            get {
                return ResourceManager.GetString("UITypeEditor_GroupComponentNotSupportedMessage", _resourceCulture);
            }
        }

        public static string UserDefinedLineSegmentGraph {
            get {
                return ResourceManager.GetString("UserDefinedLineSegmentGraph", _resourceCulture);
            }
        }

        public static string ValueLineBrush {
            get {
                return ResourceManager.GetString("ValueLineBrush", _resourceCulture);
            }
        }

        public static string ValueLineStyle {
            get {
                return ResourceManager.GetString("ValueLineStyle", _resourceCulture);
            }
        }

        public static string WarningSignType_Picture {
            get {
                return ResourceManager.GetString("WarningSignType_Picture", _resourceCulture);
            }
        }

        public static string WarningSignType_Text {
            get {
                return ResourceManager.GetString("WarningSignType_Text", _resourceCulture);
            }
        }

        public class ResourceNames {
            /// <summary>
            ///    Looks up a localized string similar to The specified index is out of range..
            /// </summary>
            public const string ArgumentIndexException = "ArgumentIndexException";
            
            /// <summary>
            ///    Looks up a localized string similar to The item collection of [{0}] can not be null..
            /// </summary>
            public const string ArgumentNullException_NullItemCollection = "ArgumentNullException_NullItemCollection";
            
            /// <summary>
            ///    Looks up a localized string similar to The value of [{0}] can not be null..
            /// </summary>
            public const string ArgumentNullException_NullProperty = "ArgumentNullException_NullProperty";
            
            /// <summary>
            ///    Looks up a localized string similar to The number of the designated button is more than 2..
            /// </summary>
            public const string ArgumentNumberOfButttonException = "ArgumentNumberOfButttonException";
            
            /// <summary>
            ///    Looks up a localized string similar to The value of [{0}] is out of the range that the widget control can keep..
            /// </summary>
            public const string ArgumentOutOfRangeException_DependentvalueExceedRange = "ArgumentOutOfRangeException_DependentvalueExceedRange";
            
            /// <summary>
            ///    Looks up a localized string similar to Number of [{0}]{1}'s element can't more than once..
            /// </summary>
            public const string ArgumentOutOfRangeException_ErrorPenToolContain = "ArgumentOutOfRangeException_ErrorPenToolContain";
            
            /// <summary>
            ///    Looks up a localized string similar to The collection has exceeded its limit of [{0}]{2}-items..
            /// </summary>
            public const string ArgumentOutOfRangeException_ExceedCollection = "ArgumentOutOfRangeException_ExceedCollection";
            
            /// <summary>
            ///    Looks up a localized string similar to The shape exceeds the control area of [{0}]..
            /// </summary>
            public const string ArgumentOutOfRangeException_ExceedControlArea = "ArgumentOutOfRangeException_ExceedControlArea";
            
            /// <summary>
            ///    Looks up a localized string similar to The value of [{0}] is out of the higher limit of the propety value [{1}]..
            /// </summary>
            public const string ArgumentOutOfRangeException_ExceedHighLimit = "ArgumentOutOfRangeException_ExceedHighLimit";
            
            /// <summary>
            ///    Looks up a localized string similar to The value of [{0}] is out of the lower limit of the propety value [{1}]..
            /// </summary>
            public const string ArgumentOutOfRangeException_ExceedLowLimit = "ArgumentOutOfRangeException_ExceedLowLimit";
            
            /// <summary>
            ///    Looks up a localized string similar to The value of [{0}] is out of the range [{1}, {2}]..
            /// </summary>
            public const string ArgumentOutOfRangeException_ExceedRange = "ArgumentOutOfRangeException_ExceedRange";
            
            /// <summary>
            ///    Looks up a localized string similar to The value of [{0}] is out of [{1}] range..
            /// </summary>
            public const string ArgumentOutOfRangeException_ExceedRangeGeneric = "ArgumentOutOfRangeException_ExceedRangeGeneric";
            
            /// <summary>
            ///    Looks up a localized string similar to The shape is outside the control area of [{0}]..
            /// </summary>
            public const string ArgumentOutOfRangeException_OutsideControlArea = "ArgumentOutOfRangeException_OutsideControlArea";
            
            /// <summary>
            ///    Looks up a localized string similar to Can&apos;t draw shape, because number of [{0}]{1}&apos;s shape too short. The min value is 2..
            /// </summary>
            public const string ArgumentOutOfRangeException_PathShapeTooShort = "ArgumentOutOfRangeException_PathShapeTooShort";
            
            /// <summary>
            ///    Looks up a localized string similar to One rectangle arrow.
            /// </summary>
            public const string ArrowElementType_ArrowType1 = "ArrowElementType_ArrowType1";
            
            /// <summary>
            ///    Looks up a localized string similar to One small arrow like a pin.
            /// </summary>
            public const string ArrowElementType_ArrowType10 = "ArrowElementType_ArrowType10";
            
            /// <summary>
            ///    Looks up a localized string similar to One small arrow like a pin pointing opposite direction.
            /// </summary>
            public const string ArrowElementType_ArrowType11 = "ArrowElementType_ArrowType11";
            
            /// <summary>
            ///    Looks up a localized string similar to One triangle arrow.
            /// </summary>
            public const string ArrowElementType_ArrowType12 = "ArrowElementType_ArrowType12";
            
            /// <summary>
            ///    Looks up a localized string similar to One null arrow which is nothing and is blank.
            /// </summary>
            public const string ArrowElementType_ArrowType13 = "ArrowElementType_ArrowType13";
            
            /// <summary>
            ///    Looks up a localized string similar to Two hook-shaped arrows which can be used as a pipe or other.
            /// </summary>
            public const string ArrowElementType_ArrowType2 = "ArrowElementType_ArrowType2";
            
            /// <summary>
            ///    Looks up a localized string similar to Eight arrows, all sides are specified as an arrow.
            /// </summary>
            public const string ArrowElementType_ArrowType3 = "ArrowElementType_ArrowType3";
            
            /// <summary>
            ///    Looks up a localized string similar to Nine continuous arrows, which becomes curved
            /// line and makes a U turn.
            /// </summary>
            public const string ArrowElementType_ArrowType4 = "ArrowElementType_ArrowType4";
            
            /// <summary>
            ///    Looks up a localized string similar to Nine continuous arrows with alternate direction..
            /// </summary>
            public const string ArrowElementType_ArrowType5 = "ArrowElementType_ArrowType5";
            
            /// <summary>
            ///    Looks up a localized string similar to One up arrow.
            /// </summary>
            public const string ArrowElementType_ArrowType6 = "ArrowElementType_ArrowType6";
            
            /// <summary>
            ///    Looks up a localized string similar to One down arrow.
            /// </summary>
            public const string ArrowElementType_ArrowType7 = "ArrowElementType_ArrowType7";
            
            /// <summary>
            ///    Looks up a localized string similar to One left arrow.
            /// </summary>
            public const string ArrowElementType_ArrowType8 = "ArrowElementType_ArrowType8";
            
            /// <summary>
            ///    Looks up a localized string similar to One right arrow.
            /// </summary>
            public const string ArrowElementType_ArrowType9 = "ArrowElementType_ArrowType9";
            
            /// <summary>
            ///    Looks up a localized string similar to User defined.
            /// </summary>
            public const string ArrowElementType_UserDefine = "ArrowElementType_UserDefine";
            
            /// <summary>
            ///    Looks up a localized string similar to Big.
            /// </summary>
            public const string ArrowHeadSize_Large = "ArrowHeadSize_Large";
            
            /// <summary>
            ///    Looks up a localized string similar to Medium.
            /// </summary>
            public const string ArrowHeadSize_Medium = "ArrowHeadSize_Medium";
            
            /// <summary>
            ///    Looks up a localized string similar to Small.
            /// </summary>
            public const string ArrowHeadSize_Small = "ArrowHeadSize_Small";
            
            /// <summary>
            ///    Looks up a localized string similar to Axis.
            /// </summary>
            public const string AxisInformation = "AxisInformation";
            
            /// <summary>
            ///    Looks up a localized string similar to Label.
            /// </summary>
            public const string AxisLabel = "AxisLabel";
            
            /// <summary>
            ///    Looks up a localized string similar to Label color.
            /// </summary>
            public const string AxisLabelColor = "AxisLabelColor";
            
            /// <summary>
            ///    Looks up a localized string similar to Font.
            /// </summary>
            public const string AxisLabelFontFamily = "AxisLabelFontFamily";
            
            /// <summary>
            ///    Looks up a localized string similar to Category.
            /// </summary>
            public const string AxisLabelsInformation_CategoryLabel = "AxisLabelsInformation_CategoryLabel";
            
            /// <summary>
            ///    Looks up a localized string similar to Value.
            /// </summary>
            public const string AxisLabelsInformation_ValueLabel = "AxisLabelsInformation_ValueLabel";
            
            /// <summary>
            ///    Looks up a localized string similar to X Axis.
            /// </summary>
            public const string AxisLabelsInformation_XAxisLabel = "AxisLabelsInformation_XAxisLabel";
            
            /// <summary>
            ///    Looks up a localized string similar to Y Axis.
            /// </summary>
            public const string AxisLabelsInformation_YAxisLabel = "AxisLabelsInformation_YAxisLabel";
            
            /// <summary>
            ///    Looks up a localized string similar to Axis line.
            /// </summary>
            public const string AxisStroke = "AxisStroke";
            
            /// <summary>
            ///    Looks up a localized string similar to Line type.
            /// </summary>
            public const string AxisStyle = "AxisStyle";
            
            /// <summary>
            ///    Looks up a localized string similar to Title.
            /// </summary>
            public const string AxisTitle = "AxisTitle";
            
            /// <summary>
            ///    Looks up a localized string similar to Title color.
            /// </summary>
            public const string AxisTitleColor = "AxisTitleColor";
            
            /// <summary>
            ///    Looks up a localized string similar to Font.
            /// </summary>
            public const string AxisTitleFontFamily = "AxisTitleFontFamily";
            
            /// <summary>
            ///    Looks up a localized string similar to Background.
            /// </summary>
            public const string Background = "Background";
            
            /// <summary>
            ///    Looks up a localized string similar to Bar graph.
            /// </summary>
            public const string BarGraph = "BarGraph";
            
            /// <summary>
            ///    Looks up a localized string similar to Cylinder bar.
            /// </summary>
            public const string BarType_CylinderBar = "BarType_CylinderBar";
            
            /// <summary>
            ///    Looks up a localized string similar to Rectangle bar.
            /// </summary>
            public const string BarType_RectangleBar = "BarType_RectangleBar";
            
            /// <summary>
            ///    Looks up a localized string similar to Border brush.
            /// </summary>
            public const string BorderBrush = "BorderBrush";
            
            /// <summary>
            ///    Looks up a localized string similar to Border Color.
            /// </summary>
            public const string BorderColor = "BorderColor";
            
            /// <summary>
            ///    Looks up a localized string similar to Border style.
            /// </summary>
            public const string BorderStyle = "BorderStyle";
            
            /// <summary>
            ///    Looks up a localized string similar to Alice Blue.
            /// </summary>
            public const string Color_AliceBlue = "Color_AliceBlue";
            
            /// <summary>
            ///    Looks up a localized string similar to Antique White.
            /// </summary>
            public const string Color_AntiqueWhite = "Color_AntiqueWhite";
            
            /// <summary>
            ///    Looks up a localized string similar to Aqua.
            /// </summary>
            public const string Color_Aqua = "Color_Aqua";
            
            /// <summary>
            ///    Looks up a localized string similar to Aquamarine.
            /// </summary>
            public const string Color_Aquamarine = "Color_Aquamarine";
            
            /// <summary>
            ///    Looks up a localized string similar to Azure.
            /// </summary>
            public const string Color_Azure = "Color_Azure";
            
            /// <summary>
            ///    Looks up a localized string similar to Beige.
            /// </summary>
            public const string Color_Beige = "Color_Beige";
            
            /// <summary>
            ///    Looks up a localized string similar to Bisque.
            /// </summary>
            public const string Color_Bisque = "Color_Bisque";
            
            /// <summary>
            ///    Looks up a localized string similar to Black.
            /// </summary>
            public const string Color_Black = "Color_Black";
            
            /// <summary>
            ///    Looks up a localized string similar to Blanched Almond.
            /// </summary>
            public const string Color_BlanchedAlmond = "Color_BlanchedAlmond";
            
            /// <summary>
            ///    Looks up a localized string similar to Blue.
            /// </summary>
            public const string Color_Blue = "Color_Blue";
            
            /// <summary>
            ///    Looks up a localized string similar to Blue Violet.
            /// </summary>
            public const string Color_BlueViolet = "Color_BlueViolet";
            
            /// <summary>
            ///    Looks up a localized string similar to Brown.
            /// </summary>
            public const string Color_Brown = "Color_Brown";
            
            /// <summary>
            ///    Looks up a localized string similar to Burly Wood.
            /// </summary>
            public const string Color_BurlyWood = "Color_BurlyWood";
            
            /// <summary>
            ///    Looks up a localized string similar to Cadet Blue.
            /// </summary>
            public const string Color_CadetBlue = "Color_CadetBlue";
            
            /// <summary>
            ///    Looks up a localized string similar to Chartreuse.
            /// </summary>
            public const string Color_Chartreuse = "Color_Chartreuse";
            
            /// <summary>
            ///    Looks up a localized string similar to Chocolate.
            /// </summary>
            public const string Color_Chocolate = "Color_Chocolate";
            
            /// <summary>
            ///    Looks up a localized string similar to Coral.
            /// </summary>
            public const string Color_Coral = "Color_Coral";
            
            /// <summary>
            ///    Looks up a localized string similar to Cornflower Blue.
            /// </summary>
            public const string Color_CornflowerBlue = "Color_CornflowerBlue";
            
            /// <summary>
            ///    Looks up a localized string similar to Cornsilk.
            /// </summary>
            public const string Color_Cornsilk = "Color_Cornsilk";
            
            /// <summary>
            ///    Looks up a localized string similar to Crimson.
            /// </summary>
            public const string Color_Crimson = "Color_Crimson";
            
            /// <summary>
            ///    Looks up a localized string similar to Cyan.
            /// </summary>
            public const string Color_Cyan = "Color_Cyan";
            
            /// <summary>
            ///    Looks up a localized string similar to Dark Blue.
            /// </summary>
            public const string Color_DarkBlue = "Color_DarkBlue";
            
            /// <summary>
            ///    Looks up a localized string similar to Dark Cyan.
            /// </summary>
            public const string Color_DarkCyan = "Color_DarkCyan";
            
            /// <summary>
            ///    Looks up a localized string similar to Dark Goldenrod.
            /// </summary>
            public const string Color_DarkGoldenrod = "Color_DarkGoldenrod";
            
            /// <summary>
            ///    Looks up a localized string similar to Dark Gray.
            /// </summary>
            public const string Color_DarkGray = "Color_DarkGray";
            
            /// <summary>
            ///    Looks up a localized string similar to Dark Green.
            /// </summary>
            public const string Color_DarkGreen = "Color_DarkGreen";
            
            /// <summary>
            ///    Looks up a localized string similar to Dark Khaki.
            /// </summary>
            public const string Color_DarkKhaki = "Color_DarkKhaki";
            
            /// <summary>
            ///    Looks up a localized string similar to Dark Magenta.
            /// </summary>
            public const string Color_DarkMagenta = "Color_DarkMagenta";
            
            /// <summary>
            ///    Looks up a localized string similar to Dark Olive Green.
            /// </summary>
            public const string Color_DarkOliveGreen = "Color_DarkOliveGreen";
            
            /// <summary>
            ///    Looks up a localized string similar to Dark Orange.
            /// </summary>
            public const string Color_DarkOrange = "Color_DarkOrange";
            
            /// <summary>
            ///    Looks up a localized string similar to Dark Orchid.
            /// </summary>
            public const string Color_DarkOrchid = "Color_DarkOrchid";
            
            /// <summary>
            ///    Looks up a localized string similar to Dark Red.
            /// </summary>
            public const string Color_DarkRed = "Color_DarkRed";
            
            /// <summary>
            ///    Looks up a localized string similar to Dark Salmon.
            /// </summary>
            public const string Color_DarkSalmon = "Color_DarkSalmon";
            
            /// <summary>
            ///    Looks up a localized string similar to Dark Sea Green.
            /// </summary>
            public const string Color_DarkSeaGreen = "Color_DarkSeaGreen";
            
            /// <summary>
            ///    Looks up a localized string similar to Dark Slate Blue.
            /// </summary>
            public const string Color_DarkSlateBlue = "Color_DarkSlateBlue";
            
            /// <summary>
            ///    Looks up a localized string similar to Dark Slate Gray.
            /// </summary>
            public const string Color_DarkSlateGray = "Color_DarkSlateGray";
            
            /// <summary>
            ///    Looks up a localized string similar to Dark Turquoise.
            /// </summary>
            public const string Color_DarkTurquoise = "Color_DarkTurquoise";
            
            /// <summary>
            ///    Looks up a localized string similar to Dark Violet.
            /// </summary>
            public const string Color_DarkViolet = "Color_DarkViolet";
            
            /// <summary>
            ///    Looks up a localized string similar to Deep Pink.
            /// </summary>
            public const string Color_DeepPink = "Color_DeepPink";
            
            /// <summary>
            ///    Looks up a localized string similar to Deep Sky Blue.
            /// </summary>
            public const string Color_DeepSkyBlue = "Color_DeepSkyBlue";
            
            /// <summary>
            ///    Looks up a localized string similar to Dim Gray.
            /// </summary>
            public const string Color_DimGray = "Color_DimGray";
            
            /// <summary>
            ///    Looks up a localized string similar to Dodger Blue.
            /// </summary>
            public const string Color_DodgerBlue = "Color_DodgerBlue";
            
            /// <summary>
            ///    Looks up a localized string similar to Firebrick.
            /// </summary>
            public const string Color_Firebrick = "Color_Firebrick";
            
            /// <summary>
            ///    Looks up a localized string similar to Floral White.
            /// </summary>
            public const string Color_FloralWhite = "Color_FloralWhite";
            
            /// <summary>
            ///    Looks up a localized string similar to Forest Green.
            /// </summary>
            public const string Color_ForestGreen = "Color_ForestGreen";
            
            /// <summary>
            ///    Looks up a localized string similar to Fuchsia.
            /// </summary>
            public const string Color_Fuchsia = "Color_Fuchsia";
            
            /// <summary>
            ///    Looks up a localized string similar to Gainsboro.
            /// </summary>
            public const string Color_Gainsboro = "Color_Gainsboro";
            
            /// <summary>
            ///    Looks up a localized string similar to Ghost White.
            /// </summary>
            public const string Color_GhostWhite = "Color_GhostWhite";
            
            /// <summary>
            ///    Looks up a localized string similar to Gold.
            /// </summary>
            public const string Color_Gold = "Color_Gold";
            
            /// <summary>
            ///    Looks up a localized string similar to Goldenrod.
            /// </summary>
            public const string Color_Goldenrod = "Color_Goldenrod";
            
            /// <summary>
            ///    Looks up a localized string similar to Gray.
            /// </summary>
            public const string Color_Gray = "Color_Gray";
            
            /// <summary>
            ///    Looks up a localized string similar to Green.
            /// </summary>
            public const string Color_Green = "Color_Green";
            
            /// <summary>
            ///    Looks up a localized string similar to Green Yellow.
            /// </summary>
            public const string Color_GreenYellow = "Color_GreenYellow";
            
            /// <summary>
            ///    Looks up a localized string similar to Honeydew.
            /// </summary>
            public const string Color_Honeydew = "Color_Honeydew";
            
            /// <summary>
            ///    Looks up a localized string similar to Hot Pink.
            /// </summary>
            public const string Color_HotPink = "Color_HotPink";
            
            /// <summary>
            ///    Looks up a localized string similar to Indian Red.
            /// </summary>
            public const string Color_IndianRed = "Color_IndianRed";
            
            /// <summary>
            ///    Looks up a localized string similar to Indigo.
            /// </summary>
            public const string Color_Indigo = "Color_Indigo";
            
            /// <summary>
            ///    Looks up a localized string similar to Ivory.
            /// </summary>
            public const string Color_Ivory = "Color_Ivory";
            
            /// <summary>
            ///    Looks up a localized string similar to Khaki.
            /// </summary>
            public const string Color_Khaki = "Color_Khaki";
            
            /// <summary>
            ///    Looks up a localized string similar to Lavender.
            /// </summary>
            public const string Color_Lavender = "Color_Lavender";
            
            /// <summary>
            ///    Looks up a localized string similar to Lavender Blush.
            /// </summary>
            public const string Color_LavenderBlush = "Color_LavenderBlush";
            
            /// <summary>
            ///    Looks up a localized string similar to Lawn Green.
            /// </summary>
            public const string Color_LawnGreen = "Color_LawnGreen";
            
            /// <summary>
            ///    Looks up a localized string similar to Lemon Chiffon.
            /// </summary>
            public const string Color_LemonChiffon = "Color_LemonChiffon";
            
            /// <summary>
            ///    Looks up a localized string similar to Light Blue.
            /// </summary>
            public const string Color_LightBlue = "Color_LightBlue";
            
            /// <summary>
            ///    Looks up a localized string similar to Light Coral.
            /// </summary>
            public const string Color_LightCoral = "Color_LightCoral";
            
            /// <summary>
            ///    Looks up a localized string similar to Light Cyan.
            /// </summary>
            public const string Color_LightCyan = "Color_LightCyan";
            
            /// <summary>
            ///    Looks up a localized string similar to Light Goldenrod Yellow.
            /// </summary>
            public const string Color_LightGoldenrodYellow = "Color_LightGoldenrodYellow";
            
            /// <summary>
            ///    Looks up a localized string similar to Light Gray.
            /// </summary>
            public const string Color_LightGray = "Color_LightGray";
            
            /// <summary>
            ///    Looks up a localized string similar to Light Green.
            /// </summary>
            public const string Color_LightGreen = "Color_LightGreen";
            
            /// <summary>
            ///    Looks up a localized string similar to Light Pink.
            /// </summary>
            public const string Color_LightPink = "Color_LightPink";
            
            /// <summary>
            ///    Looks up a localized string similar to Light Salmon.
            /// </summary>
            public const string Color_LightSalmon = "Color_LightSalmon";
            
            /// <summary>
            ///    Looks up a localized string similar to Light Sea Green.
            /// </summary>
            public const string Color_LightSeaGreen = "Color_LightSeaGreen";
            
            /// <summary>
            ///    Looks up a localized string similar to Light Sky Blue.
            /// </summary>
            public const string Color_LightSkyBlue = "Color_LightSkyBlue";
            
            /// <summary>
            ///    Looks up a localized string similar to Light Slate Gray.
            /// </summary>
            public const string Color_LightSlateGray = "Color_LightSlateGray";
            
            /// <summary>
            ///    Looks up a localized string similar to Light Steel Blue.
            /// </summary>
            public const string Color_LightSteelBlue = "Color_LightSteelBlue";
            
            /// <summary>
            ///    Looks up a localized string similar to Light Yellow.
            /// </summary>
            public const string Color_LightYellow = "Color_LightYellow";
            
            /// <summary>
            ///    Looks up a localized string similar to Lime.
            /// </summary>
            public const string Color_Lime = "Color_Lime";
            
            /// <summary>
            ///    Looks up a localized string similar to Lime Green.
            /// </summary>
            public const string Color_LimeGreen = "Color_LimeGreen";
            
            /// <summary>
            ///    Looks up a localized string similar to Linear Gradient.
            /// </summary>
            public const string Color_LinearGradient = "Color_LinearGradient";
            
            /// <summary>
            ///    Looks up a localized string similar to Linen.
            /// </summary>
            public const string Color_Linen = "Color_Linen";
            
            /// <summary>
            ///    Looks up a localized string similar to Magenta.
            /// </summary>
            public const string Color_Magenta = "Color_Magenta";
            
            /// <summary>
            ///    Looks up a localized string similar to Maroon.
            /// </summary>
            public const string Color_Maroon = "Color_Maroon";
            
            /// <summary>
            ///    Looks up a localized string similar to Medium Aquamarine.
            /// </summary>
            public const string Color_MediumAquamarine = "Color_MediumAquamarine";
            
            /// <summary>
            ///    Looks up a localized string similar to Medium Blue.
            /// </summary>
            public const string Color_MediumBlue = "Color_MediumBlue";
            
            /// <summary>
            ///    Looks up a localized string similar to Medium Orchid.
            /// </summary>
            public const string Color_MediumOrchid = "Color_MediumOrchid";
            
            /// <summary>
            ///    Looks up a localized string similar to Medium Purple.
            /// </summary>
            public const string Color_MediumPurple = "Color_MediumPurple";
            
            /// <summary>
            ///    Looks up a localized string similar to Medium Sea Green.
            /// </summary>
            public const string Color_MediumSeaGreen = "Color_MediumSeaGreen";
            
            /// <summary>
            ///    Looks up a localized string similar to Medium Slate Blue.
            /// </summary>
            public const string Color_MediumSlateBlue = "Color_MediumSlateBlue";
            
            /// <summary>
            ///    Looks up a localized string similar to Medium Spring Green.
            /// </summary>
            public const string Color_MediumSpringGreen = "Color_MediumSpringGreen";
            
            /// <summary>
            ///    Looks up a localized string similar to Medium Turquoise.
            /// </summary>
            public const string Color_MediumTurquoise = "Color_MediumTurquoise";
            
            /// <summary>
            ///    Looks up a localized string similar to Medium Violet Red.
            /// </summary>
            public const string Color_MediumVioletRed = "Color_MediumVioletRed";
            
            /// <summary>
            ///    Looks up a localized string similar to Midnight Blue.
            /// </summary>
            public const string Color_MidnightBlue = "Color_MidnightBlue";
            
            /// <summary>
            ///    Looks up a localized string similar to Mint Cream.
            /// </summary>
            public const string Color_MintCream = "Color_MintCream";
            
            /// <summary>
            ///    Looks up a localized string similar to Misty Rose.
            /// </summary>
            public const string Color_MistyRose = "Color_MistyRose";
            
            /// <summary>
            ///    Looks up a localized string similar to Moccasin.
            /// </summary>
            public const string Color_Moccasin = "Color_Moccasin";
            
            /// <summary>
            ///    Looks up a localized string similar to Navajo White.
            /// </summary>
            public const string Color_NavajoWhite = "Color_NavajoWhite";
            
            /// <summary>
            ///    Looks up a localized string similar to Navy.
            /// </summary>
            public const string Color_Navy = "Color_Navy";
            
            /// <summary>
            ///    Looks up a localized string similar to Old Lace.
            /// </summary>
            public const string Color_OldLace = "Color_OldLace";
            
            /// <summary>
            ///    Looks up a localized string similar to Olive.
            /// </summary>
            public const string Color_Olive = "Color_Olive";
            
            /// <summary>
            ///    Looks up a localized string similar to Olive Drab.
            /// </summary>
            public const string Color_OliveDrab = "Color_OliveDrab";
            
            /// <summary>
            ///    Looks up a localized string similar to Orange.
            /// </summary>
            public const string Color_Orange = "Color_Orange";
            
            /// <summary>
            ///    Looks up a localized string similar to Orange Red.
            /// </summary>
            public const string Color_OrangeRed = "Color_OrangeRed";
            
            /// <summary>
            ///    Looks up a localized string similar to Orchid.
            /// </summary>
            public const string Color_Orchid = "Color_Orchid";
            
            /// <summary>
            ///    Looks up a localized string similar to Pale Goldenrod.
            /// </summary>
            public const string Color_PaleGoldenrod = "Color_PaleGoldenrod";
            
            /// <summary>
            ///    Looks up a localized string similar to Pale Green.
            /// </summary>
            public const string Color_PaleGreen = "Color_PaleGreen";
            
            /// <summary>
            ///    Looks up a localized string similar to Pale Turquoise.
            /// </summary>
            public const string Color_PaleTurquoise = "Color_PaleTurquoise";
            
            /// <summary>
            ///    Looks up a localized string similar to Pale Violet Red.
            /// </summary>
            public const string Color_PaleVioletRed = "Color_PaleVioletRed";
            
            /// <summary>
            ///    Looks up a localized string similar to Papaya Whip.
            /// </summary>
            public const string Color_PapayaWhip = "Color_PapayaWhip";
            
            /// <summary>
            ///    Looks up a localized string similar to Path Gradient.
            /// </summary>
            public const string Color_PathGradient = "Color_PathGradient";
            
            /// <summary>
            ///    Looks up a localized string similar to Pattern.
            /// </summary>
            public const string Color_Pattern = "Color_Pattern";
            
            /// <summary>
            ///    Looks up a localized string similar to Peach Puff.
            /// </summary>
            public const string Color_PeachPuff = "Color_PeachPuff";
            
            /// <summary>
            ///    Looks up a localized string similar to Peru.
            /// </summary>
            public const string Color_Peru = "Color_Peru";
            
            /// <summary>
            ///    Looks up a localized string similar to Picture.
            /// </summary>
            public const string Color_Picture = "Color_Picture";
            
            /// <summary>
            ///    Looks up a localized string similar to Pink.
            /// </summary>
            public const string Color_Pink = "Color_Pink";
            
            /// <summary>
            ///    Looks up a localized string similar to Plum.
            /// </summary>
            public const string Color_Plum = "Color_Plum";
            
            /// <summary>
            ///    Looks up a localized string similar to Powder Blue.
            /// </summary>
            public const string Color_PowderBlue = "Color_PowderBlue";
            
            /// <summary>
            ///    Looks up a localized string similar to Purple.
            /// </summary>
            public const string Color_Purple = "Color_Purple";
            
            /// <summary>
            ///    Looks up a localized string similar to Radial Gradient.
            /// </summary>
            public const string Color_RadialGradient = "Color_RadialGradient";
            
            /// <summary>
            ///    Looks up a localized string similar to Red.
            /// </summary>
            public const string Color_Red = "Color_Red";
            
            /// <summary>
            ///    Looks up a localized string similar to Rosy Brown.
            /// </summary>
            public const string Color_RosyBrown = "Color_RosyBrown";
            
            /// <summary>
            ///    Looks up a localized string similar to Royal Blue.
            /// </summary>
            public const string Color_RoyalBlue = "Color_RoyalBlue";
            
            /// <summary>
            ///    Looks up a localized string similar to Saddle Brown.
            /// </summary>
            public const string Color_SaddleBrown = "Color_SaddleBrown";
            
            /// <summary>
            ///    Looks up a localized string similar to Salmon.
            /// </summary>
            public const string Color_Salmon = "Color_Salmon";
            
            /// <summary>
            ///    Looks up a localized string similar to Sandy Brown.
            /// </summary>
            public const string Color_SandyBrown = "Color_SandyBrown";
            
            /// <summary>
            ///    Looks up a localized string similar to Sea Green.
            /// </summary>
            public const string Color_SeaGreen = "Color_SeaGreen";
            
            /// <summary>
            ///    Looks up a localized string similar to Sea Shell.
            /// </summary>
            public const string Color_SeaShell = "Color_SeaShell";
            
            /// <summary>
            ///    Looks up a localized string similar to Sienna.
            /// </summary>
            public const string Color_Sienna = "Color_Sienna";
            
            /// <summary>
            ///    Looks up a localized string similar to Silver.
            /// </summary>
            public const string Color_Silver = "Color_Silver";
            
            /// <summary>
            ///    Looks up a localized string similar to Sky Blue.
            /// </summary>
            public const string Color_SkyBlue = "Color_SkyBlue";
            
            /// <summary>
            ///    Looks up a localized string similar to Slate Blue.
            /// </summary>
            public const string Color_SlateBlue = "Color_SlateBlue";
            
            /// <summary>
            ///    Looks up a localized string similar to Slate Gray.
            /// </summary>
            public const string Color_SlateGray = "Color_SlateGray";
            
            /// <summary>
            ///    Looks up a localized string similar to Snow.
            /// </summary>
            public const string Color_Snow = "Color_Snow";
            
            /// <summary>
            ///    Looks up a localized string similar to Spring Green.
            /// </summary>
            public const string Color_SpringGreen = "Color_SpringGreen";
            
            /// <summary>
            ///    Looks up a localized string similar to Steel Blue.
            /// </summary>
            public const string Color_SteelBlue = "Color_SteelBlue";
            
            /// <summary>
            ///    Looks up a localized string similar to Tan.
            /// </summary>
            public const string Color_Tan = "Color_Tan";
            
            /// <summary>
            ///    Looks up a localized string similar to Teal.
            /// </summary>
            public const string Color_Teal = "Color_Teal";
            
            /// <summary>
            ///    Looks up a localized string similar to Texture.
            /// </summary>
            public const string Color_Texture = "Color_Texture";
            
            /// <summary>
            ///    Looks up a localized string similar to Thistle.
            /// </summary>
            public const string Color_Thistle = "Color_Thistle";
            
            /// <summary>
            ///    Looks up a localized string similar to Tomato.
            /// </summary>
            public const string Color_Tomato = "Color_Tomato";
            
            /// <summary>
            ///    Looks up a localized string similar to Transparent.
            /// </summary>
            public const string Color_Transparent = "Color_Transparent";
            
            /// <summary>
            ///    Looks up a localized string similar to Turquoise.
            /// </summary>
            public const string Color_Turquoise = "Color_Turquoise";
            
            /// <summary>
            ///    Looks up a localized string similar to Violet.
            /// </summary>
            public const string Color_Violet = "Color_Violet";
            
            /// <summary>
            ///    Looks up a localized string similar to Wheat.
            /// </summary>
            public const string Color_Wheat = "Color_Wheat";
            
            /// <summary>
            ///    Looks up a localized string similar to White.
            /// </summary>
            public const string Color_White = "Color_White";
            
            /// <summary>
            ///    Looks up a localized string similar to White Smoke.
            /// </summary>
            public const string Color_WhiteSmoke = "Color_WhiteSmoke";
            
            /// <summary>
            ///    Looks up a localized string similar to Yellow.
            /// </summary>
            public const string Color_Yellow = "Color_Yellow";
            
            /// <summary>
            ///    Looks up a localized string similar to Yellow Green.
            /// </summary>
            public const string Color_YellowGreen = "Color_YellowGreen";
            
            /// <summary>
            ///    Looks up a localized string similar to Color.
            /// </summary>
            public const string ColorBrush = "ColorBrush";
            
            /// <summary>
            ///    Looks up a localized string similar to No such file or directory [{0}]..
            /// </summary>
            public const string ConfigurationException_LoadFile = "ConfigurationException_LoadFile";
            
            /// <summary>
            ///    Looks up a localized string similar to Arrow properties.
            /// </summary>
            public const string DataArrow = "DataArrow";
            
            /// <summary>
            ///    Looks up a localized string similar to Bar properties.
            /// </summary>
            public const string DataBar = "DataBar";
            
            /// <summary>
            ///    Looks up a localized string similar to Character properties.
            /// </summary>
            public const string DataCharacter = "DataCharacter";
            
            /// <summary>
            ///    Looks up a localized string similar to *.
            /// </summary>
            public const string DimMarkerShape_Asterisk = "DimMarkerShape_Asterisk";
            
            /// <summary>
            ///    Looks up a localized string similar to ◯.
            /// </summary>
            public const string DimMarkerShape_Circle = "DimMarkerShape_Circle";
            
            /// <summary>
            ///    Looks up a localized string similar to ◇.
            /// </summary>
            public const string DimMarkerShape_Diamond = "DimMarkerShape_Diamond";
            
            /// <summary>
            ///    Looks up a localized string similar to .
            /// </summary>
            public const string DimMarkerShape_Dot = "DimMarkerShape_Dot";
            
            /// <summary>
            ///    Looks up a localized string similar to +.
            /// </summary>
            public const string DimMarkerShape_Plus = "DimMarkerShape_Plus";
            
            /// <summary>
            ///    Looks up a localized string similar to □.
            /// </summary>
            public const string DimMarkerShape_Square = "DimMarkerShape_Square";
            
            /// <summary>
            ///    Looks up a localized string similar to △.
            /// </summary>
            public const string DimMarkerShape_Triangle = "DimMarkerShape_Triangle";
            
            /// <summary>
            ///    Looks up a localized string similar to ×.
            /// </summary>
            public const string DimMarkerShape_X = "DimMarkerShape_X";
            
            /// <summary>
            ///    Looks up a localized string similar to Top to bottom.
            /// </summary>
            public const string Direction_Down = "Direction_Down";
            
            /// <summary>
            ///    Looks up a localized string similar to Right to left.
            /// </summary>
            public const string Direction_Left = "Direction_Left";
            
            /// <summary>
            ///    Looks up a localized string similar to Left to right.
            /// </summary>
            public const string Direction_Right = "Direction_Right";
            
            /// <summary>
            ///    Looks up a localized string similar to Bottom to top.
            /// </summary>
            public const string Direction_Up = "Direction_Up";
            
            /// <summary>
            ///    Looks up a localized string similar to Bar Style.
            /// </summary>
            public const string Display_BarStyle = "Display_BarStyle";
            
            /// <summary>
            ///    Looks up a localized string similar to General.
            /// </summary>
            public const string Display_General = "Display_General";
            
            /// <summary>
            ///    Looks up a localized string similar to Date.
            /// </summary>
            public const string DisplayType_Date = "DisplayType_Date";
            
            /// <summary>
            ///    Looks up a localized string similar to Hexadecimal.
            /// </summary>
            public const string DisplayType_Hexadecimal = "DisplayType_Hexadecimal";
            
            /// <summary>
            ///    Looks up a localized string similar to Numeric.
            /// </summary>
            public const string DisplayType_Numeric = "DisplayType_Numeric";
            
            /// <summary>
            ///    Looks up a localized string similar to Percentage.
            /// </summary>
            public const string DisplayType_Percentage = "DisplayType_Percentage";
            
            /// <summary>
            ///    Looks up a localized string similar to String.
            /// </summary>
            public const string DisplayType_String = "DisplayType_String";
            
            /// <summary>
            ///    Looks up a localized string similar to List.
            /// </summary>
            public const string DisplayType_TagList = "DisplayType_TagList";
            
            /// <summary>
            ///    Looks up a localized string similar to Time.
            /// </summary>
            public const string DisplayType_Time = "DisplayType_Time";
            
            /// <summary>
            ///    Looks up a localized string similar to Add.
            /// </summary>
            public const string EditPointContextMenuAdd = "EditPointContextMenuAdd";
            
            /// <summary>
            ///    Looks up a localized string similar to Delete.
            /// </summary>
            public const string EditPointContextMenuDelete = "EditPointContextMenuDelete";
            
            /// <summary>
            ///    Looks up a localized string similar to Exit Edit.
            /// </summary>
            public const string EditPointContextMenuExitEdit = "EditPointContextMenuExitEdit";
            
            /// <summary>
            ///    Looks up a localized string similar to Move.
            /// </summary>
            public const string EditPointContextMenuMove = "EditPointContextMenuMove";
            
            /// <summary>
            ///    Looks up a localized string similar to Data series name can not be empty..
            /// </summary>
            public const string EmptySeriesNameMessage = "EmptySeriesNameMessage";
            
            /// <summary>
            ///    Looks up a localized string similar to Engineer unit.
            /// </summary>
            public const string EngineerUnitColor = "EngineerUnitColor";
            
            /// <summary>
            ///    Looks up a localized string similar to Error.
            /// </summary>
            public const string ErrorMessageTitle = "ErrorMessageTitle";
            
            /// <summary>
            ///    Looks up a localized string similar to Fill.
            /// </summary>
            public const string Fill = "Fill";
            
            /// <summary>
            ///    Looks up a localized string similar to Font.
            /// </summary>
            public const string FontFamily = "FontFamily";
            
            /// <summary>
            ///    Looks up a localized string similar to Bold.
            /// </summary>
            public const string FontStyle_Bold = "FontStyle_Bold";
            
            /// <summary>
            ///    Looks up a localized string similar to Bold Italic.
            /// </summary>
            public const string FontStyle_BoldItalic = "FontStyle_BoldItalic";
            
            /// <summary>
            ///    Looks up a localized string similar to Italic.
            /// </summary>
            public const string FontStyle_Italic = "FontStyle_Italic";
            
            /// <summary>
            ///    Looks up a localized string similar to Regular.
            /// </summary>
            public const string FontStyle_Regular = "FontStyle_Regular";
            
            /// <summary>
            ///    Looks up a localized string similar to Foreground.
            /// </summary>
            public const string Foreground = "Foreground";
            
            /// <summary>
            ///    Looks up a localized string similar to Foreground frame brush.
            /// </summary>
            public const string ForegroundBorderBrush = "ForegroundBorderBrush";
            
            /// <summary>
            ///    Looks up a localized string similar to Foreground frame style.
            /// </summary>
            public const string ForegroundBorderStyle = "ForegroundBorderStyle";
            
            /// <summary>
            ///    Looks up a localized string similar to Background.
            /// </summary>
            public const string GraphAreaBackground = "GraphAreaBackground";
            
            /// <summary>
            ///    Looks up a localized string similar to Graph area.
            /// </summary>
            public const string GraphControlElement_GraphArea = "GraphControlElement_GraphArea";
            
            /// <summary>
            ///    Looks up a localized string similar to Legend.
            /// </summary>
            public const string GraphControlElement_Legend = "GraphControlElement_Legend";
            
            /// <summary>
            ///    Looks up a localized string similar to Text.
            /// </summary>
            public const string GraphControlElement_Text = "GraphControlElement_Text";
            
            /// <summary>
            ///    Looks up a localized string similar to The definition file of the graph is not correct.
            /// </summary>
            public const string GraphicPageException = "GraphicPageException";
            
            /// <summary>
            ///    Looks up a localized string similar to Grid line.
            /// </summary>
            public const string GridStroke = "GridStroke";
            
            /// <summary>
            ///    Looks up a localized string similar to Line type.
            /// </summary>
            public const string GridStyle = "GridStyle";
            
            /// <summary>
            ///    Looks up a localized string similar to Unable to read the image from the file. The file [{0}] does not exist or the file is broken..
            /// </summary>
            public const string InvalidImageFileException = "InvalidImageFileException";
            
            /// <summary>
            ///    Looks up a localized string similar to Unable to modify.
            /// </summary>
            public const string InvalidOperationException_FailModify = "InvalidOperationException_FailModify";
            
            /// <summary>
            ///    Looks up a localized string similar to Not corresponding control..
            /// </summary>
            public const string InvalidOperationException_InvalidControlType = "InvalidOperationException_InvalidControlType";
            
            /// <summary>
            ///    Looks up a localized string similar to [{0}] Editor.
            /// </summary>
            public const string IPCSTypeEditor_EditorDialogTitle = "IPCSTypeEditor_EditorDialogTitle";
            
            /// <summary>
            ///    Looks up a localized string similar to The property [{0}] was not found..
            /// </summary>
            public const string KeyNotFoundException_PropertyNotFound = "KeyNotFoundException_PropertyNotFound";
            
            /// <summary>
            ///    Looks up a localized string similar to Horizontal.
            /// </summary>
            public const string LabelOrientation_Horizontal = "LabelOrientation_Horizontal";
            
            /// <summary>
            ///    Looks up a localized string similar to Vertical.
            /// </summary>
            public const string LabelOrientation_Vertical = "LabelOrientation_Vertical";
            
            /// <summary>
            ///    Looks up a localized string similar to Axis.
            /// </summary>
            public const string LCategory_Axis = "LCategory_Axis";
            
            /// <summary>
            ///    Looks up a localized string similar to Control specific.
            /// </summary>
            public const string LCategory_ControlSpecific = "LCategory_ControlSpecific";
            
            /// <summary>
            ///    Looks up a localized string similar to Data.
            /// </summary>
            public const string LCategory_Data = "LCategory_Data";
            
            /// <summary>
            ///    Looks up a localized string similar to Graph area.
            /// </summary>
            public const string LCategory_GraphArea = "LCategory_GraphArea";
            
            /// <summary>
            ///    Looks up a localized string similar to Grid.
            /// </summary>
            public const string LCategory_Grid = "LCategory_Grid";
            
            /// <summary>
            ///    Looks up a localized string similar to Legend.
            /// </summary>
            public const string LCategory_Legend = "LCategory_Legend";
            
            /// <summary>
            ///    Looks up a localized string similar to Text.
            /// </summary>
            public const string LCategory_Text = "LCategory_Text";
            
            /// <summary>
            ///    Looks up a localized string similar to Bar type.
            /// </summary>
            public const string LDescription_BarType = "LDescription_BarType";
            
            /// <summary>
            ///    Looks up a localized string similar to Base line.
            /// </summary>
            public const string LDescription_BaseLineVisibility = "LDescription_BaseLineVisibility";
            
            /// <summary>
            ///    Looks up a localized string similar to Custom Arrow Image.
            /// </summary>
            public const string LDescription_CustomArrowImageUri = "LDescription_CustomArrowImageUri";
            
            /// <summary>
            ///    Looks up a localized string similar to Disjoint.
            /// </summary>
            public const string LDescription_DisJoint = "LDescription_DisJoint";
            
            /// <summary>
            ///    Looks up a localized string similar to Display type.
            /// </summary>
            public const string LDescription_DisplayType = "LDescription_DisplayType";
            
            /// <summary>
            ///    Looks up a localized string similar to Engineering unit.
            /// </summary>
            public const string LDescription_EngineerUnit = "LDescription_EngineerUnit";
            
            /// <summary>
            ///    Looks up a localized string similar to Growth direction.
            /// </summary>
            public const string LDescription_GrowthDirection = "LDescription_GrowthDirection";
            
            /// <summary>
            ///    Looks up a localized string similar to Is large arc.
            /// </summary>
            public const string LDescription_IsLargeArc = "LDescription_IsLargeArc";
            
            /// <summary>
            ///    Looks up a localized string similar to Leading zero.
            /// </summary>
            public const string LDescription_LeadingZeros = "LDescription_LeadingZeros";
            
            /// <summary>
            ///    Looks up a localized string similar to Length.
            /// </summary>
            public const string LDescription_Length = "LDescription_Length";
            
            /// <summary>
            ///    Looks up a localized string similar to Mirrored Arrow.
            /// </summary>
            public const string LDescription_MirroredArrowPosition = "LDescription_MirroredArrowPosition";
            
            /// <summary>
            ///    Looks up a localized string similar to Points.
            /// </summary>
            public const string LDescription_Points = "LDescription_Points";
            
            /// <summary>
            ///    Looks up a localized string similar to Reference point.
            /// </summary>
            public const string LDescription_ReferencePoint = "LDescription_ReferencePoint";
            
            /// <summary>
            ///    Looks up a localized string similar to Show graph area only.
            /// </summary>
            public const string LDescription_ShowGraphAreaOnly = "LDescription_ShowGraphAreaOnly";
            
            /// <summary>
            ///    Looks up a localized string similar to Sweep direction.
            /// </summary>
            public const string LDescription_SweepDirection = "LDescription_SweepDirection";
            
            /// <summary>
            ///    Looks up a localized string similar to Trailing zero.
            /// </summary>
            public const string LDescription_TrailingZeros = "LDescription_TrailingZeros";
            
            /// <summary>
            ///    Looks up a localized string similar to Type.
            /// </summary>
            public const string LDescription_Type = "LDescription_Type";
            
            /// <summary>
            ///    Looks up a localized string similar to X1.
            /// </summary>
            public const string LDescription_X1 = "LDescription_X1";
            
            /// <summary>
            ///    Looks up a localized string similar to X2.
            /// </summary>
            public const string LDescription_X2 = "LDescription_X2";
            
            /// <summary>
            ///    Looks up a localized string similar to Y1.
            /// </summary>
            public const string LDescription_Y1 = "LDescription_Y1";
            
            /// <summary>
            ///    Looks up a localized string similar to Y2.
            /// </summary>
            public const string LDescription_Y2 = "LDescription_Y2";
            
            /// <summary>
            ///    Looks up a localized string similar to Background.
            /// </summary>
            public const string LegendBackground = "LegendBackground";
            
            /// <summary>
            ///    Looks up a localized string similar to Frame brush.
            /// </summary>
            public const string LegendBorderBrush = "LegendBorderBrush";
            
            /// <summary>
            ///    Looks up a localized string similar to Frame line.
            /// </summary>
            public const string LegendBorderStyle = "LegendBorderStyle";
            
            /// <summary>
            ///    Looks up a localized string similar to Font.
            /// </summary>
            public const string LegendFontFamily = "LegendFontFamily";
            
            /// <summary>
            ///    Looks up a localized string similar to Color.
            /// </summary>
            public const string LegendTextColor = "LegendTextColor";
            
            /// <summary>
            ///    Looks up a localized string similar to Line segment graph.
            /// </summary>
            public const string LineSegmentGraph = "LineSegmentGraph";
            
            /// <summary>
            ///    Looks up a localized string similar to Line type.
            /// </summary>
            public const string LineStyle = "LineStyle";
            
            /// <summary>
            ///    Looks up a localized string similar to Contains non-integer values..
            /// </summary>
            public const string NumericUpDown_NonIntegerValue = "NumericUpDown_NonIntegerValue";
            
            /// <summary>
            ///    Looks up a localized string similar to Line can not be set more than 2000. {0}.
            /// </summary>
            public const string PenToolFigureLimit = "PenToolFigureLimit";
            
            /// <summary>
            ///    Looks up a localized string similar to Combined line can be set up to 20. [{0}].
            /// </summary>
            public const string PenToolSegmentTypes = "PenToolSegmentTypes";
            
            /// <summary>
            ///    Looks up a localized string similar to Frame brush.
            /// </summary>
            public const string ProcessDataArrow_BorderBrush = "ProcessDataArrow_BorderBrush";
            
            /// <summary>
            ///    Looks up a localized string similar to Frame line.
            /// </summary>
            public const string ProcessDataArrow_BorderStyle = "ProcessDataArrow_BorderStyle";
            
            /// <summary>
            ///    Looks up a localized string similar to Line color.
            /// </summary>
            public const string ProcessDataArrow_Foreground = "ProcessDataArrow_Foreground";
            
            /// <summary>
            ///    Looks up a localized string similar to Frame brush.
            /// </summary>
            public const string ProcessDataArrow_ForegroundBorderBrush = "ProcessDataArrow_ForegroundBorderBrush";
            
            /// <summary>
            ///    Looks up a localized string similar to Table.
            /// </summary>
            public const string PropertyPageLabel_ActivateTagObject = "PropertyPageLabel_ActivateTagObject";
            
            /// <summary>
            ///    Looks up a localized string similar to Add(&amp;A)....
            /// </summary>
            public const string PropertyPageLabel_Add = "PropertyPageLabel_Add";
            
            /// <summary>
            ///    Looks up a localized string similar to Text position.
            /// </summary>
            public const string PropertyPageLabel_Alignment = "PropertyPageLabel_Alignment";
            
            /// <summary>
            ///    Looks up a localized string similar to Angle.
            /// </summary>
            public const string PropertyPageLabel_Angle = "PropertyPageLabel_Angle";
            
            /// <summary>
            ///    Looks up a localized string similar to Arc.
            /// </summary>
            public const string PropertyPageLabel_Arc = "PropertyPageLabel_Arc";
            
            /// <summary>
            ///    Looks up a localized string similar to Arc size.
            /// </summary>
            public const string PropertyPageLabel_ArcSize = "PropertyPageLabel_ArcSize";
            
            /// <summary>
            ///    Looks up a localized string similar to Arrow.
            /// </summary>
            public const string PropertyPageLabel_Arrow = "PropertyPageLabel_Arrow";
            
            /// <summary>
            ///    Looks up a localized string similar to Type.
            /// </summary>
            public const string PropertyPageLabel_ArrowType = "PropertyPageLabel_ArrowType";
            
            /// <summary>
            ///    Looks up a localized string similar to Data.
            /// </summary>
            public const string PropertyPageLabel_AttachGuard = "PropertyPageLabel_AttachGuard";
            
            /// <summary>
            ///    Looks up a localized string similar to Automatic.
            /// </summary>
            public const string PropertyPageLabel_Automatic = "PropertyPageLabel_Automatic";
            
            /// <summary>
            ///    Looks up a localized string similar to Axis.
            /// </summary>
            public const string PropertyPageLabel_Axis = "PropertyPageLabel_Axis";
            
            /// <summary>
            ///    Looks up a localized string similar to Axis.
            /// </summary>
            public const string PropertyPageLabel_AxisInformation = "PropertyPageLabel_AxisInformation";
            
            /// <summary>
            ///    Looks up a localized string similar to Type.
            /// </summary>
            public const string PropertyPageLabel_AxisType = "PropertyPageLabel_AxisType";
            
            /// <summary>
            ///    Looks up a localized string similar to Background.
            /// </summary>
            public const string PropertyPageLabel_BackgroundColor = "PropertyPageLabel_BackgroundColor";
            
            /// <summary>
            ///    Looks up a localized string similar to Background transparent.
            /// </summary>
            public const string PropertyPageLabel_BackgroundTransparent = "PropertyPageLabel_BackgroundTransparent";
            
            /// <summary>
            ///    Looks up a localized string similar to Bar style.
            /// </summary>
            public const string PropertyPageLabel_BarStyle = "PropertyPageLabel_BarStyle";
            
            /// <summary>
            ///    Looks up a localized string similar to Bar type.
            /// </summary>
            public const string PropertyPageLabel_BarType = "PropertyPageLabel_BarType";
            
            /// <summary>
            ///    Looks up a localized string similar to Base line.
            /// </summary>
            public const string PropertyPageLabel_BaseLine = "PropertyPageLabel_BaseLine";
            
            /// <summary>
            ///    Looks up a localized string similar to Frame.
            /// </summary>
            public const string PropertyPageLabel_BorderItem = "PropertyPageLabel_BorderItem";
            
            /// <summary>
            ///    Looks up a localized string similar to Frame.
            /// </summary>
            public const string PropertyPageLabel_Borders = "PropertyPageLabel_Borders";
            
            /// <summary>
            ///    Looks up a localized string similar to Browse(&amp;B)....
            /// </summary>
            public const string PropertyPageLabel_Browse = "PropertyPageLabel_Browse";
            
            /// <summary>
            ///    Looks up a localized string similar to Change(&amp;C)....
            /// </summary>
            public const string PropertyPageLabel_Change = "PropertyPageLabel_Change";
            
            /// <summary>
            ///    Looks up a localized string similar to Close.
            /// </summary>
            public const string PropertyPageLabel_Close = "PropertyPageLabel_Close";
            
            /// <summary>
            ///    Looks up a localized string similar to Color.
            /// </summary>
            public const string PropertyPageLabel_Color = "PropertyPageLabel_Color";
            
            /// <summary>
            ///    Looks up a localized string similar to Color 1.
            /// </summary>
            public const string PropertyPageLabel_Color1 = "PropertyPageLabel_Color1";
            
            /// <summary>
            ///    Looks up a localized string similar to Color 2.
            /// </summary>
            public const string PropertyPageLabel_Color2 = "PropertyPageLabel_Color2";
            
            /// <summary>
            ///    Looks up a localized string similar to Remarks.
            /// </summary>
            public const string PropertyPageLabel_Comment = "PropertyPageLabel_Comment";
            
            /// <summary>
            ///    Looks up a localized string similar to Coordinates.
            /// </summary>
            public const string PropertyPageLabel_Coordinates = "PropertyPageLabel_Coordinates";
            
            /// <summary>
            ///    Looks up a localized string similar to Custom Arrow.
            /// </summary>
            public const string PropertyPageLabel_CustomArrow = "PropertyPageLabel_CustomArrow";
            
            /// <summary>
            ///    Looks up a localized string similar to Image file size.
            /// </summary>
            public const string PropertyPageLabel_CustomArrowImageFileSize = "PropertyPageLabel_CustomArrowImageFileSize";
            
            /// <summary>
            ///    Looks up a localized string similar to Date format.
            /// </summary>
            public const string PropertyPageLabel_DateFormat = "PropertyPageLabel_DateFormat";
            
            /// <summary>
            ///    Looks up a localized string similar to Decimal separator.
            /// </summary>
            public const string PropertyPageLabel_DecimalPlaces = "PropertyPageLabel_DecimalPlaces";
            
            /// <summary>
            ///    Looks up a localized string similar to Delete(&amp;D).
            /// </summary>
            public const string PropertyPageLabel_Delete = "PropertyPageLabel_Delete";
            
            /// <summary>
            ///    Looks up a localized string similar to Depth.
            /// </summary>
            public const string PropertyPageLabel_Depth = "PropertyPageLabel_Depth";
            
            /// <summary>
            ///    Looks up a localized string similar to Direction.
            /// </summary>
            public const string PropertyPageLabel_Direction = "PropertyPageLabel_Direction";
            
            /// <summary>
            ///    Looks up a localized string similar to Disjoint.
            /// </summary>
            public const string PropertyPageLabel_Disjoint = "PropertyPageLabel_Disjoint";
            
            /// <summary>
            ///    Looks up a localized string similar to Display.
            /// </summary>
            public const string PropertyPageLabel_Display = "PropertyPageLabel_Display";
            
            /// <summary>
            ///    Looks up a localized string similar to Cursor can move beyond the graph area..
            /// </summary>
            public const string PropertyPageLabel_DisplayCursor = "PropertyPageLabel_DisplayCursor";
            
            /// <summary>
            ///    Looks up a localized string similar to Display format.
            /// </summary>
            public const string PropertyPageLabel_DisplayFormat = "PropertyPageLabel_DisplayFormat";
            
            /// <summary>
            ///    Looks up a localized string similar to Display properties.
            /// </summary>
            public const string PropertyPageLabel_DisplayProperties = "PropertyPageLabel_DisplayProperties";
            
            /// <summary>
            ///    Looks up a localized string similar to Display type.
            /// </summary>
            public const string PropertyPageLabel_DisplayType = "PropertyPageLabel_DisplayType";
            
            /// <summary>
            ///    Looks up a localized string similar to Double line.
            /// </summary>
            public const string PropertyPageLabel_EditorStrikeout = "PropertyPageLabel_EditorStrikeout";
            
            /// <summary>
            ///    Looks up a localized string similar to Underline.
            /// </summary>
            public const string PropertyPageLabel_EditorUnderline = "PropertyPageLabel_EditorUnderline";
            
            /// <summary>
            ///    Looks up a localized string similar to Effects.
            /// </summary>
            public const string PropertyPageLabel_Effects = "PropertyPageLabel_Effects";
            
            /// <summary>
            ///    Looks up a localized string similar to Enable frame.
            /// </summary>
            public const string PropertyPageLabel_EnableBorders = "PropertyPageLabel_EnableBorders";
            
            /// <summary>
            ///    Looks up a localized string similar to Active.
            /// </summary>
            public const string PropertyPageLabel_Enabled = "PropertyPageLabel_Enabled";
            
            /// <summary>
            ///    Looks up a localized string similar to End.
            /// </summary>
            public const string PropertyPageLabel_End = "PropertyPageLabel_End";
            
            /// <summary>
            ///    Looks up a localized string similar to End point.
            /// </summary>
            public const string PropertyPageLabel_EndPoint = "PropertyPageLabel_EndPoint";
            
            /// <summary>
            ///    Looks up a localized string similar to Engineering unit.
            /// </summary>
            public const string PropertyPageLabel_EngineerUnit = "PropertyPageLabel_EngineerUnit";
            
            /// <summary>
            ///    Looks up a localized string similar to File not found.
            /// </summary>
            public const string PropertyPageLabel_FileNotFound = "PropertyPageLabel_FileNotFound";
            
            /// <summary>
            ///    Looks up a localized string similar to Fill.
            /// </summary>
            public const string PropertyPageLabel_Fill = "PropertyPageLabel_Fill";
            
            /// <summary>
            ///    Looks up a localized string similar to Fill effects.
            /// </summary>
            public const string PropertyPageLabel_FillEffects = "PropertyPageLabel_FillEffects";
            
            /// <summary>
            ///    Looks up a localized string similar to Font.
            /// </summary>
            public const string PropertyPageLabel_Font = "PropertyPageLabel_Font";
            
            /// <summary>
            ///    Looks up a localized string similar to Foreground.
            /// </summary>
            public const string PropertyPageLabel_ForegroundColor = "PropertyPageLabel_ForegroundColor";
            
            /// <summary>
            ///    Looks up a localized string similar to Foreground transparent.
            /// </summary>
            public const string PropertyPageLabel_ForegroundTransparent = "PropertyPageLabel_ForegroundTransparent";
            
            /// <summary>
            ///    Looks up a localized string similar to Style.
            /// </summary>
            public const string PropertyPageLabel_FormatGraph = "PropertyPageLabel_FormatGraph";
            
            /// <summary>
            ///    Looks up a localized string similar to Function.
            /// </summary>
            public const string PropertyPageLabel_Function = "PropertyPageLabel_Function";
            
            /// <summary>
            ///    Looks up a localized string similar to General.
            /// </summary>
            public const string PropertyPageLabel_General = "PropertyPageLabel_General";
            
            /// <summary>
            ///    Looks up a localized string similar to Font.
            /// </summary>
            public const string PropertyPageLabel_GeneralFont = "PropertyPageLabel_GeneralFont";
            
            /// <summary>
            ///    Looks up a localized string similar to Gradient.
            /// </summary>
            public const string PropertyPageLabel_Gradient = "PropertyPageLabel_Gradient";
            
            /// <summary>
            ///    Looks up a localized string similar to Graph color.
            /// </summary>
            public const string PropertyPageLabel_GraphColor = "PropertyPageLabel_GraphColor";
            
            /// <summary>
            ///    Looks up a localized string similar to Graph style.
            /// </summary>
            public const string PropertyPageLabel_GraphStyle = "PropertyPageLabel_GraphStyle";
            
            /// <summary>
            ///    Looks up a localized string similar to Title.
            /// </summary>
            public const string PropertyPageLabel_GraphTitle = "PropertyPageLabel_GraphTitle";
            
            /// <summary>
            ///    Looks up a localized string similar to Label format.
            /// </summary>
            public const string PropertyPageLabel_GridLabel = "PropertyPageLabel_GridLabel";
            
            /// <summary>
            ///    Looks up a localized string similar to Lines.
            /// </summary>
            public const string PropertyPageLabel_GridNo = "PropertyPageLabel_GridNo";
            
            /// <summary>
            ///    Looks up a localized string similar to Rotation.
            /// </summary>
            public const string PropertyPageLabel_GroupRotation = "PropertyPageLabel_GroupRotation";
            
            /// <summary>
            ///    Looks up a localized string similar to Size and rotation.
            /// </summary>
            public const string PropertyPageLabel_GroupSize = "PropertyPageLabel_GroupSize";
            
            /// <summary>
            ///    Looks up a localized string similar to Growth direction.
            /// </summary>
            public const string PropertyPageLabel_GrowthDirection = "PropertyPageLabel_GrowthDirection";
            
            /// <summary>
            ///    Looks up a localized string similar to Release data value.
            /// </summary>
            public const string PropertyPageLabel_Guard = "PropertyPageLabel_Guard";
            
            /// <summary>
            ///    Looks up a localized string similar to Time to canceling data locking [sec].
            /// </summary>
            public const string PropertyPageLabel_GuardReleaseTimeout = "PropertyPageLabel_GuardReleaseTimeout";
            
            /// <summary>
            ///    Looks up a localized string similar to Hairline.
            /// </summary>
            public const string PropertyPageLabel_Hairline = "PropertyPageLabel_Hairline";
            
            /// <summary>
            ///    Looks up a localized string similar to Height.
            /// </summary>
            public const string PropertyPageLabel_Height = "PropertyPageLabel_Height";
            
            /// <summary>
            ///    Looks up a localized string similar to Horizontal.
            /// </summary>
            public const string PropertyPageLabel_Horizontal = "PropertyPageLabel_Horizontal";
            
            /// <summary>
            ///    Looks up a localized string similar to Image.
            /// </summary>
            public const string PropertyPageLabel_Image = "PropertyPageLabel_Image";
            
            /// <summary>
            ///    Looks up a localized string similar to Advanced alignment.
            /// </summary>
            public const string PropertyPageLabel_IsAdvancedAlignment = "PropertyPageLabel_IsAdvancedAlignment";
            
            /// <summary>
            ///    Looks up a localized string similar to Count as 1 byte.
            /// </summary>
            public const string PropertyPageLabel_IsCountAsByte = "PropertyPageLabel_IsCountAsByte";
            
            /// <summary>
            ///    Looks up a localized string similar to Larger arcs.
            /// </summary>
            public const string PropertyPageLabel_IsLargeArc = "PropertyPageLabel_IsLargeArc";
            
            /// <summary>
            ///    Looks up a localized string similar to Item.
            /// </summary>
            public const string PropertyPageLabel_Item = "PropertyPageLabel_Item";
            
            /// <summary>
            ///    Looks up a localized string similar to Label.
            /// </summary>
            public const string PropertyPageLabel_Label = "PropertyPageLabel_Label";
            
            /// <summary>
            ///    Looks up a localized string similar to Label direction.
            /// </summary>
            public const string PropertyPageLabel_LabelOrientation = "PropertyPageLabel_LabelOrientation";
            
            /// <summary>
            ///    Looks up a localized string similar to Labels.
            /// </summary>
            public const string PropertyPageLabel_Labels = "PropertyPageLabel_Labels";
            
            /// <summary>
            ///    Looks up a localized string similar to Label string.
            /// </summary>
            public const string PropertyPageLabel_LabelTextString = "PropertyPageLabel_LabelTextString";
            
            /// <summary>
            ///    Looks up a localized string similar to Leading zeros.
            /// </summary>
            public const string PropertyPageLabel_LeadingZeros = "PropertyPageLabel_LeadingZeros";
            
            /// <summary>
            ///    Looks up a localized string similar to Line.
            /// </summary>
            public const string PropertyPageLabel_Line = "PropertyPageLabel_Line";
            
            /// <summary>
            ///    Looks up a localized string similar to Gradient.
            /// </summary>
            public const string PropertyPageLabel_ListBoxGradient = "PropertyPageLabel_ListBoxGradient";
            
            /// <summary>
            ///    Looks up a localized string similar to Pattern.
            /// </summary>
            public const string PropertyPageLabel_ListBoxPattern = "PropertyPageLabel_ListBoxPattern";
            
            /// <summary>
            ///    Looks up a localized string similar to Picture.
            /// </summary>
            public const string PropertyPageLabel_ListBoxPicture = "PropertyPageLabel_ListBoxPicture";
            
            /// <summary>
            ///    Looks up a localized string similar to Texture.
            /// </summary>
            public const string PropertyPageLabel_ListBoxTexture = "PropertyPageLabel_ListBoxTexture";
            
            /// <summary>
            ///    Looks up a localized string similar to Main axis angle.
            /// </summary>
            public const string PropertyPageLabel_MainAxisAngle = "PropertyPageLabel_MainAxisAngle";
            
            /// <summary>
            ///    Looks up a localized string similar to Mark.
            /// </summary>
            public const string PropertyPageLabel_Marker = "PropertyPageLabel_Marker";
            
            /// <summary>
            ///    Looks up a localized string similar to Mirrored arrow.
            /// </summary>
            public const string PropertyPageLabel_MirroredArrow = "PropertyPageLabel_MirroredArrow";
            
            /// <summary>
            ///    Looks up a localized string similar to More color.
            /// </summary>
            public const string PropertyPageLabel_MoreColor = "PropertyPageLabel_MoreColor";
            
            /// <summary>
            ///    Looks up a localized string similar to More fill effect.
            /// </summary>
            public const string PropertyPageLabel_MoreFillEffect = "PropertyPageLabel_MoreFillEffect";
            
            /// <summary>
            ///    Looks up a localized string similar to Name.
            /// </summary>
            public const string PropertyPageLabel_Name = "PropertyPageLabel_Name";
            
            /// <summary>
            ///    Looks up a localized string similar to Num.
            /// </summary>
            public const string PropertyPageLabel_No = "PropertyPageLabel_No";
            
            /// <summary>
            ///    Looks up a localized string similar to Number.
            /// </summary>
            public const string PropertyPageLabel_Number = "PropertyPageLabel_Number";
            
            /// <summary>
            ///    Looks up a localized string similar to Number of characters.
            /// </summary>
            public const string PropertyPageLabel_NumberOfDigits = "PropertyPageLabel_NumberOfDigits";
            
            /// <summary>
            ///    Looks up a localized string similar to Object name.
            /// </summary>
            public const string PropertyPageLabel_ObjectName = "PropertyPageLabel_ObjectName";
            
            /// <summary>
            ///    Looks up a localized string similar to Opacity.
            /// </summary>
            public const string PropertyPageLabel_Opacity = "PropertyPageLabel_Opacity";
            
            /// <summary>
            ///    Looks up a localized string similar to Direction.
            /// </summary>
            public const string PropertyPageLabel_Orientation = "PropertyPageLabel_Orientation";
            
            /// <summary>
            ///    Looks up a localized string similar to Pattern.
            /// </summary>
            public const string PropertyPageLabel_Pattern = "PropertyPageLabel_Pattern";
            
            /// <summary>
            ///    Looks up a localized string similar to Picture.
            /// </summary>
            public const string PropertyPageLabel_Picture = "PropertyPageLabel_Picture";
            
            /// <summary>
            ///    Looks up a localized string similar to Image file size.
            /// </summary>
            public const string PropertyPageLabel_PictureSize = "PropertyPageLabel_PictureSize";
            
            /// <summary>
            ///    Looks up a localized string similar to Layout.
            /// </summary>
            public const string PropertyPageLabel_Placement = "PropertyPageLabel_Placement";
            
            /// <summary>
            ///    Looks up a localized string similar to Position.
            /// </summary>
            public const string PropertyPageLabel_Position = "PropertyPageLabel_Position";
            
            /// <summary>
            ///    Looks up a localized string similar to Reference point.
            /// </summary>
            public const string PropertyPageLabel_ReferencePoint = "PropertyPageLabel_ReferencePoint";
            
            /// <summary>
            ///    Looks up a localized string similar to UpdateData.
            /// </summary>
            public const string PropertyPageLabel_Refresh = "PropertyPageLabel_Refresh";
            
            /// <summary>
            ///    Looks up a localized string similar to Continue.
            /// </summary>
            public const string PropertyPageLabel_Retain = "PropertyPageLabel_Retain";
            
            /// <summary>
            ///    Looks up a localized string similar to Angle of rotation.
            /// </summary>
            public const string PropertyPageLabel_RotationAngle = "PropertyPageLabel_RotationAngle";
            
            /// <summary>
            ///    Looks up a localized string similar to Rounded corners.
            /// </summary>
            public const string PropertyPageLabel_RoundCorner = "PropertyPageLabel_RoundCorner";
            
            /// <summary>
            ///    Looks up a localized string similar to Same format for all series.
            /// </summary>
            public const string PropertyPageLabel_SameType = "PropertyPageLabel_SameType";
            
            /// <summary>
            ///    Looks up a localized string similar to Sample.
            /// </summary>
            public const string PropertyPageLabel_Sample = "PropertyPageLabel_Sample";
            
            /// <summary>
            ///    Looks up a localized string similar to Sample.
            /// </summary>
            public const string PropertyPageLabel_SampleText = "PropertyPageLabel_SampleText";
            
            /// <summary>
            ///    Looks up a localized string similar to Select a picture.
            /// </summary>
            public const string PropertyPageLabel_SelectPicture = "PropertyPageLabel_SelectPicture";
            
            /// <summary>
            ///    Looks up a localized string similar to Dataset settings.
            /// </summary>
            public const string PropertyPageLabel_Series = "PropertyPageLabel_Series";
            
            /// <summary>
            ///    Looks up a localized string similar to Continue to acquire the process data at debugging. (To suppress the communication on PC).
            /// </summary>
            public const string PropertyPageLabel_SetDataDuringDebugging = "PropertyPageLabel_SetDataDuringDebugging";
            
            /// <summary>
            ///    Looks up a localized string similar to Shadow.
            /// </summary>
            public const string PropertyPageLabel_Shadow = "PropertyPageLabel_Shadow";
            
            /// <summary>
            ///    Looks up a localized string similar to Shape.
            /// </summary>
            public const string PropertyPageLabel_Shape = "PropertyPageLabel_Shape";
            
            /// <summary>
            ///    Looks up a localized string similar to Display axis.
            /// </summary>
            public const string PropertyPageLabel_ShowAxis = "PropertyPageLabel_ShowAxis";
            
            /// <summary>
            ///    Looks up a localized string similar to Display category.
            /// </summary>
            public const string PropertyPageLabel_ShowCategory = "PropertyPageLabel_ShowCategory";
            
            /// <summary>
            ///    Looks up a localized string similar to Display engineer unit.
            /// </summary>
            public const string PropertyPageLabel_ShowEngineerUnit = "PropertyPageLabel_ShowEngineerUnit";
            
            /// <summary>
            ///    Looks up a localized string similar to Display the title.
            /// </summary>
            public const string PropertyPageLabel_ShowGraphAreaOnly = "PropertyPageLabel_ShowGraphAreaOnly";
            
            /// <summary>
            ///    Looks up a localized string similar to Display graph title.
            /// </summary>
            public const string PropertyPageLabel_ShowGraphTitle = "PropertyPageLabel_ShowGraphTitle";
            
            /// <summary>
            ///    Looks up a localized string similar to Display grid line.
            /// </summary>
            public const string PropertyPageLabel_ShowGridlines = "PropertyPageLabel_ShowGridlines";
            
            /// <summary>
            ///    Looks up a localized string similar to Display highlighter.
            /// </summary>
            public const string PropertyPageLabel_ShowHighLighter = "PropertyPageLabel_ShowHighLighter";
            
            /// <summary>
            ///    Looks up a localized string similar to Display axis label.
            /// </summary>
            public const string PropertyPageLabel_ShowLabels = "PropertyPageLabel_ShowLabels";
            
            /// <summary>
            ///    Looks up a localized string similar to Display legend.
            /// </summary>
            public const string PropertyPageLabel_ShowLegend = "PropertyPageLabel_ShowLegend";
            
            /// <summary>
            ///    Looks up a localized string similar to Display line Mark.
            /// </summary>
            public const string PropertyPageLabel_ShowLineMarker = "PropertyPageLabel_ShowLineMarker";
            
            /// <summary>
            ///    Looks up a localized string similar to Display mark.
            /// </summary>
            public const string PropertyPageLabel_ShowMarker = "PropertyPageLabel_ShowMarker";
            
            /// <summary>
            ///    Looks up a localized string similar to Display mark shadow.
            /// </summary>
            public const string PropertyPageLabel_ShowMarkerShadow = "PropertyPageLabel_ShowMarkerShadow";
            
            /// <summary>
            ///    Looks up a localized string similar to Display text.
            /// </summary>
            public const string PropertyPageLabel_ShowText = "PropertyPageLabel_ShowText";
            
            /// <summary>
            ///    Looks up a localized string similar to Display axis title.
            /// </summary>
            public const string PropertyPageLabel_ShowTitle = "PropertyPageLabel_ShowTitle";
            
            /// <summary>
            ///    Looks up a localized string similar to Size.
            /// </summary>
            public const string PropertyPageLabel_Size = "PropertyPageLabel_Size";
            
            /// <summary>
            ///    Looks up a localized string similar to Solid.
            /// </summary>
            public const string PropertyPageLabel_Solid = "PropertyPageLabel_Solid";
            
            /// <summary>
            ///    Looks up a localized string similar to Data source.
            /// </summary>
            public const string PropertyPageLabel_Source = "PropertyPageLabel_Source";
            
            /// <summary>
            ///    Looks up a localized string similar to Start.
            /// </summary>
            public const string PropertyPageLabel_Start = "PropertyPageLabel_Start";
            
            /// <summary>
            ///    Looks up a localized string similar to Start point.
            /// </summary>
            public const string PropertyPageLabel_StartPoint = "PropertyPageLabel_StartPoint";
            
            /// <summary>
            ///    Looks up a localized string similar to Strikethrough.
            /// </summary>
            public const string PropertyPageLabel_Strikeout = "PropertyPageLabel_Strikeout";
            
            /// <summary>
            ///    Looks up a localized string similar to Style.
            /// </summary>
            public const string PropertyPageLabel_Style = "PropertyPageLabel_Style";
            
            /// <summary>
            ///    Looks up a localized string similar to Sweep direction.
            /// </summary>
            public const string PropertyPageLabel_SweepDirection = "PropertyPageLabel_SweepDirection";
            
            /// <summary>
            ///    Looks up a localized string similar to Font.
            /// </summary>
            public const string PropertyPageLabel_TabFont = "PropertyPageLabel_TabFont";
            
            /// <summary>
            ///    Looks up a localized string similar to TabIndex.
            /// </summary>
            public const string PropertyPageLabel_TabIndex = "PropertyPageLabel_TabIndex";
            
            /// <summary>
            ///    Looks up a localized string similar to TAB Stops.
            /// </summary>
            public const string PropertyPageLabel_TabStop = "PropertyPageLabel_TabStop";
            
            /// <summary>
            ///    Looks up a localized string similar to Text.
            /// </summary>
            public const string PropertyPageLabel_Text = "PropertyPageLabel_Text";
            
            /// <summary>
            ///    Looks up a localized string similar to Text Position.
            /// </summary>
            public const string PropertyPageLabel_TextAlignment = "PropertyPageLabel_TextAlignment";
            
            /// <summary>
            ///    Looks up a localized string similar to Texture.
            /// </summary>
            public const string PropertyPageLabel_Texture = "PropertyPageLabel_Texture";
            
            /// <summary>
            ///    Looks up a localized string similar to Text wrap.
            /// </summary>
            public const string PropertyPageLabel_TextWrapping = "PropertyPageLabel_TextWrapping";
            
            /// <summary>
            ///    Looks up a localized string similar to Thickness.
            /// </summary>
            public const string PropertyPageLabel_Thickness = "PropertyPageLabel_Thickness";
            
            /// <summary>
            ///    Looks up a localized string similar to Time format.
            /// </summary>
            public const string PropertyPageLabel_TimeFormat = "PropertyPageLabel_TimeFormat";
            
            /// <summary>
            ///    Looks up a localized string similar to Zero suppression certificate already issued.
            /// </summary>
            public const string PropertyPageLabel_TrailingZeros = "PropertyPageLabel_TrailingZeros";
            
            /// <summary>
            ///    Looks up a localized string similar to Transpaency.
            /// </summary>
            public const string PropertyPageLabel_Transparent = "PropertyPageLabel_Transparent";
            
            /// <summary>
            ///    Looks up a localized string similar to Type.
            /// </summary>
            public const string PropertyPageLabel_Type = "PropertyPageLabel_Type";
            
            /// <summary>
            ///    Looks up a localized string similar to Underline.
            /// </summary>
            public const string PropertyPageLabel_Underline = "PropertyPageLabel_Underline";
            
            /// <summary>
            ///    Looks up a localized string similar to Unit length.
            /// </summary>
            public const string PropertyPageLabel_UnitLength = "PropertyPageLabel_UnitLength";
            
            /// <summary>
            ///    Looks up a localized string similar to Use advanced text position.
            /// </summary>
            public const string PropertyPageLabel_UseSpecifiedAlignment = "PropertyPageLabel_UseSpecifiedAlignment";
            
            /// <summary>
            ///    Looks up a localized string similar to Visible.
            /// </summary>
            public const string PropertyPageLabel_Visible = "PropertyPageLabel_Visible";
            
            /// <summary>
            ///    Looks up a localized string similar to Warning sign.
            /// </summary>
            public const string PropertyPageLabel_WarningSign = "PropertyPageLabel_WarningSign";
            
            /// <summary>
            ///    Looks up a localized string similar to Border width.
            /// </summary>
            public const string PropertyPageLabel_Weight = "PropertyPageLabel_Weight";
            
            /// <summary>
            ///    Looks up a localized string similar to Width.
            /// </summary>
            public const string PropertyPageLabel_Width = "PropertyPageLabel_Width";
            
            /// <summary>
            ///    Looks up a localized string similar to Lighting effect.
            /// </summary>
            public const string PropertyPageLabel_WithIllumination = "PropertyPageLabel_WithIllumination";
            
            /// <summary>
            ///    Looks up a localized string similar to X.
            /// </summary>
            public const string PropertyPageLabel_X = "PropertyPageLabel_X";
            
            /// <summary>
            ///    Looks up a localized string similar to X1.
            /// </summary>
            public const string PropertyPageLabel_X1 = "PropertyPageLabel_X1";
            
            /// <summary>
            ///    Looks up a localized string similar to X2.
            /// </summary>
            public const string PropertyPageLabel_X2 = "PropertyPageLabel_X2";
            
            /// <summary>
            ///    Looks up a localized string similar to Y.
            /// </summary>
            public const string PropertyPageLabel_Y = "PropertyPageLabel_Y";
            
            /// <summary>
            ///    Looks up a localized string similar to Y1.
            /// </summary>
            public const string PropertyPageLabel_Y1 = "PropertyPageLabel_Y1";
            
            /// <summary>
            ///    Looks up a localized string similar to Y2.
            /// </summary>
            public const string PropertyPageLabel_Y2 = "PropertyPageLabel_Y2";
            
            /// <summary>
            ///    Looks up a localized string similar to Button.
            /// </summary>
            public const string PushButton = "PushButton";
            
            /// <summary>
            ///    Looks up a localized string similar to Background.
            /// </summary>
            public const string PushButton_TextBackground = "PushButton_TextBackground";
            
            /// <summary>
            ///    Looks up a localized string similar to Radar graph.
            /// </summary>
            public const string RadarGraph = "RadarGraph";
            
            /// <summary>
            ///    Looks up a localized string similar to Center.
            /// </summary>
            public const string ReferencePoint_Center = "ReferencePoint_Center";
            
            /// <summary>
            ///    Looks up a localized string similar to End point.
            /// </summary>
            public const string ReferencePoint_EndPoint = "ReferencePoint_EndPoint";
            
            /// <summary>
            ///    Looks up a localized string similar to larger.
            /// </summary>
            public const string RoundCorner_ExtremelyLarge = "RoundCorner_ExtremelyLarge";
            
            /// <summary>
            ///    Looks up a localized string similar to smaller.
            /// </summary>
            public const string RoundCorner_ExtremelySmall = "RoundCorner_ExtremelySmall";
            
            /// <summary>
            ///    Looks up a localized string similar to large.
            /// </summary>
            public const string RoundCorner_Large = "RoundCorner_Large";
            
            /// <summary>
            ///    Looks up a localized string similar to medium.
            /// </summary>
            public const string RoundCorner_Medium = "RoundCorner_Medium";
            
            /// <summary>
            ///    Looks up a localized string similar to None.
            /// </summary>
            public const string RoundCorner_None = "RoundCorner_None";
            
            /// <summary>
            ///    Looks up a localized string similar to small.
            /// </summary>
            public const string RoundCorner_Small = "RoundCorner_Small";
            
            /// <summary>
            ///    Looks up a localized string similar to Series.
            /// </summary>
            public const string Series = "Series";
            
            /// <summary>
            ///    Looks up a localized string similar to Shadow color.
            /// </summary>
            public const string ShadowColor = "ShadowColor";
            
            /// <summary>
            ///    Looks up a localized string similar to Shadow.
            /// </summary>
            public const string ShadowEffect = "ShadowEffect";
            
            /// <summary>
            ///    Looks up a localized string similar to Vertical and Horizontal.
            /// </summary>
            public const string ShowGridLines_Both = "ShowGridLines_Both";
            
            /// <summary>
            ///    Looks up a localized string similar to Horizontal.
            /// </summary>
            public const string ShowGridLines_Horizontal = "ShowGridLines_Horizontal";
            
            /// <summary>
            ///    Looks up a localized string similar to None.
            /// </summary>
            public const string ShowGridLines_None = "ShowGridLines_None";
            
            /// <summary>
            ///    Looks up a localized string similar to Vertical.
            /// </summary>
            public const string ShowGridLines_Vertical = "ShowGridLines_Vertical";
            
            /// <summary>
            ///    Looks up a localized string similar to Soft key.
            /// </summary>
            public const string SoftKey = "SoftKey";
            
            /// <summary>
            ///    Looks up a localized string similar to Please assign a different position for each 9 buttons..
            /// </summary>
            public const string SoftKeyDuplicatePositionException = "SoftKeyDuplicatePositionException";
            
            /// <summary>
            ///    Looks up a localized string similar to Step graph.
            /// </summary>
            public const string StepGraph = "StepGraph";
            
            /// <summary>
            ///    Looks up a localized string similar to Frame.
            /// </summary>
            public const string Stroke = "Stroke";
            
            /// <summary>
            ///    Looks up a localized string similar to Clockwise.
            /// </summary>
            public const string SweepDirection_Clockwise = "SweepDirection_Clockwise";
            
            /// <summary>
            ///    Looks up a localized string similar to Counterclockwise.
            /// </summary>
            public const string SweepDirection_Counterclockwise = "SweepDirection_Counterclockwise";
            
            /// <summary>
            ///    Looks up a localized string similar to Center.
            /// </summary>
            public const string TextAlignment_Center = "TextAlignment_Center";
            
            /// <summary>
            ///    Looks up a localized string similar to Center compact.
            /// </summary>
            public const string TextAlignment_CompactCenter = "TextAlignment_CompactCenter";
            
            /// <summary>
            ///    Looks up a localized string similar to Both side justification.
            /// </summary>
            public const string TextAlignment_Distributed = "TextAlignment_Distributed";
            
            /// <summary>
            ///    Looks up a localized string similar to Left.
            /// </summary>
            public const string TextAlignment_Left = "TextAlignment_Left";
            
            /// <summary>
            ///    Looks up a localized string similar to Left compact.
            /// </summary>
            public const string TextAlignment_LeftTight = "TextAlignment_LeftTight";
            
            /// <summary>
            ///    Looks up a localized string similar to Right.
            /// </summary>
            public const string TextAlignment_Right = "TextAlignment_Right";
            
            /// <summary>
            ///    Looks up a localized string similar to Right compact.
            /// </summary>
            public const string TextAlignment_RightTight = "TextAlignment_RightTight";
            
            /// <summary>
            ///    Looks up a localized string similar to Background.
            /// </summary>
            public const string TextBackground = "TextBackground";
            
            /// <summary>
            ///    Looks up a localized string similar to Frame brush.
            /// </summary>
            public const string TextBorderBrush = "TextBorderBrush";
            
            /// <summary>
            ///    Looks up a localized string similar to Frame line.
            /// </summary>
            public const string TextBorderStyle = "TextBorderStyle";
            
            /// <summary>
            ///    Looks up a localized string similar to Color.
            /// </summary>
            public const string TextColor = "TextColor";
            
            /// <summary>
            ///    Looks up a localized string similar to Text.
            /// </summary>
            public const string TextControl_DefaultContent = "TextControl_DefaultContent";
            
            /// <summary>
            ///    Looks up a localized string similar to Font.
            /// </summary>
            public const string TextFontFamily = "TextFontFamily";
            
            /// <summary>
            ///    Looks up a localized string similar to Shadow color.
            /// </summary>
            public const string TextShadowColor = "TextShadowColor";
            
            /// <summary>
            ///    Looks up a localized string similar to Cut and not write.
            /// </summary>
            public const string TextWrapping_NoWrap = "TextWrapping_NoWrap";
            
            /// <summary>
            ///    Looks up a localized string similar to Wrap.
            /// </summary>
            public const string TextWrapping_Wrap = "TextWrapping_Wrap";
            
            /// <summary>
            ///    Looks up a localized string similar to Wrap and not cut.
            /// </summary>
            public const string TextWrapping_WrapWithOverflow = "TextWrapping_WrapWithOverflow";
            
            /// <summary>
            ///    Looks up a localized string similar to Title.
            /// </summary>
            public const string Title = "Title";
            
            /// <summary>
            ///    Looks up a localized string similar to Outside the upper limit.
            /// </summary>
            public const string TitlePlacement_HighLimit = "TitlePlacement_HighLimit";
            
            /// <summary>
            ///    Looks up a localized string similar to Outside the lower limit.
            /// </summary>
            public const string TitlePlacement_LowLimit = "TitlePlacement_LowLimit";
            
            /// <summary>
            ///    Looks up a localized string similar to Two-dimensional graph.
            /// </summary>
            public const string TwoDimensionGraph = "TwoDimensionGraph";
            
            /// <summary>
            ///    Looks up a localized string similar to Close.
            /// </summary>
            public const string UITypeEditor_DialogCloseButtonTitle = "UITypeEditor_DialogCloseButtonTitle";
            
            /// <summary>
            ///    Looks up a localized string similar to Unsupported component.
            /// </summary>
            public const string UITypeEditor_GroupComponentNotSupportedMessage = "UITypeEditor_GroupComponentNotSupportedMessage";
            
            /// <summary>
            ///    Looks up a localized string similar to User defined line segment graph.
            /// </summary>
            public const string UserDefinedLineSegmentGraph = "UserDefinedLineSegmentGraph";
            
            /// <summary>
            ///    Looks up a localized string similar to Inside frame.
            /// </summary>
            public const string ValueLineBrush = "ValueLineBrush";
            
            /// <summary>
            ///    Looks up a localized string similar to Inside frame line.
            /// </summary>
            public const string ValueLineStyle = "ValueLineStyle";
            
            /// <summary>
            ///    Looks up a localized string similar to Picture.
            /// </summary>
            public const string WarningSignType_Picture = "WarningSignType_Picture";
            
            /// <summary>
            ///    Looks up a localized string similar to Text.
            /// </summary>
            public const string WarningSignType_Text = "WarningSignType_Text";
        }
        
        public static string ArgumentNullException_NullItemCollectionFormat(object arg0) {
            return string.Format(_resourceCulture, ArgumentNullException_NullItemCollection, arg0);
        }
        
        public static string ArgumentNullException_NullPropertyFormat(object arg0) {
            return string.Format(_resourceCulture, ArgumentNullException_NullProperty, arg0);
        }
        
        public static string ArgumentNumberOfButttonExceptionFormat(object arg0) {
            return string.Format(_resourceCulture, ArgumentNumberOfButttonException, arg0);
        }
        
        public static string ArgumentOutOfRangeException_DependentvalueExceedRangeFormat(object arg0) {
            return string.Format(_resourceCulture, ArgumentOutOfRangeException_DependentvalueExceedRange, arg0);
        }
        
        public static string ArgumentOutOfRangeException_ErrorPenToolContainFormat(object arg0, object arg1) {
            return string.Format(_resourceCulture, ArgumentOutOfRangeException_ErrorPenToolContain, arg0, arg1);
        }
        
        public static string ArgumentOutOfRangeException_ExceedCollectionFormat(object arg0, object arg1, object arg2) {
            return string.Format(_resourceCulture, ArgumentOutOfRangeException_ExceedCollection, arg0, arg1, arg2);
        }
        
        public static string ArgumentOutOfRangeException_ExceedControlAreaFormat(object arg0) {
            return string.Format(_resourceCulture, ArgumentOutOfRangeException_ExceedControlArea, arg0);
        }
        
        public static string ArgumentOutOfRangeException_ExceedHighLimitFormat(object arg0, object arg1) {
            return string.Format(_resourceCulture, ArgumentOutOfRangeException_ExceedHighLimit, arg0, arg1);
        }
        
        public static string ArgumentOutOfRangeException_ExceedLowLimitFormat(object arg0, object arg1) {
            return string.Format(_resourceCulture, ArgumentOutOfRangeException_ExceedLowLimit, arg0, arg1);
        }
        
        public static string ArgumentOutOfRangeException_ExceedRangeFormat(object arg0, object arg1, object arg2) {
            return string.Format(_resourceCulture, ArgumentOutOfRangeException_ExceedRange, arg0, arg1, arg2);
        }
        
        public static string ArgumentOutOfRangeException_ExceedRangeGenericFormat(object arg0, object arg1) {
            return string.Format(_resourceCulture, ArgumentOutOfRangeException_ExceedRangeGeneric, arg0, arg1);
        }
        
        public static string ArgumentOutOfRangeException_OutsideControlAreaFormat(object arg0) {
            return string.Format(_resourceCulture, ArgumentOutOfRangeException_OutsideControlArea, arg0);
        }
        
        public static string ArgumentOutOfRangeException_PathShapeTooShortFormat(object arg0, object arg1) {
            return string.Format(_resourceCulture, ArgumentOutOfRangeException_PathShapeTooShort, arg0, arg1);
        }
        
        public static string ConfigurationException_LoadFileFormat(object arg0) {
            return string.Format(_resourceCulture, ConfigurationException_LoadFile, arg0);
        }
        
        public static string InvalidImageFileExceptionFormat(object arg0) {
            return string.Format(_resourceCulture, InvalidImageFileException, arg0);
        }
        
        public static string IPCSTypeEditor_EditorDialogTitleFormat(object arg0) {
            return string.Format(_resourceCulture, IPCSTypeEditor_EditorDialogTitle, arg0);
        }
    }
}
