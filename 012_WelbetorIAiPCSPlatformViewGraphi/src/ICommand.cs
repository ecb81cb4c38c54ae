#region Using Directives

 using System.Windows;
 
#endregion

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
	/// <summary>
	/// represents a single command.
	/// </summary>
	public interface ICommand
	{
		/// <summary>
		/// Gets a value indicating whether the command was already executed.
		/// </summary>
		/// <value>
		/// <c>true</c> if "Invoke" method was called; otherwise, <c>false</c>.
		/// </value>
		bool IsInvoked
		{
			// True once Invoke has been called on this command.
			get;
		}

		/// <summary>
		/// Executes the command.
		/// </summary>
		void Invoke();
		
		/// <summary>
		/// Reverts the command.
		/// </summary>
		void Undo();

		/// <summary>
		/// 再度実行します
		/// </summary>
		void Redo();
	}
}
