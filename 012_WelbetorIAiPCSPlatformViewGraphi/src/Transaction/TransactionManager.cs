/*
 * Keeps at most one open transaction per designer surface and drives its lifecycle.
 * CreateTransaction raises TransactionOpening, tells the surface's command invoker that a
 * transaction began, stores a new Transaction and raises TransactionOpened. Calling Commit or
 * Cancel on that Transaction runs OnTransactionClosed, which raises TransactionClosing, passes the
 * commit flag to the invoker, clears the slot and raises TransactionClosed. The surface's
 * CommandInvoker must also implement INotifyTransactionChange, otherwise the casts throw
 * InvalidCastException.
 */
using System;
using System.Runtime.CompilerServices;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Transaction
{
    internal class TransactionManager : ITransactionManager
    {
        private IDesignerSurface designer;
        /// <summary>
        /// Null means no transaction is open; InTransaction reports exactly this.
        /// </summary>
        private Transaction transaction;


        #region ITransactionManager Members

        public event TransactionOpenEventHandler TransactionOpening;
        public event TransactionOpenEventHandler TransactionOpened;
        public event TransactionCloseEventHandler TransactionClosing;
        public event TransactionCloseEventHandler TransactionClosed;


        public TransactionManager(IDesignerSurface designer)
        {
            this.designer = designer;
        }

        /// <summary>
        /// If a closing handler or the invoker throws, the catch still clears the slot before
        /// rethrowing, so a failed close does not block the next CreateTransaction.
        /// </summary>
        public void OnTransactionClosed(bool commit)
        {
            if (this.transaction == null)
                throw new InvalidOperationException("Transaction is not created.");

            try
            {
                if (TransactionClosing != null)
                    TransactionClosing(this, new TransactionCloseEventArgs(this.designer, commit));

                INotifyTransactionChange notify =
                    (INotifyTransactionChange)designer.CommandInvoker;
                notify.OnClosedTransaction(commit);

                // Cleared before TransactionClosed is raised, so its handlers already see
                // InTransaction as false and can open a new transaction.
                this.transaction = null;

                if (TransactionClosed != null)
                    TransactionClosed(this, new TransactionCloseEventArgs(this.designer, commit));
            }
            catch
            {
                this.transaction = null;
                throw;
            }

        }

        public ITransaction CreateTransaction()
        {
            return CreateTransaction("[none]");
        }

        public ITransaction CreateTransaction(string description)
        {
            // The lock covers everything from the check through TransactionOpened;
            // OnTransactionClosed does not take this lock.
            lock (this)
            {
                Logger.Instance.Trace("Try to create new Transaction : " + description);

                // A second call before the first transaction closes throws. If a
                // TransactionOpening handler or the invoker throws, no transaction is stored.
                if (this.transaction != null)
                    throw new InvalidOperationException("Transaction is already active.");

                if (TransactionOpening != null)
                    TransactionOpening(this, new TransactionOpenEventArgs(this.designer));

                INotifyTransactionChange notify =
                    (INotifyTransactionChange)designer.CommandInvoker;
                notify.OnCreatedTransaction();

                this.transaction = new Transaction(this, description);

                if (TransactionOpened != null)
                    TransactionOpened(this, new TransactionOpenEventArgs(this.designer));
            }
            return transaction;
        }

        public bool InTransaction
        {
            get
            {
                bool result = false;
                lock (this)
                {
                    if (this.transaction != null)
                        result = true;
                }
                return result;
            }
        }

        #endregion
    }
}
