/*
 * Keeps the undo and redo history of one designer surface as two stacks of ICommand. Commands
 * passed to Invoke are pushed straight onto the undo stack. While a transaction is open they are
 * instead collected in a CommandUnit. On commit that unit becomes a single undo entry; on rollback
 * it is undone. Any new undo entry disposes and empties the redo stack. Undo and Redo move one
 * entry between the two stacks and raise started, finished and count-changed events around the
 * move.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Properties;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Transaction;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Commands
{
    class CommandInvoker : ICommadInvoker, INotifyTransactionChange
    {
        /// <summary>
        /// Floor for the undo depth; a configured maximum at or below this value is raised to it.
        /// </summary>
        private static readonly uint DEFAULT_STACK_UNDO = 10;
        /// <summary>
        /// Static, so every invoker shares it, and each constructor overwrites it from the current
        /// settings.
        /// </summary>
        private static uint MAX_STACK_UNDO;

        private IDesignerSurface designer;
        private Stack<ICommand> undoStack = new Stack<ICommand>();
        private Stack<ICommand> redoStack = new Stack<ICommand>();
        /// <summary>
        /// Non-null only between OnCreatedTransaction and OnClosedTransaction; while set, Invoke
        /// routes commands here instead of onto the undo stack.
        /// </summary>
        private CommandUnit unit = null;
        /// <summary>
        /// True only while Undo or Redo is running a command, so a command that calls Invoke
        /// re-entrantly during undo or redo makes Invoke throw.
        /// </summary>
        private bool undoInProgress = false;

        public CommandInvoker(IDesignerSurface designer)
        {
            this.designer = designer;
            // For example, a setting of 5 becomes 10, and a setting of 25 stays 25.
            MAX_STACK_UNDO = Settings.Default.MaximumUndoCount;
            if (MAX_STACK_UNDO <= DEFAULT_STACK_UNDO)
            {
                MAX_STACK_UNDO = DEFAULT_STACK_UNDO;
            }
        }

        #region INotifyTransactionChange members
        void INotifyTransactionChange.OnCreatedTransaction()
        {
            unit = new CommandUnit();
        }

        /// <summary>
        /// Pushes, undoes or drops the unit collected during the transaction, then clears the field
        /// so later Invoke calls go straight to the undo stack.
        /// </summary>
        void INotifyTransactionChange.OnClosedTransaction(bool isCommitted)
        {
            if (unit == null)
            {
                Logger.Instance.Warn(@"CommandUnit is already removed.");
                return;
            }
            // A unit holding no commands is dropped without touching either stack or raising an
            // event.
            if (unit.Count > 0)
            {
                if (isCommitted)
                {
                    undoStack.Push(unit);
                    // A new entry invalidates the redo history; ClearStack disposes each command
                    // before emptying the stack.
                    ClearStack(redoStack);
                    // Trims the undo stack to MAX_STACK_UNDO; this trim runs only when a
                    // transaction commits.
                    RestoreUndoStack();
                    NotifyUndoRedoCountChanged();
                }
                else
                {
                    // On rollback the unit's commands are reverted at once and the unit never
                    // reaches the undo stack.
                    unit.Undo();
                }
            }

            // Destroy CommandUnit object
            unit = null;
        }
        #endregion

        #region Undo/Redo DesignerEvent handling
        /// <summary>
        /// The add and remove accessors are synchronized on this instance, so concurrent
        /// subscribers cannot lose each other's handlers.
        /// </summary>
        private UndoRedoEventHandler UndoRedoStartedListeners;
        public event UndoRedoEventHandler UndoRedoStarted
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add { UndoRedoStartedListeners += value; }
            [MethodImpl(MethodImplOptions.Synchronized)] remove { UndoRedoStartedListeners -= value; }
        }

        private UndoRedoEventHandler UndoRedoFinishedListeners;
        public event UndoRedoEventHandler UndoRedoFinished
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add { UndoRedoFinishedListeners += value; }
            [MethodImpl(MethodImplOptions.Synchronized)] remove { UndoRedoFinishedListeners -= value; }
        }

        private UndoRedoEventHandler UndoRedoCountChangedListeners;
        public event UndoRedoEventHandler UndoRedoCountChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add { UndoRedoCountChangedListeners += value; }
            [MethodImpl(MethodImplOptions.Synchronized)] remove { UndoRedoCountChangedListeners -= value; }
        }
        #endregion

        public int UndoCount
        {
            get { return undoStack.Count; }
        }

        public int RedoCount
        {
            get { return redoStack.Count; }
        }

        public bool UndoInProgress
        {
            get { return undoInProgress; }
        }

        /// <summary>
        /// Disposes the commands on both stacks, and raises the count-changed event only if at
        /// least one stack was non-empty.
        /// </summary>
        public void ClearUndoRedoStack()
        {
            bool hasCleared = false;
            if (undoStack.Count > 0)
            {
                ClearStack(undoStack);
                hasCleared = true;
            }
            if (redoStack.Count > 0)
            {
                ClearStack(redoStack);
                hasCleared = true;
            }
            if (hasCleared)
            {
                NotifyUndoRedoCountChanged(); 
            }
        }

        public void Invoke(ICommand cmd)
        {
            if (undoInProgress)
            {
                throw new InvalidOperationException(@"Current procedure is under Undo/Redo progress.");
            }

            // A command the caller has already executed is recorded without being run a second
            // time.
            if (!cmd.IsInvoked)
            {
                cmd.Invoke();
            }

            // Inside a transaction no count-changed event is raised here; it is raised once, when
            // the transaction commits.
            if (unit != null)
            {
                unit.Add(cmd);
            }
            else
            {
                undoStack.Push(cmd);
                ClearStack(redoStack);
                NotifyUndoRedoCountChanged();
            }
        }

        /// <summary>
        /// An empty undo stack returns without raising any event. If command.Undo throws, the
        /// finally block still clears the flag and raises both events, but the popped command is
        /// then on neither stack.
        /// </summary>
        public void Undo()
        {
            if (undoStack.Count == 0)
            {
                return;
            }
            try
            {
                NotifyUndoRedoStarted();
                undoInProgress = true;

                // Popped before Undo runs, so a failing Undo cannot be retried from the stack.
                ICommand command = undoStack.Pop();
                command.Undo();
                redoStack.Push(command);
            }
            finally
            {
                undoInProgress = false;
                NotifyUndoRedoFinished();
                NotifyUndoRedoCountChanged();
            }
        }

        /// <summary>
        /// Mirrors Undo: pops from the redo stack, calls Redo, pushes onto the undo stack, and
        /// handles empty and failing input the same way.
        /// </summary>
        public void Redo()
        {
            if (redoStack.Count == 0)
            {
                return;
            }
            try
            {
                NotifyUndoRedoStarted();
                undoInProgress = true;

                ICommand command = redoStack.Pop();
                command.Redo();
                undoStack.Push(command);
            }
            finally
            {
                undoInProgress = false;
                NotifyUndoRedoFinished();
                NotifyUndoRedoCountChanged();
            }
        }

        #region Private Methods
        /// <summary>
        /// Each of the three notifiers passes the designer surface in new DesignerEventArgs and
        /// does nothing when there are no subscribers.
        /// </summary>
        private void NotifyUndoRedoStarted()
        {
            if (UndoRedoStartedListeners != null)
            {
                UndoRedoStartedListeners(this, new DesignerEventArgs(designer));
            }
        }

        private void NotifyUndoRedoFinished()
        {
            if (UndoRedoFinishedListeners != null)
            {
                UndoRedoFinishedListeners(this, new DesignerEventArgs(designer));
            }
        }

        private void NotifyUndoRedoCountChanged()
        {
            if (UndoRedoCountChangedListeners != null)
            {
                UndoRedoCountChangedListeners(this, new DesignerEventArgs(designer));
            }
        }

        /// <summary>
        /// Keeps only the newest MAX_STACK_UNDO entries. With a limit of 10 and 12 entries, the 10
        /// newest are popped into tmp, which reverses them. ClearStack then disposes the 2 oldest,
        /// and popping tmp back restores the original order.
        /// </summary>
        private void RestoreUndoStack()
        {
            if (undoStack.Count > MAX_STACK_UNDO)
            {
                Stack<ICommand> tmp = new Stack<ICommand>();
                for (int i = 0; i < MAX_STACK_UNDO; i++)
                {
                    tmp.Push(undoStack.Pop());
                }
                ClearStack(undoStack);
                for (int i = 0; i < MAX_STACK_UNDO; i++)
                {
                    undoStack.Push(tmp.Pop());
                }
            }
        }

        /// <summary>
        /// Disposes every command in the stack before clearing it.
        /// </summary>
        private void ClearStack(Stack<ICommand> stack)
        {
            IEnumerator<ICommand> enumerator = stack.GetEnumerator();
            while (enumerator.MoveNext())
            {
                DisposeCommand(enumerator.Current);
            }
            stack.Clear();
        }

        /// <summary>
        /// A Dispose that throws is logged as a warning and swallowed, so ClearStack goes on to the
        /// remaining commands.
        /// </summary>
        private void DisposeCommand(ICommand cmd)
        {
            try
            {
                IDisposable disposableCommand = cmd as IDisposable;
                if (disposableCommand != null)
                {
                    disposableCommand.Dispose();
                }
            }
            catch (Exception e)
            {
                Logger.Instance.Warn(@"Caught an exception during disposing Command object.", e);
            }
        }
        #endregion
    }
}
