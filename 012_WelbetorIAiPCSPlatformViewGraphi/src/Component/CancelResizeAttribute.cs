using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component
{
	/// <summary>
	/// This attribute when added to a control will prohibit the control to be resized 
	/// where "Applies" is the type of resize which will be stopped
	/// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public class CancelResizeAttribute : Attribute
	{
		CancelResizeOn applies;

        public CancelResizeAttribute(CancelResizeOn appliesTo)
		{
			this.applies = appliesTo;
		}

		public CancelResizeOn Applies
		{
			get
			{
				return applies;
			}
		}

        /// <summary>
        /// Two instances match only when they cancel the same resize kind.
        /// </summary>
        public override bool Match(Object obj)
		{
			if (obj is CancelResizeAttribute && Applies == ((CancelResizeAttribute)obj).Applies)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
	}
}
