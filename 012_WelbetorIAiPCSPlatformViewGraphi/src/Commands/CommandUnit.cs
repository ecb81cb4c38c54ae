/*
 * Groups the commands recorded during one transaction into a single undoable entry. It only
 * accepts commands that have already run, reports itself as already invoked, and refuses Invoke.
 * Undo and Redo replay the children in reverse and forward order. When any child carries
 * ReverseUndoProcessAttribute, they split the list at that child and use a different order.
 * Dispose disposes each disposable child once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Commands
{
    class CommandUnit : ICommand, IDisposable
    {
        private bool isDisposed = false;

        private List<ICommand> listCommands = new List<ICommand>();

        /// <summary>
        /// Instance compared against each child's attributes to find the children that need the
        /// special ordering.
        /// </summary>
        private ReverseUndoProcessAttribute reverse = new ReverseUndoProcessAttribute();

        public void Add(ICommand cmd)
        {
            // Only executed commands are accepted, because the unit itself never runs them.
            if (!cmd.IsInvoked)
            {
                throw new InvalidOperationException(@"CommandUnit can accept a Command object which already have been invoked.");
            }

            listCommands.Add(cmd);
        }
        
        public int Count
        {
            get { return this.listCommands.Count; }
        }

        #region ICommand members
        public bool IsInvoked
        {
            get { return true; }
        }

        public void Invoke()
        {
            throw  new InvalidOperationException(@"CommandUnit does not support ICommand.Invoke().");
        }

        /// <summary>
        /// For [A, R, B, C] with R attributed, the while loop undoes C then B and stops at R; the
        /// for loop then undoes A then R, in forward order. Without an attributed child, all
        /// children are undone from last to first.
        /// </summary>
        public void Undo()
        {
            if (IndexOfUngroupCommand(listCommands) >= 0)
            {
                int i = listCommands.Count - 1;

                // Walking down from the end, this stops at the highest-indexed attributed child.
                while (!TypeDescriptor.GetAttributes(listCommands[i]).Matches(reverse))
                {
                    listCommands[i].Undo();
                    i--;
                }

                if (TypeDescriptor.GetAttributes(listCommands[i]).Matches(reverse))
                {
                    for (int tmp = 0; tmp <= i; tmp++)
                    {
                        if (listCommands[tmp].IsInvoked)
                            listCommands[tmp].Undo();
                    }
                }
            }
            else
            {
                for (int i = listCommands.Count - 1; i >= 0; i--)
                {
                    if (listCommands[i].IsInvoked)
                        listCommands[i].Undo();
                }
            }
        }

        /// <summary>
        /// For [A, R, B, C] with R attributed, index is 1: R then A are redone, counting down,
        /// followed by B and C, counting up. Without an attributed child, all children are redone
        /// in order.
        /// </summary>
        public void Redo()
        {
            int index = IndexOfUngroupCommand(listCommands);
            if (index >= 0)
            {
                if (TypeDescriptor.GetAttributes(listCommands[index]).Matches(reverse))
                {
                    for (int i = index; i >= 0; i--)
                    {
                        if (listCommands[i].IsInvoked)
                            listCommands[i].Redo();
                    }
                }

                for (int i = index + 1; i <= listCommands.Count - 1; i++)
                {
                    if (listCommands[i].IsInvoked)
                        listCommands[i].Redo();
                }
            }
            else
            {
                for (int i = 0; i <= listCommands.Count - 1; i++)
                {
                    listCommands[i].Redo();
                }
            }
        }

        /// <summary>
        /// Returns the lowest index of a child carrying the attribute, or -1 if none does.
        /// </summary>
        private int IndexOfUngroupCommand(List<ICommand> listCommands)
        {
            for (int i = 0; i <= listCommands.Count - 1; i++)
            {
                if (TypeDescriptor.GetAttributes(listCommands[i]).Matches(reverse))
                {
                    return i;
                }
            }

            return -1;
        }

        #region IDisposable members

        /// <summary>
        /// The isDisposed guard makes repeated calls dispose the children only once.
        /// </summary>
        public void Dispose()
        {
            if (isDisposed) return;

            isDisposed = true;

            for (int i = 0; i < this.listCommands.Count; i++)
            {
                IDisposable disposable = this.listCommands[i] as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }

        #endregion
        #endregion
    }
}
