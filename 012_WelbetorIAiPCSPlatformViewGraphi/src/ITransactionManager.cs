/*
 * Creates transactions, with or without a description, reports whether one is open, and raises
 * opening, opened, closing and closed events around each one. In the TransactionManager
 * implementation shown, only one transaction can be open at a time.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
	/// <summary>
	/// トランザクションを制御する機能を実現するインターフェイス
	/// </summary>
	public interface ITransactionManager
	{
		event TransactionOpenEventHandler TransactionOpening;
		event TransactionOpenEventHandler TransactionOpened;
		event TransactionCloseEventHandler TransactionClosing;
		event TransactionCloseEventHandler TransactionClosed;

		ITransaction CreateTransaction();

		ITransaction CreateTransaction(string description);

		/// <summary>
		/// 現在トランザクション中ならtrueを返す
		/// </summary>
		bool InTransaction
		{
			get;
		}
	}
}
