/*
 * Base contract for pluggable designer services: the owning surface plus the service's type.
 */
using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
	public interface IDesignerExtensionService
	{
		IDesignerSurface Designer
		{
			get;
			set;
		}

		Type ServiceType
		{
			get;
		}
	}
}
