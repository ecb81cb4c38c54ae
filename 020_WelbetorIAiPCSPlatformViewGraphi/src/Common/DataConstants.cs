namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common
{
    /// <summary>
    /// Property names of data items, joined to an item with the item separator.
    /// </summary>
    public static class DataConstants
    {
        public const string PROPERTY_HIGH_LIMIT = "HighLimit";
        public const string PROPERTY_LOW_LIMIT = "LowLimit";
        public const string PROPERTY_ENGINEERING_UNIT = "EngineeringUnit";
        public const string PROPERTY_DECIMAL_PLACES = "DecimalPlaces";
        public const string PROPERTY_NUMBER_OF_DIGIT = "NumberOfDigit";
        public const string PROPERTY_DISPLAY_FORMAT = "DisplayFormat";
        public const string PROPERTY_DISPLAY_TYPE = "DisplayType";
        public const string PROPERTY_BIT_STATUS = "BitStatus";
    }
}
