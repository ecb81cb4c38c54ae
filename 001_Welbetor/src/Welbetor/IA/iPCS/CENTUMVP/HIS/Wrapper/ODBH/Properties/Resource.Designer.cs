namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH.Properties
{
    internal sealed class Resource
    {
        internal const string ArgumentException_LengthErrorItemName = @"The length of ItemName is inaccurate.";
        internal const string ArgumentException_LengthErrorPlantName = @"The length of PlantName is inaccurate.";
        internal const string ArgumentException_LengthErrorProjectID = @"The length of ProjectID is inaccurate.";
        internal const string ArgumentException_LengthErrorTagName = @"The length of TagName is inaccurate.";
        internal const string ArgumentException_NullItemName = @"ItemName is null";
        internal const string ArgumentException_NullPlantName = @"PlantName is null.";
        internal const string ArgumentException_NullTagName = @"TagName is null.";
        internal const string InvalidOperationException_NullItemName = @"ItemName is null";
        internal const string InvalidOperationException_NullPlantName = @"PlantName is null.";
        internal const string InvalidOperationException_NullTagName = @"TagName is null.";

        private Resource()
        {
        }
    }
}
