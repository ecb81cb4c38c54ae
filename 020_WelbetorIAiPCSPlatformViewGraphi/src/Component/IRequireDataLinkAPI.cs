namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component
{
    /// <summary>
    /// A control that calls the data link component of its graphic gets it here.
    /// </summary>
    public interface IRequireDataLinkAPI
    {
        IDataLink DataLinkComponent { get; set; }
    }
}
