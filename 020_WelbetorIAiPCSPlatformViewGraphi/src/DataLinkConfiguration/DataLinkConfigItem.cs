namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkConfiguration
{
    /// <summary>
    /// One item of a section of the data link configuration file. Data holds the value; the data
    /// providers also name their visibility in the property pages and the suffixes of their alarm
    /// blinking and colour change items, a data provider the file it reads (File), a function
    /// provider the type of its design part when that is not the provider itself (Design).
    /// </summary>
    public class DataLinkConfigItem
    {
        public string Name { get; set; }

        public string Data { get; set; }

        public string Visibility { get; set; }

        public string BlinkSuffix { get; set; }

        public string ColorChangeSuffix { get; set; }

        public string File { get; set; }

        public string Design { get; set; }

        public bool IsDefault { get; set; }
    }
}
