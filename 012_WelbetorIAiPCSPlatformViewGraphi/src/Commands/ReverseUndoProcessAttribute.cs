using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Commands
{
	/// <summary>
	/// Mark a command as Reverse Undo, so the UndoRedo Manager can apply its special logic
	/// </summary>
	public class ReverseUndoProcessAttribute : Attribute
	{
		/// <summary>
		/// The attribute only marks a type; this method has no effect.
		/// </summary>
		public void ReverseUndoProcess()
		{
			
		}
	}
}
