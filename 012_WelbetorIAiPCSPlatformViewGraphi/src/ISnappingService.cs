/*
 * Extension service contract for grid snapping. It covers grid size along with a reported minimum
 * and maximum, whether the grid is drawn as lines, colour, thickness, visibility, horizontal and
 * vertical intervals, and an on/off switch. Its methods snap a point, optionally using a
 * SnappingMode, or a Rect to a grid point.
 */
#region Using Directives

using System.Windows;
using System.Windows.Media;

#endregion

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
	public interface ISnappingService : IDesignerExtensionService, IDesignerSerializeInformer
	{
		bool GridIsLine
		{
			set;
			get;
		}

		double GridThickness
		{
			get;
		}

		Brush GridColor
		{
			set;
			get;
		}

		double GridSize
		{
			set;
			get;
		}

		bool IsActive
		{
			set;
			get;
		}

		double MinimumGridSize
		{
			get;
		}

		double MaximumGridSize
		{
			get;
		}

		Visibility GridLineVisibility
		{
			set;
			get;
		}

		double HorizonInterval
		{
			set;
			get;
		}

		double VerticalInterval
		{
			set;
			get;
		}

		Point GetSnappingPoint(Point current);

		Point GetSnappingPoint(Point current, SnappingMode mode);

		Point GetSnappingPoint(Rect current);
	}
}
