/*
 * Event arguments that carry an optional ICommandSource, which can also be replaced after
 * construction through the read-write Source property.
 */
using System;
using System.Windows.Input;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.Events
{
    public class FunctionLinkSavedEventArgs : EventArgs
    {
        private ICommandSource source;

        /// <summary>
        /// Chains to the one-argument constructor with null, so Source starts empty until a caller
        /// sets it.
        /// </summary>
        public FunctionLinkSavedEventArgs()
            : this(null)
        {
        }

        public FunctionLinkSavedEventArgs(ICommandSource source)
        {
            this.source = source;
        }

        public ICommandSource Source
        {
            get { return this.source; }
            set { this.source = value; }
        }

    }
}
