/*
 * An undoable command that clears the designer's background screen. It captures the current
 * container in the constructor so Undo can put it back; Redo simply repeats Invoke.
 */
using System;

using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Commands
{
	public class DeleteBackgroundCommand : ICommand, IDisposable
	{
		#region PRIVATE

		private IDesignerSurface designer;
		private IBackgroundService backgroundService;
		private Boolean isInvoked;
		//Hold the Background image container information for undo\redo infortmation
		private BackgroundImageContainer backgroundImage;

		#endregion

		public DeleteBackgroundCommand(IDesignerSurface designer)
		{
			this.designer = designer;
			this.backgroundService = designer.ServiceManager.LookUpService<IBackgroundService>();
			// The container is captured when the command is built, not when it is invoked; if no
			// background is set, null is captured and Undo also sets null.
			this.backgroundImage = (BackgroundImageContainer)this.backgroundService.BackgroundScreen; //keep a reference in case of undo operation
		}

		#region ICommand Members

		public bool IsInvoked
		{
            get { return this.isInvoked; }
		}

		public void Invoke()
		{
			this.backgroundService.BackgroundScreen = null;
			this.isInvoked = true;
		}

		public void Undo()
		{
			this.backgroundService.BackgroundScreen = this.backgroundImage;
		}

		public void Redo()
		{
			this.Invoke();
		}

		#endregion

		#region IDisposable Members

		public void Dispose()
		{
			
		}

		#endregion
	}
}
