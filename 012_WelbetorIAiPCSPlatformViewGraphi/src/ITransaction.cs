/*
 * A single unit of work that is either committed or cancelled, with a description and an active
 * flag.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
	/// <summary>
	/// トランザクション機能を実現するためのインターフェイス
	/// </summary>
	public interface ITransaction
	{
		void Commit();
		
		void Cancel();

		bool IsActive
		{
			get;
		}

		string Description
		{
			get;
		}
	}
}
