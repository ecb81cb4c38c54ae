using System;
using System.Reflection;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
    /// <summary>
    /// Subscribes to an event in place of a handler it holds only weakly, so the event source
    /// does not keep the handler's owner alive. The owner keeps the handler delegate in a field.
    /// Once the handler is collected, the next event unsubscribes OnEvent from the source's
    /// event of the given name.
    /// </summary>
    /// <typeparam name="TEventArgs">Event data type of the event.</typeparam>
    public class WeakEventHandler<TEventArgs> where TEventArgs : EventArgs
    {
        private readonly WeakReference handlerReference;

        private readonly string eventName;

        /// <param name="handler">Handler to call; kept alive by its owner only.</param>
        /// <param name="eventName">Name of the event OnEvent is subscribed to.</param>
        public WeakEventHandler(Delegate handler, string eventName)
        {
            this.handlerReference = new WeakReference(handler);
            this.eventName = eventName;
        }

        /// <summary>
        /// Subscribe this method to the event.
        /// </summary>
        public void OnEvent(object sender, TEventArgs e)
        {
            Delegate handler = this.handlerReference.Target as Delegate;
            if (handler != null)
            {
                handler.DynamicInvoke(sender, e);
                return;
            }

            if (sender == null)
            {
                return;
            }

            EventInfo eventInfo = sender.GetType().GetEvent(this.eventName);
            if (eventInfo != null)
            {
                Delegate self = Delegate.CreateDelegate(eventInfo.EventHandlerType, this, "OnEvent");
                eventInfo.RemoveEventHandler(sender, self);
            }
        }
    }
}
