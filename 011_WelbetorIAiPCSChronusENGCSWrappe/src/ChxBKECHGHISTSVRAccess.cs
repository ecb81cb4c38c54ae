/*
 * Exposes one static call that passes a server disconnect request straight to native Module1.
 */
namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper
{
	/// <summary>
	/// ChxBKECHGHISTSVRAccess
	/// </summary>
	public class ChxBKECHGHISTSVRAccess
	{
		public static void DisconnectSvr()
		{
			Module1.CBKECHGHISTSVRAccess_DisconnectSvr();
		}
	}
}
