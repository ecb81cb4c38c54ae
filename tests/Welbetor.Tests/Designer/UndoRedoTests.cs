/*
 * Drives CommandInvoker through its INotifyTransactionChange side to check how transactions become
 * undo steps. Commands invoked between OnCreatedTransaction and OnClosedTransaction form one step
 * when committed, and are undone at once in reverse order when cancelled. A new step after an undo
 * clears the redo list. RecordingCommand appends each Invoke, Undo and Redo to a shared log so the
 * order of calls can be asserted. UngroupCommand adds only the ReverseUndoProcess attribute, which
 * changes the undo order within its step.
 */
using System.Collections.Generic;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Commands;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Transaction;
using Xunit;

namespace Welbetor.Tests.Designer
{
    /// <summary>
    /// Undo/redo of the designer: what one transaction records is one undo step.
    /// </summary>
    public class UndoRedoTests
    {
        /// <summary>
        /// Shared by every command of one test. xUnit creates a new instance of the class for each
        /// test, so the log starts empty every time.
        /// </summary>
        private readonly List<string> log = new List<string>();

        private class RecordingCommand : ICommand
        {
            private readonly string name;
            private readonly List<string> log;

            public RecordingCommand(string name, List<string> log)
            {
                this.name = name;
                this.log = log;
            }

            /// <summary>
            /// Set by Invoke only; Undo and Redo leave it unchanged.
            /// </summary>
            public bool IsInvoked { get; private set; }

            public void Invoke() { IsInvoked = true; log.Add(name + ".Invoke"); }
            public void Undo() { log.Add(name + ".Undo"); }
            public void Redo() { log.Add(name + ".Redo"); }
        }

        [ReverseUndoProcess]
        private class UngroupCommand : RecordingCommand
        {
            public UngroupCommand(string name, List<string> log) : base(name, log) { }
        }

        /// <summary>
        /// Opens a transaction, invokes each command in the given order, then closes it with commit
        /// or cancel. It returns the same invoker, so a test can run further transactions on it.
        /// </summary>
        private CommandInvoker RunTransaction(CommandInvoker invoker, bool commit, params ICommand[] commands)
        {
            INotifyTransactionChange transaction = invoker;
            transaction.OnCreatedTransaction();
            foreach (ICommand command in commands)
            {
                invoker.Invoke(command);
            }
            transaction.OnClosedTransaction(commit);
            return invoker;
        }

        [Fact]
        public void CommittedTransactionIsOneStepUndoneBackwardsAndRedoneForwards()
        {
            CommandInvoker invoker = RunTransaction(new CommandInvoker(null), true,
                new RecordingCommand("a", log), new RecordingCommand("b", log));
            // Drops the Invoke entries so that only the undo and redo calls are compared.
            log.Clear();

            Assert.Equal(1, invoker.UndoCount);
            invoker.Undo();
            // One Undo reverts both commands of the step, the last invoked first.
            Assert.Equal(new[] { "b.Undo", "a.Undo" }, log);
            Assert.Equal(0, invoker.UndoCount);
            Assert.Equal(1, invoker.RedoCount);

            log.Clear();
            invoker.Redo();
            // Redo replays the step in the original invoke order.
            Assert.Equal(new[] { "a.Redo", "b.Redo" }, log);
            Assert.Equal(1, invoker.UndoCount);
        }

        [Fact]
        public void CancelledTransactionIsRevertedAtOnceAndLeavesNoStep()
        {
            CommandInvoker invoker = RunTransaction(new CommandInvoker(null), false,
                new RecordingCommand("a", log), new RecordingCommand("b", log));

            // Cancelling undoes b and then a right after their invokes, and nothing is kept for
            // undo or redo.
            Assert.Equal(new[] { "a.Invoke", "b.Invoke", "b.Undo", "a.Undo" }, log);
            Assert.Equal(0, invoker.UndoCount);
            Assert.Equal(0, invoker.RedoCount);
        }

        [Fact]
        public void NewActionAfterUndoDropsTheRedoHistory()
        {
            CommandInvoker invoker = RunTransaction(new CommandInvoker(null), true, new RecordingCommand("a", log));
            invoker.Undo();
            Assert.Equal(1, invoker.RedoCount);

            // Committing a new step after the Undo empties the redo list. The undo count is 1
            // again, this time holding only b.
            RunTransaction(invoker, true, new RecordingCommand("b", log));

            Assert.Equal(0, invoker.RedoCount);
            Assert.Equal(1, invoker.UndoCount);
        }

        [Fact]
        public void UngroupStepUndoesLaterCommandsFirstThenTheRestInOrder()
        {
            CommandInvoker invoker = RunTransaction(new CommandInvoker(null), true,
                new RecordingCommand("a", log), new UngroupCommand("ungroup", log), new RecordingCommand("b", log));
            log.Clear();

            invoker.Undo();
            // Plain reverse order would be b, ungroup, a. With the attributed command in the step,
            // the command after it (b) is undone first, and the rest follow in invoke order: a,
            // then ungroup.
            Assert.Equal(new[] { "b.Undo", "a.Undo", "ungroup.Undo" }, log);

            log.Clear();
            invoker.Redo();
            // Redo does not mirror that order: the attributed command is redone first, then the
            // others in invoke order.
            Assert.Equal(new[] { "ungroup.Redo", "a.Redo", "b.Redo" }, log);
        }
    }
}
