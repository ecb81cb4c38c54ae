/*
 * Pairs the base connector mouse event strategy with right-angle connectors. RightAngleConnector
 * names this class in its MouseEventStrategy attribute, and this constructor sets the matching
 * connector type.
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
    public class RightAngleConnectorMouseEventStrategy : ConnectorMouseEventStrategy
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public RightAngleConnectorMouseEventStrategy()
        {
            // A new connector per strategy means each one gets its own orthogonal router, so
            // direction changes made through one strategy's connector never reach another's.
            this.ConnectorType = new RightAngleConnector();
        } 
    }
}
