using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component
{
	/// <summary>
	/// Inherited = false, so a subclass does not pick up its base class's strategy and must declare
	/// its own.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public class MouseEventStrategyAttribute : Attribute
	{
		private Type strategyType;

		public MouseEventStrategyAttribute(Type strategyType)
		{
			this.strategyType = strategyType;
		}

		/// <summary>
		/// The <see cref="System.Type"/> of strategy class handling mouse events.
		/// </summary>
		public Type StrategyType
		{
			get
			{
				return strategyType;
			}
			set
			{
				strategyType = value;
			}
		}
	}
}
