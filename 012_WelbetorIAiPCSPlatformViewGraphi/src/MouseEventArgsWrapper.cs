using System.Windows;
using System.Windows.Input;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
	/// <summary>
	/// The parameter that is passed to event handler.
	/// </summary>
	public class MouseEventArgsWrapper
	{
		/// <summary>
		/// Wraps a WPF MouseEventArgs. A null args is accepted by the constructor but makes every
		/// member throw.
		/// </summary>
		private MouseEventArgs actualEvent;
		private KeyState keyState;

		public MouseEventArgsWrapper(MouseEventArgs args)
		{
			this.actualEvent = args;
			// Reads the live keyboard when queried, not the state at the time of the event.
			this.keyState = new KeyState();
		}

		/// <summary>
		/// Get the actual WPF MouseEventArgs.
		/// </summary>
		public MouseEventArgs SourceEvent
		{
			get { return actualEvent; }
		}

		public Point GetPosition(IInputElement element)
		{
			return actualEvent.GetPosition(element);
		}

		/// <summary>
		/// The state of keyboard.
		/// </summary>
		public virtual KeyState KeyState
		{
			get
			{
				return keyState;
			}
		}
	}
}
