/*
 * Wraps a WPF DragEventArgs and forwards every member to it. Reads and writes therefore act on the
 * original routed event.
 */
using System.Windows;
using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
    public class DragEventArgsWrapper : EventArgs
    {
        private DragEventArgs _actualEvent;

        protected DragEventArgsWrapper()
        {
        }

        public DragEventArgsWrapper(DragEventArgs args)
        {
            _actualEvent = args;
        }

        public DragEventArgs SourceEvent
        {
            get
            {
                return _actualEvent;
            }
        }

        /// <summary>
        /// Setting this marks the underlying WPF event as handled, which skips later handlers that
        /// did not ask to receive handled events.
        /// </summary>
        public bool Handled
        {
            get
            {
                return _actualEvent.Handled;
            }
            set
            {
                _actualEvent.Handled = value;
            }
        }

        public Point GetPosition(IInputElement element)
        {
            return _actualEvent.GetPosition(element);
        }

        public IDataObject Data
        {
            get
            {
                return _actualEvent.Data;
            }
        }

        /// <summary>
        /// Written straight into the wrapped event, which is how a drop target reports the allowed
        /// drop effect back to WPF drag and drop.
        /// </summary>
        public DragDropEffects Effects
        {
            get
            {
                return _actualEvent.Effects;
            }
            set
            {
                _actualEvent.Effects = value;
            }
        }

        public DragDropKeyStates KeyStates
        {
            get
            {
                return _actualEvent.KeyStates;
            }
        }
    }
}
