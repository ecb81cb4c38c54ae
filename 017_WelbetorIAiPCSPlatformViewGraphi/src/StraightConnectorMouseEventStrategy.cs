/*
 * Pairs the base connector mouse event strategy with straight connectors. StraightConnector names
 * this class in its MouseEventStrategy attribute, and this constructor sets the matching connector
 * type.
 */
using System.Windows;
using System.Windows.Controls;

using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design;

using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;

using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component.Connector;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.Connector
{
    /// <summary>
    /// Mouse event strategy class for ConnectorControl
    /// </summary>
    public class StraightConnectorMouseEventStrategy : ConnectorMouseEventStrategy
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public StraightConnectorMouseEventStrategy()
        {
            // The new connector's start and end directions begin as All, the enum's zero value,
            // and its direct-line router is not shared with any other strategy.
            this.ConnectorType = new StraightConnector();
        } 
    }
}
