/*
 * Holds the identifying data of a connection point: its side, a location value and a Guid.
 */
using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component.Connector
{
    public interface IConnectionPointInformation
    {
        Directions Direction { get; }
        double Location { get; }
        Guid Guid { get; }
    }
}
