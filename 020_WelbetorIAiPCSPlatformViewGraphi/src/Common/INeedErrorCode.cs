namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common
{
    /// <summary>
    /// A control that shows the error code of the data items it is linked to.
    /// </summary>
    public interface INeedErrorCode
    {
        void SetErrorCode(string dataItem, ulong errorCode);
    }
}
