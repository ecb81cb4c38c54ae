/*
 * Reads live keyboard state; the method is virtual, so a subclass can supply different key state.
 */
using System.Windows.Input;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
	public class KeyState
	{
		public virtual bool IsKeyDown(Key key)
		{
			return Keyboard.IsKeyDown(key);
		}
	}
}
