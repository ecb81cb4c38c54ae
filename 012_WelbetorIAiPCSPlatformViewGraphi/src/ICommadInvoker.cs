/*
 * Contract for running ICommand objects with undo and redo stacks. It exposes the stack counts, an
 * in-progress flag and lifecycle events.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
	public interface ICommadInvoker
	{
		event UndoRedoEventHandler UndoRedoStarted;

		event UndoRedoEventHandler UndoRedoFinished;

		event UndoRedoEventHandler UndoRedoCountChanged;

		int UndoCount{get;}

		int RedoCount{get;}

		bool UndoInProgress{get;}

		void ClearUndoRedoStack();
		
		void Invoke(ICommand cmd);

		void Undo();
		
		void Redo();
	}
}
