/*
 * Handle that TransactionManager returns for its single open transaction. Commit and Cancel both
 * ask the manager to close the transaction, passing true or false respectively.
 */
using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Transaction
{
	internal class Transaction : ITransaction
	{
		TransactionManager manager;
		string description;
		bool isActive = true;

		public Transaction(TransactionManager manager, string description)
		{
			this.manager = manager;
			this.description = description;
		}


		#region ITransaction Members

		public void Commit()
		{
			try
			{
				Logger.Instance.Debug("Try to commit Transaction : " + this.description);

				// The check asks the manager rather than this object, so once the manager has no
				// open transaction, both Commit and Cancel throw InvalidOperationException, even
				// on a handle that was never closed itself.
				if (!this.manager.InTransaction)
					throw new System.InvalidOperationException("This transaction is already closed.");

				this.manager.OnTransactionClosed(true);
			}
			finally
			{
				// Cleared in finally so the handle reports inactive even when the check or closing
				// throws.
				isActive = false;
			}
		}

		public void Cancel()
		{
			try
			{
				Logger.Instance.Debug("Try to cancel (rollback) Transaction : " + this.description);

				if (!this.manager.InTransaction)
					throw new System.InvalidOperationException("This transaction is already closed.");

				this.manager.OnTransactionClosed(false);
			}
			finally
			{
				isActive = false;
			}
		}

		public bool IsActive
		{
			get { return isActive; }
		}

		public string Description
		{
			get { return description; }
		}

		#endregion
	}
}
