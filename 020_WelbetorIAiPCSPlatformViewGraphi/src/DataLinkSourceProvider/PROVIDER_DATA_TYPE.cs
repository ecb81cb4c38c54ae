namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkSourceProvider
{
    /// <summary>
    /// Kind of data asked of or given by a data provider.
    /// </summary>
    public enum PROVIDER_DATA_TYPE
    {
        RealtimeData = 0,
        EngData = 1,
        VALUES = 2,
        PROVIDER_DATA_VALUE = 3
    }
}
