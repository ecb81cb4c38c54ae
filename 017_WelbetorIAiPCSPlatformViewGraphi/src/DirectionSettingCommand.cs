using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;

using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component.Connector;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.Connector
{
    /// <summary>
    /// Command to change the direction that the connector will be attached to the ends it is linked to
    /// </summary>
    public class DirectionSettingCommand : ICommand
    {
        /// <summary>
        /// Connector for which to configure the line direction
        /// </summary>
        private IConnectorType connector;

        /// <summary>
        /// Specifies whether the direction change is applied to the starting side of the line or the ending side 
        /// </summary>
        private ConnectorEndPointId endPointId;

        /// <summary>
        /// Old direction setting
        /// </summary>
        private RoutingDirection oldDirection;      
  
        /// <summary>
        /// New direction setting
        /// </summary>
        private RoutingDirection newDirection;

        /// <summary>
        /// Whether the command has been executed
        /// </summary>
        private bool isInvoked;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="connector">Connector for which to configure the line direction</param>
        /// <param name="endPointId">Specifies whether the direction change is applied 
        /// to the starting side of the line or the ending side</param>
        /// <param name="oldDirection">Old direction setting</param>
        /// <param name="newDirection">New direction setting</param>
        public DirectionSettingCommand(IConnectorType connector, ConnectorEndPointId endPointId, RoutingDirection oldDirection, RoutingDirection newDirection)
        {
            // Rejected at construction so that Invoke, Undo and Redo can use the connector without
            // checking it again.
            if (null == connector)
            {
                // An ArgumentException is thrown here, not ArgumentNullException; callers catching
                // by type must allow for that.
                throw new System.ArgumentException(Properties.Resources.InvalidObjectReferenceFormat("IConnectorType"));
            }

            this.connector = connector;
            this.endPointId = endPointId;
            // The old direction is taken from the caller, not read from the connector, so Undo
            // restores whatever value was passed here even if the connector held something else.
            this.oldDirection = oldDirection;
            this.newDirection = newDirection;
            // Undo and Redo never change this flag; it only shows whether Invoke has run at least
            // once.
            this.isInvoked = false;
        }

        #region ICommand interface implementation
        /// <summary>
        /// Specifies whether the command has been executed
        /// </summary>
        public bool IsInvoked
        {
            get { return this.isInvoked; }
        }

        /// <summary>
        /// Execute the command
        /// </summary>
        public void Invoke()
        {
            this.SetNewValue();

            this.isInvoked = true;
        }

        /// <summary>
        /// Undo the command
        /// </summary>
        public void Undo()
        {
            // Nothing checks that Invoke ran first; undoing an unexecuted command still writes the
            // old direction.
            this.SetOldValue();
        }

        /// <summary>
        /// Redo the command that has be undone
        /// </summary>
        public void Redo()
        {
            this.SetNewValue();
        }

        #endregion //ICommand interface implementation

        #region private method

        /// <summary>
        /// Set the new value (should be done when executing or redoing)
        /// </summary>
        private void SetNewValue()
        {
            switch (this.endPointId)
            {
                case ConnectorEndPointId.FirstEndPoint:

                    this.connector.StartDirection = this.newDirection;
                    break;

                // Any value other than FirstEndPoint, including an unexpected one, is treated as the
                // end side.
                default:

                    this.connector.EndDirection = this.newDirection;
                    break;
            }
        }

        /// <summary>
        /// Set the old value (should be done when undoing)
        /// </summary>
        private void SetOldValue()
        {
            switch (this.endPointId)
            {
                case ConnectorEndPointId.FirstEndPoint:

                    this.connector.StartDirection = this.oldDirection;
                    break;

                // Must match the branching in SetNewValue, or undo would restore a different end
                // than the one that was changed.
                default:

                    this.connector.EndDirection = this.oldDirection;
                    break;
            }
        }
    }
    #endregion
}
