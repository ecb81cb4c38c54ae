/*
 * A class-only marker attribute, not inherited by subclasses, with no data.
 */
using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component 
{
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public class AutomaticResizeBasedOnRatioAttribute : Attribute
	{
	}
}
