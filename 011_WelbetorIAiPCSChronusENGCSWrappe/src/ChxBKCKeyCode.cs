namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper
{
	/// <summary>
	/// ChxBKCKeyCode
	/// </summary>
	public class ChxBKCKeyCode
	{
	};
}
