/*
 * Holds z-index constants; the tracing layer range -1000000 to -1 lies entirely below the default
 * of 0.
 */
using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
	public class ZIndexDefinitions
	{
		public static readonly int DefaultZIndex = 0;
		public static readonly int MaxZIndex = Int32.MaxValue - 10000;
		public static readonly int TracingLayerZIndexLowerBound = -1000000;
		public static readonly int TracingLayerZIndexUpperBound = -1;
	}
}
