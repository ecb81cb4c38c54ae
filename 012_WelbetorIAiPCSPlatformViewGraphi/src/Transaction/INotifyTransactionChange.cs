/*
 * Internal hook that TransactionManager calls on the command invoker when transactions open and
 * close.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Transaction
{
	internal interface INotifyTransactionChange
	{
		void OnCreatedTransaction();

		void OnClosedTransaction(bool isCommitted);
	}
}
