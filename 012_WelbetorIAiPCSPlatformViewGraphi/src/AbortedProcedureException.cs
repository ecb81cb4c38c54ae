/*
 * Declares an exception type derived from GraphicSystemException that only passes an optional
 * message and inner exception on to the base constructors.
 */
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Exception;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
	#region Class AbortedProcedureException

	public class AbortedProcedureException : GraphicSystemException
	{
		#region Constructor, Destructor

		/// <summary>
		/// Implicitly calls the base class's parameterless constructor.
		/// </summary>
		public AbortedProcedureException()
		{
		}

		public AbortedProcedureException(string msg) : base(msg)
		{
		}

		public AbortedProcedureException(string msg, System.Exception innerException)
			: base(msg, innerException)
		{
		}
		
		#endregion
	}
	#endregion
}
