namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink
{
    /// <summary>
    /// Shared string keys and literals for the data-link layer. Fields are public static and mostly
    /// not readonly, so any assignment at runtime changes the value for every reader in the
    /// process.
    /// </summary>
    public class DataLinkConstants
    {
        #region SettingsConstant

        /// <summary>
        /// DataLink configuration section name(i.e. "Data Item Formats" Config)
        /// </summary>
        public static string ConfigsDataItemFormats = "Data Item Formats";

        /// <summary>
        /// Separate Tag,Item pair
        /// </summary>
        public static string ConfigsDataItemSeparator = "TagItemSeparator";

        /// <summary>
        /// DataLink Status Popup (i.e. "General" container)
        /// </summary>
        public static string ConfigsDialogStatusSuffix = "DialogStatusSuffix";

        /// <summary>
        /// DataLink configurations for data providers
        /// </summary>
        public static string ConfigsDataProviders = "Data Provider";
        
        /// <summary>
        /// DataLink configurations for debug providers
        /// </summary>
        public static string ConfigsDebugProvider = "Debug Provider";

        /// <summary>
        /// DataLink configurations for DataLink Runtime 
        /// </summary>
        public static string ConfigsGeneral = "General";

        /// <summary>
        /// DataLink configurations for Max Condition setting item
        /// </summary>
        public static string ConfigsMaxConditionCount = "MaxConditionCount";

        /// <summary>
        /// DataLink configurations for Numeric converter
        /// </summary>
        public static string NUMERIC_CONVERTER = "Numeric Converter";

        /// <summary>
        /// DataLink configurations for Color converter
        /// </summary>
        public static string COLOR_CONVERTER = "Color Converter";

        /// <summary>
        /// DataLink configurations for Debug provider switch
        /// </summary>
        public static string DEBUG_CASE_SENSITIVE = "DebugCaseSensitive";

        /// <summary>
        /// Configurations for overview component.
        /// </summary>
        public static string ConfigsOverviewValidation = "Overview Validation";

        /// <summary>
        /// Window Pattern setting
        /// </summary>
        public static string ConfigWindowPattern = "Window Pattern";
        
        /// <summary>
        /// Default Error Color
        /// </summary>
        public static string ConfigDefaultColor = "DefaultErrorColor";

        /// <summary>
        /// Default Color when 16 tag minus
        /// </summary>
        public static string DefaultColor = "0xFFC0C0C0";
        #endregion  

        #region Property Names

        /// <summary>
        /// Property Name
        /// </summary>
        public static string PropertyNameFormat = "[{0}]";

        /// <summary>
        /// Assignment Operator of Property Name and Value in Property Stack Items
        /// </summary>
        public static string PropertyNameAssignmentOperator = "=";

        /// <summary>
        /// On mode Boolean
        /// </summary>
        public static string BooleanOn = "ON";

        /// <summary>
        /// Off mode Boolean
        /// </summary>
        public static string BooleanOff = "OFF";

        /// <summary>
        /// Property Separator on Condition Text box
        /// </summary>
        public static string PropertySeparator = ".";

        /// <summary>
        /// Property Collection Front Bracket
        /// </summary>
        public static string PropertyCollectionFrontBracket = "[";

        /// <summary>
        /// Property Collection End Bracket
        /// </summary>
        public static string PropertyCollectionEndBracket = "]";

        /// <summary>
        /// The separator used to separate ColorChange parameters
        /// </summary>
        public static string FunctionParameterSeparator = ",";

        /// <summary>
        /// IPCS Delc Blinking Key Value
        /// </summary>
        public static string BlinkingProperty = "Blinking";

        /// <summary>
        /// IPCS Dlc ColorChange Key Value
        /// </summary>
        public static string ColorChangeProperty = "ColorChange";

        /// <summary>
        /// IPCS Dlc ReplaceFile Key Value
        /// </summary>
        public static string ReplaceFileProperty = "ReplaceFile";      

        /// <summary>
        /// IPCS Dlc ReplaceText Key Value
        /// </summary>
        public static string ReplaceTextProperty = "ReplaceText";

        /// <summary>
        /// IPCS Dlc InvertColorFirst Key Value
        /// </summary>
        public static string InvertColorFirstProperty = "InvertColorFirstProperty";

        /// <summary>
        /// IPCS Dlc InvertColorSecond Key Value
        /// </summary>
        public static string InvertColorSecondProperty = "InvertColorSecondProperty";

        /// <summary>
        /// IPCS Dlc Fill Key Value
        /// </summary>
        public static string FillProperty = "Fill";

        /// <summary>
        /// IPCS Dlc Stroke Key Value
        /// </summary>
        public static string StrokeProperty = "Stroke";

        /// <summary>
        /// IPCS Dlc Background Key Value
        /// </summary>
        public static string BackgroundProperty = "Background";

        /// <summary>
        /// IPCS Dlc Default Blinking Key Value
        /// </summary>
        public static string DefaultBlinkingProperty = "Visibility";
        
        /// <summary>
        /// String of iPCS alarm ACK Blinking suffix "AFLS"
        /// </summary>        
        public static string AckSuffix = "AFLS";

        /// <summary>
        /// String of iPCS alarm ACK Blinking prefix "AFL"
        /// </summary>      
        public static string BlinkTrue = "AFL";

        /// <summary>
        /// String of the iPCS dynamic property high limit GN suffix
        /// </summary>
        public static string HighLimitSuffix = "HighLimit";

        /// <summary>
        /// String of the iPCS dynamic property low limit GN suffix
        /// </summary>
        public static string LowLimitSuffix = "LowLimit";

        /// <summary>
        /// String of the iPCS Winforms control
        /// </summary>
        public static string WinformPropertyPrefix = "Control.";
        #endregion

        #region Function Names
        
        /// <summary>
        /// iPCS ACK Function Name
        /// </summary>
        public static string ACK = "ACK";

        /// <summary>
        /// iPCS Function Name. Represented as @Time
        /// </summary>
        public static string TIME_FUNCTION = "@Time()";

        /// <summary>
        /// iPCS Generic Name Function Name. Represented as @GN
        /// </summary>
        public static string GN_FUNCTION = "@GN";        

        /// <summary>
        /// iPCS Property Function Name. Repersented as @Property
        /// </summary>
        public static string PROPERTY_FUNCTION_HEADER = "@Property";

        /// <summary>
        /// Function Open Parenthesis
        /// </summary>
        public static string FUNCTION_OPEN_PAREN = "(";

        /// <summary>
        /// Function Close Parenthesis
        /// </summary>
        public static string FUNCTION_CLOSE_PAREN = ")";

        /// <summary>
        /// DataLink data function header
        /// </summary>
        public static string DATA_FUNCTION_HEADER = "@Data";

        /// <summary>
        /// IPCS window DLC function name
        /// </summary>
        public static readonly string iPCSWndFuncName = "@IPCS_DLC_Window";

        /// <summary>
        /// IPCS window DLC TAG function name
        /// </summary>
        public static readonly string iPCSTagFuncName = "@IPCS_DLC_TAG";

        /// <summary>
        /// IPCS window DLC DATA function name
        /// </summary>
        public static readonly string IPCSDLCDATA_FUNCTION = "@IPCS_DLC_DATA";

        /// <summary>
        /// DataLink Function Parameters
        /// </summary>
        public static readonly string IPCSDLCDATA_STRING_PARAM = "STRING";

        /// <summary>
        /// DataLink Function Parameters
        /// </summary>
        public static readonly string IPCSDLCDATA_GN_PARAM = "GN";
        #endregion

        /// <summary>
        /// String to distinguish intermediate control and design control
        /// </summary>
        public static string COMPONENT_NAME_PROPERTY = "ComponentProperties.Name";

        /// <summary>
        /// String of the intermediate control vilibility
        /// </summary>
        public static string IntermediateVisibilityProperty = "IntermediatePropertyManager.IntermediateVisibility";

        ///Parent Component Visibility
        public static string VISIBILITY_PROPERTY = "Visibility";

        /// <summary>
        /// Boolean Prefix String
        /// </summary>
        public static string BOOLEAN_PREFIX = "BOOLEAN_";

        /// <summary>
        /// Suffix that marks the X-axis form of an advanced data link. It is kept apart from
        /// ADL_YAXIS so the two axes can be told apart by string.
        /// </summary>
        public static string ADL_XAXIS = "->X";

        /// <summary>
        /// Suffix that marks the Y-axis form of an advanced data link, paired with ADL_XAXIS.
        /// </summary>
        public static string ADL_YAXIS = "->Y";

        /// <summary>
        /// Smallest width, in device-independent units, used for advanced data-link sizing. A value
        /// of 1 keeps the size from reaching zero.
        /// </summary>
        public static double ADL_MINWIDTH = 1;

        /// <summary>
        /// Smallest height, in device-independent units, used for advanced data-link sizing, paired
        /// with ADL_MINWIDTH.
        /// </summary>
        public static double ADL_MINHEIGHT = 1;

        /// <summary>
        /// Attached-property paths for placement on a WPF Canvas. These must match the WPF names
        /// exactly to resolve.
        /// </summary>
        public static string CANVASLEFT_PROPERTY = "Canvas.Left";
        public static string CANVASTOP_PROPERTY = "Canvas.Top";

        #region Operators Constants

        /// <summary>
        /// Word operators in condition expressions. Matching them against user text can depend on
        /// case.
        /// </summary>
        public static string AND_WORD_OPERATOR = "AND";

        public static string OR_WORD_OPERATOR = "OR";

        /// <summary>
        /// Arithmetic and bitwise operator tokens. MINUS_OPERATOR shares its character with a
        /// negative sign, so a parser has to tell them apart by context.
        /// </summary>
        public static string ADD_OPERATOR = "+";

        public static string MINUS_OPERATOR = "-";

        public static string MULTIPLY_OPERATOR = "*";

        public static string DIVIDE_OPERATOR = "/";

        public static string MOD_OPERATOR = "%";

        public static string BITAND_OPERATOR = "&";

        public static string BITOR_OPERATOR = "|";

        /// <summary>
        /// LT_OPERATOR and GT_OPERATOR are single characters. Operators such as "&lt;=" would be
        /// built from these together with SINGLE_EQUAL_OPERATOR.
        /// </summary>
        public static string LT_OPERATOR = "<";

        public static string GT_OPERATOR = ">";

        /// <summary>
        /// Same text as PropertyNameAssignmentOperator. A comparison "=" and an assignment "=" can
        /// only be told apart by where they appear.
        /// </summary>
        public static string SINGLE_EQUAL_OPERATOR = "=";

        /// <summary>
        /// Logical negation token. It is one character and sits apart from the word operators
        /// AND/OR.
        /// </summary>
        public static string NOT_OPERATOR = "!";

        /// <summary>
        /// Same characters as FUNCTION_OPEN_PAREN and FUNCTION_CLOSE_PAREN, so grouping and
        /// function-call brackets share one token.
        /// </summary>
        public static string OPENING_BRACKET_OPERATOR = "(";

        public static string CLOSING_BRACKET_OPERATOR = ")";

        /// <summary>
        /// Property names used as default targets, for example for a Value or Content binding.
        /// </summary>
        public static string ValueLabel = "Value";

        public static string ContentLabel = "Content";

        /// <summary>
        /// Holds one double-quote character. It marks string literals inside expressions.
        /// </summary>
        public static string DoubleQuote = "\"";
        #endregion

        // Data Format Switch to Invert Color Blink
        public readonly static string SWITCH__INVERT_BLINK = "Platform_DLC_Invert_Blink";

        //Data Format Switch to Transparent Color Invert
        public readonly static string SWITCH_TRANSPARENT_INVERT = "Platform_DLC_Transparent_Invert";

        //Data Format Switch to Transparent Color Modify
        public readonly static string SWITCH_TRANSPARENT_MODIFY = "Platform_DLC_Transparent_Modify";
    }
}
