using System;
using System.Windows.Input;
using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
	/// <summary>
	/// The parameter that is passed to event handler.
	/// </summary>
	public class MouseButtonEventArgsWrapper : EventArgs
	{
		/// <summary>
		/// Wraps a WPF mouse-button event together with the element the designer treats as its
		/// source. That element may differ from the WPF source.
		/// </summary>
		private MouseButtonEventArgs actualEvent;
		private UIElement source;
		private KeyState keyState;

		protected MouseButtonEventArgsWrapper() {}

		public MouseButtonEventArgsWrapper(MouseButtonEventArgs args, UIElement source)
		{
			this.actualEvent = args;
			// The element is kept as passed in and is not taken from args.Source.
			this.source = source;
			// Each wrapper gets a fresh KeyState that reads the live keyboard, so it gives the
			// state at the time of the query, not at the time of the click.
			this.keyState = new KeyState();
		}

		/// <summary>
		/// Gets the actual WPF MouseButtonEventArgs.
		/// </summary>
		public MouseButtonEventArgs SourceEvent
		{
			get { return actualEvent; }
		}

		/// <summary>
		/// Gets or sets a value that indicates whether handled event.
		/// </summary>
		public virtual bool Handled
		{
			get { return actualEvent.Handled; }
			// Writes straight through to the wrapped WPF event.
			set { actualEvent.Handled = value; }
		}

		/// <summary>
		/// Gets the click count for the button.
		/// </summary>
		public virtual int ClickCount
		{
			get { return actualEvent.ClickCount; }
		}

		/// <summary>
		/// Returns the position of the mouse relative to the specified element.
		/// </summary>
		/// <param name="element">The reference element.</param>
		/// <returns>Point at which mouse event has occurred relative to the reference element.</returns>
		public virtual Point GetPosition(IInputElement element)
		{
			return actualEvent.GetPosition(element);
		}

		/// <summary>
		/// Gets the source element which raised this event.
		/// </summary>
		public virtual UIElement Source
		{
			get { return source; }
		}

		/// <summary>
		/// Gets the state of keyboard.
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
