namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Interfaces
{
    /// <summary>
    /// Marks a component that shows missing or late data itself, so the data link leaves it as it is.
    /// </summary>
    public interface IManageDelayedData
    {
    }
}
