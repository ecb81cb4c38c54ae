namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
    /// <summary>
    /// Kind of warning sign an alarm notification shows.
    /// </summary>
    public enum WarningSignType
    {
        Text,
        Picture
    }
}
