/*
 * Records a connector type change so it can be undone and redone: the constructor captures the
 * connector with its old and new types, Invoke applies the new type, Undo puts back the old one,
 * and Redo applies the new one again.
 */
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.Connector
{
    /// <summary>
    /// Undoable change of a connector's type (straight or right-angle), run through the
    /// designer's command invoker.
    /// </summary>
    public class ConnectorTypeSettingCommand : ICommand
    {
        private Connector connector;

        private IConnectorType oldType;

        private IConnectorType newType;

        /// <summary>
        /// Set only by Invoke; Undo and Redo leave it as it is.
        /// </summary>
        private bool isInvoked;

        public ConnectorTypeSettingCommand(Connector connector, IConnectorType oldType, IConnectorType newType)
        {
            // A null connector or a null type is rejected here, so Invoke, Undo and Redo can
            // assign without checks.
            if (null == connector)
            {
                throw new System.ArgumentException(Properties.Resources.InvalidObjectReferenceFormat("Connector"));
            }

            if (null == oldType || null == newType)
            {
                throw new System.ArgumentException(Properties.Resources.InvalidObjectReferenceFormat("IConnectorType"));
            }

            this.connector = connector;
            this.oldType = oldType;
            this.newType = newType;
            this.isInvoked = false;
        }

        public bool IsInvoked
        {
            get { return this.isInvoked; }
        }

        public void Invoke()
        {
            this.connector.ConnectorType = this.newType;
            this.isInvoked = true;
        }

        public void Undo()
        {
            this.connector.ConnectorType = this.oldType;
        }

        public void Redo()
        {
            this.connector.ConnectorType = this.newType;
        }
    }
}
