namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common.Properties
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The strings of the data link engine and its property pages.
    /// </summary>
    public class DataLink
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common.Properties.DataLink", typeof(DataLink).Assembly);
                }

                return resourceMan;
            }
        }

        public static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        /// Looks up a localized string similar to Action.
        /// </summary>
        public static string ACTION_LABEL
        {
            get { return ResourceManager.GetString("ACTION_LABEL", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Add.
        /// </summary>
        public static string ADD_LABEL
        {
            get { return ResourceManager.GetString("ADD_LABEL", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Add Setting.
        /// </summary>
        public static string ADD_SETTING_LABEL
        {
            get { return ResourceManager.GetString("ADD_SETTING_LABEL", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to advanced view.
        /// </summary>
        public static string ADVANCED_VIEW_TOOLTIP
        {
            get { return ResourceManager.GetString("ADVANCED_VIEW_TOOLTIP", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Advance Datalink Property Page Name.
        /// </summary>
        public static string ADVANCE_DATALINK_PROPERTY_PAGE_NAME
        {
            get { return ResourceManager.GetString("ADVANCE_DATALINK_PROPERTY_PAGE_NAME", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Advance View.
        /// </summary>
        public static string ADVANCE_VIEW
        {
            get { return ResourceManager.GetString("ADVANCE_VIEW", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Alarm Specific Blinking.
        /// </summary>
        public static string ALARM_SPECIFIC_BLINKING
        {
            get { return ResourceManager.GetString("ALARM_SPECIFIC_BLINKING", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Alarm Specific Color Change.
        /// </summary>
        public static string ALARM_SPECIFIC_COLOR_CHANGE
        {
            get { return ResourceManager.GetString("ALARM_SPECIFIC_COLOR_CHANGE", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Blink Column Header.
        /// </summary>
        public static string BLINK_COLUMN_HEADER
        {
            get { return ResourceManager.GetString("BLINK_COLUMN_HEADER", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Blink.
        /// </summary>
        public static string BLINK_LABEL
        {
            get { return ResourceManager.GetString("BLINK_LABEL", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Boolean Change.
        /// </summary>
        public static string BOOLEAN_CHANGE
        {
            get { return ResourceManager.GetString("BOOLEAN_CHANGE", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Browse Button.
        /// </summary>
        public static string BROWSE_BUTTON_LABEL
        {
            get { return ResourceManager.GetString("BROWSE_BUTTON_LABEL", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Change.
        /// </summary>
        public static string CHANGE_LABEL
        {
            get { return ResourceManager.GetString("CHANGE_LABEL", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to The property dialog will be closed..
        /// </summary>
        public static string CLOSE_PROPERTY_DIALOG_MESSAGE
        {
            get { return ResourceManager.GetString("CLOSE_PROPERTY_DIALOG_MESSAGE", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Color Change.
        /// </summary>
        public static string COLOR_CHANGE
        {
            get { return ResourceManager.GetString("COLOR_CHANGE", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Color Change Column Header.
        /// </summary>
        public static string COLOR_CHANGE_COLUMN_HEADER
        {
            get { return ResourceManager.GetString("COLOR_CHANGE_COLUMN_HEADER", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to The component is not valid..
        /// </summary>
        public static string COMPONENT_IS_NOT_VALID
        {
            get { return ResourceManager.GetString("COMPONENT_IS_NOT_VALID", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to The component suppresses all data link pages..
        /// </summary>
        public static string COMPONENT_SUPPRESSES_ALL_TABS
        {
            get { return ResourceManager.GetString("COMPONENT_SUPPRESSES_ALL_TABS", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Conditional Modify Property Page Name.
        /// </summary>
        public static string CONDITIONAL_MODIFY_PROPERTY_PAGE_NAME
        {
            get { return ResourceManager.GetString("CONDITIONAL_MODIFY_PROPERTY_PAGE_NAME", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Condition Id.
        /// </summary>
        public static string CONDITION_ID
        {
            get { return ResourceManager.GetString("CONDITION_ID", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to The condition is not valid..
        /// </summary>
        public static string CONDITION_IS_NOT_VALID
        {
            get { return ResourceManager.GetString("CONDITION_IS_NOT_VALID", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Condition.
        /// </summary>
        public static string CONDITION_LABEL
        {
            get { return ResourceManager.GetString("CONDITION_LABEL", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Condition Validation.
        /// </summary>
        public static string CONDITION_VALIDATION
        {
            get { return ResourceManager.GetString("CONDITION_VALIDATION", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Content.
        /// </summary>
        public static string CONTENT_LABEL
        {
            get { return ResourceManager.GetString("CONTENT_LABEL", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Continue Column Header.
        /// </summary>
        public static string CONTINUE_COLUMN_HEADER
        {
            get { return ResourceManager.GetString("CONTINUE_COLUMN_HEADER", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Continue.
        /// </summary>
        public static string CONTINUE_LABEL
        {
            get { return ResourceManager.GetString("CONTINUE_LABEL", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Continue Tooltip.
        /// </summary>
        public static string CONTINUE_TOOLTIP
        {
            get { return ResourceManager.GetString("CONTINUE_TOOLTIP", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Data Link.
        /// </summary>
        public static string DATALINK_MODIFIERS_EDITOR_WINDOW_TITLE
        {
            get { return ResourceManager.GetString("DATALINK_MODIFIERS_EDITOR_WINDOW_TITLE", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Datalink Validation.
        /// </summary>
        public static string DATALINK_VALIDATION
        {
            get { return ResourceManager.GetString("DATALINK_VALIDATION", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Data Link Components.
        /// </summary>
        public static string DATA_LINK_COMPONENTS
        {
            get { return ResourceManager.GetString("DATA_LINK_COMPONENTS", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to The data link controller is null..
        /// </summary>
        public static string DATA_LINK_CONTROLLER_NULL
        {
            get { return ResourceManager.GetString("DATA_LINK_CONTROLLER_NULL", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to The data link has no graphic components..
        /// </summary>
        public static string DATA_LINK_HAS_NO_GRAPHIC_COMPONENTS
        {
            get { return ResourceManager.GetString("DATA_LINK_HAS_NO_GRAPHIC_COMPONENTS", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Data Link Name.
        /// </summary>
        public static string DATA_LINK_NAME
        {
            get { return ResourceManager.GetString("DATA_LINK_NAME", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Data Provider.
        /// </summary>
        public static string DATA_PROVIDER
        {
            get { return ResourceManager.GetString("DATA_PROVIDER", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Data Provider Arguments.
        /// </summary>
        public static string DATA_PROVIDER_ARGS
        {
            get { return ResourceManager.GetString("DATA_PROVIDER_ARGS", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Delete.
        /// </summary>
        public static string DELETE_LABEL
        {
            get { return ResourceManager.GetString("DELETE_LABEL", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Delete Setting.
        /// </summary>
        public static string DELETE_SETTING_LABEL
        {
            get { return ResourceManager.GetString("DELETE_SETTING_LABEL", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to The data link is not associated with a graphic component..
        /// </summary>
        public static string ERROR_DATALINK_NOT_ASSOC
        {
            get { return ResourceManager.GetString("ERROR_DATALINK_NOT_ASSOC", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to A generic name cannot be resolved..
        /// </summary>
        public static string ERROR_GENERIC_NAME_RESOLVE
        {
            get { return ResourceManager.GetString("ERROR_GENERIC_NAME_RESOLVE", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Both the high limit and the low limit must be given..
        /// </summary>
        public static string ERROR_HH_LL_INCOMPLETE
        {
            get { return ResourceManager.GetString("ERROR_HH_LL_INCOMPLETE", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to The high limit is less than the low limit..
        /// </summary>
        public static string ERROR_HL_LT_LL
        {
            get { return ResourceManager.GetString("ERROR_HL_LT_LL", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to The main target "{0}" is not defined..
        /// </summary>
        public static string ERROR_MAIN_TARGET_NOT_DEFINED
        {
            get { return ResourceManager.GetString("ERROR_MAIN_TARGET_NOT_DEFINED", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to The value must be numeric..
        /// </summary>
        public static string ERROR_NON_NUMERIC
        {
            get { return ResourceManager.GetString("ERROR_NON_NUMERIC", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to The value must be between {0} and {1}..
        /// </summary>
        public static string ERROR_OVERFLOW
        {
            get { return ResourceManager.GetString("ERROR_OVERFLOW", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to The expression "{0}" cannot be parsed..
        /// </summary>
        public static string ERROR_PARSE_EXPRESSION
        {
            get { return ResourceManager.GetString("ERROR_PARSE_EXPRESSION", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Error parsing expression: .
        /// </summary>
        public static string ERROR_PARSING
        {
            get { return ResourceManager.GetString("ERROR_PARSING", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Error parsing data link: .
        /// </summary>
        public static string ERROR_PARSING_DATALINK
        {
            get { return ResourceManager.GetString("ERROR_PARSING_DATALINK", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to A sub item is incomplete..
        /// </summary>
        public static string ERROR_SUBITEM_INCOMPLETE
        {
            get { return ResourceManager.GetString("ERROR_SUBITEM_INCOMPLETE", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Validation error.
        /// </summary>
        public static string ERROR_VALIDATION
        {
            get { return ResourceManager.GetString("ERROR_VALIDATION", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Execution Mode.
        /// </summary>
        public static string EXECUTION_MODE
        {
            get { return ResourceManager.GetString("EXECUTION_MODE", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Always execute.
        /// </summary>
        public static string EXECUTION_MODE_ALWAYS_EXECUTE
        {
            get { return ResourceManager.GetString("EXECUTION_MODE_ALWAYS_EXECUTE", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Execute first time only.
        /// </summary>
        public static string EXECUTION_MODE_EXECUTE_FIRST_TIME_ONLY
        {
            get { return ResourceManager.GetString("EXECUTION_MODE_EXECUTE_FIRST_TIME_ONLY", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Exit Set.
        /// </summary>
        public static string EXIT_SET_LABEL
        {
            get { return ResourceManager.GetString("EXIT_SET_LABEL", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to General Property Page Name.
        /// </summary>
        public static string GENERAL_PROPERTY_PAGE_NAME
        {
            get { return ResourceManager.GetString("GENERAL_PROPERTY_PAGE_NAME", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Graphic Components.
        /// </summary>
        public static string GRAPHIC_COMPONENTS
        {
            get { return ResourceManager.GetString("GRAPHIC_COMPONENTS", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to High Limit Column Header.
        /// </summary>
        public static string HIGH_LIMIT_COLUMN_HEADER
        {
            get { return ResourceManager.GetString("HIGH_LIMIT_COLUMN_HEADER", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to High Limit.
        /// </summary>
        public static string HIGH_LIMIT_LABEL
        {
            get { return ResourceManager.GetString("HIGH_LIMIT_LABEL", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Image File.
        /// </summary>
        public static string IMAGE_FILE
        {
            get { return ResourceManager.GetString("IMAGE_FILE", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Insert.
        /// </summary>
        public static string INSERT_LABEL
        {
            get { return ResourceManager.GetString("INSERT_LABEL", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to The conditional expression {0} is not valid..
        /// </summary>
        public static string INVALID_CONDITIONAL_EXPRESSION
        {
            get { return ResourceManager.GetString("INVALID_CONDITIONAL_EXPRESSION", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to The condition number is not valid..
        /// </summary>
        public static string INVALID_CONDITION_NUMBER
        {
            get { return ResourceManager.GetString("INVALID_CONDITION_NUMBER", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to "{0}" is not a valid data link name..
        /// </summary>
        public static string INVALID_DATALINK_NAME
        {
            get { return ResourceManager.GetString("INVALID_DATALINK_NAME", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to The expression {0} is not valid here..
        /// </summary>
        public static string INVALID_NONCONDITIONAL_EXPRESSION
        {
            get { return ResourceManager.GetString("INVALID_NONCONDITIONAL_EXPRESSION", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Invalid number.
        /// </summary>
        public static string INVALID_NUMBER
        {
            get { return ResourceManager.GetString("INVALID_NUMBER", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to "{0}" is not a valid tag name..
        /// </summary>
        public static string INVALID_TAG_NAME
        {
            get { return ResourceManager.GetString("INVALID_TAG_NAME", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Invert Column Header.
        /// </summary>
        public static string INVERT_COLUMN_HEADER
        {
            get { return ResourceManager.GetString("INVERT_COLUMN_HEADER", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Invert.
        /// </summary>
        public static string INVERT_LABEL
        {
            get { return ResourceManager.GetString("INVERT_LABEL", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Last Move.
        /// </summary>
        public static string LAST_MOVE_LABEL
        {
            get { return ResourceManager.GetString("LAST_MOVE_LABEL", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Low Limit Column Header.
        /// </summary>
        public static string LOW_LIMIT_COLUMN_HEADER
        {
            get { return ResourceManager.GetString("LOW_LIMIT_COLUMN_HEADER", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Low Limit.
        /// </summary>
        public static string LOW_LIMIT_LABEL
        {
            get { return ResourceManager.GetString("LOW_LIMIT_LABEL", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Modify String.
        /// </summary>
        public static string MODIFY_STRING
        {
            get { return ResourceManager.GetString("MODIFY_STRING", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Modify String Column Header.
        /// </summary>
        public static string MODIFY_STRING_COLUMN_HEADER
        {
            get { return ResourceManager.GetString("MODIFY_STRING_COLUMN_HEADER", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Move From.
        /// </summary>
        public static string MOVE_FROM
        {
            get { return ResourceManager.GetString("MOVE_FROM", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Move To.
        /// </summary>
        public static string MOVE_TO
        {
            get { return ResourceManager.GetString("MOVE_TO", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Multiple Graphic Components.
        /// </summary>
        public static string MULTIPLE_GRAPHIC_COMPONENTS
        {
            get { return ResourceManager.GetString("MULTIPLE_GRAPHIC_COMPONENTS", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Normal Color Change.
        /// </summary>
        public static string NORMAL_COLOR_CHANGE
        {
            get { return ResourceManager.GetString("NORMAL_COLOR_CHANGE", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Not available at design time..
        /// </summary>
        public static string NOT_AVAIL_ON_DESIGN
        {
            get { return ResourceManager.GetString("NOT_AVAIL_ON_DESIGN", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Not available at run time..
        /// </summary>
        public static string NOT_AVAIL_ON_RUNTIME
        {
            get { return ResourceManager.GetString("NOT_AVAIL_ON_RUNTIME", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to No Color Change.
        /// </summary>
        public static string NO_COLOR_CHANGE
        {
            get { return ResourceManager.GetString("NO_COLOR_CHANGE", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to No.
        /// </summary>
        public static string NO_LABEL
        {
            get { return ResourceManager.GetString("NO_LABEL", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Overview Blinking.
        /// </summary>
        public static string OVERVIEW_BLINKING
        {
            get { return ResourceManager.GetString("OVERVIEW_BLINKING", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Overview Color Change.
        /// </summary>
        public static string OVERVIEW_COLOR_CHANGE
        {
            get { return ResourceManager.GetString("OVERVIEW_COLOR_CHANGE", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Preview.
        /// </summary>
        public static string PREVIEW_LABEL
        {
            get { return ResourceManager.GetString("PREVIEW_LABEL", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Property.
        /// </summary>
        public static string PROPERTY_LABEL
        {
            get { return ResourceManager.GetString("PROPERTY_LABEL", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Property Name.
        /// </summary>
        public static string PROPERTY_NAME_LABEL
        {
            get { return ResourceManager.GetString("PROPERTY_NAME_LABEL", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Replacement Image.
        /// </summary>
        public static string REPLACEMENT_IMAGE
        {
            get { return ResourceManager.GetString("REPLACEMENT_IMAGE", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Scale Conversion.
        /// </summary>
        public static string SCALE_CONVERSION
        {
            get { return ResourceManager.GetString("SCALE_CONVERSION", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Screen Blinking.
        /// </summary>
        public static string SCREEN_BLINKING
        {
            get { return ResourceManager.GetString("SCREEN_BLINKING", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Set.
        /// </summary>
        public static string SET_LABEL
        {
            get { return ResourceManager.GetString("SET_LABEL", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Simple Datalink Property Page Name.
        /// </summary>
        public static string SIMPLE_DATALINK_PROPERTY_PAGE_NAME
        {
            get { return ResourceManager.GetString("SIMPLE_DATALINK_PROPERTY_PAGE_NAME", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Standard View.
        /// </summary>
        public static string STANDARD_VIEW
        {
            get { return ResourceManager.GetString("STANDARD_VIEW", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to standard view.
        /// </summary>
        public static string STANDARD_VIEW_TOOLTIP
        {
            get { return ResourceManager.GetString("STANDARD_VIEW_TOOLTIP", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to String.
        /// </summary>
        public static string STRING_LABEL
        {
            get { return ResourceManager.GetString("STRING_LABEL", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Switch to {0}.
        /// </summary>
        public static string SWITCH_VIEW_TOOLTIP
        {
            get { return ResourceManager.GetString("SWITCH_VIEW_TOOLTIP", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Transparent.
        /// </summary>
        public static string TRANSPARENT_LABEL
        {
            get { return ResourceManager.GetString("TRANSPARENT_LABEL", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Transparent.
        /// </summary>
        public static string TRANSPARENT_TEXT
        {
            get { return ResourceManager.GetString("TRANSPARENT_TEXT", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Treat As Text.
        /// </summary>
        public static string TREAT_AS_TEXT
        {
            get { return ResourceManager.GetString("TREAT_AS_TEXT", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Value Column Header.
        /// </summary>
        public static string VALUE_COLUMN_HEADER
        {
            get { return ResourceManager.GetString("VALUE_COLUMN_HEADER", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Value.
        /// </summary>
        public static string VALUE_LABEL
        {
            get { return ResourceManager.GetString("VALUE_LABEL", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to X Axis.
        /// </summary>
        public static string X_AXIS
        {
            get { return ResourceManager.GetString("X_AXIS", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to X Coordinate.
        /// </summary>
        public static string X_COORDINATE
        {
            get { return ResourceManager.GetString("X_COORDINATE", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Yes.
        /// </summary>
        public static string YES_LABEL
        {
            get { return ResourceManager.GetString("YES_LABEL", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Y Axis.
        /// </summary>
        public static string Y_AXIS
        {
            get { return ResourceManager.GetString("Y_AXIS", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Y Coordinate.
        /// </summary>
        public static string Y_COORDINATE
        {
            get { return ResourceManager.GetString("Y_COORDINATE", resourceCulture); }
        }
    }
}
