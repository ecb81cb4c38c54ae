/*
 * Identifies which of a connector's two ends IConnector.MoveEndPoint or DisconnectEndPoint acts
 * on.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component.Connector
{
    public enum ConnectorEndPointId
    {
        FirstEndPoint,
        SecondEndPoint
    }
}
